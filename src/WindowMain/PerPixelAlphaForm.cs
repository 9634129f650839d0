/*
 * A layered window whose look comes entirely from a 32-bit ARGB bitmap passed to
 * UpdateLayeredWindow, so each pixel's alpha sets its transparency. initGraphics recreates
 * faceBitmap at the form's size, and the draw helpers paint it using the opacity and colour that
 * the constructor reads from INI settings. A left click is offered first to the overridable
 * onMouseClick; if that declines and the form is movable, the click starts a window drag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using DesktopCalendar;
using DesktopCalendar.Properties;

namespace WindowMain
{
    public class PerPixelAlphaForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// A fraction; drawBorder and drawHeader multiply it by 255 to get the alpha.
        /// </summary>
        private double dblBGOpacity = 1;
        private Color clrBGColor = Color.Black;
        private bool mblnMovable;
        public Bitmap faceBitmap;

        #region public properties

        public bool Moveable
        {
            set
            {
                mblnMovable = value;
            }
            get
            {
                return mblnMovable;
            }
        }
        public double BGOpacity
        {
            get
            {
                return dblBGOpacity;
            }
            set
            {
                dblBGOpacity = value;
            }
        }
        public Color BGColor
        {
            get
            {
                return clrBGColor;
            }
            set
            {
                clrBGColor = value;
            }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Replaces the defaults (opacity 1, black) with INI values. A missing or unparsable value
        /// keeps the default because each exception is swallowed.
        /// </summary>
        public PerPixelAlphaForm()
        {
            try
            {
                dblBGOpacity = Convert.ToDouble(AppUtil.getIniValue("Display", "Transparent"));
            }
            catch (Exception e) { }

            try
            {
                this.BGColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "TransColor"));
            }
            catch (Exception ee) { }
        }
        #endregion

        public void SetBitmap(System.Drawing.Bitmap bitmap)
        {
            SetBitmap(bitmap, 255);
        }

        /// <summary>
        /// Draws the bitmap onto the window at the form's current Left/Top. The constant opacity is
        /// combined with each pixel's own alpha; 255 leaves pixel alpha unchanged. The alpha
        /// channel is required, hence the format check.
        /// </summary>
        public void SetBitmap(System.Drawing.Bitmap bitmap, byte opacity)
        {
            if (bitmap.PixelFormat != PixelFormat.Format32bppArgb)
            {
                throw new ApplicationException("The bitmap must be 32ppp with alpha-channel.");
            }

            IntPtr screenDc = APIWin.GetDC(IntPtr.Zero);
            IntPtr memDc = APIWin.CreateCompatibleDC(screenDc);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr hOldBitmap = IntPtr.Zero;

            try
            {
                // The bitmap is selected into a screen-compatible memory DC, which
                // UpdateLayeredWindow uses as its source.
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                hOldBitmap = APIWin.SelectObject(memDc, hBitmap);

                APIWin.Size size = new APIWin.Size(bitmap.Width, bitmap.Height);
                APIWin.Point pointSource = new APIWin.Point(0, 0);
                APIWin.Point topPos = new APIWin.Point(this.Left, this.Top);

                APIWin.BLENDFUNCTION blend = new APIWin.BLENDFUNCTION();
                blend.BlendOp = APIWin.AC_SRC_OVER;
                blend.BlendFlags = 0;
                blend.SourceConstantAlpha = opacity;
                blend.AlphaFormat = APIWin.AC_SRC_ALPHA;

                APIWin.UpdateLayeredWindow(this.Handle, screenDc, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, APIWin.ULW_ALPHA);
            }
            finally
            {
                // This cleanup runs even if the update throws. The old object goes back into memDc
                // before hBitmap is deleted, because GDI will not delete a bitmap that is still
                // selected into a DC.
                APIWin.ReleaseDC(IntPtr.Zero, screenDc);
                if (hBitmap != IntPtr.Zero)
                {
                    APIWin.SelectObject(memDc, hOldBitmap);
                    APIWin.DeleteObject(hBitmap);
                }
                APIWin.DeleteDC(memDc);
            }
        }

        #region virtual function
        /// <summary>
        /// ReleaseCapture followed by WM_NCLBUTTONDOWN with HTCAPTION makes Windows treat the press
        /// as a title-bar grab, so the system moves the window.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                if (DisplayRectangle.Contains(e.Location))
                {
                    if (!onMouseClick(e) && mblnMovable)
                    {
                        Win32.ReleaseCapture();
                        Win32.SendMessage(this.Handle, WindowsMessage.WM_NCLBUTTONDOWN, WindowsMessage.HTCAPTION, 0);
                    }
                    if (e.Clicks == 2)
                    {
                        onMouseDoubleClick(e);
                    }
                }
            }
        }
        //cho phép các control khác dduojc kiểm soát sự kiện click, mặc định là chức năng của cửa sổ chính
        public virtual void onMouseDoubleClick(MouseEventArgs e) { }
        public virtual bool onMouseClick(MouseEventArgs e) { return false; }

       
        
        #region Các hàm dùng chung
       
        /// <summary>
        /// Each call replaces faceBitmap (disposing the previous one) with a blank image the size of the form.
        /// </summary>
        public Graphics initGraphics()
        {
            Bitmap bmpBlank = Resources.blank;
            if (faceBitmap != null) faceBitmap.Dispose();
            // The blank resource is stretched to Width x Height. The caller should dispose the
            // returned Graphics.
            faceBitmap = new Bitmap(bmpBlank, this.Width, this.Height);
            bmpBlank.Dispose();
            Graphics g = Graphics.FromImage(faceBitmap);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            return g;
        }
        public void drawBorder(Graphics gpc)
        {
            Color clrBG = BGColor;
            int intAlpha = 200;
            try
            {
                intAlpha = (int)(255 * dblBGOpacity);
            }
            catch { }
            // Opacity 0.8 gives alpha 204. A value above 1, such as 1.2 (306), falls back to 200
            // and is not clamped to 255.
            if (intAlpha > 255) intAlpha = 200;
            clrBG = Color.FromArgb(intAlpha, clrBG.R, clrBG.G, clrBG.B);
            Color clrBorder = clrBG;
            using (Pen penBorder = new Pen(clrBorder, 2), penFill = new Pen(clrBG))
                FormUtil.DrawRoundedFillRect(gpc, penBorder, penFill, 0, 0, this.Width - 5, this.Height - 5, 5f);
        }

        /// <summary>
        /// Paints the same translucent rounded background as drawBorder, then a 30 px top strip in
        /// the same RGB at alpha 70 over it.
        /// </summary>
        public void drawHeader(Graphics gpc)
        {
            Color clrBG = BGColor;
            Color clrBorder = Color.Black;
            int intAlpha = 200;
            try
            {
                intAlpha = (int)(255 * dblBGOpacity);
            }
            catch { }
            if (intAlpha > 255) intAlpha = 200;
            clrBG = Color.FromArgb(intAlpha, clrBG.R, clrBG.G, clrBG.B);
            clrBorder = Color.FromArgb(70, clrBG.R, clrBG.G, clrBG.B);
			using (Pen penBorder = new Pen(clrBG, 2), penFill = new Pen(clrBG))
				FormUtil.DrawRoundedFillRect(gpc, penBorder, penFill, 0, 0, this.Width - 5, this.Height - 5, 5f);
            using (Pen penBorder = new Pen(clrBorder, 2), penFill = new Pen(clrBorder))
                FormUtil.DrawTopRoundedFillRect(gpc, penBorder, penFill, 0, 0, this.Width - 5, 30, 5f);
        }
        #endregion API

        #endregion

        /// <summary>
        /// Without WS_EX_LAYERED at creation, SetBitmap's UpdateLayeredWindow call cannot draw the
        /// window.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= (int)APIWin.WindowStyleFlags.WS_EX_LAYERED;
                return cp;
            }
        }
    }
}
