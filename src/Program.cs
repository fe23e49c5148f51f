/*
 * Starts the main form only in the first running instance; any later launch broadcasts the
 * registered show message and exits at once.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace LANVITO
{
    static class Program
    {
        static Mutex m_Mutex;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool first;
            // The out flag reports whether this process created the named mutex, and the static
            // field keeps the mutex alive until it is released.
            m_Mutex = new Mutex(true,
                "C3C98AD8-CDD8-4CBB-9DB8-03F2C300BC45", out first);
            if (first)
            {
                Application.Run(new Form1());
                m_Mutex.ReleaseMutex();
            }
            else
                NativeMethods.PostMessage(
                    (IntPtr)NativeMethods.HWND_BROADCAST,
                    NativeMethods.WM_SHOWME,
                    IntPtr.Zero,
                    IntPtr.Zero);
        }

    }
}
