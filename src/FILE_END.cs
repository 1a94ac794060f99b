/*
 * Holds two comma counts: 5 in general and 1 for memo lines.
 */
namespace DCmALink
{
    public class FILE_END
    {
        public const int COMMA_CNT = 5;
        public const int COMMA_CNT_MEMO = 1;
    }
}
