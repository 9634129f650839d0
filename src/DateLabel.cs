/*
 * Draws one calendar day: a solar day number with a smaller lunar date beside it. Both are held in
 * GlowLabel objects that the caller paints by passing a Graphics to OnPaint. Both labels are
 * placed in the parent's coordinates from this control's Location, and font, colour, glow and
 * rendering settings are forwarded to them.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DesktopCalendar
{
    public partial class DateLabel : UserControl
    {
        private bool blnGlowable = true;
        
        private int miSolarMonth = 1;
        private int miSolarYear = 1900;

        private int miLunarMonth = 1;
        private int miLunarYear = 1900;

        private string mstrDayDesc = "";

        public DateLabel()
        {
            InitializeComponent();
            
            lblSolarDate.Left = this.Left;
            lblSolarDate.Top = this.Top;
            // Derives the lunar font from the solar one, which replaces the designer's 8.25 px
            // lunar font.
            setSolarFont(lblSolarDate.Font);            
        }

        /// <summary>
        /// DayDesc and the month and year properties only store values; the text that is shown
        /// comes from setSolarDateText and setLunarDateText.
        /// </summary>
        public string DayDesc
        {
            get { return mstrDayDesc; }
            set { mstrDayDesc = value; }
        }

        public int SolarMonth
        {
            get { return miSolarMonth; }
            set { miSolarMonth = value; }
        }

        public int SolarYear
        {
            get { return miSolarYear; }
            set { miSolarYear = value; }
        }

        public int LunarMonth
        {
            get { return miLunarMonth; }
            set { miLunarMonth = value; }
        }

        public int LunarYear
        {
            get { return miLunarYear; }
            set { miLunarYear = value; }
        }

        public bool Glowable
        {
            get { return blnGlowable; }
            set
            {
                lblSolarDate.Glowable = value;
                lblLunarDate.Glowable = value;
                blnGlowable = value;
            }
        }

        public bool SpecialDay
        {
            get { return mblnSpecial; }
            set
            {
                mblnSpecial = value;
            }
        }
        
        public void setSolarFont(System.Drawing.Font fnt)
        {
            lblSolarDate.Font = fnt;
            // The 5 is taken off in pixels whatever unit fnt uses, and the style is forced to
            // Regular, so bold 13 px Tahoma gives regular 8 px Tahoma.
            lblLunarDate.Font = new Font(fnt.Name, fnt.Size - 5,FontStyle.Regular, GraphicsUnit.Pixel,0);            
        }

        public void setLunarFont(System.Drawing.Font fnt)
        {
            lblLunarDate.Font = fnt;
        }

        public System.Drawing.Font getLunarFont() {
            return lblLunarDate.Font;
        }

        public void setSolarColor(System.Drawing.Color color)
        {
            lblSolarDate.ForeColor = color;
        }

        public void setLunarColor(System.Drawing.Color color)
        {
            lblLunarDate.ForeColor = color;
        }

        /// <summary>
        /// Hides Control.Location with new, so only calls made through a DateLabel reference move
        /// the labels. The fixed +22 lunar offset replaces any offset from setSolarDateText until
        /// the text is set again.
        /// </summary>
        new public System.Drawing.Point Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                this.Left = value.X;
                this.Top = value.Y;

                base.Location = value;

                lblSolarDate.Left = this.Location.X;
                lblSolarDate.Top = this.Location.Y;

                lblLunarDate.Left = this.Location.X + 22;
                lblLunarDate.Top = this.Location.Y + 8;
            }
        }

        /// <summary>
        /// getLeft, getTop, getWidth and getHeight report the solar label's bounds, not the
        /// control's.
        /// </summary>
        public int getLeft()
        {
            return lblSolarDate.Left;
        }

        public int getTop()
        {
            return lblSolarDate.Top;
        }

        public int getWidth()
        {
            return lblSolarDate.Width;
        }

        public int getHeight()
        {
            return lblSolarDate.Height;
        }

        public void setSolarDateText(string strDay)
        {
            lblSolarDate.Text = strDay;
            // A one-digit day such as "7" puts the lunar text 17 px right of the solar label's
            // left edge, and "22" puts it 21 px right; the lunar label's top is kept. A null
            // string throws at Length after the text has been assigned.
            if (strDay.Length < 2)
            {
                lblLunarDate.Location = new System.Drawing.Point(lblSolarDate.Left + 17, lblLunarDate.Top);
            }
            else
            {
                lblLunarDate.Location = new System.Drawing.Point(lblSolarDate.Left + 21, lblLunarDate.Top);
            }
        }

        public string getSolarDateText()
        {
            return lblSolarDate.Text;
        }

        public void setLunarDateText(string strDay)
        {
            lblLunarDate.Text = strDay;
        }

        public string getLunarDateText()
        {
            return lblLunarDate.Text;
        }

        public void OnPaint(Graphics g)
        {
            // The lunar label is drawn first, so the solar number is drawn over it wherever they
            // overlap.
            lblLunarDate.OnPaint(g);
            lblSolarDate.OnPaint(g);
        }

        public void setTextRenderingHint(TextRenderingHint value)
        {
            lblSolarDate.TextRenderingHint = value;
            lblLunarDate.TextRenderingHint = value;
        }
    }
}
