/*
 * Shows a fixed-size tool window that stays on top and has no taskbar entry. The caller fills it
 * through setContent and setCategoryId. Load places it on the primary screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopCalendar
{
    /// <summary>
    /// Reminder of a due event: its category icon and content in a small top-most window at the
    /// bottom right of the screen, until the user closes it.
    /// </summary>
    public class FormEventPopup : Form
    {
        private PictureBox picIcon;
        private Label lblContent;
        private Button btnClose;

        public FormEventPopup()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            picIcon = new PictureBox();
            lblContent = new Label();
            btnClose = new Button();
            SuspendLayout();
            picIcon.Location = new Point(10, 10);
            picIcon.Size = new Size(32, 32);
            picIcon.SizeMode = PictureBoxSizeMode.Zoom;
            lblContent.Location = new Point(52, 10);
            lblContent.Size = new Size(228, 80);
            btnClose.Location = new Point(200, 96);
            btnClose.Size = new Size(80, 25);
            btnClose.Click += new EventHandler(btnClose_Click);
            Controls.Add(picIcon);
            Controls.Add(lblContent);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            ClientSize = new Size(290, 130);
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FormEventPopup";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Load += new EventHandler(FormEventPopup_Load);
            ResumeLayout(false);
        }

        private void FormEventPopup_Load(object sender, EventArgs e)
        {
            Text = AppDictionary.getValue("FormScreenEvent.Title");
            btnClose.Text = AppDictionary.getValue("FormEventHisList.btnClose");
            Rectangle rect = Screen.PrimaryScreen.WorkingArea;
            // Width and Height include the border, so the whole window sits 10 px inside the
            // bottom-right corner of the working area.
            Location = new Point(rect.Right - Width - 10, rect.Bottom - Height - 10);
        }

        public void setContent(string strContent)
        {
            lblContent.Text = strContent;
        }

        /// <summary>
        /// Shows the category's "icon" + id image.
        /// </summary>
        public void setCategoryId(int id)
        {
            // A missing resource returns null, which leaves the picture empty.
            picIcon.Image = (Image)Properties.Resources.ResourceManager.GetObject("icon" + id);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
