/*
 * A settings page with one group that opens FormQuotations as a modal dialog owned by the parent
 * form; its captions come from AppDictionary.
 */
using System;
using System.Windows.Forms;

using DesktopCalendar.form;

namespace DesktopCalendar.panel
{
    /// <summary>
    /// The "Data" page: opens the quotations manager. Nothing here waits for Apply.
    /// </summary>
    public class PanelData : UserControl
    {
        private GroupBox grbQuotation;
        private Label lblQuotation;
        private Button btnQuotation;

        public PanelData()
        {
            InitializeComponent();
            updateLanguage();
        }

        /// <summary>
        /// This sets all three captions from AppDictionary. The constructor runs it after
        /// InitializeComponent, because the controls must exist first.
        /// </summary>
        public void updateLanguage()
        {
            grbQuotation.Text = AppDictionary.getValue("PanelData.grbQuotation");
            lblQuotation.Text = AppDictionary.getValue("PanelData.lblQuotation");
            btnQuotation.Text = AppDictionary.getValue("PanelData.btnQuotation");
        }

        /// <summary>
        /// Modal, because FormQuotations closes only through its Cancel button's DialogResult.
        /// </summary>
        private void btnQuotation_Click(object sender, EventArgs e)
        {
            using (FormQuotations frm = new FormQuotations())
            {
                // The using block disposes the dialog once ShowDialog returns.
                frm.ShowDialog(this.ParentForm);
            }
        }

        private void InitializeComponent()
        {
            this.grbQuotation = new System.Windows.Forms.GroupBox();
            this.lblQuotation = new System.Windows.Forms.Label();
            this.btnQuotation = new System.Windows.Forms.Button();
            this.grbQuotation.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbQuotation
            // 
            this.grbQuotation.Controls.Add(this.lblQuotation);
            this.grbQuotation.Controls.Add(this.btnQuotation);
            this.grbQuotation.Location = new System.Drawing.Point(6, 11);
            this.grbQuotation.Name = "grbQuotation";
            this.grbQuotation.Size = new System.Drawing.Size(525, 100);
            this.grbQuotation.TabStop = false;
            // 
            // lblQuotation
            // 
            this.lblQuotation.Location = new System.Drawing.Point(22, 28);
            this.lblQuotation.Name = "lblQuotation";
            this.lblQuotation.Size = new System.Drawing.Size(480, 30);
            // 
            // btnQuotation
            // 
            this.btnQuotation.Location = new System.Drawing.Point(22, 62);
            this.btnQuotation.Name = "btnQuotation";
            this.btnQuotation.Size = new System.Drawing.Size(160, 26);
            this.btnQuotation.UseVisualStyleBackColor = true;
            this.btnQuotation.Click += new System.EventHandler(this.btnQuotation_Click);
            // 
            // PanelData
            // 
            this.Controls.Add(this.grbQuotation);
            this.Name = "PanelData";
            this.Size = new System.Drawing.Size(540, 300);
            this.grbQuotation.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
