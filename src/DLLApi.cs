/*
 * user32 imports to fetch a window's system menu and remove an item from it.
 */
using System;
using System.Runtime.InteropServices;

namespace DCmALink
{
    class DllApi
    {
        [DllImport("USER32.DLL")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

        [DllImport("USER32.DLL")]
        public static extern uint RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);
    }

}
