/*
 * ASCII carriage-return 13 and line-feed 10 held as int, where Data holds them as byte.
 */
namespace DCmALink
{
    class Define
    {
        public const int CR = 13;
        public const int LF = 10;
    }
}
