/*
 * Form with one panel whose only work on load is setting its caption through
 * FormUtil.updateCaption.
 */
using System;
using System.Windows.Forms;

namespace DesktopCalendar.form
{
    public partial class FormCalDesign : Form
    {
        public FormCalDesign()
        {
            InitializeComponent();
        }

        private void FormCalDesign_Load(object sender, EventArgs e)
        {
            FormUtil.updateCaption(this);
        }
    }
}
