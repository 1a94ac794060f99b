/*
 * Recording interval codes 1 to 7, from one second to sixty minutes, which fit Session's three-bit
 * INTERVAL_BIT field.
 */
namespace DCmALink
{
    public class REC_INTERVAL
    {
        public const int SEC_1 = 0x01;
        public const int SEC_10 = 0x02;
        public const int SEC_30 = 0x03;
        public const int MIN_1 = 0x04;
        public const int MIN_10 = 0x05;
        public const int MIN_30 = 0x06;
        public const int MIN_60 = 0x07;
    }
}
