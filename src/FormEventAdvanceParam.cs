/*
 * Dialog that lets the user choose which months, weekdays and days of the month a recurring date
 * event applies to, using three checkbox lists. showEventParam stores the event in a static field
 * before it builds the form. The Load handler then fills the lists and unchecks every entry
 * missing from the event's comma-delimited strings. The OK handler writes the checked sets back
 * into that same event object. Clicking a list's first column header toggles all of its items, and
 * Cancel closes without changing the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopCalendar
{
	public class FormEventAdvanceParam : Form
	{
		private IContainer components;

		private ListView lvwMonth;

		private ListView lvwDay;

		private ListView lvwDate;

		private ColumnHeader colMonthCheck;

		private ColumnHeader colMonth;

		private ColumnHeader colDayCheck;

		private ColumnHeader colDay;

		private ColumnHeader colDateCheck;

		private ColumnHeader colDate;

		private Button btnOK;

		private Label lblDesc;

		private Label lblHint;

		private Button btnCancel;

		private Label lblCalType;

		/// <summary>
		/// Static, so it holds one event for the whole process; showEventParam must set it before
		/// the form is constructed because the Load handler reads it.
		/// </summary>
		private static DesktopCalendar.bean.DateEvent mEvent;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormEventAdvanceParam));
			this.lvwMonth = new ListView();
			this.colMonthCheck = new ColumnHeader();
			this.colMonth = new ColumnHeader();
			this.lvwDay = new ListView();
			this.colDayCheck = new ColumnHeader();
			this.colDay = new ColumnHeader();
			this.lvwDate = new ListView();
			this.colDateCheck = new ColumnHeader();
			this.colDate = new ColumnHeader();
			this.btnOK = new Button();
			this.lblDesc = new Label();
			this.lblHint = new Label();
			this.btnCancel = new Button();
			this.lblCalType = new Label();
			base.SuspendLayout();
			this.lvwMonth.CheckBoxes = true;
			this.lvwMonth.Columns.AddRange(new ColumnHeader[]
			{
				this.colMonthCheck,
				this.colMonth
			});
			this.lvwMonth.FullRowSelect = true;
			this.lvwMonth.GridLines = true;
			this.lvwMonth.Location = new Point(249, 64);
			this.lvwMonth.Name = "lvwMonth";
			this.lvwMonth.Size = new Size(217, 263);
			this.lvwMonth.TabIndex = 0;
			this.lvwMonth.UseCompatibleStateImageBehavior = false;
			this.lvwMonth.View = View.Details;
			this.lvwMonth.ColumnClick += new ColumnClickEventHandler(this.lvwMonth_ColumnClick);
			this.colMonthCheck.Text = "+";
			this.colMonthCheck.Width = 25;
			this.colMonth.Text = "";
			this.colMonth.Width = 180;
			this.lvwDay.CheckBoxes = true;
			this.lvwDay.Columns.AddRange(new ColumnHeader[]
			{
				this.colDayCheck,
				this.colDay
			});
			this.lvwDay.FullRowSelect = true;
			this.lvwDay.GridLines = true;
			this.lvwDay.Location = new Point(12, 64);
			this.lvwDay.Name = "lvwDay";
			this.lvwDay.Size = new Size(217, 263);
			this.lvwDay.TabIndex = 1;
			this.lvwDay.UseCompatibleStateImageBehavior = false;
			this.lvwDay.View = View.Details;
			this.lvwDay.ColumnClick += new ColumnClickEventHandler(this.lvwDay_ColumnClick);
			this.colDayCheck.Text = "+";
			this.colDayCheck.Width = 24;
			this.colDay.Text = "";
			this.colDay.Width = 180;
			this.lvwDate.CheckBoxes = true;
			this.lvwDate.Columns.AddRange(new ColumnHeader[]
			{
				this.colDateCheck,
				this.colDate
			});
			this.lvwDate.FullRowSelect = true;
			this.lvwDate.GridLines = true;
			this.lvwDate.Location = new Point(486, 64);
			this.lvwDate.Name = "lvwDate";
			this.lvwDate.Size = new Size(217, 263);
			this.lvwDate.TabIndex = 2;
			this.lvwDate.UseCompatibleStateImageBehavior = false;
			this.lvwDate.View = View.Details;
			this.lvwDate.ColumnClick += new ColumnClickEventHandler(this.lvwDate_ColumnClick);
			this.colDateCheck.Text = "+";
			this.colDateCheck.Width = 23;
			this.colDate.Text = "";
			this.colDate.Width = 180;
			this.btnOK.Location = new Point(274, 375);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 28);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "button1";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.lblDesc.AutoSize = true;
			this.lblDesc.Font = new System.Drawing.Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblDesc.Location = new Point(15, 6);
			this.lblDesc.MinimumSize = new Size(0, 25);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new Size(39, 25);
			this.lblDesc.TabIndex = 4;
			this.lblDesc.Text = "label1";
			this.lblDesc.TextAlign = ContentAlignment.MiddleLeft;
			this.lblHint.AutoSize = true;
			this.lblHint.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblHint.Location = new Point(15, 344);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new Size(35, 13);
			this.lblHint.TabIndex = 5;
			this.lblHint.Text = "label1";
			this.btnCancel.Location = new Point(365, 375);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 28);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "button1";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.lblCalType.AutoSize = true;
			this.lblCalType.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblCalType.Location = new Point(15, 44);
			this.lblCalType.Name = "lblCalType";
			this.lblCalType.Size = new Size(41, 13);
			this.lblCalType.TabIndex = 7;
			this.lblCalType.Text = "label1";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(714, 415);
			base.Controls.Add(this.lblCalType);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.lblHint);
			base.Controls.Add(this.lblDesc);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.lvwDate);
			base.Controls.Add(this.lvwDay);
			base.Controls.Add(this.lvwMonth);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "FormEventAdvanceParam";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Form1";
			base.Load += new EventHandler(this.FormEventAdvanceParam_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public FormEventAdvanceParam()
		{
			this.InitializeComponent();
		}

		private void FormEventAdvanceParam_Load(object sender, EventArgs e)
		{
			base.Icon = Properties.Resources.icon;
			this.Text = AppDictionary.getValue("FormEventAdvanceParam.Title");
			FormUtil.updateCaption(this);
			// Every item starts checked, so with no event all months, weekdays and dates stay
			// selected.
			for (int i = 1; i < 13; i++)
			{
				ListViewItem itemMonth = new ListViewItem();
				itemMonth.Checked = true;
				itemMonth.SubItems.Add(" " + i);
				this.lvwMonth.Items.Add(itemMonth);
			}
			for (int j = 1; j < 8; j++)
			{
				ListViewItem itemDay = new ListViewItem("");
				itemDay.Checked = true;
				itemDay.SubItems.Add(AppDictionary.getValue("day.VN.dayfull" + j));
				this.lvwDay.Items.Add(itemDay);
			}
			for (int k = 1; k < 32; k++)
			{
				ListViewItem itemDate = new ListViewItem("");
				itemDate.Checked = true;
				itemDate.SubItems.Add(" " + k);
				this.lvwDate.Items.Add(itemDate);
			}
			this.colDate.Text = AppDictionary.getValue("FormEventAdvanceParam.lvwDate");
			this.colDay.Text = AppDictionary.getValue("FormEventAdvanceParam.lvwDay");
			this.colMonth.Text = AppDictionary.getValue("FormEventAdvanceParam.lvwMonth");
			if (FormEventAdvanceParam.mEvent != null)
			{
				this.lblDesc.Text += " ";
				this.lblDesc.Text += StringUtil.getStringEllipsis(FormEventAdvanceParam.mEvent.strContent, 80);
				// Item l stands for value l+1. Wrapping the number in commas keeps ",1," from
				// matching inside ",11,", so a string ",1,11," leaves only items 1 and 11 checked.
				for (int l = 0; l < this.lvwDay.Items.Count; l++)
				{
					if (FormEventAdvanceParam.mEvent.strDays.IndexOf("," + (l + 1) + ",") < 0)
					{
						this.lvwDay.Items[l].Checked = false;
					}
				}
				for (int m = 0; m < this.lvwMonth.Items.Count; m++)
				{
					if (FormEventAdvanceParam.mEvent.strMonths.IndexOf("," + (m + 1) + ",") < 0)
					{
						this.lvwMonth.Items[m].Checked = false;
					}
				}
				for (int n = 0; n < this.lvwDate.Items.Count; n++)
				{
					if (FormEventAdvanceParam.mEvent.strDates.IndexOf("," + (n + 1) + ",") < 0)
					{
						this.lvwDate.Items[n].Checked = false;
					}
				}
			}
			// A null event or intType 0 shows the solar text; any other type shows the text under
			// the "Lular" key.
			if (FormEventAdvanceParam.mEvent == null || FormEventAdvanceParam.mEvent.intType == 0)
			{
				this.lblCalType.Text = AppDictionary.getValue("FormEventAdvanceParam.lblCalType.Solar");
				return;
			}
			this.lblCalType.Text = AppDictionary.getValue("FormEventAdvanceParam.lblCalType.Lular");
		}

		/// <summary>
		/// The dialog is modal and disposed on return. OK assigns the fields of evt itself, so
		/// callers read the result from the object they passed in.
		/// </summary>
		public static void showEventParam(FormEventUpdate parent, DesktopCalendar.bean.DateEvent evt)
		{
			FormEventAdvanceParam.mEvent = evt;
			using (FormEventAdvanceParam dialog = new FormEventAdvanceParam())
				dialog.ShowDialog(parent);
		}

		/// <summary>
		/// Builds three comma-delimited strings (months, weekdays, dates), with each checked
		/// 1-based index preceded by a comma and one closing comma appended: months 1 and 3 checked
		/// give ",1,3,". Each slot starts null, and concatenating onto null yields text, so a list
		/// with nothing checked ends as just ",".
		/// </summary>
		public string[] getDetailEvent()
		{
			string[] arrDetail = new string[3];
			for (int i = 0; i < this.lvwMonth.Items.Count; i++)
			{
				if (this.lvwMonth.Items[i].Checked)
				{
					arrDetail[0] += "," + (i + 1);
				}
			}
			arrDetail[0] += ",";
			for (int j = 0; j < this.lvwDay.Items.Count; j++)
			{
				if (this.lvwDay.Items[j].Checked)
				{
					arrDetail[1] += "," + (j + 1);
				}
			}
			arrDetail[1] += ",";
			for (int k = 0; k < this.lvwDate.Items.Count; k++)
			{
				if (this.lvwDate.Items[k].Checked)
				{
					arrDetail[2] += "," + (k + 1);
				}
			}
			arrDetail[2] += ",";
			return arrDetail;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (FormEventAdvanceParam.mEvent != null)
			{
				string[] detailEvent = this.getDetailEvent();
				// A length below 2 means only the closing comma was appended, i.e. no item was
				// checked; the dialog stays open and the event is untouched.
				if (detailEvent[0].Length < 2)
				{
					MessageBox.Show(AppDictionary.getValue("FormEventUpdate.msg0010"));
					return;
				}
				if (detailEvent[1].Length < 2)
				{
					MessageBox.Show(AppDictionary.getValue("FormEventUpdate.msg0011"));
					return;
				}
				if (detailEvent[2].Length < 2)
				{
					MessageBox.Show(AppDictionary.getValue("FormEventUpdate.msg0012"));
					return;
				}
				// Assigned only after all three lists pass, so a failed check never leaves the
				// event partly updated.
				FormEventAdvanceParam.mEvent.strMonths = detailEvent[0];
				FormEventAdvanceParam.mEvent.strDays = detailEvent[1];
				FormEventAdvanceParam.mEvent.strDates = detailEvent[2];
			}
			this.Close();
		}

		/// <summary>
		/// Only the checkbox column header (index 0) triggers the toggle; clicking the text column
		/// does nothing.
		/// </summary>
		private void lvwMonth_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == 0)
			{
				this.clickCheckboxColumn(this.lvwMonth);
			}
		}

		/// <summary>
		/// Header toggle: if any item is unchecked, all become checked; only when every item is
		/// already checked are they all cleared. The flags are read before any change, so the last
		/// branch sees the original state. An empty list changes nothing.
		/// </summary>
		private void clickCheckboxColumn(ListView lv)
		{
			bool blnHasChecked = false;
			bool blnHasUnchecked = false;
			for (int i = 0; i < lv.Items.Count; i++)
			{
				if (lv.Items[i].Checked)
				{
					blnHasChecked = true;
				}
				if (!lv.Items[i].Checked)
				{
					blnHasUnchecked = true;
				}
			}
			if (blnHasUnchecked)
			{
				for (int j = 0; j < lv.Items.Count; j++)
				{
					lv.Items[j].Checked = true;
				}
			}
			if (!blnHasChecked)
			{
				for (int k = 0; k < lv.Items.Count; k++)
				{
					lv.Items[k].Checked = true;
				}
			}
			if (!blnHasUnchecked)
			{
				if (blnHasChecked)
				{
					for (int l = 0; l < lv.Items.Count; l++)
					{
						lv.Items[l].Checked = false;
					}
				}
			}
		}

		private void lvwDay_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == 0)
			{
				this.clickCheckboxColumn(this.lvwDay);
			}
		}

		private void lvwDate_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == 0)
			{
				this.clickCheckboxColumn(this.lvwDate);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
