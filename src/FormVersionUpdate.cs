/*
 * Shows a fixed-size dialog announcing a new version. setVersionInfor fills the label from a
 * localized template by replacing the %version% and %features% placeholders. The Update button
 * opens a web page and records true, Cancel records false, and isUpdate returns whichever choice
 * was made last.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace DesktopCalendar
{
    public class FormVersionUpdate : Form
    {
        /// <summary>
        /// Starts false, so closing the window by any route other than the Update button reports no
        /// update.
        /// </summary>
        private bool mblnUpdate = false;
        private IContainer components = null;
        private Button btnUpdate;
        private Button btnCancel;
        private Label lblStatement;

        public FormVersionUpdate()
        {
            InitializeComponent();
			FormUtil.updateCaption(this);
        }

        private void FormVersionUpdate_Load(object sender, EventArgs e)
        {
        	// Load runs after the constructor, so this fixed title replaces the caption that
        	// FormUtil.updateCaption set there.
        	this.Text = "CalendarDC®";
        }

        public void setVersionInfor(string strVersion, string strFeatures)
        {
            // The label is rebuilt from the template on every call, so repeated calls replace the
            // text instead of stacking substitutions.
            lblStatement.Text = AppDictionary.getValue("FormVersionUpdate.lblStatement");
            lblStatement.Text = lblStatement.Text.Replace("%version%", strVersion);
            lblStatement.Text = lblStatement.Text.Replace("%features%", strFeatures);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // A failure to launch the page is swallowed, so the flag is still set and the form
            // still closes.
            try
            {
                Process.Start("http://calendar-updates.example/update/newversion.htm");
            }
            catch{}

            mblnUpdate = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            mblnUpdate = false;
            this.Close();

        }

        public bool isUpdate()
        {
            return mblnUpdate;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormVersionUpdate));
            this.btnUpdate = new Button();
            this.btnCancel = new Button();
            this.lblStatement = new Label();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new Point(122, 113);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(72, 28);
            this.btnUpdate.TabIndex = 0;
            this.btnUpdate.Text = "button1";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(216, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(72, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "button2";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblStatement
            // 
            this.lblStatement.Location = new Point(5, 5);
            this.lblStatement.Name = "lblStatement";
            this.lblStatement.Size = new Size(404, 89);
            this.lblStatement.TabIndex = 2;
            this.lblStatement.Text = "label1";
            this.lblStatement.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FormVersionUpdate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(411, 157);
            this.Controls.Add(this.lblStatement);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormVersionUpdate";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FormVersionUpdate";
            this.Load += new EventHandler(this.FormVersionUpdate_Load);
            this.ResumeLayout(false);
        }
    }
}
