namespace DesktopCalendar
{
    partial class FormUtility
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUtility));
            this.btnClose = new System.Windows.Forms.Button();
            this.bgTool = new System.Windows.Forms.GroupBox();
            this.pnlDateDesc = new System.Windows.Forms.Panel();
            this.pnlDates = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlWeekDay = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblNextMonth = new System.Windows.Forms.Label();
            this.lblPreMonth = new System.Windows.Forms.Label();
            this.lblMonth = new System.Windows.Forms.Label();
            this.btnQuery = new System.Windows.Forms.Button();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblDate = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radLunar2Solar = new System.Windows.Forms.RadioButton();
            this.radSolar2Lunar = new System.Windows.Forms.RadioButton();
            this.lblNote = new System.Windows.Forms.Label();
            this.ttpPreMonth = new System.Windows.Forms.ToolTip(this.components);
            this.ttpNextMonth = new System.Windows.Forms.ToolTip(this.components);
            this.ttpDate = new System.Windows.Forms.ToolTip(this.components);
            this.bgTool.SuspendLayout();
            this.pnlDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(187, 645);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(61, 28);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "button1";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bgTool
            // 
            this.bgTool.Controls.Add(this.pnlDateDesc);
            this.bgTool.Controls.Add(this.pnlDates);
            this.bgTool.Controls.Add(this.panel2);
            this.bgTool.Controls.Add(this.btnQuery);
            this.bgTool.Controls.Add(this.dtpDate);
            this.bgTool.Controls.Add(this.lblDate);
            this.bgTool.Controls.Add(this.panel1);
            this.bgTool.Location = new System.Drawing.Point(5, 9);
            this.bgTool.Name = "bgTool";
            this.bgTool.Size = new System.Drawing.Size(426, 602);
            this.bgTool.TabIndex = 1;
            this.bgTool.TabStop = false;
            this.bgTool.Text = "groupBox1";
            // 
            // pnlDateDesc
            // 
            this.pnlDateDesc.Location = new System.Drawing.Point(8, 345);
            this.pnlDateDesc.Name = "pnlDateDesc";
            this.pnlDateDesc.Size = new System.Drawing.Size(408, 251);
            this.pnlDateDesc.TabIndex = 6;
            this.pnlDateDesc.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDateDesc_Paint);
            // 
            // pnlDates
            // 
            this.pnlDates.BackColor = System.Drawing.Color.White;
            this.pnlDates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDates.Controls.Add(this.pictureBox1);
            this.pnlDates.Controls.Add(this.pnlWeekDay);
            this.pnlDates.Location = new System.Drawing.Point(8, 118);
            this.pnlDates.Name = "pnlDates";
            this.pnlDates.Size = new System.Drawing.Size(409, 219);
            this.pnlDates.TabIndex = 5;
            this.pnlDates.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDates_Paint);
            this.pnlDates.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlDates_MouseClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(192, 215);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(23, 20);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // pnlWeekDay
            // 
            this.pnlWeekDay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWeekDay.Location = new System.Drawing.Point(-1, -2);
            this.pnlWeekDay.Name = "pnlWeekDay";
            this.pnlWeekDay.Size = new System.Drawing.Size(409, 33);
            this.pnlWeekDay.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lblNextMonth);
            this.panel2.Controls.Add(this.lblPreMonth);
            this.panel2.Controls.Add(this.lblMonth);
            this.panel2.Location = new System.Drawing.Point(8, 90);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(409, 29);
            this.panel2.TabIndex = 4;
            // 
            // lblNextMonth
            // 
            this.lblNextMonth.Image = ((System.Drawing.Image)(resources.GetObject("lblNextMonth.Image")));
            this.lblNextMonth.Location = new System.Drawing.Point(382, 2);
            this.lblNextMonth.Name = "lblNextMonth";
            this.lblNextMonth.Size = new System.Drawing.Size(24, 20);
            this.lblNextMonth.TabIndex = 2;
            this.lblNextMonth.Click += new System.EventHandler(this.lblNextMonth_Click);
            // 
            // lblPreMonth
            // 
            this.lblPreMonth.Image = ((System.Drawing.Image)(resources.GetObject("lblPreMonth.Image")));
            this.lblPreMonth.Location = new System.Drawing.Point(2, 1);
            this.lblPreMonth.Name = "lblPreMonth";
            this.lblPreMonth.Size = new System.Drawing.Size(24, 23);
            this.lblPreMonth.TabIndex = 1;
            this.lblPreMonth.Click += new System.EventHandler(this.lblPreMonth_Click);
            // 
            // lblMonth
            // 
            this.lblMonth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMonth.Location = new System.Drawing.Point(156, 4);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(94, 19);
            this.lblMonth.TabIndex = 0;
            this.lblMonth.Text = "label1";
            this.lblMonth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(267, 20);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 24);
            this.btnQuery.TabIndex = 3;
            this.btnQuery.Text = "button1";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy";
            this.dtpDate.Location = new System.Drawing.Point(172, 21);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(86, 21);
            this.dtpDate.TabIndex = 2;
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(91, 24);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(76, 17);
            this.lblDate.TabIndex = 1;
            this.lblDate.Text = "label1";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radLunar2Solar);
            this.panel1.Controls.Add(this.radSolar2Lunar);
            this.panel1.Location = new System.Drawing.Point(6, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(412, 27);
            this.panel1.TabIndex = 0;
            // 
            // radLunar2Solar
            // 
            this.radLunar2Solar.AutoSize = true;
            this.radLunar2Solar.Location = new System.Drawing.Point(244, 3);
            this.radLunar2Solar.Name = "radLunar2Solar";
            this.radLunar2Solar.Size = new System.Drawing.Size(87, 17);
            this.radLunar2Solar.TabIndex = 1;
            this.radLunar2Solar.TabStop = true;
            this.radLunar2Solar.Text = "radioButton2";
            this.radLunar2Solar.UseVisualStyleBackColor = true;
            // 
            // radSolar2Lunar
            // 
            this.radSolar2Lunar.AutoSize = true;
            this.radSolar2Lunar.Location = new System.Drawing.Point(81, 3);
            this.radSolar2Lunar.Name = "radSolar2Lunar";
            this.radSolar2Lunar.Size = new System.Drawing.Size(87, 17);
            this.radSolar2Lunar.TabIndex = 0;
            this.radSolar2Lunar.TabStop = true;
            this.radSolar2Lunar.Text = "radioButton1";
            this.radSolar2Lunar.UseVisualStyleBackColor = true;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(16, 614);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(35, 13);
            this.lblNote.TabIndex = 7;
            this.lblNote.Text = "label1";
            // 
            // FormUtility
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 681);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.bgTool);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormUtility";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormUtility_FormClosed);
            this.Load += new System.EventHandler(this.FormUtility_Load);
            this.bgTool.ResumeLayout(false);
            this.pnlDates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox bgTool;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radLunar2Solar;
        private System.Windows.Forms.RadioButton radSolar2Lunar;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Panel pnlDates;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.Label lblNextMonth;
        private System.Windows.Forms.Label lblPreMonth;
        private System.Windows.Forms.ToolTip ttpPreMonth;
        private System.Windows.Forms.ToolTip ttpNextMonth;
        private System.Windows.Forms.Panel pnlWeekDay;
        private System.Windows.Forms.Panel pnlDateDesc;
        private System.Windows.Forms.ToolTip ttpDate;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblNote;
    }
}
