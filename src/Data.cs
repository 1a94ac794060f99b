/*
 * Byte codes and sizes for HID transfers: each receive is 65 bytes, one leading byte plus the 64
 * data bytes kept in ValueInfo.
 */
namespace DCmALink
{
    public class Data
    {
        public const byte CR = 13;
        public const byte LF = 10;

        public const int HidRcvLength = 65;
        public const int RcvDataLength = 64;
        public const int ImportTotalSize = 1024 * 64;

        public const byte PC_TO_DEV_REQ_SEND = 0x01;
        public const byte PC_TO_DEV_REV_END = 0x02;
        public const byte PC_TO_DEV_REV_FAIL = 18;
        public const byte PC_TO_DEV_DATE_INF = 0x03;

        public const byte PAR_TO_PC_ACK = 0x06;
        public const byte PAR_TO_PC_NACK = 0x15;
    }
}
