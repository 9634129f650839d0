using System;
using System.Drawing;
using System.Windows.Forms;
using WindowMain;

namespace DesktopCalendar
{
    /// <summary>
    /// The owner window of a note: a soft shadow 5 px around it. FormNote places it at the note's
    /// position - 5 and sizes it to the note's size + 10, so its own default is 225x170 + 10.
    /// </summary>
    public class FormNoteShadow : PerPixelAlphaForm
    {
        public FormNoteShadow()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(235, 180);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormNoteShadow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Load += new EventHandler(this.FormNoteShadow_Load);
            this.ResumeLayout(false);
        }

        private void FormNoteShadow_Load(object sender, EventArgs e)
        {
            drawForm();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (IsHandleCreated)
            {
                drawForm();
            }
        }

        /// <summary>
        /// Five nested rounded boxes of faint black on a transparent face, so the edge darkens
        /// towards the note.
        /// </summary>
        private void drawForm()
        {
            Graphics g = initGraphics();
            for (int i = 0; i < 5; i++)
            {
                using (Pen pen = new Pen(Color.FromArgb(12, 0, 0, 0)))
                {
                    FormUtil.DrawRoundedFillRect(g, pen, i, i, Width - 2 * i - 1, Height - 2 * i - 1, 6f);
                }
            }
            g.Dispose();
            SetBitmap(faceBitmap, (byte)(255 * Opacity));
        }
    }
}
