/*
 * Win32 system-command and menu constants; SC_MASK 0xFFF0 clears the low four bits of a
 * WM_SYSCOMMAND wParam before comparing.
 */
namespace DCmALink
{
    class WINDOWS_DEF
    {
        public const int SC_CLOSE = 0xF060;
        public const int MF_BYCOMMAND = 0X00;
        public const int WM_SYSCOMMAND = 0X0112;
        public const int SC_MASK = 0xFFF0;
        public const int SC_MINIMIZE = 0xF020;
        public const int SC_MAXIMIZE = 0xF030;
        public const int SC_RESTORE = 0xF120;
    }
}
