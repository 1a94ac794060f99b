/*
 * Limits as named: 65000 lines, 1000 files and 50 receive counts.
 */
namespace DCmALink
{
    public class FileDef
    {
        public const int MAX_LINE_NUM = 65000;
        public const int MAX_FILE_NUM = 1000;
        public const int RCV_COUNT_MAX = 50;
    }
}
