/*
 * DEV_MAX sizes the scanner's slot arrays; ID_COUNT_MAX sizes openHidApi's ID arrays.
 */
namespace DCmALink
{
    class SYS_DEF
    {
        public const int DEV_MAX = 9;
        public const int ID_COUNT_MAX = 9;
        public const int RCV_TIME_OUT = 4;
    }
}
