namespace DesktopCalendar
{
    partial class PanelGeneral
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
            this.panelStart = new System.Windows.Forms.GroupBox();
            this.chkCheckUpdate = new System.Windows.Forms.CheckBox();
            this.chkStartUp = new System.Windows.Forms.CheckBox();
            this.panelLayout = new System.Windows.Forms.GroupBox();
            this.chkPopup = new System.Windows.Forms.CheckBox();
            this.chkNotes = new System.Windows.Forms.CheckBox();
            this.chkEvent = new System.Windows.Forms.CheckBox();
            this.chkWeather = new System.Windows.Forms.CheckBox();
            this.chkCalDay = new System.Windows.Forms.CheckBox();
            this.chkCalBlock = new System.Windows.Forms.CheckBox();
            this.panelAnnouncement = new System.Windows.Forms.GroupBox();
            this.chkSoundAlertEvent = new System.Windows.Forms.CheckBox();
            this.panelWallpaper = new System.Windows.Forms.GroupBox();
            this.chkChangeWallpaper = new System.Windows.Forms.CheckBox();
            this.btnNextImage = new System.Windows.Forms.Button();
            this.lblUnit = new System.Windows.Forms.Label();
            this.nudDuration = new System.Windows.Forms.NumericUpDown();
            this.lblDuration = new System.Windows.Forms.Label();
            this.btnPath = new System.Windows.Forms.Button();
            this.txtImagePath = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.panelStart.SuspendLayout();
            this.panelLayout.SuspendLayout();
            this.panelAnnouncement.SuspendLayout();
            this.panelWallpaper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDuration)).BeginInit();
            this.SuspendLayout();
            // 
            // panelStart
            // 
            this.panelStart.Controls.Add(this.chkCheckUpdate);
            this.panelStart.Controls.Add(this.chkStartUp);
            this.panelStart.Location = new System.Drawing.Point(6, 3);
            this.panelStart.Name = "panelStart";
            this.panelStart.Size = new System.Drawing.Size(529, 71);
            this.panelStart.TabIndex = 0;
            this.panelStart.TabStop = false;
            this.panelStart.Text = "groupBox1";
            // 
            // chkCheckUpdate
            // 
            this.chkCheckUpdate.AutoSize = true;
            this.chkCheckUpdate.Location = new System.Drawing.Point(16, 44);
            this.chkCheckUpdate.Name = "chkCheckUpdate";
            this.chkCheckUpdate.Size = new System.Drawing.Size(77, 17);
            this.chkCheckUpdate.TabIndex = 1;
            this.chkCheckUpdate.Text = "checkBox1";
            this.chkCheckUpdate.UseVisualStyleBackColor = true;
            // 
            // chkStartUp
            // 
            this.chkStartUp.AutoSize = true;
            this.chkStartUp.Location = new System.Drawing.Point(16, 20);
            this.chkStartUp.Name = "chkStartUp";
            this.chkStartUp.Size = new System.Drawing.Size(77, 17);
            this.chkStartUp.TabIndex = 0;
            this.chkStartUp.Text = "checkBox1";
            this.chkStartUp.UseVisualStyleBackColor = true;
            // 
            // panelLayout
            // 
            this.panelLayout.Controls.Add(this.chkPopup);
            this.panelLayout.Controls.Add(this.chkNotes);
            this.panelLayout.Controls.Add(this.chkEvent);
            this.panelLayout.Controls.Add(this.chkWeather);
            this.panelLayout.Controls.Add(this.chkCalDay);
            this.panelLayout.Controls.Add(this.chkCalBlock);
            this.panelLayout.Location = new System.Drawing.Point(2, 74);
            this.panelLayout.Name = "panelLayout";
            this.panelLayout.Size = new System.Drawing.Size(533, 95);
            this.panelLayout.TabIndex = 1;
            this.panelLayout.TabStop = false;
            this.panelLayout.Text = "groupBox1";
            // 
            // chkPopup
            // 
            this.chkPopup.AutoSize = true;
            this.chkPopup.Location = new System.Drawing.Point(332, 68);
            this.chkPopup.Name = "chkPopup";
            this.chkPopup.Size = new System.Drawing.Size(77, 17);
            this.chkPopup.TabIndex = 5;
            this.chkPopup.Text = "checkBox1";
            this.chkPopup.UseVisualStyleBackColor = true;
            this.chkPopup.CheckedChanged += new System.EventHandler(this.chkPopup_CheckedChanged);
            // 
            // chkNotes
            // 
            this.chkNotes.AutoSize = true;
            this.chkNotes.Location = new System.Drawing.Point(332, 44);
            this.chkNotes.Name = "chkNotes";
            this.chkNotes.Size = new System.Drawing.Size(77, 17);
            this.chkNotes.TabIndex = 4;
            this.chkNotes.Text = "checkBox1";
            this.chkNotes.UseVisualStyleBackColor = true;
            // 
            // chkEvent
            // 
            this.chkEvent.AutoSize = true;
            this.chkEvent.Location = new System.Drawing.Point(332, 20);
            this.chkEvent.Name = "chkEvent";
            this.chkEvent.Size = new System.Drawing.Size(77, 17);
            this.chkEvent.TabIndex = 3;
            this.chkEvent.Text = "checkBox1";
            this.chkEvent.UseVisualStyleBackColor = true;
            // 
            // chkWeather
            // 
            this.chkWeather.AutoSize = true;
            this.chkWeather.Location = new System.Drawing.Point(17, 68);
            this.chkWeather.Name = "chkWeather";
            this.chkWeather.Size = new System.Drawing.Size(77, 17);
            this.chkWeather.TabIndex = 2;
            this.chkWeather.Text = "checkBox3";
            this.chkWeather.UseVisualStyleBackColor = true;
            // 
            // chkCalDay
            // 
            this.chkCalDay.AutoSize = true;
            this.chkCalDay.Location = new System.Drawing.Point(17, 44);
            this.chkCalDay.Name = "chkCalDay";
            this.chkCalDay.Size = new System.Drawing.Size(77, 17);
            this.chkCalDay.TabIndex = 1;
            this.chkCalDay.Text = "checkBox2";
            this.chkCalDay.UseVisualStyleBackColor = true;
            // 
            // chkCalBlock
            // 
            this.chkCalBlock.AutoSize = true;
            this.chkCalBlock.Location = new System.Drawing.Point(17, 20);
            this.chkCalBlock.Name = "chkCalBlock";
            this.chkCalBlock.Size = new System.Drawing.Size(77, 17);
            this.chkCalBlock.TabIndex = 0;
            this.chkCalBlock.Text = "checkBox1";
            this.chkCalBlock.UseVisualStyleBackColor = true;
            // 
            // panelAnnouncement
            // 
            this.panelAnnouncement.Controls.Add(this.chkSoundAlertEvent);
            this.panelAnnouncement.Location = new System.Drawing.Point(4, 175);
            this.panelAnnouncement.Name = "panelAnnouncement";
            this.panelAnnouncement.Size = new System.Drawing.Size(531, 74);
            this.panelAnnouncement.TabIndex = 2;
            this.panelAnnouncement.TabStop = false;
            this.panelAnnouncement.Text = "groupBox1";
            // 
            // chkSoundAlertEvent
            // 
            this.chkSoundAlertEvent.AutoSize = true;
            this.chkSoundAlertEvent.Location = new System.Drawing.Point(17, 33);
            this.chkSoundAlertEvent.Name = "chkSoundAlertEvent";
            this.chkSoundAlertEvent.Size = new System.Drawing.Size(77, 17);
            this.chkSoundAlertEvent.TabIndex = 0;
            this.chkSoundAlertEvent.Text = "checkBox1";
            this.chkSoundAlertEvent.UseVisualStyleBackColor = true;
            // 
            // panelWallpaper
            // 
            this.panelWallpaper.Controls.Add(this.chkChangeWallpaper);
            this.panelWallpaper.Controls.Add(this.btnNextImage);
            this.panelWallpaper.Controls.Add(this.lblUnit);
            this.panelWallpaper.Controls.Add(this.nudDuration);
            this.panelWallpaper.Controls.Add(this.lblDuration);
            this.panelWallpaper.Controls.Add(this.btnPath);
            this.panelWallpaper.Controls.Add(this.txtImagePath);
            this.panelWallpaper.Controls.Add(this.lblPath);
            this.panelWallpaper.Location = new System.Drawing.Point(6, 256);
            this.panelWallpaper.Name = "panelWallpaper";
            this.panelWallpaper.Size = new System.Drawing.Size(529, 157);
            this.panelWallpaper.TabIndex = 3;
            this.panelWallpaper.TabStop = false;
            this.panelWallpaper.Text = "groupBox1";
            // 
            // chkChangeWallpaper
            // 
            this.chkChangeWallpaper.AutoSize = true;
            this.chkChangeWallpaper.Location = new System.Drawing.Point(13, 24);
            this.chkChangeWallpaper.Name = "chkChangeWallpaper";
            this.chkChangeWallpaper.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkChangeWallpaper.Size = new System.Drawing.Size(77, 17);
            this.chkChangeWallpaper.TabIndex = 7;
            this.chkChangeWallpaper.Text = "checkBox1";
            this.chkChangeWallpaper.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkChangeWallpaper.UseVisualStyleBackColor = true;
            this.chkChangeWallpaper.CheckedChanged += new System.EventHandler(this.chkChangeWallpaper_CheckedChanged);
            // 
            // btnNextImage
            // 
            this.btnNextImage.Location = new System.Drawing.Point(117, 122);
            this.btnNextImage.Name = "btnNextImage";
            this.btnNextImage.Size = new System.Drawing.Size(120, 25);
            this.btnNextImage.TabIndex = 6;
            this.btnNextImage.Text = "button1";
            this.btnNextImage.UseVisualStyleBackColor = true;
            this.btnNextImage.Click += new System.EventHandler(this.btnNextImage_Click);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(191, 90);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(35, 13);
            this.lblUnit.TabIndex = 5;
            this.lblUnit.Text = "label1";
            // 
            // nudDuration
            // 
            this.nudDuration.Location = new System.Drawing.Point(117, 87);
            this.nudDuration.Name = "nudDuration";
            this.nudDuration.Size = new System.Drawing.Size(65, 21);
            this.nudDuration.TabIndex = 4;
            this.nudDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDuration
            // 
            this.lblDuration.AutoSize = true;
            this.lblDuration.Location = new System.Drawing.Point(13, 91);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(35, 13);
            this.lblDuration.TabIndex = 3;
            this.lblDuration.Text = "label1";
            // 
            // btnPath
            // 
            this.btnPath.Location = new System.Drawing.Point(464, 52);
            this.btnPath.Name = "btnPath";
            this.btnPath.Size = new System.Drawing.Size(29, 21);
            this.btnPath.TabIndex = 2;
            this.btnPath.Text = "...";
            this.btnPath.UseVisualStyleBackColor = true;
            this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
            // 
            // txtImagePath
            // 
            this.txtImagePath.Location = new System.Drawing.Point(117, 52);
            this.txtImagePath.Name = "txtImagePath";
            this.txtImagePath.Size = new System.Drawing.Size(342, 21);
            this.txtImagePath.TabIndex = 1;
            // 
            // lblPath
            // 
            this.lblPath.Location = new System.Drawing.Point(13, 55);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(73, 16);
            this.lblPath.TabIndex = 0;
            this.lblPath.Text = "label1";
            // 
            // PanelGeneral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelWallpaper);
            this.Controls.Add(this.panelAnnouncement);
            this.Controls.Add(this.panelLayout);
            this.Controls.Add(this.panelStart);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PanelGeneral";
            this.Size = new System.Drawing.Size(539, 416);
            this.Load += new System.EventHandler(this.PanelGeneral_Load);
            this.panelStart.ResumeLayout(false);
            this.panelStart.PerformLayout();
            this.panelLayout.ResumeLayout(false);
            this.panelLayout.PerformLayout();
            this.panelAnnouncement.ResumeLayout(false);
            this.panelAnnouncement.PerformLayout();
            this.panelWallpaper.ResumeLayout(false);
            this.panelWallpaper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDuration)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox panelStart;
        private System.Windows.Forms.GroupBox panelLayout;
        private System.Windows.Forms.GroupBox panelAnnouncement;
        private System.Windows.Forms.CheckBox chkCheckUpdate;
        private System.Windows.Forms.CheckBox chkStartUp;
        private System.Windows.Forms.CheckBox chkWeather;
        private System.Windows.Forms.CheckBox chkCalDay;
        private System.Windows.Forms.CheckBox chkCalBlock;
        private System.Windows.Forms.GroupBox panelWallpaper;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtImagePath;
        private System.Windows.Forms.Button btnPath;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.NumericUpDown nudDuration;
        private System.Windows.Forms.Button btnNextImage;
        private System.Windows.Forms.CheckBox chkChangeWallpaper;
        private System.Windows.Forms.CheckBox chkSoundAlertEvent;
        private System.Windows.Forms.CheckBox chkEvent;
        private System.Windows.Forms.CheckBox chkNotes;
        private System.Windows.Forms.CheckBox chkPopup;
    }
}
