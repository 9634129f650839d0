namespace DesktopCalendar
{
    partial class DateLabel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSolarDate = new GlowLabel(null);
            this.lblLunarDate = new GlowLabel(null);
            this.SuspendLayout();
            // 
            // lblSolarDate
            // 
            this.lblSolarDate.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSolarDate.Location = new System.Drawing.Point(this.Left, this.Top);
            this.lblSolarDate.Size = new System.Drawing.Size(29, 19);
            this.lblSolarDate.Text = "22";
            this.lblSolarDate.Alignment = System.Drawing.ContentAlignment.TopCenter;
            this.lblSolarDate.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            //
            // lblLunarDate
            //
            this.lblLunarDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblLunarDate.Location = new System.Drawing.Point(this.Left + 22, this.Top + 8);
            this.lblLunarDate.Size = new System.Drawing.Size(50, 14);
            this.lblLunarDate.Text = "22/09";
            this.lblLunarDate.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // DateLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DateLabel";
            this.Size = new System.Drawing.Size(68, 37);
            this.ResumeLayout(false);

        }

        #endregion

        private GlowLabel lblSolarDate;
        private GlowLabel lblLunarDate;
        private bool mblnSpecial = false;
    }
}
