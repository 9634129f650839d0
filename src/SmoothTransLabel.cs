/*
 * A Label that paints its background at an adjustable opacity over its parent. Changing Opacity or
 * BackColor invalidates the parent under the label's bounds, so the parent redraws first and
 * OnPaint then fills the label with BackColor at the derived alpha. While drag is set, the fill is
 * blended by hand against the parent's BackColor and drawn fully opaque instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace DesktopCalendar
{
    public class SmoothTransLabel : Label
    {
        /// <summary>
        /// Opacity is a percentage from 1 to 100; the getter clamps stored values into that range.
        /// </summary>
        private int m_opacity = 100;
        public bool drag = false;
        public bool enab = false;
        public SmoothTransLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // With the Opaque style the control skips erasing its own background, so the parent's
            // pixels stay beneath whatever OnPaint draws.
            SetStyle(ControlStyles.Opaque, true);
            this.BackColor = Color.Transparent;
        }

        [Browsable(true)]
        [DefaultValue(100)]
        public int Opacity
        {
            get
            {
                // Clamping happens on read and is written back: setting 150 stores 150, and the
                // first read then stores and returns 100.
                if (m_opacity > 100) m_opacity = 100;
                else if (m_opacity < 1) m_opacity = 1;
                return m_opacity;
            }
            set
            {
                m_opacity = value;
                // Invalidating the parent over the label's bounds, including its children, makes
                // the parent repaint what shows through before the label draws.
                if (this.Parent != null)
                    this.Parent.Invalidate(this.Bounds, true);
            }
        }


        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x80;
                return cp;
            }
        }

        int alpha = 0;
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (!this.DesignMode)
                {
                    Graphics graph = e.Graphics;
                    Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                    Color c = this.Parent.BackColor;
                    Brush brush = null;
                    // Scales the percentage to 0–255 with integer division, so 50 gives 127.
                    alpha = Opacity * 255 / 100;


                    if (drag)
                    {
                        Color bg = new Color();

                        if (this.BackColor != Color.Transparent)
                        {
                            // Blends each channel manually. With alpha 127, a BackColor red of 200
                            // over a parent red of 0 gives 200*127/255 = 99, plus 0, for 99.
                            int resR = this.BackColor.R * alpha / 255 + c.R * (255 - alpha) / 255;
                            int resG = this.BackColor.G * alpha / 255 + c.G * (255 - alpha) / 255;
                            int resB = this.BackColor.B * alpha / 255 + c.B * (255 - alpha) / 255;
                            bg = Color.FromArgb(resR, resG, resB);

                        }
                        else
                        {
                            bg = c;
                        }

                        // The blended colour already includes the opacity, so the brush is made
                        // fully opaque and hides what lies beneath.
                        alpha = 255;

                        brush = new SolidBrush(Color.FromArgb(alpha, bg));

                    }
                    else
                    {
                        brush = new SolidBrush(Color.FromArgb(alpha, this.BackColor));

                    }

                    // A transparent BackColor is filled only while dragging, using the parent
                    // colour; otherwise base.OnPaint draws just the label text.
                    if ((this.BackColor != Color.Transparent) || drag)
                    {
                        graph.FillRectangle(brush, rect);

                    }

                    brush.Dispose();
                }
                base.OnPaint(e);
            }
            catch (Exception ee)
            {
                // Any paint exception, including one from reading Parent.BackColor while the label
                // has no parent, is shown in a message box instead of propagating.
                MessageBox.Show(ee.Message);
            }
        }
        protected override void OnBackColorChanged(EventArgs e)
        {
            if (Parent != null) Parent.Invalidate(Bounds, true);
            base.OnBackColorChanged(e);
        }
        protected override void OnParentBackColorChanged(EventArgs e)
        {
            // Repaints because both the blended fill and the drag fill depend on the parent's
            // colour.
            Invalidate();
            base.OnParentBackColorChanged(e);
        }

    }
}
