namespace DesktopCalendar.panel
{
    partial class PanelLanguage
    {
        private System.ComponentModel.IContainer components = null;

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
            this.grbQuotation = new System.Windows.Forms.GroupBox();
            this.lblChooseQuotationLang = new System.Windows.Forms.Label();
            this.cboQuotation = new System.Windows.Forms.ComboBox();
            this.grbApp = new System.Windows.Forms.GroupBox();
            this.lblChooseAppLang = new System.Windows.Forms.Label();
            this.cboApplication = new System.Windows.Forms.ComboBox();
            this.grbQuotation.SuspendLayout();
            this.grbApp.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbQuotation
            // 
            this.grbQuotation.Controls.Add(this.lblChooseQuotationLang);
            this.grbQuotation.Controls.Add(this.cboQuotation);
            this.grbQuotation.Location = new System.Drawing.Point(6, 11);
            this.grbQuotation.Name = "grbQuotation";
            this.grbQuotation.Size = new System.Drawing.Size(525, 117);
            this.grbQuotation.TabIndex = 0;
            this.grbQuotation.TabStop = false;
            this.grbQuotation.Text = "Quotation";
            // 
            // lblChooseQuotationLang
            // 
            this.lblChooseQuotationLang.Location = new System.Drawing.Point(22, 44);
            this.lblChooseQuotationLang.Name = "lblChooseQuotationLang";
            this.lblChooseQuotationLang.Size = new System.Drawing.Size(110, 13);
            this.lblChooseQuotationLang.TabIndex = 1;
            this.lblChooseQuotationLang.Text = "Choose";
            this.lblChooseQuotationLang.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboQuotation
            // 
            this.cboQuotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboQuotation.FormattingEnabled = true;
            this.cboQuotation.Location = new System.Drawing.Point(138, 41);
            this.cboQuotation.Name = "cboQuotation";
            this.cboQuotation.Size = new System.Drawing.Size(284, 21);
            this.cboQuotation.TabIndex = 0;
            // 
            // grbApp
            // 
            this.grbApp.Controls.Add(this.lblChooseAppLang);
            this.grbApp.Controls.Add(this.cboApplication);
            this.grbApp.Location = new System.Drawing.Point(6, 135);
            this.grbApp.Name = "grbApp";
            this.grbApp.Size = new System.Drawing.Size(524, 126);
            this.grbApp.TabIndex = 1;
            this.grbApp.TabStop = false;
            this.grbApp.Text = "Application";
            // 
            // lblChooseAppLang
            // 
            this.lblChooseAppLang.Location = new System.Drawing.Point(25, 50);
            this.lblChooseAppLang.Name = "lblChooseAppLang";
            this.lblChooseAppLang.Size = new System.Drawing.Size(107, 13);
            this.lblChooseAppLang.TabIndex = 1;
            this.lblChooseAppLang.Text = "Choose";
            this.lblChooseAppLang.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboApplication
            // 
            this.cboApplication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboApplication.FormattingEnabled = true;
            this.cboApplication.Location = new System.Drawing.Point(139, 47);
            this.cboApplication.Name = "cboApplication";
            this.cboApplication.Size = new System.Drawing.Size(283, 21);
            this.cboApplication.TabIndex = 0;
            // 
            // PanelLanguage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbApp);
            this.Controls.Add(this.grbQuotation);
            this.Name = "PanelLanguage";
            this.Size = new System.Drawing.Size(701, 367);
            this.Load += new System.EventHandler(this.PanelLanguage_Load);
            this.grbQuotation.ResumeLayout(false);
            this.grbApp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grbQuotation;
        private System.Windows.Forms.GroupBox grbApp;
        private System.Windows.Forms.Label lblChooseQuotationLang;
        private System.Windows.Forms.ComboBox cboQuotation;
        private System.Windows.Forms.Label lblChooseAppLang;
        private System.Windows.Forms.ComboBox cboApplication;
    }
}
