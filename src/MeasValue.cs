/*
 * Bit masks and offsets for a three-byte measurement record, with the info byte at 0, the value
 * high byte at 1 and the low byte at 2, plus over-limit and minus display strings.
 */
namespace DCmALink
{
    public class MeasValue
    {
        public const byte OL_BIT = 0x40;
        public const byte BAT_BIT = 0x10;
        public const byte SIGN_BIT = 0x08;    //+:0, -:1
        public const byte DECP_BIT = 0x07;
        public const byte NOT_DATA = 0xFF;
        public const int INF_OFS = 0;
        public const int VALH_OFS = 1;
        public const int VALL_OFS = 2;
        public const int SIZE = 3;

        public const string OL = "OL";
        public const string MINUS = "-";
        public const string MINUS_OL = "-OL";
    }
}
