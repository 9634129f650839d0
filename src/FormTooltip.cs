using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace DesktopCalendar
{
    public partial class FormTooltip : Form
    {
        /// <summary>
        /// Created once, here or in Load, and reused for every text measurement.
        /// </summary>
        Graphics gpc;
        int intShowingTime = 300;
        /// <summary>The wait that may hide the form: a wait from an earlier show no longer does.</summary>
        Thread mthrdHide;
        public FormTooltip()
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;
        }

        private void FormTooltip_Resize(object sender, EventArgs e)
        {
            lblContent.Width = this.Width;
            lblContent.Height = this.Height;
        }

        /// <summary>
        /// Runs on a worker thread. It waits the showing time, then hides the form through Invoke
        /// because the form may only be touched on its UI thread; a wait that a newer show has
        /// replaced hides nothing. Opacity goes back to 0.2 so the next show fades in again. Any
        /// exception, such as Invoke on a closed form, is ignored.
        /// </summary>
        private void timeRun()
        {
            MethodInvoker hideInvoker = null;
            Thread thrdSelf = Thread.CurrentThread;
            try
            {
                Thread.Sleep(intShowingTime);
                if (hideInvoker == null)
                {
                    hideInvoker = delegate()
                    {
                        if (mthrdHide != thrdSelf) return;
                        Visible = false;
                        Opacity = .2;
                    };
                }
                Invoke(hideInvoker);
            }
            catch
            {
            }
        }

        public string TooltipText
        {
            get
            {
                return lblContent.Text;
            }
            set
            {
                lblContent.Text = value;
            }
        }
        public void showTooltip(string strTooltip, Point p, int iWidth, int iShowingTime)
        {
            showTooltip(strTooltip, p, iWidth, iShowingTime, ContentAlignment.TopLeft);
        }
        public void showTooltip(string strTooltip, Point p, int iWidth, int iShowingTime, ContentAlignment align)
        {
            if (gpc == null)
            {
                gpc = this.CreateGraphics();
            }
            // Only the height of this one glyph is used, as the height of a line.
            SizeF s = gpc.MeasureString("Ấ", this.Font);
            float lineHeight = s.Height;
            string[] lines = StringUtil.getLines(strTooltip, gpc, this.Font, iWidth);
            // Example: 3 wrapped lines at 13.4 px give (int)40.2 + 5 = 45 px.
            this.Size = new Size(iWidth, (int)(lineHeight * lines.Length) + 5);

            this.TooltipText = strTooltip;
            lblContent.TextAlign = align;

            this.intShowingTime = iShowingTime;
            mthrdHide = null;

            Rectangle rc = Screen.PrimaryScreen.Bounds;
            // Only the right edge is kept on the primary screen. Y is left unchanged.
            if (p.X + iWidth > rc.Width)
            {
                p = new Point(rc.Width - iWidth, p.Y);
            }
            this.Location = p;
            timerUp.Enabled = true;
            // Built after Size is set so the rounded corners match the new size.
            IntPtr hRgn = Win32.CreateRoundRectRgn(0, 0, Width, Height, 3, 3);
            Region = System.Drawing.Region.FromHrgn(hRgn);
            WindowMain.APIWin.DeleteObject(hRgn);
            base.Show();
        }

        private void FormTooltip_Load(object sender, EventArgs e)
        {
            if (gpc == null)
            {
                gpc = this.CreateGraphics();
            }
        }

        private void timerUp_Tick(object sender, EventArgs e)
        {
            // Starting from 0.2, full opacity takes about four 50 ms ticks.
            this.Opacity += 20 * 0.01;
            if (this.Opacity >= 1)
            {
                timerUp.Enabled = false;
                // The wait runs on its own thread so Sleep does not block the UI thread.
                Thread t = mthrdHide = new Thread(timeRun);
                t.Start();
            }
        }
    }
}
