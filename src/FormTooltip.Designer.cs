namespace DesktopCalendar
{
    partial class FormTooltip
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
            this.components = new System.ComponentModel.Container();
            this.lblContent = new System.Windows.Forms.Label();
            this.timerUp = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblContent
            // 
            this.lblContent.ForeColor = System.Drawing.Color.White;
            this.lblContent.Location = new System.Drawing.Point(0, 2);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(229, 16);
            this.lblContent.TabIndex = 0;
            this.lblContent.Text = "label1";
            // 
            // timerUp
            // 
            this.timerUp.Enabled = true;
            this.timerUp.Interval = 50;
            this.timerUp.Tick += new System.EventHandler(this.timerUp_Tick);
            // 
            // FormTooltip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(233, 83);
            this.ControlBox = false;
            this.Controls.Add(this.lblContent);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormTooltip";
            this.Opacity = 0.2;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormTooltip_Load);
            this.Resize += new System.EventHandler(this.FormTooltip_Resize);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblContent;
        private System.Windows.Forms.Timer timerUp;
    }
}
