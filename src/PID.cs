/*
 * USB product ID 0x052A; the scanner looks for its four-digit lowercase hex form in device paths.
 */
namespace DCmALink
{
    class PID
    {
        public const int DL10MA = 0x052A;
    }
}
