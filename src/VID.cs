/*
 * USB vendor ID 0x11AD; the scanner looks for its four-digit lowercase hex form in device paths.
 */
namespace DCmALink
{
    class VID
    {
        public const int DL10MA = 0x11AD;
    }
}
