using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
namespace DesktopCalendar
{
    partial class DayLabel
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
            this.lblDayVN = new GlowLabel(null);
            this.lblDayEN = new GlowLabel(null);
            this.SuspendLayout();
            // 
            // lblDayVN
            // 
            this.lblDayVN.Location = new System.Drawing.Point(4, 2);
            this.lblDayVN.Size = new System.Drawing.Size(22, 13);
            this.lblDayVN.Text = "CN";
            this.lblDayVN.Alignment = System.Drawing.ContentAlignment.TopCenter;
            this.lblDayVN.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // 
            // lblDayEN
            // 
            this.lblDayEN.Location = new System.Drawing.Point(0, 19);
            this.lblDayEN.Size = new System.Drawing.Size(36, 13);
            this.lblDayEN.Text = "(SUN)";
            this.lblDayEN.Alignment = System.Drawing.ContentAlignment.TopCenter;
            this.lblDayEN.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DayLabel";
            this.Size = new System.Drawing.Size(40, 46);
            this.ResumeLayout(false);

        }

        #endregion
        private GlowLabel lblDayVN;
        private GlowLabel lblDayEN;
    }
}
