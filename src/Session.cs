/*
 * Offsets, page numbers, counts and bit masks for session records; offsets 0 to 8 cover the info
 * byte, the number, the date fields and the data.
 */
namespace DCmALink
{
    public class Session
    {
        public const int INFO_OFS = 0;
        public const int NUM_OFS = 1;
        public const int DATE_OFS = 2;
        public const int DATE_MONTH_OFS = 3;
        public const int DATE_DAY_OFS = 4;
        public const int DATE_HOUR_OFS = 5;
        public const int DATE_MINUTE_OFS = 6;
        public const int DATE_SECOND_OFS = 7;
        public const int DATA_OFS = 8;
        public const int MEMO_OFS = 0;

        public const int LAST_PAGE = 500;
        public const int MEMO_PAGE = 501;
        public const int MEMO_LAST_PAGE = 512;

        public const int DATA_CNT = 40;
        public const int MEMO_CNT = 42;
        public const int MAX_CNT = 250;

        /// <summary>
        /// START_BIT, REC_MODE_BIT and EVENT_BIT each test one bit; INTERVAL_BIT masks the low
        /// three bits, giving values 0 to 7.
        /// </summary>
        public const byte START_BIT = 0x80;
        public const byte REC_MODE_BIT = 0x10;
        public const byte EVENT_BIT = 0x08;
        public const byte INTERVAL_BIT = 0x07;
    }
}
