using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopCalendar.form {
    partial class FormCountDownSetting {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bgEvent = new System.Windows.Forms.GroupBox();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.lblTime = new System.Windows.Forms.Label();
            this.cboSubject = new System.Windows.Forms.ComboBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblContent = new System.Windows.Forms.Label();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.bgProperties = new System.Windows.Forms.GroupBox();
            this.chkPreview = new System.Windows.Forms.CheckBox();
            this.trbTimeSpanOpacity = new System.Windows.Forms.TrackBar();
            this.lblTimeSpanOpacity = new System.Windows.Forms.Label();
            this.HMS = new System.Windows.Forms.Label();
            this.BgTimeSpanColor = new System.Windows.Forms.Label();
            this.cboHMS = new DesktopCalendar.ComboBoxColorCustom();
            this.lblHMS = new System.Windows.Forms.Label();
            this.cboBgTimeSpanColor = new DesktopCalendar.ComboBoxColorCustom();
            this.lblBgTimeSpanColor = new System.Windows.Forms.Label();
            this.EventColor = new System.Windows.Forms.Label();
            this.TimeColor = new System.Windows.Forms.Label();
            this.TimeSpanColor = new System.Windows.Forms.Label();
            this.BackColor = new System.Windows.Forms.Label();
            this.btnImgPath = new System.Windows.Forms.Button();
            this.txtImagePath = new System.Windows.Forms.TextBox();
            this.lblImageBackPath = new System.Windows.Forms.Label();
            this.trbTransparent = new System.Windows.Forms.TrackBar();
            this.lblOpacity = new System.Windows.Forms.Label();
            this.cboEventColor = new DesktopCalendar.ComboBoxColorCustom();
            this.lblEventColor = new System.Windows.Forms.Label();
            this.cboTimeColor = new DesktopCalendar.ComboBoxColorCustom();
            this.lblTimeColor = new System.Windows.Forms.Label();
            this.cboTimeSpanColor = new DesktopCalendar.ComboBoxColorCustom();
            this.lblTimeSpan = new System.Windows.Forms.Label();
            this.lblBackColor = new System.Windows.Forms.Label();
            this.chkShowTitle = new System.Windows.Forms.CheckBox();
            this.cboBackColor = new DesktopCalendar.ComboBoxColorCustom();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tooltipTrackBar = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipForm = new System.Windows.Forms.ToolTip(this.components);
            this.btnRestore = new System.Windows.Forms.Button();
            this.bgEvent.SuspendLayout();
            this.bgProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbTimeSpanOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbTransparent)).BeginInit();
            this.SuspendLayout();
            // 
            // bgEvent
            // 
            this.bgEvent.Controls.Add(this.dtpTime);
            this.bgEvent.Controls.Add(this.lblTime);
            this.bgEvent.Controls.Add(this.cboSubject);
            this.bgEvent.Controls.Add(this.lblSubject);
            this.bgEvent.Controls.Add(this.lblContent);
            this.bgEvent.Controls.Add(this.txtContent);
            this.bgEvent.Location = new System.Drawing.Point(7, 7);
            this.bgEvent.Name = "bgEvent";
            this.bgEvent.Size = new System.Drawing.Size(596, 162);
            this.bgEvent.TabIndex = 1;
            this.bgEvent.TabStop = false;
            this.bgEvent.Text = "Sự kiện";
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "ddd, d MMM yyyy HH:mm";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(341, 124);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Size = new System.Drawing.Size(211, 21);
            this.dtpTime.TabIndex = 5;
            this.dtpTime.ValueChanged += new System.EventHandler(this.dtpTime_ValueChanged);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(338, 99);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(50, 13);
            this.lblTime.TabIndex = 4;
            this.lblTime.Text = "Thời gian";
            // 
            // cboSubject
            // 
            this.cboSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSubject.FormattingEnabled = true;
            this.cboSubject.Location = new System.Drawing.Point(47, 124);
            this.cboSubject.Name = "cboSubject";
            this.cboSubject.Size = new System.Drawing.Size(234, 21);
            this.cboSubject.TabIndex = 3;
            this.cboSubject.SelectedIndexChanged += new System.EventHandler(this.cboSubject_SelectedIndexChanged);
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new System.Drawing.Point(45, 99);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(41, 13);
            this.lblSubject.TabIndex = 2;
            this.lblSubject.Text = "Chủ đề";
            // 
            // lblContent
            // 
            this.lblContent.AutoSize = true;
            this.lblContent.Location = new System.Drawing.Point(5, 17);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(49, 13);
            this.lblContent.TabIndex = 1;
            this.lblContent.Text = "Nội dung";
            // 
            // txtContent
            // 
            this.txtContent.Location = new System.Drawing.Point(8, 38);
            this.txtContent.MaxLength = 50;
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(582, 50);
            this.txtContent.TabIndex = 0;
            this.txtContent.TextChanged += new System.EventHandler(this.txtContent_TextChanged);
            // 
            // bgProperties
            // 
            this.bgProperties.Controls.Add(this.chkPreview);
            this.bgProperties.Controls.Add(this.trbTimeSpanOpacity);
            this.bgProperties.Controls.Add(this.lblTimeSpanOpacity);
            this.bgProperties.Controls.Add(this.HMS);
            this.bgProperties.Controls.Add(this.BgTimeSpanColor);
            this.bgProperties.Controls.Add(this.cboHMS);
            this.bgProperties.Controls.Add(this.lblHMS);
            this.bgProperties.Controls.Add(this.cboBgTimeSpanColor);
            this.bgProperties.Controls.Add(this.lblBgTimeSpanColor);
            this.bgProperties.Controls.Add(this.EventColor);
            this.bgProperties.Controls.Add(this.TimeColor);
            this.bgProperties.Controls.Add(this.TimeSpanColor);
            this.bgProperties.Controls.Add(this.BackColor);
            this.bgProperties.Controls.Add(this.btnImgPath);
            this.bgProperties.Controls.Add(this.txtImagePath);
            this.bgProperties.Controls.Add(this.lblImageBackPath);
            this.bgProperties.Controls.Add(this.trbTransparent);
            this.bgProperties.Controls.Add(this.lblOpacity);
            this.bgProperties.Controls.Add(this.cboEventColor);
            this.bgProperties.Controls.Add(this.lblEventColor);
            this.bgProperties.Controls.Add(this.cboTimeColor);
            this.bgProperties.Controls.Add(this.lblTimeColor);
            this.bgProperties.Controls.Add(this.cboTimeSpanColor);
            this.bgProperties.Controls.Add(this.lblTimeSpan);
            this.bgProperties.Controls.Add(this.lblBackColor);
            this.bgProperties.Controls.Add(this.chkShowTitle);
            this.bgProperties.Controls.Add(this.cboBackColor);
            this.bgProperties.Location = new System.Drawing.Point(7, 178);
            this.bgProperties.Name = "bgProperties";
            this.bgProperties.Size = new System.Drawing.Size(596, 341);
            this.bgProperties.TabIndex = 2;
            this.bgProperties.TabStop = false;
            this.bgProperties.Text = "Thuộc tính";
            // 
            // chkPreview
            // 
            this.chkPreview.Checked = true;
            this.chkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPreview.Location = new System.Drawing.Point(21, 337);
            this.chkPreview.Name = "chkPreview";
            this.chkPreview.Size = new System.Drawing.Size(113, 22);
            this.chkPreview.TabIndex = 26;
            this.chkPreview.Text = "checkBox1";
            this.chkPreview.UseVisualStyleBackColor = true;
            this.chkPreview.Visible = false;
            // 
            // trbTimeSpanOpacity
            // 
            this.trbTimeSpanOpacity.LargeChange = 10;
            this.trbTimeSpanOpacity.Location = new System.Drawing.Point(215, 153);
            this.trbTimeSpanOpacity.Maximum = 100;
            this.trbTimeSpanOpacity.Name = "trbTimeSpanOpacity";
            this.trbTimeSpanOpacity.Size = new System.Drawing.Size(375, 45);
            this.trbTimeSpanOpacity.SmallChange = 10;
            this.trbTimeSpanOpacity.TabIndex = 25;
            this.trbTimeSpanOpacity.TickFrequency = 10;
            this.trbTimeSpanOpacity.Value = 10;
            this.trbTimeSpanOpacity.Scroll += new System.EventHandler(this.trbTimeSpanOpacity_Scroll);
            this.trbTimeSpanOpacity.ValueChanged += new System.EventHandler(this.trbTimeSpanOpacity_ValueChanged);
            // 
            // lblTimeSpanOpacity
            // 
            this.lblTimeSpanOpacity.AutoSize = true;
            this.lblTimeSpanOpacity.Location = new System.Drawing.Point(221, 136);
            this.lblTimeSpanOpacity.Name = "lblTimeSpanOpacity";
            this.lblTimeSpanOpacity.Size = new System.Drawing.Size(44, 13);
            this.lblTimeSpanOpacity.TabIndex = 24;
            this.lblTimeSpanOpacity.Text = "Opacity";
            // 
            // HMS
            // 
            this.HMS.Location = new System.Drawing.Point(165, 199);
            this.HMS.Name = "HMS";
            this.HMS.Size = new System.Drawing.Size(22, 20);
            this.HMS.TabIndex = 23;
            this.HMS.Text = "label4";
            this.HMS.Click += new System.EventHandler(this.HMS_Click);
            this.HMS.MouseEnter += new System.EventHandler(this.HMS_MouseEnter);
            this.HMS.MouseLeave += new System.EventHandler(this.HMS_MouseLeave);
            // 
            // BgTimeSpanColor
            // 
            this.BgTimeSpanColor.Location = new System.Drawing.Point(166, 152);
            this.BgTimeSpanColor.Name = "BgTimeSpanColor";
            this.BgTimeSpanColor.Size = new System.Drawing.Size(22, 20);
            this.BgTimeSpanColor.TabIndex = 22;
            this.BgTimeSpanColor.Text = "label3";
            // 
            // cboHMS
            // 
            this.cboHMS.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboHMS.FormattingEnabled = true;
            this.cboHMS.Location = new System.Drawing.Point(22, 199);
            this.cboHMS.Name = "cboHMS";
            this.cboHMS.Size = new System.Drawing.Size(137, 22);
            this.cboHMS.TabIndex = 21;
            this.cboHMS.SelectedIndexChanged += new System.EventHandler(this.cboHMS_SelectedIndexChanged);
            // 
            // lblHMS
            // 
            this.lblHMS.AutoSize = true;
            this.lblHMS.Location = new System.Drawing.Point(21, 177);
            this.lblHMS.Name = "lblHMS";
            this.lblHMS.Size = new System.Drawing.Size(64, 13);
            this.lblHMS.TabIndex = 20;
            this.lblHMS.Text = "Màu sự kiện";
            // 
            // cboBgTimeSpanColor
            // 
            this.cboBgTimeSpanColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBgTimeSpanColor.FormattingEnabled = true;
            this.cboBgTimeSpanColor.Location = new System.Drawing.Point(22, 151);
            this.cboBgTimeSpanColor.Name = "cboBgTimeSpanColor";
            this.cboBgTimeSpanColor.Size = new System.Drawing.Size(137, 22);
            this.cboBgTimeSpanColor.TabIndex = 19;
            this.cboBgTimeSpanColor.Tag = "";
            this.cboBgTimeSpanColor.SelectedIndexChanged += new System.EventHandler(this.cboBgTimeSpanColor_SelectedIndexChanged);
            // 
            // lblBgTimeSpanColor
            // 
            this.lblBgTimeSpanColor.AutoSize = true;
            this.lblBgTimeSpanColor.Location = new System.Drawing.Point(21, 129);
            this.lblBgTimeSpanColor.Name = "lblBgTimeSpanColor";
            this.lblBgTimeSpanColor.Size = new System.Drawing.Size(71, 13);
            this.lblBgTimeSpanColor.TabIndex = 18;
            this.lblBgTimeSpanColor.Text = "Màu thời gian";
            // 
            // EventColor
            // 
            this.EventColor.Location = new System.Drawing.Point(367, 252);
            this.EventColor.Name = "EventColor";
            this.EventColor.Size = new System.Drawing.Size(22, 20);
            this.EventColor.TabIndex = 17;
            this.EventColor.Text = "label4";
            this.EventColor.Click += new System.EventHandler(this.EventColor_Click);
            this.EventColor.MouseEnter += new System.EventHandler(this.EventColor_MouseEnter);
            this.EventColor.MouseLeave += new System.EventHandler(this.EventColor_MouseLeave);
            // 
            // TimeColor
            // 
            this.TimeColor.Location = new System.Drawing.Point(166, 252);
            this.TimeColor.Name = "TimeColor";
            this.TimeColor.Size = new System.Drawing.Size(22, 20);
            this.TimeColor.TabIndex = 16;
            this.TimeColor.Text = "label3";
            this.TimeColor.Click += new System.EventHandler(this.TimeColor_Click);
            this.TimeColor.MouseEnter += new System.EventHandler(this.TimeColor_MouseEnter);
            this.TimeColor.MouseLeave += new System.EventHandler(this.TimeColor_MouseLeave);
            // 
            // TimeSpanColor
            // 
            this.TimeSpanColor.Location = new System.Drawing.Point(166, 98);
            this.TimeSpanColor.Name = "TimeSpanColor";
            this.TimeSpanColor.Size = new System.Drawing.Size(22, 20);
            this.TimeSpanColor.TabIndex = 15;
            this.TimeSpanColor.Text = "label2";
            this.TimeSpanColor.Click += new System.EventHandler(this.TimeSpanColor_Click);
            this.TimeSpanColor.MouseEnter += new System.EventHandler(this.TimeSpanColor_MouseEnter);
            this.TimeSpanColor.MouseLeave += new System.EventHandler(this.TimeSpanColor_MouseLeave);
            // 
            // BackColor
            // 
            this.BackColor.Location = new System.Drawing.Point(166, 45);
            this.BackColor.Name = "BackColor";
            this.BackColor.Size = new System.Drawing.Size(22, 20);
            this.BackColor.TabIndex = 14;
            this.BackColor.Text = "label1";
            // 
            // btnImgPath
            // 
            this.btnImgPath.Location = new System.Drawing.Point(543, 304);
            this.btnImgPath.Name = "btnImgPath";
            this.btnImgPath.Size = new System.Drawing.Size(29, 23);
            this.btnImgPath.TabIndex = 13;
            this.btnImgPath.Text = "...";
            this.btnImgPath.UseVisualStyleBackColor = true;
            this.btnImgPath.Click += new System.EventHandler(this.btnImgPath_Click);
            // 
            // txtImagePath
            // 
            this.txtImagePath.Location = new System.Drawing.Point(21, 305);
            this.txtImagePath.Name = "txtImagePath";
            this.txtImagePath.Size = new System.Drawing.Size(518, 21);
            this.txtImagePath.TabIndex = 12;
            this.txtImagePath.TextChanged += new System.EventHandler(this.txtImagePath_TextChanged);
            // 
            // lblImageBackPath
            // 
            this.lblImageBackPath.AutoSize = true;
            this.lblImageBackPath.Location = new System.Drawing.Point(20, 283);
            this.lblImageBackPath.Name = "lblImageBackPath";
            this.lblImageBackPath.Size = new System.Drawing.Size(47, 13);
            this.lblImageBackPath.TabIndex = 11;
            this.lblImageBackPath.Text = "Ảnh nền";
            // 
            // trbTransparent
            // 
            this.trbTransparent.LargeChange = 10;
            this.trbTransparent.Location = new System.Drawing.Point(215, 44);
            this.trbTransparent.Maximum = 100;
            this.trbTransparent.Name = "trbTransparent";
            this.trbTransparent.Size = new System.Drawing.Size(375, 45);
            this.trbTransparent.SmallChange = 10;
            this.trbTransparent.TabIndex = 10;
            this.trbTransparent.TickFrequency = 10;
            this.trbTransparent.Value = 10;
            this.trbTransparent.Scroll += new System.EventHandler(this.trbTransparent_Scroll);
            this.trbTransparent.ValueChanged += new System.EventHandler(this.trbTransparent_ValueChanged);
            // 
            // lblOpacity
            // 
            this.lblOpacity.AutoSize = true;
            this.lblOpacity.Location = new System.Drawing.Point(221, 27);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(44, 13);
            this.lblOpacity.TabIndex = 9;
            this.lblOpacity.Text = "Opacity";
            // 
            // cboEventColor
            // 
            this.cboEventColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEventColor.FormattingEnabled = true;
            this.cboEventColor.Location = new System.Drawing.Point(224, 252);
            this.cboEventColor.Name = "cboEventColor";
            this.cboEventColor.Size = new System.Drawing.Size(137, 22);
            this.cboEventColor.TabIndex = 8;
            this.cboEventColor.SelectedIndexChanged += new System.EventHandler(this.cboEventColor_SelectedIndexChanged);
            // 
            // lblEventColor
            // 
            this.lblEventColor.AutoSize = true;
            this.lblEventColor.Location = new System.Drawing.Point(221, 230);
            this.lblEventColor.Name = "lblEventColor";
            this.lblEventColor.Size = new System.Drawing.Size(64, 13);
            this.lblEventColor.TabIndex = 7;
            this.lblEventColor.Text = "Màu sự kiện";
            // 
            // cboTimeColor
            // 
            this.cboTimeColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTimeColor.FormattingEnabled = true;
            this.cboTimeColor.Location = new System.Drawing.Point(21, 252);
            this.cboTimeColor.Name = "cboTimeColor";
            this.cboTimeColor.Size = new System.Drawing.Size(137, 22);
            this.cboTimeColor.TabIndex = 6;
            this.cboTimeColor.SelectedIndexChanged += new System.EventHandler(this.cboTimeColor_SelectedIndexChanged);
            // 
            // lblTimeColor
            // 
            this.lblTimeColor.AutoSize = true;
            this.lblTimeColor.Location = new System.Drawing.Point(20, 230);
            this.lblTimeColor.Name = "lblTimeColor";
            this.lblTimeColor.Size = new System.Drawing.Size(71, 13);
            this.lblTimeColor.TabIndex = 5;
            this.lblTimeColor.Text = "Màu thời gian";
            // 
            // cboTimeSpanColor
            // 
            this.cboTimeSpanColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTimeSpanColor.FormattingEnabled = true;
            this.cboTimeSpanColor.Location = new System.Drawing.Point(21, 98);
            this.cboTimeSpanColor.Name = "cboTimeSpanColor";
            this.cboTimeSpanColor.Size = new System.Drawing.Size(137, 22);
            this.cboTimeSpanColor.TabIndex = 4;
            this.cboTimeSpanColor.Tag = "";
            this.cboTimeSpanColor.SelectedIndexChanged += new System.EventHandler(this.cboTimeSpanColor_SelectedIndexChanged);
            // 
            // lblTimeSpan
            // 
            this.lblTimeSpan.AutoSize = true;
            this.lblTimeSpan.Location = new System.Drawing.Point(20, 78);
            this.lblTimeSpan.Name = "lblTimeSpan";
            this.lblTimeSpan.Size = new System.Drawing.Size(41, 13);
            this.lblTimeSpan.TabIndex = 3;
            this.lblTimeSpan.Text = "Màu số";
            // 
            // lblBackColor
            // 
            this.lblBackColor.AutoSize = true;
            this.lblBackColor.Location = new System.Drawing.Point(20, 22);
            this.lblBackColor.Name = "lblBackColor";
            this.lblBackColor.Size = new System.Drawing.Size(48, 13);
            this.lblBackColor.TabIndex = 2;
            this.lblBackColor.Text = "Màu nền";
            // 
            // chkShowTitle
            // 
            this.chkShowTitle.AutoSize = true;
            this.chkShowTitle.Location = new System.Drawing.Point(224, 100);
            this.chkShowTitle.Name = "chkShowTitle";
            this.chkShowTitle.Size = new System.Drawing.Size(98, 17);
            this.chkShowTitle.TabIndex = 1;
            this.chkShowTitle.Text = "Hiển thị tiêu đề";
            this.chkShowTitle.UseVisualStyleBackColor = true;
            this.chkShowTitle.CheckedChanged += new System.EventHandler(this.chkShowTitle_CheckedChanged);
            // 
            // cboBackColor
            // 
            this.cboBackColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBackColor.FormattingEnabled = true;
            this.cboBackColor.Location = new System.Drawing.Point(21, 44);
            this.cboBackColor.Name = "cboBackColor";
            this.cboBackColor.Size = new System.Drawing.Size(137, 22);
            this.cboBackColor.TabIndex = 0;
            this.cboBackColor.SelectedIndexChanged += new System.EventHandler(this.cboBackColor_SelectedIndexChanged);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(309, 535);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(63, 30);
            this.btnApply.TabIndex = 6;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(239, 535);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(63, 30);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // toolTipForm
            // 
            this.toolTipForm.AutoPopDelay = 5000;
            this.toolTipForm.InitialDelay = 200;
            this.toolTipForm.ReshowDelay = 100;
            // 
            // btnRestore
            // 
            this.btnRestore.Location = new System.Drawing.Point(7, 535);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(63, 30);
            this.btnRestore.TabIndex = 7;
            this.btnRestore.Text = "Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // FormCountDownSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(611, 580);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bgProperties);
            this.Controls.Add(this.bgEvent);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormCountDownSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCountDownSetting_FormClosed);
            this.Load += new System.EventHandler(this.FormCountDownSetting_Load);
            this.bgEvent.ResumeLayout(false);
            this.bgEvent.PerformLayout();
            this.bgProperties.ResumeLayout(false);
            this.bgProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbTimeSpanOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbTransparent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox bgEvent;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.ComboBox cboSubject;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label lblContent;
        private System.Windows.Forms.TextBox txtContent;
        private System.Windows.Forms.GroupBox bgProperties;
        private System.Windows.Forms.Label lblBackColor;
        private System.Windows.Forms.CheckBox chkShowTitle;
        private ComboBoxColorCustom cboBackColor;
        private ComboBoxColorCustom cboTimeSpanColor;
        private System.Windows.Forms.Label lblTimeSpan;
        private System.Windows.Forms.Label lblEventColor;
        private ComboBoxColorCustom cboTimeColor;
        private System.Windows.Forms.Label lblTimeColor;
        private ComboBoxColorCustom cboEventColor;
        private System.Windows.Forms.TrackBar trbTransparent;
        private System.Windows.Forms.Label lblOpacity;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox txtImagePath;
        private System.Windows.Forms.Label lblImageBackPath;
        private System.Windows.Forms.Button btnImgPath;
        private System.Windows.Forms.ToolTip tooltipTrackBar;
        private System.Windows.Forms.Label EventColor;
        private System.Windows.Forms.Label TimeColor;
        private System.Windows.Forms.Label TimeSpanColor;
        private System.Windows.Forms.Label BackColor;
        private ComboBoxColorCustom cboBgTimeSpanColor;
        private System.Windows.Forms.Label lblBgTimeSpanColor;
        private System.Windows.Forms.Label HMS;
        private System.Windows.Forms.Label BgTimeSpanColor;
        private ComboBoxColorCustom cboHMS;
        private System.Windows.Forms.Label lblHMS;
        private System.Windows.Forms.TrackBar trbTimeSpanOpacity;
        private System.Windows.Forms.Label lblTimeSpanOpacity;
        private System.Windows.Forms.CheckBox chkPreview;
        private System.Windows.Forms.ToolTip toolTipForm;
        private System.Windows.Forms.Button btnRestore;
    }
}
