/*
 * Gathers the user32 and gdi32 declarations and constants the desktop windows use, a child-window
 * callback and a wallpaper setter. EnumChildProc matches the EnumChildCallback signature, so
 * EnumChildWindows can call it and have it store the notify-area handle in the ref argument.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DesktopCalendar
{
    /// <summary>
    /// The user32/gdi32 calls the program makes (the taskbar lookups, the caption drag, regions,
    /// the wallpaper).
    /// </summary>
    class Win32
    {
        public const int SPI_SETDESKWALLPAPER = 20;
        public const int SPIF_UPDATEINIFILE = 0x01;
        public const int SPIF_SENDWININICHANGE = 0x02;
        /// <summary>
        /// HWND_BOTTOM with SWP_NOSIZE, SWP_NOMOVE and SWP_NOACTIVATE lets SetWindowPos push a
        /// window to the bottom of the z-order without moving, sizing or activating it.
        /// </summary>
        public static readonly IntPtr HWND_BOTTOM = new IntPtr(1);
        public const int SWP_NOSIZE = 0x0001;
        public const int SWP_NOMOVE = 0x0002;
        public const int SWP_NOACTIVATE = 0x0010;

        /// <summary>
        /// Sequential layout keeps the four fields in the order the native RECT has, so
        /// GetWindowRect can fill it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Returning false from the callback stops EnumChildWindows; the ref parameter carries a
        /// result back to the caller.
        /// </summary>
        public delegate bool EnumChildCallback(IntPtr hwnd, ref IntPtr lParam);

        [DllImport("gdi32")]
        public static extern IntPtr CreateRoundRectRgn(int x1, int y1, int x2, int y2, int cx, int cy);
        [DllImport("user32")]
        public static extern bool ReleaseCapture();
        [DllImport("user32")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        [DllImport("user32")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags);
        [DllImport("user32")]
        public static extern IntPtr WindowFromPoint(System.Drawing.Point point);
        [DllImport("user32")]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder className, int maxCount);
        [DllImport("user32")]
        public static extern IntPtr FindWindow(string className, string windowName);
        [DllImport("user32")]
        public static extern bool EnumChildWindows(IntPtr hWndParent, EnumChildCallback callback, ref IntPtr lParam);
        [DllImport("user32")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int SystemParametersInfo(int action, int param, string value, int winIni);

        /// <summary>
        /// Stops at the taskbar's notify area and hands its handle back through lParam.
        /// </summary>
        public static bool EnumChildProc(IntPtr hwnd, ref IntPtr lParam)
        {
            StringBuilder sbClassName = new StringBuilder(256);
            // GetClassName copies at most 255 characters plus a terminating null into the
            // 256-character buffer.
            GetClassName(hwnd, sbClassName, 256);
            if (sbClassName.ToString().Equals("TrayNotifyWnd"))
            {
                lParam = hwnd;
                // False ends the enumeration at the first match, so lParam holds the first
                // TrayNotifyWnd child found.
                return false;
            }
            return true;
        }

        public static void SetWallpaper(string path)
        {
            // SPIF_UPDATEINIFILE stores the new wallpaper in the user profile and
            // SPIF_SENDWININICHANGE tells running programs about it; the call's result is not
            // checked.
            SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, path, SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE);
        }
    }
}
