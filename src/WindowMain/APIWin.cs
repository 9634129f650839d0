/*
 * Declares the user32 and gdi32 entry points, structures and constants for drawing a bitmap with
 * per-pixel alpha onto a layered window through UpdateLayeredWindow. Under the Win32 API the
 * window needs WS_EX_LAYERED, and the bitmap is selected into a memory DC made compatible with a
 * screen DC before the update, after which the old object is selected back and the bitmap and DCs
 * are freed.
 */
using System;
using System.Runtime.InteropServices;

namespace WindowMain
{
    /// <summary>
    /// The user32/gdi32 calls that draw a layered window from a 32bpp bitmap.
    /// </summary>
    class APIWin
    {
        public enum WindowStyleFlags : uint
        {
            WS_EX_LAYERED = 0x00080000
        }

        /// <summary>
        /// These mirror the native SIZE and POINT and share names with System.Drawing types, so
        /// code using both must qualify them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Size
        {
            public int cx;
            public int cy;

            public Size(int cx, int cy)
            {
                this.cx = cx;
                this.cy = cy;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            public int x;
            public int y;

            public Point(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Pack = 1 keeps the structure at the four bytes the native BLENDFUNCTION has.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        public const int ULW_ALPHA = 0x00000002;
        public const byte AC_SRC_OVER = 0x00;
        /// <summary>
        /// With AC_SRC_ALPHA the bitmap's own alpha channel is used, which the API expects
        /// premultiplied into the colour channels.
        /// </summary>
        public const byte AC_SRC_ALPHA = 0x01;

        /// <summary>
        /// SetLastError lets a caller read the Win32 error with Marshal.GetLastWin32Error after a
        /// false or zero result.
        /// </summary>
        [DllImport("user32", SetLastError = true)]
        public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pprSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);
        [DllImport("user32", SetLastError = true)]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("gdi32", SetLastError = true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
        [DllImport("gdi32", SetLastError = true)]
        public static extern bool DeleteDC(IntPtr hdc);
        [DllImport("gdi32")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
        [DllImport("gdi32", SetLastError = true)]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
