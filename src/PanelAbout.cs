/*
 * Fills the About page with the program name, version line, website link and licence details, read
 * from MainApp, AppDictionary and Security. The constructor lays out the labels and then calls
 * updateLanguage, which can be called again to redo every text after the language changes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace DesktopCalendar
{
    /// <summary>
    /// The "About" page: program name, version, website and the licence state.
    /// </summary>
    public class PanelAbout : UserControl
    {
        private Label lblAppName;
        private Label lblVersion;
        private LinkLabel lnkWebsite;
        private Label lblLicense;

        public PanelAbout()
        {
            InitializeComponent();
            updateLanguage();
        }

        public void updateLanguage()
        {
            lblAppName.Text = MainApp.AppName;
            lblVersion.Text = AppDictionary.getValue("PanelAbout.Version") + " " + MainApp.Version;
            lnkWebsite.Text = MainApp.website;
            // The licence block is five lines joined with Environment.NewLine, each caption looked
            // up in the dictionary and followed by a space and the field; otherwise it is a single
            // not-activated line.
            if (Security.isActivated())
            {
                License lic = Security.getLicenseInfo();
                lblLicense.Text = AppDictionary.getValue("PanelAbout.Activated") + Environment.NewLine
                    + AppDictionary.getValue("PanelAbout.Name") + " " + lic.Name + Environment.NewLine
                    + AppDictionary.getValue("PanelAbout.Email") + " " + lic.Email + Environment.NewLine
                    + AppDictionary.getValue("PanelAbout.Code") + " " + lic.Code + Environment.NewLine
                    + AppDictionary.getValue("PanelAbout.Date") + " " + lic.Datetime;
            }
            else
            {
                lblLicense.Text = AppDictionary.getValue("PanelAbout.NotActivated");
            }
        }

        private void lnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the address with the system's default handler; any exception is dropped,
                // so a click that cannot open anything does nothing.
                Process.Start(MainApp.website);
            }
            catch (Exception)
            {
            }
        }

        private void InitializeComponent()
        {
            this.lblAppName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lnkWebsite = new System.Windows.Forms.LinkLabel();
            this.lblLicense = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAppName
            // 
            this.lblAppName.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppName.Location = new System.Drawing.Point(20, 20);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(400, 28);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(20, 56);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(400, 18);
            // 
            // lnkWebsite
            // 
            this.lnkWebsite.Location = new System.Drawing.Point(20, 80);
            this.lnkWebsite.Name = "lnkWebsite";
            this.lnkWebsite.Size = new System.Drawing.Size(400, 18);
            this.lnkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
            // 
            // lblLicense
            // 
            this.lblLicense.Location = new System.Drawing.Point(20, 115);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(500, 100);
            // 
            // PanelAbout
            // 
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lnkWebsite);
            this.Controls.Add(this.lblLicense);
            this.Name = "PanelAbout";
            this.Size = new System.Drawing.Size(540, 300);
            this.ResumeLayout(false);
        }
    }
}
