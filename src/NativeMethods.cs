/*
 * Gets one system-wide message id from a fixed string, the same id in every process that asks, and
 * posts it to all top-level windows.
 */
using System;
using System.Runtime.InteropServices;

namespace LANVITO
{
    class NativeMethods
    {
        public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");

        [DllImport("user32")]
        public static extern bool
        PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        public const int HWND_BROADCAST = 0xffff;
        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);
    }
}
