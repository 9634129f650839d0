namespace DesktopCalendar.panel
{
    partial class PanelCalDesign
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
            this.SuspendLayout();
            // 
            // PanelCalDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PanelCalDesign";
            this.Size = new System.Drawing.Size(752, 411);
            this.Load += new System.EventHandler(this.PanelCalDesign_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelCalDesign_Paint);
            this.ResumeLayout(false);
        }
    }
}
