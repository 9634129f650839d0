namespace DesktopCalendar
{
    partial class PanelCalType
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
            this.components = new System.ComponentModel.Container();
            this.lblOpacity = new System.Windows.Forms.Label();
            this.trbTransparent = new System.Windows.Forms.TrackBar();
            this.lblBackColor = new System.Windows.Forms.Label();
            this.grbType = new System.Windows.Forms.GroupBox();
            this.chkEvent = new System.Windows.Forms.CheckBox();
            this.chkQuotation = new System.Windows.Forms.CheckBox();
            this.radTopMost = new System.Windows.Forms.RadioButton();
            this.radAlwaysScreen = new System.Windows.Forms.RadioButton();
            this.radNormal = new System.Windows.Forms.RadioButton();
            this.tooltipTrackBar = new System.Windows.Forms.ToolTip(this.components);
            this.lblSelectedColor = new System.Windows.Forms.Label();
            this.grbWeekType = new System.Windows.Forms.GroupBox();
            this.radMon = new System.Windows.Forms.RadioButton();
            this.radSun = new System.Windows.Forms.RadioButton();
            this.gbCalType = new System.Windows.Forms.GroupBox();
            this.chkCalType = new System.Windows.Forms.CheckBox();
            this.cboBackColor = new ComboBoxColorCustom();
            ((System.ComponentModel.ISupportInitialize)(this.trbTransparent)).BeginInit();
            this.grbType.SuspendLayout();
            this.grbWeekType.SuspendLayout();
            this.gbCalType.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOpacity
            // 
            this.lblOpacity.AutoSize = true;
            this.lblOpacity.Location = new System.Drawing.Point(18, 57);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(44, 13);
            this.lblOpacity.TabIndex = 0;
            this.lblOpacity.Text = "Opacity";
            // 
            // trbTransparent
            // 
            this.trbTransparent.LargeChange = 10;
            this.trbTransparent.Location = new System.Drawing.Point(18, 73);
            this.trbTransparent.Maximum = 100;
            this.trbTransparent.Name = "trbTransparent";
            this.trbTransparent.Size = new System.Drawing.Size(534, 45);
            this.trbTransparent.SmallChange = 10;
            this.trbTransparent.TabIndex = 1;
            this.trbTransparent.TickFrequency = 10;
            this.trbTransparent.Value = 10;
            this.trbTransparent.Scroll += new System.EventHandler(this.trbTransparent_Scroll);
            this.trbTransparent.ValueChanged += new System.EventHandler(this.trbTransparent_ValueChanged);
            // 
            // lblBackColor
            // 
            this.lblBackColor.AutoSize = true;
            this.lblBackColor.Location = new System.Drawing.Point(18, 25);
            this.lblBackColor.Name = "lblBackColor";
            this.lblBackColor.Size = new System.Drawing.Size(89, 13);
            this.lblBackColor.TabIndex = 2;
            this.lblBackColor.Text = "Background color";
            // 
            // grbType
            // 
            this.grbType.BackColor = System.Drawing.Color.Transparent;
            this.grbType.Controls.Add(this.chkEvent);
            this.grbType.Controls.Add(this.chkQuotation);
            this.grbType.Controls.Add(this.radTopMost);
            this.grbType.Controls.Add(this.radAlwaysScreen);
            this.grbType.Controls.Add(this.radNormal);
            this.grbType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grbType.Location = new System.Drawing.Point(21, 121);
            this.grbType.Name = "grbType";
            this.grbType.Size = new System.Drawing.Size(531, 100);
            this.grbType.TabIndex = 3;
            this.grbType.TabStop = false;
            this.grbType.Text = "Type";
            // 
            // chkEvent
            // 
            this.chkEvent.AutoSize = true;
            this.chkEvent.Location = new System.Drawing.Point(279, 50);
            this.chkEvent.Name = "chkEvent";
            this.chkEvent.Size = new System.Drawing.Size(77, 17);
            this.chkEvent.TabIndex = 4;
            this.chkEvent.Text = "checkBox2";
            this.chkEvent.UseVisualStyleBackColor = true;
            // 
            // chkQuotation
            // 
            this.chkQuotation.AutoSize = true;
            this.chkQuotation.Location = new System.Drawing.Point(279, 23);
            this.chkQuotation.Name = "chkQuotation";
            this.chkQuotation.Size = new System.Drawing.Size(77, 17);
            this.chkQuotation.TabIndex = 3;
            this.chkQuotation.Text = "checkBox1";
            this.chkQuotation.UseVisualStyleBackColor = true;
            // 
            // radTopMost
            // 
            this.radTopMost.AutoSize = true;
            this.radTopMost.Location = new System.Drawing.Point(16, 72);
            this.radTopMost.Name = "radTopMost";
            this.radTopMost.Size = new System.Drawing.Size(69, 17);
            this.radTopMost.TabIndex = 2;
            this.radTopMost.TabStop = true;
            this.radTopMost.Text = "Top most";
            this.radTopMost.UseVisualStyleBackColor = true;
            // 
            // radAlwaysScreen
            // 
            this.radAlwaysScreen.AutoSize = true;
            this.radAlwaysScreen.Location = new System.Drawing.Point(16, 48);
            this.radAlwaysScreen.Name = "radAlwaysScreen";
            this.radAlwaysScreen.Size = new System.Drawing.Size(124, 17);
            this.radAlwaysScreen.TabIndex = 1;
            this.radAlwaysScreen.TabStop = true;
            this.radAlwaysScreen.Text = "Always in the screen";
            this.radAlwaysScreen.UseVisualStyleBackColor = true;
            // 
            // radNormal
            // 
            this.radNormal.AutoSize = true;
            this.radNormal.Location = new System.Drawing.Point(16, 24);
            this.radNormal.Name = "radNormal";
            this.radNormal.Size = new System.Drawing.Size(58, 17);
            this.radNormal.TabIndex = 0;
            this.radNormal.TabStop = true;
            this.radNormal.Text = "Normal";
            this.radNormal.UseVisualStyleBackColor = true;
            // 
            // lblSelectedColor
            // 
            this.lblSelectedColor.Location = new System.Drawing.Point(240, 25);
            this.lblSelectedColor.Name = "lblSelectedColor";
            this.lblSelectedColor.Size = new System.Drawing.Size(16, 16);
            this.lblSelectedColor.TabIndex = 7;
            // 
            // grbWeekType
            // 
            this.grbWeekType.Controls.Add(this.radMon);
            this.grbWeekType.Controls.Add(this.radSun);
            this.grbWeekType.Location = new System.Drawing.Point(21, 238);
            this.grbWeekType.Name = "grbWeekType";
            this.grbWeekType.Size = new System.Drawing.Size(280, 87);
            this.grbWeekType.TabIndex = 8;
            this.grbWeekType.TabStop = false;
            this.grbWeekType.Text = "Week type";
            // 
            // radMon
            // 
            this.radMon.AutoSize = true;
            this.radMon.Location = new System.Drawing.Point(16, 52);
            this.radMon.Name = "radMon";
            this.radMon.Size = new System.Drawing.Size(63, 17);
            this.radMon.TabIndex = 1;
            this.radMon.TabStop = true;
            this.radMon.Text = "Monday";
            this.radMon.UseVisualStyleBackColor = true;
            // 
            // radSun
            // 
            this.radSun.AutoSize = true;
            this.radSun.Location = new System.Drawing.Point(16, 22);
            this.radSun.Name = "radSun";
            this.radSun.Size = new System.Drawing.Size(61, 17);
            this.radSun.TabIndex = 0;
            this.radSun.TabStop = true;
            this.radSun.Text = "Sunday";
            this.radSun.UseVisualStyleBackColor = true;
            // 
            // gbCalType
            // 
            this.gbCalType.Controls.Add(this.chkCalType);
            this.gbCalType.Location = new System.Drawing.Point(20, 341);
            this.gbCalType.Name = "gbCalType";
            this.gbCalType.Size = new System.Drawing.Size(280, 65);
            this.gbCalType.TabIndex = 9;
            this.gbCalType.TabStop = false;
            this.gbCalType.Text = "Calendar type";
            // 
            // chkCalType
            // 
            this.chkCalType.AutoSize = true;
            this.chkCalType.Location = new System.Drawing.Point(17, 27);
            this.chkCalType.Name = "chkCalType";
            this.chkCalType.Size = new System.Drawing.Size(144, 17);
            this.chkCalType.TabIndex = 0;
            this.chkCalType.Text = "Calendar with lunar date";
            this.chkCalType.UseVisualStyleBackColor = true;
            // 
            // cboBackColor
            // 
            this.cboBackColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBackColor.FormattingEnabled = true;
            this.cboBackColor.Location = new System.Drawing.Point(113, 22);
            this.cboBackColor.Name = "cboBackColor";
            this.cboBackColor.Size = new System.Drawing.Size(121, 22);
            this.cboBackColor.TabIndex = 6;
            this.cboBackColor.SelectedIndexChanged += new System.EventHandler(this.cboBackColor_SelectedIndexChanged);
            // 
            // PanelCalType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gbCalType);
            this.Controls.Add(this.grbWeekType);
            this.Controls.Add(this.lblSelectedColor);
            this.Controls.Add(this.cboBackColor);
            this.Controls.Add(this.grbType);
            this.Controls.Add(this.lblBackColor);
            this.Controls.Add(this.trbTransparent);
            this.Controls.Add(this.lblOpacity);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PanelCalType";
            this.Size = new System.Drawing.Size(586, 420);
            ((System.ComponentModel.ISupportInitialize)(this.trbTransparent)).EndInit();
            this.grbType.ResumeLayout(false);
            this.grbType.PerformLayout();
            this.grbWeekType.ResumeLayout(false);
            this.grbWeekType.PerformLayout();
            this.gbCalType.ResumeLayout(false);
            this.gbCalType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblOpacity;
        private System.Windows.Forms.TrackBar trbTransparent;
        private System.Windows.Forms.Label lblBackColor;
        private System.Windows.Forms.GroupBox grbType;
        private System.Windows.Forms.RadioButton radAlwaysScreen;
        private System.Windows.Forms.RadioButton radNormal;
        private System.Windows.Forms.RadioButton radTopMost;
        private System.Windows.Forms.ToolTip tooltipTrackBar;
        private ComboBoxColorCustom cboBackColor;
        private System.Windows.Forms.Label lblSelectedColor;
        private System.Windows.Forms.GroupBox grbWeekType;
        private System.Windows.Forms.RadioButton radMon;
        private System.Windows.Forms.RadioButton radSun;
        private System.Windows.Forms.GroupBox gbCalType;
        private System.Windows.Forms.CheckBox chkCalType;
        private System.Windows.Forms.CheckBox chkEvent;
        private System.Windows.Forms.CheckBox chkQuotation;
    }
}
