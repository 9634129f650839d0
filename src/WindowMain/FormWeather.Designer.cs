namespace WindowMain
{
    partial class FormWeather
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.timerProcessing = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerProcessing
            // 
            this.timerProcessing.Interval = 40;
            this.timerProcessing.Tick += new System.EventHandler(this.timerProcessing_Tick);
            // 
            // FormWeather
            // 
            this.ClientSize = new System.Drawing.Size(272, 92);
            this.ControlBox = false;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormWeather";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormWeather_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timerProcessing;
        private DesktopCalendar.GlowLabel glbTemperature;
        private DesktopCalendar.GlowLabel glbUnit;
        private DesktopCalendar.GlowLabel glbMaxMinTemp;
        private DesktopCalendar.GlowLabel glbLocation;
        private DesktopCalendar.GlowLabel glbWeather;
        private DesktopCalendar.GlowLabel glbLastTime;
    }
}
