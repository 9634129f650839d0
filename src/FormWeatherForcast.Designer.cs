namespace DesktopCalendar
{
    partial class FormWeatherForcast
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWeatherForcast));
            this.cboProvince = new System.Windows.Forms.ComboBox();
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblToday = new System.Windows.Forms.Label();
            this.lblTomorrow = new System.Windows.Forms.Label();
            this.lblAfterTomorrow = new System.Windows.Forms.Label();
            this.lblTomorrow2 = new System.Windows.Forms.Label();
            this.lblTomorrow3 = new System.Windows.Forms.Label();
            this.lblProvince = new System.Windows.Forms.Label();
            this.imgToday = new System.Windows.Forms.Label();
            this.imgTomorrow = new System.Windows.Forms.Label();
            this.imgAfterTomorrow = new System.Windows.Forms.Label();
            this.imgTomorrow2 = new System.Windows.Forms.Label();
            this.imgTomorrow3 = new System.Windows.Forms.Label();
            this.lblTempValue = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblTemp = new System.Windows.Forms.Label();
            this.lblWeatherToday = new System.Windows.Forms.Label();
            this.btnView = new System.Windows.Forms.Button();
            this.lblHumidity = new System.Windows.Forms.Label();
            this.lblSunAction = new System.Windows.Forms.Label();
            this.lblTomorrowHigh = new System.Windows.Forms.Label();
            this.lblTomorrowLow = new System.Windows.Forms.Label();
            this.lblTomorrowDesc = new System.Windows.Forms.Label();
            this.lblAfterTomorrowDesc = new System.Windows.Forms.Label();
            this.lblAfterTomorrowHigh = new System.Windows.Forms.Label();
            this.lblAfterTomorrowLow = new System.Windows.Forms.Label();
            this.lblTomorrowHigh2 = new System.Windows.Forms.Label();
            this.lblTomorrowLow2 = new System.Windows.Forms.Label();
            this.lblTomorrowDesc2 = new System.Windows.Forms.Label();
            this.lblTomorrowHigh3 = new System.Windows.Forms.Label();
            this.lblTomorrowLow3 = new System.Windows.Forms.Label();
            this.lblTomorrowDesc3 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.timerProvince = new System.Windows.Forms.Timer(this.components);
            this.cboCountry = new System.Windows.Forms.ComboBox();
            this.timerInit = new System.Windows.Forms.Timer(this.components);
            this.cboUnit = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cboProvince
            // 
            this.cboProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProvince.FormattingEnabled = true;
            this.cboProvince.Location = new System.Drawing.Point(270, 40);
            this.cboProvince.MaxDropDownItems = 5;
            this.cboProvince.Name = "cboProvince";
            this.cboProvince.Size = new System.Drawing.Size(241, 21);
            this.cboProvince.TabIndex = 1;
            this.cboProvince.SelectedIndexChanged += new System.EventHandler(this.cboProvince_SelectedIndexChanged);
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(247, 20);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(241, 14);
            this.lblCaption.TabIndex = 2;
            this.lblCaption.Text = "label1";
            // 
            // lblToday
            // 
            this.lblToday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblToday.Location = new System.Drawing.Point(16, 119);
            this.lblToday.Name = "lblToday";
            this.lblToday.Size = new System.Drawing.Size(146, 27);
            this.lblToday.TabIndex = 3;
            this.lblToday.Text = "label1";
            // 
            // lblTomorrow
            // 
            this.lblTomorrow.Location = new System.Drawing.Point(215, 118);
            this.lblTomorrow.Name = "lblTomorrow";
            this.lblTomorrow.Size = new System.Drawing.Size(121, 26);
            this.lblTomorrow.TabIndex = 4;
            this.lblTomorrow.Text = "label1";
            // 
            // lblAfterTomorrow
            // 
            this.lblAfterTomorrow.Location = new System.Drawing.Point(355, 118);
            this.lblAfterTomorrow.Name = "lblAfterTomorrow";
            this.lblAfterTomorrow.Size = new System.Drawing.Size(121, 27);
            this.lblAfterTomorrow.TabIndex = 5;
            this.lblAfterTomorrow.Text = "label1";
            // 
            // lblTomorrow2
            // 
            this.lblTomorrow2.Location = new System.Drawing.Point(495, 118);
            this.lblTomorrow2.Name = "lblTomorrow2";
            this.lblTomorrow2.Size = new System.Drawing.Size(121, 27);
            this.lblTomorrow2.TabIndex = 6;
            this.lblTomorrow2.Text = "label1";
            // 
            // lblTomorrow3
            // 
            this.lblTomorrow3.Location = new System.Drawing.Point(635, 118);
            this.lblTomorrow3.Name = "lblTomorrow3";
            this.lblTomorrow3.Size = new System.Drawing.Size(121, 27);
            this.lblTomorrow3.TabIndex = 7;
            this.lblTomorrow3.Text = "label1";
            // 
            // lblProvince
            // 
            this.lblProvince.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProvince.Location = new System.Drawing.Point(11, 76);
            this.lblProvince.Name = "lblProvince";
            this.lblProvince.Size = new System.Drawing.Size(204, 35);
            this.lblProvince.TabIndex = 8;
            this.lblProvince.Text = "label2";
            // 
            // imgToday
            // 
            this.imgToday.BackColor = System.Drawing.Color.Transparent;
            this.imgToday.Location = new System.Drawing.Point(18, 156);
            this.imgToday.Name = "imgToday";
            this.imgToday.Size = new System.Drawing.Size(60, 60);
            this.imgToday.TabIndex = 9;
            this.imgToday.Text = "label1";
            // 
            // imgTomorrow
            // 
            this.imgTomorrow.BackColor = System.Drawing.Color.Transparent;
            this.imgTomorrow.Location = new System.Drawing.Point(215, 149);
            this.imgTomorrow.Name = "imgTomorrow";
            this.imgTomorrow.Size = new System.Drawing.Size(60, 60);
            this.imgTomorrow.TabIndex = 10;
            this.imgTomorrow.Text = "label1";
            // 
            // imgAfterTomorrow
            // 
            this.imgAfterTomorrow.BackColor = System.Drawing.Color.Transparent;
            this.imgAfterTomorrow.Location = new System.Drawing.Point(355, 149);
            this.imgAfterTomorrow.Name = "imgAfterTomorrow";
            this.imgAfterTomorrow.Size = new System.Drawing.Size(60, 60);
            this.imgAfterTomorrow.TabIndex = 11;
            this.imgAfterTomorrow.Text = "label1";
            // 
            // imgTomorrow2
            // 
            this.imgTomorrow2.BackColor = System.Drawing.Color.Transparent;
            this.imgTomorrow2.Location = new System.Drawing.Point(495, 149);
            this.imgTomorrow2.Name = "imgTomorrow2";
            this.imgTomorrow2.Size = new System.Drawing.Size(60, 60);
            this.imgTomorrow2.TabIndex = 12;
            this.imgTomorrow2.Text = "label1";
            // 
            // imgTomorrow3
            // 
            this.imgTomorrow3.BackColor = System.Drawing.Color.Transparent;
            this.imgTomorrow3.Location = new System.Drawing.Point(635, 149);
            this.imgTomorrow3.Name = "imgTomorrow3";
            this.imgTomorrow3.Size = new System.Drawing.Size(60, 60);
            this.imgTomorrow3.TabIndex = 13;
            this.imgTomorrow3.Text = "label1";
            // 
            // lblTempValue
            // 
            this.lblTempValue.BackColor = System.Drawing.Color.Transparent;
            this.lblTempValue.Font = new System.Drawing.Font("Arial Narrow", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTempValue.Location = new System.Drawing.Point(50, 155);
            this.lblTempValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTempValue.Name = "lblTempValue";
            this.lblTempValue.Size = new System.Drawing.Size(105, 60);
            this.lblTempValue.TabIndex = 14;
            this.lblTempValue.Text = "99";
            this.lblTempValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUnit
            // 
            this.lblUnit.BackColor = System.Drawing.Color.Transparent;
            this.lblUnit.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnit.Location = new System.Drawing.Point(138, 164);
            this.lblUnit.Margin = new System.Windows.Forms.Padding(0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(26, 28);
            this.lblUnit.TabIndex = 15;
            this.lblUnit.Text = "°C";
            // 
            // lblTemp
            // 
            this.lblTemp.AutoSize = true;
            this.lblTemp.BackColor = System.Drawing.Color.Transparent;
            this.lblTemp.Location = new System.Drawing.Point(18, 251);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(35, 13);
            this.lblTemp.TabIndex = 16;
            this.lblTemp.Text = "label5";
            // 
            // lblWeatherToday
            // 
            this.lblWeatherToday.BackColor = System.Drawing.Color.Transparent;
            this.lblWeatherToday.Location = new System.Drawing.Point(18, 224);
            this.lblWeatherToday.Name = "lblWeatherToday";
            this.lblWeatherToday.Size = new System.Drawing.Size(191, 27);
            this.lblWeatherToday.TabIndex = 17;
            this.lblWeatherToday.Text = "label6";
            // 
            // btnView
            // 
            this.btnView.ForeColor = System.Drawing.Color.Black;
            this.btnView.Location = new System.Drawing.Point(579, 38);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(59, 24);
            this.btnView.TabIndex = 18;
            this.btnView.Text = "button1";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // lblHumidity
            // 
            this.lblHumidity.BackColor = System.Drawing.Color.Transparent;
            this.lblHumidity.Location = new System.Drawing.Point(18, 278);
            this.lblHumidity.Name = "lblHumidity";
            this.lblHumidity.Size = new System.Drawing.Size(197, 13);
            this.lblHumidity.TabIndex = 19;
            this.lblHumidity.Text = "label5";
            // 
            // lblSunAction
            // 
            this.lblSunAction.BackColor = System.Drawing.Color.Transparent;
            this.lblSunAction.Location = new System.Drawing.Point(19, 308);
            this.lblSunAction.Name = "lblSunAction";
            this.lblSunAction.Size = new System.Drawing.Size(196, 13);
            this.lblSunAction.TabIndex = 20;
            this.lblSunAction.Text = "label5";
            // 
            // lblTomorrowHigh
            // 
            this.lblTomorrowHigh.AutoSize = true;
            this.lblTomorrowHigh.BackColor = System.Drawing.Color.Transparent;
            this.lblTomorrowHigh.Location = new System.Drawing.Point(274, 160);
            this.lblTomorrowHigh.Name = "lblTomorrowHigh";
            this.lblTomorrowHigh.Size = new System.Drawing.Size(35, 13);
            this.lblTomorrowHigh.TabIndex = 21;
            this.lblTomorrowHigh.Text = "label5";
            // 
            // lblTomorrowLow
            // 
            this.lblTomorrowLow.AutoSize = true;
            this.lblTomorrowLow.BackColor = System.Drawing.Color.Transparent;
            this.lblTomorrowLow.Location = new System.Drawing.Point(274, 187);
            this.lblTomorrowLow.Name = "lblTomorrowLow";
            this.lblTomorrowLow.Size = new System.Drawing.Size(35, 13);
            this.lblTomorrowLow.TabIndex = 22;
            this.lblTomorrowLow.Text = "label6";
            // 
            // lblTomorrowDesc
            // 
            this.lblTomorrowDesc.AutoSize = true;
            this.lblTomorrowDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblTomorrowDesc.Location = new System.Drawing.Point(215, 224);
            this.lblTomorrowDesc.Name = "lblTomorrowDesc";
            this.lblTomorrowDesc.Size = new System.Drawing.Size(35, 13);
            this.lblTomorrowDesc.TabIndex = 23;
            this.lblTomorrowDesc.Text = "label5";
            // 
            // lblAfterTomorrowDesc
            // 
            this.lblAfterTomorrowDesc.AutoSize = true;
            this.lblAfterTomorrowDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblAfterTomorrowDesc.Location = new System.Drawing.Point(355, 224);
            this.lblAfterTomorrowDesc.Name = "lblAfterTomorrowDesc";
            this.lblAfterTomorrowDesc.Size = new System.Drawing.Size(35, 13);
            this.lblAfterTomorrowDesc.TabIndex = 24;
            this.lblAfterTomorrowDesc.Text = "label1";
            // 
            // lblAfterTomorrowHigh
            // 
            this.lblAfterTomorrowHigh.AutoSize = true;
            this.lblAfterTomorrowHigh.BackColor = System.Drawing.Color.Transparent;
            this.lblAfterTomorrowHigh.Location = new System.Drawing.Point(414, 160);
            this.lblAfterTomorrowHigh.Name = "lblAfterTomorrowHigh";
            this.lblAfterTomorrowHigh.Size = new System.Drawing.Size(35, 13);
            this.lblAfterTomorrowHigh.TabIndex = 25;
            this.lblAfterTomorrowHigh.Text = "label1";
            // 
            // lblAfterTomorrowLow
            // 
            this.lblAfterTomorrowLow.AutoSize = true;
            this.lblAfterTomorrowLow.BackColor = System.Drawing.Color.Transparent;
            this.lblAfterTomorrowLow.Location = new System.Drawing.Point(414, 191);
            this.lblAfterTomorrowLow.Name = "lblAfterTomorrowLow";
            this.lblAfterTomorrowLow.Size = new System.Drawing.Size(35, 13);
            this.lblAfterTomorrowLow.TabIndex = 26;
            this.lblAfterTomorrowLow.Text = "label2";
            // 
            // lblTomorrowHigh2
            // 
            this.lblTomorrowHigh2.AutoSize = true;
            this.lblTomorrowHigh2.BackColor = System.Drawing.Color.Transparent;
            this.lblTomorrowHigh2.Location = new System.Drawing.Point(554, 160);
            this.lblTomorrowHigh2.Name = "lblTomorrowHigh2";
            this.lblTomorrowHigh2.Size = new System.Drawing.Size(35, 13);
            this.lblTomorrowHigh2.TabIndex = 27;
            this.lblTomorrowHigh2.Text = "label1";
            // 
            // lblTomorrowLow2
            // 
            this.lblTomorrowLow2.AutoSize = true;
            this.lblTomorrowLow2.BackColor = System.Drawing.Color.Transparent;
            this.lblTomorrowLow2.Location = new System.Drawing.Point(554, 191);
            this.lblTomorrowLow2.Name = "lblTomorrowLow2";
            this.lblTomorrowLow2.Size = new System.Drawing.Size(35, 13);
            this.lblTomorrowLow2.TabIndex = 28;
            this.lblTomorrowLow2.Text = "label2";
            // 
            // lblTomorrowDesc2
            // 
            this.lblTomorrowDesc2.AutoSize = true;
            this.lblTomorrowDesc2.BackColor = System.Drawing.Color.Transparent;
            this.lblTomorrowDesc2.Location = new System.Drawing.Point(495, 224);
            this.lblTomorrowDesc2.Name = "lblTomorrowDesc2";
            this.lblTomorrowDesc2.Size = new System.Drawing.Size(35, 13);
            this.lblTomorrowDesc2.TabIndex = 29;
            this.lblTomorrowDesc2.Text = "label3";
            // 
            // lblTomorrowHigh3
            // 
            this.lblTomorrowHigh3.AutoSize = true;
            this.lblTomorrowHigh3.BackColor = System.Drawing.Color.Transparent;
            this.lblTomorrowHigh3.Location = new System.Drawing.Point(694, 160);
            this.lblTomorrowHigh3.Name = "lblTomorrowHigh3";
            this.lblTomorrowHigh3.Size = new System.Drawing.Size(35, 13);
            this.lblTomorrowHigh3.TabIndex = 30;
            this.lblTomorrowHigh3.Text = "label1";
            // 
            // lblTomorrowLow3
            // 
            this.lblTomorrowLow3.AutoSize = true;
            this.lblTomorrowLow3.BackColor = System.Drawing.Color.Transparent;
            this.lblTomorrowLow3.Location = new System.Drawing.Point(694, 191);
            this.lblTomorrowLow3.Name = "lblTomorrowLow3";
            this.lblTomorrowLow3.Size = new System.Drawing.Size(35, 13);
            this.lblTomorrowLow3.TabIndex = 31;
            this.lblTomorrowLow3.Text = "label2";
            // 
            // lblTomorrowDesc3
            // 
            this.lblTomorrowDesc3.AutoSize = true;
            this.lblTomorrowDesc3.BackColor = System.Drawing.Color.Transparent;
            this.lblTomorrowDesc3.Location = new System.Drawing.Point(638, 223);
            this.lblTomorrowDesc3.Name = "lblTomorrowDesc3";
            this.lblTomorrowDesc3.Size = new System.Drawing.Size(35, 13);
            this.lblTomorrowDesc3.TabIndex = 32;
            this.lblTomorrowDesc3.Text = "label3";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(709, 355);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(55, 33);
            this.btnClose.TabIndex = 33;
            this.btnClose.Text = "button1";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // timerProvince
            // 
            this.timerProvince.Tick += new System.EventHandler(this.timerProvince_Tick);
            // 
            // cboCountry
            // 
            this.cboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCountry.FormattingEnabled = true;
            this.cboCountry.Location = new System.Drawing.Point(142, 40);
            this.cboCountry.Name = "cboCountry";
            this.cboCountry.Size = new System.Drawing.Size(117, 21);
            this.cboCountry.TabIndex = 34;
            this.cboCountry.SelectedIndexChanged += new System.EventHandler(this.cboCountry_SelectedIndexChanged);
            // 
            // timerInit
            // 
            this.timerInit.Enabled = true;
            this.timerInit.Interval = 50;
            this.timerInit.Tick += new System.EventHandler(this.timerInit_Tick);
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.Items.AddRange(new object[] {
            "F",
            "C"});
            this.cboUnit.Location = new System.Drawing.Point(516, 40);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(41, 21);
            this.cboUnit.TabIndex = 35;
            // 
            // FormWeatherForcast
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(781, 398);
            this.Controls.Add(this.cboUnit);
            this.Controls.Add(this.cboCountry);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTomorrowDesc3);
            this.Controls.Add(this.lblTomorrowLow3);
            this.Controls.Add(this.lblTomorrowHigh3);
            this.Controls.Add(this.lblTomorrowDesc2);
            this.Controls.Add(this.lblTomorrowLow2);
            this.Controls.Add(this.lblTomorrowHigh2);
            this.Controls.Add(this.lblAfterTomorrowLow);
            this.Controls.Add(this.lblAfterTomorrowHigh);
            this.Controls.Add(this.lblAfterTomorrowDesc);
            this.Controls.Add(this.lblTomorrowDesc);
            this.Controls.Add(this.lblTomorrowLow);
            this.Controls.Add(this.lblTomorrowHigh);
            this.Controls.Add(this.lblSunAction);
            this.Controls.Add(this.lblHumidity);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.lblWeatherToday);
            this.Controls.Add(this.lblTemp);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.imgTomorrow3);
            this.Controls.Add(this.imgTomorrow2);
            this.Controls.Add(this.imgAfterTomorrow);
            this.Controls.Add(this.imgTomorrow);
            this.Controls.Add(this.imgToday);
            this.Controls.Add(this.lblProvince);
            this.Controls.Add(this.lblTomorrow3);
            this.Controls.Add(this.lblTomorrow2);
            this.Controls.Add(this.lblAfterTomorrow);
            this.Controls.Add(this.lblTomorrow);
            this.Controls.Add(this.lblToday);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.cboProvince);
            this.Controls.Add(this.lblTempValue);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormWeatherForcast";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormWeatherForcast_FormClosed);
            this.Load += new System.EventHandler(this.FormWeatherForcast_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboProvince;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label lblToday;
        private System.Windows.Forms.Label lblTomorrow;
        private System.Windows.Forms.Label lblAfterTomorrow;
        private System.Windows.Forms.Label lblTomorrow2;
        private System.Windows.Forms.Label lblTomorrow3;
        private System.Windows.Forms.Label lblProvince;
        private System.Windows.Forms.Label imgToday;
        private System.Windows.Forms.Label imgTomorrow;
        private System.Windows.Forms.Label imgAfterTomorrow;
        private System.Windows.Forms.Label imgTomorrow2;
        private System.Windows.Forms.Label imgTomorrow3;
        private System.Windows.Forms.Label lblTempValue;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.Label lblWeatherToday;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Label lblHumidity;
        private System.Windows.Forms.Label lblSunAction;
        private System.Windows.Forms.Label lblTomorrowHigh;
        private System.Windows.Forms.Label lblTomorrowLow;
        private System.Windows.Forms.Label lblTomorrowDesc;
        private System.Windows.Forms.Label lblAfterTomorrowDesc;
        private System.Windows.Forms.Label lblAfterTomorrowHigh;
        private System.Windows.Forms.Label lblAfterTomorrowLow;
        private System.Windows.Forms.Label lblTomorrowHigh2;
        private System.Windows.Forms.Label lblTomorrowLow2;
        private System.Windows.Forms.Label lblTomorrowDesc2;
        private System.Windows.Forms.Label lblTomorrowHigh3;
        private System.Windows.Forms.Label lblTomorrowLow3;
        private System.Windows.Forms.Label lblTomorrowDesc3;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Timer timerProvince;
        private System.Windows.Forms.ComboBox cboCountry;
        private System.Windows.Forms.Timer timerInit;
        private System.Windows.Forms.ComboBox cboUnit;
    }
}
