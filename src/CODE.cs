/*
 * Holds the carriage-return plus line-feed pair as a line-ending string.
 */
namespace DCmALink
{
    public class CODE
    {
        public const string CRLF = "\r\n";
    }
}
