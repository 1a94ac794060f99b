namespace DCmALink
{
    /// <summary>
    /// Serial number formats the native scanner can decode.
    /// </summary>
    public class SERIAL_NO_FORMAT
    {
        /// <summary>
        /// Unicode文字列
        /// </summary>
        public const int SERIAL_UNICODE_STRING = 0x00;
        /// <summary>
        /// 64bit数値
        /// </summary>
        public const int SERIAL_64BIT_NUMERIC = 0x01;
        /// <summary>
        /// 16進文字列
        /// </summary>
        public const int SERIAL_HEX_STRING = 0x02;
    }
}
