// Stand-in for the maker's SALibrary (not to be had here): mouse and keys on the X display,
// sent through Debian's xdotool to whatever window lies at the given screen point.
using System.Diagnostics;

namespace SALibrary
{
    public static class WindowHandleHelper
    {
        static void Xdotool(string args)
        {
            var psi = new ProcessStartInfo("xdotool", args) { UseShellExecute = false };
            using (var p = Process.Start(psi))
                p.WaitForExit();
        }

        public static void ClickPosition(int x, int y)
        {
            Xdotool(string.Format("mousemove --sync {0} {1} click 1", x, y));
        }

        public static void SetCursorPosEx(int x, int y)
        {
            Xdotool(string.Format("mousemove --sync {0} {1}", x, y));
        }

        /// <summary>Turns the wheel as Windows counts it: 120 a notch, positive away from the user (up the page).</summary>
        public static void Mouse_Scroll(int delta)
        {
            int notches = System.Math.Max(1, System.Math.Abs(delta) / 120);
            Xdotool(string.Format("click --repeat {0} {1}", notches, delta > 0 ? 4 : 5));
        }

        public static void CtrlV()
        {
            Xdotool("key ctrl+v");
        }

        public static void CtrlP()
        {
            Xdotool("key ctrl+p");
        }

        public static void SendESC()
        {
            Xdotool("key Escape");
        }
    }
}
