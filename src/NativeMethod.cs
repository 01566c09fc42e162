using System;
using System.Runtime.InteropServices;
using System.Windows;

// user32 and PointToScreen count in pixels while Left and Top count in WPF units. Leaving the
// program unaware of the screen's scaling lets Windows scale it, so the two always agree.
[assembly: System.Windows.Media.DisableDpiAwareness]

namespace Imouto
{
    /// <summary>
    /// Calls to user32 for what WPF doesn't give.
    /// </summary>
    static class NativeMethod
    {
        const int MONITOR_DEFAULTTONEAREST = 2;

        [StructLayout(LayoutKind.Sequential)]
        struct POINT
        {
            public int X;
            public int Y;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct MONITORINFO
        {
            public int cbSize;
            public RECT rcMonitor;
            public RECT rcWork;
            public int dwFlags;
        }

        [DllImport("user32.dll")]
        static extern IntPtr MonitorFromPoint(POINT pt, int dwFlags);

        [DllImport("user32.dll")]
        static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO lpmi);

        /// <summary>
        /// Gives the working area (the screen less its taskbar) of the monitor nearest the point.
        /// </summary>
        public static void GetWorkingArea(Point point, out Rect workingArea)
        {
            // A window that isn't placed yet has a NaN point; it too gets the nearest monitor.
            var nativePoint = new POINT { X = (int)point.X, Y = (int)point.Y };
            var monitorInfo = new MONITORINFO { cbSize = Marshal.SizeOf(typeof(MONITORINFO)) };
            GetMonitorInfo(MonitorFromPoint(nativePoint, MONITOR_DEFAULTTONEAREST), ref monitorInfo);
            RECT work = monitorInfo.rcWork;
            workingArea = new Rect(new Point(work.Left, work.Top), new Point(work.Right, work.Bottom));
        }
    }
}
