using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DesktopCalendar
{
    /// <summary>
    /// Drawing and window helpers shared by the forms.
    /// </summary>
    class FormUtil
    {
        /// <summary>
        /// Fills a rectangle with rounded corners of radius r in the fill pen's colour and draws
        /// its outline with the border pen.
        /// </summary>
        public static void DrawRoundedFillRect(Graphics g, Pen penBorder, Pen penFill, float x, float y, float width, float height, float r)
        {
            using (GraphicsPath path = getRoundedPath(x, y, width, height, r, true))
            using (Brush brush = new SolidBrush(penFill.Color))
            {
                g.FillPath(brush, path);
                g.DrawPath(penBorder, path);
            }
        }

        public static void DrawRoundedFillRect(Graphics g, Pen pen, float x, float y, float width, float height, float r)
        {
            DrawRoundedFillRect(g, pen, pen, x, y, width, height, r);
        }

        /// <summary>
        /// As DrawRoundedFillRect, but only the two top corners are rounded.
        /// </summary>
        public static void DrawTopRoundedFillRect(Graphics g, Pen penBorder, Pen penFill, float x, float y, float width, float height, float r)
        {
            using (GraphicsPath path = getRoundedPath(x, y, width, height, r, false))
            using (Brush brush = new SolidBrush(penFill.Color))
            {
                g.FillPath(brush, path);
                g.DrawPath(penBorder, path);
            }
        }

        private static GraphicsPath getRoundedPath(float x, float y, float width, float height, float r, bool blnBottomRounded)
        {
            float d = 2 * r;
            GraphicsPath path = new GraphicsPath();
            path.AddArc(x, y, d, d, 180, 90);
            path.AddArc(x + width - d, y, d, d, 270, 90);
            if (blnBottomRounded)
            {
                path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
                path.AddArc(x, y + height - d, d, d, 90, 90);
            }
            else
            {
                path.AddLine(x + width, y + height, x, y + height);
            }
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Puts the host and the desktop windows below every other window.
        /// </summary>
        public static void setFormBottomMost()
        {
            Form[] forms = { WindowMain.Program.frmHost, WindowMain.Program.frmMain, WindowMain.Program.frmCalDay,
                WindowMain.Program.frmEventScreen, WindowMain.Program.frmNoteList, WindowMain.Program.frmWeather,
                WindowMain.Program.frmCountDown };
            foreach (Form frm in forms)
            {
                if (frm != null && !frm.IsDisposed)
                {
                    Win32.SetWindowPos(frm.Handle, Win32.HWND_BOTTOM, 0, 0, 0, 0, Win32.SWP_NOSIZE | Win32.SWP_NOMOVE | Win32.SWP_NOACTIVATE);
                }
            }
        }

        /// <summary>
        /// Sets c's own caption from "&lt;c.Name&gt;.Text" and the caption of every control under c
        /// from "&lt;c.Name&gt;.&lt;control name&gt;", where the dictionary has them.
        /// </summary>
        public static void updateCaption(Control c)
        {
            string strPrefix = c.Name.Equals("") ? c.GetType().Name : c.Name;
            string strCaption = AppDictionary.getValue(strPrefix + ".Text");
            if (!strCaption.Equals(""))
            {
                c.Text = strCaption;
            }
            updateCaption(c, strPrefix);
        }

        public static void updateCaption(Control c, string strPrefix)
        {
            foreach (Control ctl in c.Controls)
            {
                string strCaption = AppDictionary.getValue(strPrefix + "." + ctl.Name);
                if (!strCaption.Equals(""))
                {
                    ctl.Text = strCaption;
                }
                updateCaption(ctl, strPrefix);
            }
        }
    }
}
