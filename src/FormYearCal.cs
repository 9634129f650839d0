/*
 * Shows a whole year as twelve month controls grouped into four quarter rows, with two side labels
 * that step one year back or forward. On load the form gathers the month controls into an array in
 * January-to-December order, snaps the stored date to January 1, fills each control with its
 * month, and builds the title and tooltips. The click handlers shift the stored date by one year
 * and then rebuild the caption and redraw the grid. The mouse handlers only swap label images.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LunarDLL;
using DesktopCalendar.util;
using DesktopCalendar.Properties;

namespace DesktopCalendar
{
	public class FormYearCal : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private DesktopCalendar.MonthControl mctlMonth3;
		private DesktopCalendar.MonthControl mctlMonth2;
		private DesktopCalendar.MonthControl mctlMonth1;
		private System.Windows.Forms.Label lblQ1;
		private System.Windows.Forms.Panel panel3;
		private DesktopCalendar.MonthControl mctlMonth9;
		private DesktopCalendar.MonthControl mctlMonth8;
		private DesktopCalendar.MonthControl mctlMonth7;
		private System.Windows.Forms.Label lblQ3;
		private System.Windows.Forms.Panel panel4;
		private DesktopCalendar.MonthControl mctlMonth6;
		private DesktopCalendar.MonthControl mctlMonth5;
		private DesktopCalendar.MonthControl mctlMonth4;
		private System.Windows.Forms.Label lblQ2;
		private System.Windows.Forms.Panel panel5;
		private DesktopCalendar.MonthControl mctlMonth12;
		private DesktopCalendar.MonthControl mctlMonth11;
		private DesktopCalendar.MonthControl mctlMonth10;
		private System.Windows.Forms.Label lblQ4;
		private System.Windows.Forms.Label lblPreviousYear;
		private System.Windows.Forms.Label lblNextYear;
		private System.Windows.Forms.ToolTip toolTipForm;
		/// <summary>
		/// Index i holds month i + 1, and showCalendar depends on that order; the array is filled
		/// in Load, so showCalendar must not run before Load.
		/// </summary>
		private DesktopCalendar.MonthControl[] monthPanel;

		/// <summary>
		/// After Load this is always January 1 of the shown year, because AddYears keeps day 1 of
		/// January unchanged.
		/// </summary>
		private DateTime mdtSelectedDate = DateTime.Today;
		/// <summary>
		/// Set only at the end of Load, so the first fill skips Refresh while the form is not yet
		/// shown.
		/// </summary>
		private bool mblnLoaded = false;

		private System.ComponentModel.IContainer components;

		#region Initialization

		public FormYearCal()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The tooltip was created inside components, so disposing components also releases it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Four panels are stacked vertically, each holding a quarter label and three month
		/// controls at x 71, 399 and 727; date selection is turned off on every month.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormYearCal));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mctlMonth3 = new DesktopCalendar.MonthControl();
            this.mctlMonth2 = new DesktopCalendar.MonthControl();
            this.mctlMonth1 = new DesktopCalendar.MonthControl();
            this.lblQ1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.mctlMonth9 = new DesktopCalendar.MonthControl();
            this.mctlMonth8 = new DesktopCalendar.MonthControl();
            this.mctlMonth7 = new DesktopCalendar.MonthControl();
            this.lblQ3 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.mctlMonth6 = new DesktopCalendar.MonthControl();
            this.mctlMonth5 = new DesktopCalendar.MonthControl();
            this.mctlMonth4 = new DesktopCalendar.MonthControl();
            this.lblQ2 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.mctlMonth12 = new DesktopCalendar.MonthControl();
            this.mctlMonth11 = new DesktopCalendar.MonthControl();
            this.mctlMonth10 = new DesktopCalendar.MonthControl();
            this.lblQ4 = new System.Windows.Forms.Label();
            this.lblPreviousYear = new System.Windows.Forms.Label();
            this.lblNextYear = new System.Windows.Forms.Label();
            this.toolTipForm = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Location = new System.Drawing.Point(52, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1051, 749);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.mctlMonth3);
            this.panel2.Controls.Add(this.mctlMonth2);
            this.panel2.Controls.Add(this.mctlMonth1);
            this.panel2.Controls.Add(this.lblQ1);
            this.panel2.Location = new System.Drawing.Point(3, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1046, 193);
            this.panel2.TabIndex = 4;
            // 
            // mctlMonth3
            // 
            this.mctlMonth3.AllowSelectedDate = false;
            this.mctlMonth3.Location = new System.Drawing.Point(727, -1);
            this.mctlMonth3.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth3.Name = "mctlMonth3";
            this.mctlMonth3.ShowOtherYear = true;
            this.mctlMonth3.Size = new System.Drawing.Size(320, 183);
            this.mctlMonth3.TabIndex = 3;
            // 
            // mctlMonth2
            // 
            this.mctlMonth2.AllowSelectedDate = false;
            this.mctlMonth2.Location = new System.Drawing.Point(399, -1);
            this.mctlMonth2.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth2.Name = "mctlMonth2";
            this.mctlMonth2.ShowOtherYear = true;
            this.mctlMonth2.Size = new System.Drawing.Size(320, 184);
            this.mctlMonth2.TabIndex = 2;
            // 
            // mctlMonth1
            // 
            this.mctlMonth1.AllowSelectedDate = false;
            this.mctlMonth1.Location = new System.Drawing.Point(71, 0);
            this.mctlMonth1.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth1.Name = "mctlMonth1";
            this.mctlMonth1.ShowOtherYear = true;
            this.mctlMonth1.Size = new System.Drawing.Size(320, 183);
            this.mctlMonth1.TabIndex = 1;
            // 
            // lblQ1
            // 
            this.lblQ1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblQ1.AutoSize = true;
            this.lblQ1.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblQ1.Location = new System.Drawing.Point(3, 85);
            this.lblQ1.Name = "lblQ1";
            this.lblQ1.Size = new System.Drawing.Size(45, 18);
            this.lblQ1.TabIndex = 0;
            this.lblQ1.Text = "Quý I";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.mctlMonth9);
            this.panel3.Controls.Add(this.mctlMonth8);
            this.panel3.Controls.Add(this.mctlMonth7);
            this.panel3.Controls.Add(this.lblQ3);
            this.panel3.Location = new System.Drawing.Point(1, 375);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1046, 188);
            this.panel3.TabIndex = 6;
            // 
            // mctlMonth9
            // 
            this.mctlMonth9.AllowSelectedDate = false;
            this.mctlMonth9.Location = new System.Drawing.Point(727, 0);
            this.mctlMonth9.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth9.Name = "mctlMonth9";
            this.mctlMonth9.ShowOtherYear = true;
            this.mctlMonth9.Size = new System.Drawing.Size(320, 191);
            this.mctlMonth9.TabIndex = 3;
            // 
            // mctlMonth8
            // 
            this.mctlMonth8.AllowSelectedDate = false;
            this.mctlMonth8.Location = new System.Drawing.Point(399, 0);
            this.mctlMonth8.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth8.Name = "mctlMonth8";
            this.mctlMonth8.ShowOtherYear = true;
            this.mctlMonth8.Size = new System.Drawing.Size(320, 191);
            this.mctlMonth8.TabIndex = 2;
            // 
            // mctlMonth7
            // 
            this.mctlMonth7.AllowSelectedDate = false;
            this.mctlMonth7.Location = new System.Drawing.Point(71, 1);
            this.mctlMonth7.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth7.Name = "mctlMonth7";
            this.mctlMonth7.ShowOtherYear = true;
            this.mctlMonth7.Size = new System.Drawing.Size(320, 191);
            this.mctlMonth7.TabIndex = 1;
            // 
            // lblQ3
            // 
            this.lblQ3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblQ3.AutoSize = true;
            this.lblQ3.Font = this.lblQ1.Font;
            this.lblQ3.Location = new System.Drawing.Point(3, 85);
            this.lblQ3.Name = "lblQ3";
            this.lblQ3.Size = new System.Drawing.Size(53, 18);
            this.lblQ3.TabIndex = 0;
            this.lblQ3.Text = "Quý III";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.mctlMonth6);
            this.panel4.Controls.Add(this.mctlMonth5);
            this.panel4.Controls.Add(this.mctlMonth4);
            this.panel4.Controls.Add(this.lblQ2);
            this.panel4.Location = new System.Drawing.Point(3, 192);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1046, 194);
            this.panel4.TabIndex = 5;
            // 
            // mctlMonth6
            // 
            this.mctlMonth6.AllowSelectedDate = false;
            this.mctlMonth6.Location = new System.Drawing.Point(727, 0);
            this.mctlMonth6.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth6.Name = "mctlMonth6";
            this.mctlMonth6.ShowOtherYear = true;
            this.mctlMonth6.Size = new System.Drawing.Size(318, 184);
            this.mctlMonth6.TabIndex = 3;
            // 
            // mctlMonth5
            // 
            this.mctlMonth5.AllowSelectedDate = false;
            this.mctlMonth5.AutoScroll = true;
            this.mctlMonth5.Location = new System.Drawing.Point(399, 0);
            this.mctlMonth5.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth5.Name = "mctlMonth5";
            this.mctlMonth5.ShowOtherYear = true;
            this.mctlMonth5.Size = new System.Drawing.Size(320, 184);
            this.mctlMonth5.TabIndex = 2;
            // 
            // mctlMonth4
            // 
            this.mctlMonth4.AllowSelectedDate = false;
            this.mctlMonth4.Location = new System.Drawing.Point(71, 1);
            this.mctlMonth4.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth4.Name = "mctlMonth4";
            this.mctlMonth4.ShowOtherYear = true;
            this.mctlMonth4.Size = new System.Drawing.Size(320, 184);
            this.mctlMonth4.TabIndex = 1;
            // 
            // lblQ2
            // 
            this.lblQ2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblQ2.AutoSize = true;
            this.lblQ2.Font = this.lblQ1.Font;
            this.lblQ2.Location = new System.Drawing.Point(3, 85);
            this.lblQ2.Name = "lblQ2";
            this.lblQ2.Size = new System.Drawing.Size(49, 18);
            this.lblQ2.TabIndex = 0;
            this.lblQ2.Text = "Quý II";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.mctlMonth12);
            this.panel5.Controls.Add(this.mctlMonth11);
            this.panel5.Controls.Add(this.mctlMonth10);
            this.panel5.Controls.Add(this.lblQ4);
            this.panel5.Location = new System.Drawing.Point(1, 564);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1046, 188);
            this.panel5.TabIndex = 7;
            // 
            // mctlMonth12
            // 
            this.mctlMonth12.AllowSelectedDate = false;
            this.mctlMonth12.Location = new System.Drawing.Point(727, 0);
            this.mctlMonth12.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth12.Name = "mctlMonth12";
            this.mctlMonth12.ShowOtherYear = true;
            this.mctlMonth12.Size = new System.Drawing.Size(320, 191);
            this.mctlMonth12.TabIndex = 3;
            // 
            // mctlMonth11
            // 
            this.mctlMonth11.AllowSelectedDate = false;
            this.mctlMonth11.Location = new System.Drawing.Point(399, 0);
            this.mctlMonth11.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth11.Name = "mctlMonth11";
            this.mctlMonth11.ShowOtherYear = true;
            this.mctlMonth11.Size = new System.Drawing.Size(320, 191);
            this.mctlMonth11.TabIndex = 2;
            // 
            // mctlMonth10
            // 
            this.mctlMonth10.AllowSelectedDate = false;
            this.mctlMonth10.Location = new System.Drawing.Point(71, 1);
            this.mctlMonth10.Margin = new System.Windows.Forms.Padding(4);
            this.mctlMonth10.Name = "mctlMonth10";
            this.mctlMonth10.ShowOtherYear = true;
            this.mctlMonth10.Size = new System.Drawing.Size(320, 191);
            this.mctlMonth10.TabIndex = 1;
            // 
            // lblQ4
            // 
            this.lblQ4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblQ4.AutoSize = true;
            this.lblQ4.Font = this.lblQ1.Font;
            this.lblQ4.Location = new System.Drawing.Point(3, 85);
            this.lblQ4.Name = "lblQ4";
            this.lblQ4.Size = new System.Drawing.Size(54, 18);
            this.lblQ4.TabIndex = 0;
            this.lblQ4.Text = "Quý IV";
            // 
            // lblPreviousYear
            // 
            this.lblPreviousYear.Image = DesktopCalendar.Properties.Resources.year_previous_ina;
            this.lblPreviousYear.Location = new System.Drawing.Point(6, 334);
            this.lblPreviousYear.Name = "lblPreviousYear";
            this.lblPreviousYear.Size = new System.Drawing.Size(35, 78);
            this.lblPreviousYear.TabIndex = 1;
            this.lblPreviousYear.Click += new System.EventHandler(this.lblPreviousYear_Click);
            this.lblPreviousYear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPreviousYear_MouseDown);
            this.lblPreviousYear.MouseEnter += new System.EventHandler(this.lblPreviousYear_MouseEnter);
            this.lblPreviousYear.MouseLeave += new System.EventHandler(this.lblPreviousYear_MouseLeave);
            this.lblPreviousYear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblPreviousYear_MouseUp);
            // 
            // lblNextYear
            // 
            this.lblNextYear.Image = DesktopCalendar.Properties.Resources.year_next_ina;
            this.lblNextYear.Location = new System.Drawing.Point(1116, 334);
            this.lblNextYear.Name = "lblNextYear";
            this.lblNextYear.Size = new System.Drawing.Size(35, 78);
            this.lblNextYear.TabIndex = 2;
            this.lblNextYear.Click += new System.EventHandler(this.lblNextYear_Click);
            this.lblNextYear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblNextYear_MouseDown);
            this.lblNextYear.MouseEnter += new System.EventHandler(this.lblNextYear_MouseEnter);
            this.lblNextYear.MouseLeave += new System.EventHandler(this.lblNextYear_MouseLeave);
            this.lblNextYear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblNextYear_MouseUp);
            // 
            // FormYearCal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1203, 636);
            this.Controls.Add(this.lblNextYear);
            this.Controls.Add(this.lblPreviousYear);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormYearCal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.FormYearCal_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		private void FormYearCal_Load(object sender, System.EventArgs e)
		{
			this.Icon = DesktopCalendar.Properties.Resources.icon;

			this.monthPanel = new MonthControl[] {
					this.mctlMonth1
					, this.mctlMonth2
					, this.mctlMonth3
					, this.mctlMonth4
					, this.mctlMonth5
					, this.mctlMonth6
					, this.mctlMonth7
					, this.mctlMonth8
					, this.mctlMonth9
					, this.mctlMonth10
					, this.mctlMonth11
					, this.mctlMonth12					  
				  };

			// Snapping to January 1 keeps later year steps away from the Feb 29 case and makes
			// updateCaption always pass day 1.
			mdtSelectedDate = new DateTime(mdtSelectedDate.Year, 1, 1) ;
			showCalendar(mdtSelectedDate);
			updateCaption(mdtSelectedDate);

			lblQ1.Text = AppDictionary.getValue("day.EN.Term1");
			lblQ2.Text = AppDictionary.getValue("day.EN.Term2");
			lblQ3.Text = AppDictionary.getValue("day.EN.Term3");
			lblQ4.Text = AppDictionary.getValue("day.EN.Term4");

			mblnLoaded = true;
		}

		private void showCalendar(DateTime dtDate) {
			// For 2024, i = 0 shows January 2024 and i = 11 shows December 2024.
			DateTime dt = new DateTime(dtDate.Year, 1, 1);
			for (int i = 0; i < monthPanel.Length; i++) {
				monthPanel[i].showDate(dt.AddMonths(i));

			}

			if (mblnLoaded) this.Refresh();

		}
		
		private void updateCaption(DateTime dtDate) {
			int intYear = dtDate.Year;
			int intDay = dtDate.Day;
			// The lunar record is requested for day 1, month 12 of the shown year, passed by ref
			// as the library call requires; only its year name is used.
			LunarDLL.LunarDate globalLunarDate = DateUtil.getLunarDate();
			LunarDLL.FontConverter fontConv = new FontConverterClass();
			double dblDay = intDay;
			double dblMonth = 12;
			double dblYear = intYear;
			double dblTimeZone = MainApp.TIME_ZONE;
			AllLunarInfo lunarInfo = globalLunarDate.GetAllLunarInfo(ref dblDay, ref dblMonth, ref dblYear, ref dblTimeZone);
			string strYear = Convert.ToString(intYear);
			if (MainApp.gblnDisplayLunar) {
				string language = AppUtil.getIniValue("Language", "application");
				// Vietnamese converts the record's year name from VNI to Unicode, while other
				// languages compute the name from the year number alone.
				if (language.Equals("vi")) {
					string strCanChi = lunarInfo.sYearCanChi;
					this.Text = "CalendarDC® " + AppDictionary.getValue("FormYearCal.Title", strYear + " " + fontConv.VNI2UNI(ref strCanChi));
				} else {
					this.Text = "CalendarDC® " + AppDictionary.getValue("FormYearCal.Title", strYear + " " + DesktopCalendar.util.LunarDate.getCanChiYearHan(intYear));
				}
			} else {
				this.Text = "CalendarDC® " + AppDictionary.getValue("FormYearCal.Title", strYear);

			}

			// The tooltips name the neighbouring years, so for 2024 they read 2023 and 2025.
			toolTipForm.SetToolTip(lblPreviousYear, AppDictionary.getValue("FormYearCal.lblYear.Tooltip", Convert.ToString(intYear - 1)));
			toolTipForm.SetToolTip(lblNextYear, AppDictionary.getValue("FormYearCal.lblYear.Tooltip", Convert.ToString(intYear + 1)));

		}
		#endregion

		#region PreviousYear
		/// <summary>
		/// The "ina" image is the idle look restored on leave, the "click" image shows while
		/// pressed, and mouse up returns to the hover image.
		/// </summary>
		private void lblPreviousYear_MouseEnter(object sender, System.EventArgs e)
		{
			lblPreviousYear.Image = DesktopCalendar.Properties.Resources.year_previous;
		}

		private void lblPreviousYear_MouseLeave(object sender, System.EventArgs e)
		{
			lblPreviousYear.Image = DesktopCalendar.Properties.Resources.year_previous_ina;
		}

		private void lblPreviousYear_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			lblPreviousYear.Image = DesktopCalendar.Properties.Resources.year_previous_click;
		}

		private void lblPreviousYear_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			lblPreviousYear.Image = DesktopCalendar.Properties.Resources.year_previous;
		}
		#endregion
		#region NextYear
		private void lblNextYear_MouseEnter(object sender, System.EventArgs e)
		{
			lblNextYear.Image = DesktopCalendar.Properties.Resources.year_next;
		}

		private void lblNextYear_MouseLeave(object sender, System.EventArgs e)
		{
			lblNextYear.Image = DesktopCalendar.Properties.Resources.year_next_ina;
		}

		private void lblNextYear_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			lblNextYear.Image = DesktopCalendar.Properties.Resources.year_next_click;
		}

		private void lblNextYear_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			lblNextYear.Image = DesktopCalendar.Properties.Resources.year_next;
		}
		#endregion

		#region Events

		/// <summary>
		/// The stored date must change first because both the caption and the grid read it.
		/// </summary>
		private void lblPreviousYear_Click(object sender, System.EventArgs e)
		{
			mdtSelectedDate = mdtSelectedDate.AddYears(-1);
			updateCaption(mdtSelectedDate);
			showCalendar(mdtSelectedDate);
		}

		private void lblNextYear_Click(object sender, System.EventArgs e)
		{
			mdtSelectedDate = mdtSelectedDate.AddYears(1);
			updateCaption(mdtSelectedDate);
			showCalendar(mdtSelectedDate);
		}
		#endregion

	}
}
