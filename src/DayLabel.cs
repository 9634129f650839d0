/*
 * Shows a day name as two stacked GlowLabel captions, with the second caption kept 17 pixels below
 * the first, and lets callers set their text, color and font together. The captions are painted
 * when OnPaint passes a Graphics to each of them in turn.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DesktopCalendar
{
    public partial class DayLabel : UserControl
    {
        public DayLabel()
        {
            InitializeComponent();
            // Both captions start at the left edge, so once onResize stretches them to the
            // control's width their TopCenter alignment centers them over the control.
            lblDayVN.Left = 0;
            lblDayEN.Left = 0;
            this.onResize();
            this.BackColor = Color.Transparent;
        }

        public void setColor(Color clr)
        {
            this.lblDayVN.ForeColor = clr;
            this.lblDayEN.ForeColor = clr;
        }

        public void setFont(System.Drawing.Font fnt)
        {
            this.lblDayVN.Font = fnt;
            // The second caption gets a font one unit smaller, measured in pixels whatever the
            // source unit is; a 12-point font gives an 11-pixel font here.
            this.lblDayEN.Font = new Font(fnt.Name, fnt.Size-1, fnt.Style, GraphicsUnit.Pixel,0);
        }

        public void setDayVNText(string strValue)
        {
            this.lblDayVN.Text = strValue;
        }
        public void setDayENText(string strValue)
        {
            this.lblDayEN.Text = strValue;
        }

        public new Point Location
        {
            get { return base.Location; }
            // The captions take the control's own position, not offsets inside it, with the second
            // caption 17 pixels below the first.
            set { this.Left = value.X; this.Top = value.Y; base.Location = value; 
                this.lblDayVN.Left = Location.X; this.lblDayVN.Top = Location.Y;
                this.lblDayEN.Left = Location.X; this.lblDayEN.Top = Location.Y + 17;}
        }

        public void onResize()
        {
            // The constructor calls this once; it sets both captions to the control's current
            // width.
            this.lblDayVN.Width= this.Width; 
            this.lblDayEN.Width=this.Width;
        }
        public void OnPaint(Graphics g)
        {
            this.lblDayVN.OnPaint(g);
            this.lblDayEN.OnPaint(g);
        }

    }
}
