/*
 * Lists recurring events held in a shared Hashtable keyed by "day/month,type", where type "0" is
 * lunar and "1" is solar, and lets the user add, edit and delete them. Loading probes every day of
 * a leap year for both types, so rows appear in calendar order. Edits go through FormEventParam on
 * a clone; after OK the row takes the clone and the old object gets Status 2. Deleting removes the
 * record through EventHisDao, from the table and from the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DesktopCalendar.bean;
using DesktopCalendar.db;
using DesktopCalendar.util;

namespace DesktopCalendar.form{
	public class FormEventHisList : Form{
		private const float font_rate = 4.0f/3.0f;
		/// <summary>
		/// Shared with the caller and with FormEventParam; this form removes entries from it on
		/// delete.
		/// </summary>
		private Hashtable hasHisEvent;
		
		private System.ComponentModel.IContainer components;
		private TabControl tabSetting;
		private TabPage tabEventHis;
		private ListView lvHisEvent;
		private ColumnHeader colDate;
		private ColumnHeader colEvent;
		private ColumnHeader colType;
		private ColumnHeader colColor;
		private Panel pnlButton;
		private Button btnCancel;
		private Button btnUpdate;
		private ColumnHeader colFestival;
		private Button btnNew;
		private Button btnDelete;
		
		public FormEventHisList(Hashtable hasHisEvent){
			this.hasHisEvent = hasHisEvent;
			InitializeComponent();
		}
		
		private void FormEventHisList_Load(object sender, EventArgs e){
			
			this.Icon = DesktopCalendar.Properties.Resources.icon;
			
			Text = AppDictionary.getValue("FormEventHisList.Text");
			btnCancel.Text = AppDictionary.getValue("FormEventHisList.btnClose");
			btnNew.Text = AppDictionary.getValue("FormEventHisList.btnAdd");
			btnUpdate.Text = AppDictionary.getValue("FormEventHisList.btnUpdate");
			btnDelete.Text = AppDictionary.getValue("FormEventHisList.btnDelete");
			tabEventHis.Text = AppDictionary.getValue("FormEventHisList.tabEventHis");
			// Column 3 keeps its designer text: it is the color column, which the designer sets to
			// zero width.
			lvHisEvent.Columns[0].Text = AppDictionary.getValue("FormEventHisList.col0");
			lvHisEvent.Columns[1].Text = AppDictionary.getValue("FormEventHisList.col1");
			lvHisEvent.Columns[2].Text = AppDictionary.getValue("FormEventHisList.col2");
			lvHisEvent.Columns[4].Text = AppDictionary.getValue("FormEventHisList.col4");
			
			// 2012 is a leap year, so the 366-day walk also reaches 29/2.
			DateTime currDate = new DateTime(2012, 01, 01);
			int count = 0;
			
			ImageList il = new ImageList();
			il.ImageSize = new Size(1, 48);//Make the height 48px
			// Assigning this image list is what raises each row to 48 px; its images are never
			// drawn.
			lvHisEvent.SmallImageList = il;
			
			for(int i=0; i<366; i++){
				//lunar
				String key = currDate.Day +"/"+ currDate.Month;
				// For 5 March the lunar key is "5/3,0"; the solar lookup below uses "5/3,1".
				EventHis eventHis = (EventHis)hasHisEvent[key+",0"];
				
				if(eventHis != null){
					ListViewItem item = new ListViewItem(eventHis.Date);
					item.Tag = eventHis;
					item.SubItems.Add(eventHis.Event);
					item.SubItems.Add(AppDictionary.getValue("FormEventHisList.LunarCal"));
					// The color column has empty text; the event color is kept in subitem 3's
					// ForeColor, which lvHisEvent_DrawSubItem reads.
					item.SubItems.Add("");
					item.SubItems.Add(eventHis.Festival?"√":"");
					item.SubItems[3].ForeColor = eventHis.Color;
					lvHisEvent.Items.Add(item);count++;
				}
				
				//solar				
				eventHis = (EventHis)hasHisEvent[key+",1"];
				if(eventHis != null){
					ListViewItem item = null;
					
					// Solar dates are shown with a month name: "5/3" becomes "5/3/2012", parsed as
					// d/M/yyyy and printed as "Mar 5" in the current culture. Lunar dates stay as
					// stored.
					if(eventHis.Type.Equals("1")){
						item = new ListViewItem(DateUtil.ToDate(eventHis.Date+"/2012", "d/M/yyyy").ToString("MMM d"));
					}else{
						item = new ListViewItem(eventHis.Date);
					}
					
					item.Tag = eventHis;
					item.SubItems.Add(eventHis.Event);
					item.SubItems.Add(AppDictionary.getValue("FormEventHisList.SolarCal"));
					item.SubItems.Add("");
					item.SubItems.Add(eventHis.Festival?"√":"");
					item.SubItems[3].ForeColor = eventHis.Color;
					lvHisEvent.Items.Add(item);count++;
				}
				
				currDate = currDate.AddDays(1);
			}
			
		}
		
		private void btnCancel_Click(object sender, EventArgs e){
			// Sets Status 1 on every object now in the list, including replacement clones and new
			// entries.
			for(int i=0; i<lvHisEvent.Items.Count; i++){
				ListViewItem item = lvHisEvent.Items[i];
				EventHis eventHis = (EventHis) item.Tag;
				eventHis.Status = 1;
			}
			MainApp.gblnEventDays = false;
			Dispose();
		}
		
		private void btnUpdate_Click(object sender, EventArgs e){
			// Passes null arguments; the handler reads only the list selection, so it edits the
			// selected row or does nothing.
			lvHisEvent_MouseDoubleClick(null, null);
		}
		
		private void lvHisEvent_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			using (StringFormat sf = new StringFormat())
			{
				// Store the column text alignment, letting it default
				// to Left if it has not been set to Center or Right.
				switch (e.Header.TextAlign)
				{
					case HorizontalAlignment.Center:
						sf.Alignment = StringAlignment.Center;
						break;
					case HorizontalAlignment.Right:
						sf.Alignment = StringAlignment.Far;
						break;
				}
			
				SolidBrush backColor;
				
				if (e.Item.Selected){
					backColor = new SolidBrush(Color.LightBlue);
					e.Graphics.FillRectangle(backColor, e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height-3);
				}
					
				ListViewItem item = lvHisEvent.Items[e.ItemIndex];
				
				// Column 3 draws a 20×20 black outline 25 px in from the cell edge and fills it
				// with the stored color. Other columns draw black text with the header's
				// alignment.
				if(e.ColumnIndex==3){
					
					SolidBrush itemColor = new SolidBrush(item.SubItems[e.ColumnIndex].ForeColor);
					Pen myPen = new Pen(Color.Black);
					e.Graphics.DrawRectangle(myPen, e.Bounds.X + 25, e.Bounds.Y +2, 20, 20);
					e.Graphics.FillRectangle(itemColor, e.Bounds.X + 26, e.Bounds.Y + 3, 19, 19);
					
				}else{
					
					ListViewItem.ListViewSubItem subItem = item.SubItems[e.ColumnIndex];
					
					e.Graphics.DrawString(subItem.Text, subItem.Font,new SolidBrush(Color.Black), new RectangleF(e.Bounds.X, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height), sf);
					
				}
			
			}
		}
		
		private void lvHisEvent_MouseDoubleClick(object sender, MouseEventArgs e){
			
			// MultiSelect is off, so at most one item is selected.
			if(lvHisEvent.SelectedItems!=null && lvHisEvent.SelectedItems.Count>0){
				
				ListViewItem item = lvHisEvent.SelectedItems[0];
				EventHis eventHisOld = (EventHis)item.Tag;
				// Edits go to a clone so that cancelling the dialog leaves the listed object
				// unchanged.
				EventHis eventHis= eventHisOld.Clone();
				
				if(item.SubItems[3].Tag!=null){
					eventHis.Color = item.SubItems[3].ForeColor;
					eventHis.Festival = !item.SubItems[4].Text.Equals("");
				}
				
				FormEventParam f = new FormEventParam(eventHis, hasHisEvent);
				DialogResult result = f.ShowDialog(this);
				f.Dispose();
				
				if(result != DialogResult.OK){
					return;
				}
				
				// The row is rebuilt from the clone, and the type column is recomputed from its
				// Type.
				if(eventHis.Type.Equals("1")){
					DateTime t = DateUtil.ToDate(eventHis.Date+"/2012", "d/M/yyyy");
					item.SubItems[0].Text =  t.ToString("MMM d");
				}else{
					item.SubItems[0].Text = eventHis.Date;
				}
				
				item.SubItems[1].Text = eventHis.Event;
				item.SubItems[2].Text = eventHis.Type.Equals("1")? AppDictionary.getValue("FormEventHisList.SolarCal"):AppDictionary.getValue("FormEventHisList.LunarCal");
				item.SubItems[3].ForeColor = eventHis.Color;
				item.SubItems[4].Text = eventHis.Festival?"√":"";
				item.Tag = eventHis;
				
				// The original is no longer in the list, so this status is its only remaining
				// mark.
				eventHisOld.Status = 2;
			}
			
		}
		
		private void btnNew_Click(object sender, EventArgs e){
			try{
				// New events can be added only when activated; otherwise the user is offered
				// FormReg.
				if(Security.isActivated()){
					EventHis eventHis = new EventHis();
					// Id -1 and Status -1 set the new event apart from stored ones. Date is not
					// set here, so the row after OK is built from whatever the dialog left in this
					// same object.
					eventHis.Id = -1;
					eventHis.Color = Color.White;
					eventHis.Festival = false;
					eventHis.Event = "";
					eventHis.Type = "1";
					eventHis.Status = -1;
					
					FormEventParam f = new FormEventParam(eventHis, hasHisEvent);
					DialogResult result = f.ShowDialog(this);
					f.Dispose();
					
					if(result != DialogResult.OK){
						return;
					}
					
					
					
					ListViewItem item = null;
					if(eventHis.Type.Equals("1")){
						
						item = new ListViewItem(DateUtil.ToDate(eventHis.Date+"/2012", "d/M/yyyy").ToString("MMM d"));
						
					}else{
						
						item = new ListViewItem(eventHis.Date);
						
					}
					
					item.Tag = eventHis;
					item.SubItems.Add(eventHis.Event);
					item.SubItems.Add(eventHis.Type.Equals("1")? AppDictionary.getValue("FormEventHisList.SolarCal"):AppDictionary.getValue("FormEventHisList.LunarCal"));
					item.SubItems.Add("");
					item.SubItems.Add(eventHis.Festival?"√":"");
					item.SubItems[3].ForeColor = eventHis.Color;
					// The new row is appended at the end, not in calendar order, then selected and
					// scrolled into view.
					lvHisEvent.Items.Add(item);
					
					item.Selected = true;
					item.Focused = true;
					lvHisEvent.EnsureVisible(lvHisEvent.Items.Count - 1);
					
				}else{
					DialogResult rs = MessageBox.Show(AppDictionary.getValue("FormEventHisList.infor01"), "CalendarDC®", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(rs.Equals(DialogResult.Yes)){
						using (FormReg f = new FormReg())
							f.ShowDialog();
					}
				}
				
			}catch(Exception ex){
				
				// Any exception from the activation check, the dialog or the date parsing ends up
				// in this error box.
				MessageBox.Show(this, ex.Message, "CalendarDC®", MessageBoxButtons.OK, MessageBoxIcon.Error);
				
			}
		}
		
		private void lvHisEvent_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			using (StringFormat sf = new StringFormat())
			{
				// Store the column text alignment, letting it default
				// to Left if it has not been set to Center or Right.
				switch (e.Header.TextAlign)
				{
					case HorizontalAlignment.Center:
						sf.Alignment = StringAlignment.Center;
						break;
					case HorizontalAlignment.Right:
						sf.Alignment = StringAlignment.Far;
						break;
				}
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;				
				// Draw the standard header background.
				e.DrawBackground();
				// Draw the header text.
				e.DrawText(TextFormatFlags.VerticalCenter);
			}
			
		}

		private void FormEventHisList_Resize(object sender, EventArgs e){
			// E.g. client width 827 gives a tab 817 wide and a list 817 − 2·6 − 7 = 798 wide.
			tabSetting.Width = ClientSize.Width - 10;
			lvHisEvent.Width = tabSetting.Width - lvHisEvent.Left * 2 - tabSetting.Left;
			pnlButton.Top = ClientSize.Height - pnlButton.Height ;
			tabSetting.Height = pnlButton.Top -  tabSetting.Top - 10;
			
			// E.g. client height 471 puts the panel at 418, makes the tab 418 − 8 − 10 = 400 high
			// and the list 400 − 8 − 20 = 372.
			lvHisEvent.Height = tabSetting.Height - tabSetting.Top - 20;
			
			pnlButton.Left = (ClientSize.Width - pnlButton.Width)/2;
		}
		
		private void btnDelete_Click(object sender, EventArgs e){
			
			if(lvHisEvent.SelectedItems!=null && lvHisEvent.SelectedItems.Count>0){
				
				ListViewItem item = lvHisEvent.SelectedItems[0];
				EventHis eventHis = (EventHis)item.Tag;
				
				// The confirmation text has %content% replaced by the event text.
				DialogResult rs = MessageBox.Show(AppDictionary.getValue("FormEventUpdate.msg0008").Replace("%content%", eventHis.Event), "CalendarDC®", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(!rs.Equals(DialogResult.Yes)){
					return;
				}
				
				EventHisDao  eventHisDao = new EventHisDao();
				// The database delete comes first; only then is the "Date,Type" key (e.g. "5/3,1")
				// dropped from the table and the row from the list.
				eventHisDao.delete(eventHis);
				
				hasHisEvent.Remove(eventHis.Date+","+eventHis.Type);
				
				lvHisEvent.Items.Remove(item);
				
			}
			
		}
		
		private void FormEventHisList_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The flag is also cleared when the form closes by any route other than the close
			// button.
			MainApp.gblnEventDays = false;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing){
			if (disposing && components != null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent(){
			this.tabSetting = new System.Windows.Forms.TabControl();
			this.tabEventHis = new System.Windows.Forms.TabPage();
			this.lvHisEvent = new System.Windows.Forms.ListView();
			this.colDate = new System.Windows.Forms.ColumnHeader();
			this.colEvent = new System.Windows.Forms.ColumnHeader();
			this.colType = new System.Windows.Forms.ColumnHeader();
			this.colColor = new System.Windows.Forms.ColumnHeader();
			this.colFestival = new System.Windows.Forms.ColumnHeader();
			this.pnlButton = new System.Windows.Forms.Panel();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.tabSetting.SuspendLayout();
			this.tabEventHis.SuspendLayout();
			this.pnlButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabSetting
			// 
			this.tabSetting.Controls.Add(this.tabEventHis);
			this.tabSetting.Location = new System.Drawing.Point(7, 8);
			this.tabSetting.Name = "tabSetting";
			this.tabSetting.SelectedIndex = 0;
			this.tabSetting.Size = new System.Drawing.Size(815, 407);
			this.tabSetting.TabIndex = 0;
			// 
			// tabEventHis
			// 
			this.tabEventHis.Controls.Add(this.lvHisEvent);
			this.tabEventHis.Location = new System.Drawing.Point(4, 22);
			this.tabEventHis.Name = "tabEventHis";
			this.tabEventHis.Size = new System.Drawing.Size(807, 381);
			this.tabEventHis.TabIndex = 2;
			this.tabEventHis.Text = "Sự kiện";
			this.tabEventHis.UseVisualStyleBackColor = true;
			// 
			// lvHisEvent
			// 
			this.lvHisEvent.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.colDate,
									this.colEvent,
									this.colType,
									this.colColor,
									this.colFestival});
			this.lvHisEvent.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvHisEvent.FullRowSelect = true;
			this.lvHisEvent.GridLines = true;
			this.lvHisEvent.HideSelection = false;
			this.lvHisEvent.LabelWrap = false;
			this.lvHisEvent.Location = new System.Drawing.Point(6, 6);
			this.lvHisEvent.MultiSelect = false;
			this.lvHisEvent.Name = "lvHisEvent";
			this.lvHisEvent.ShowItemToolTips = true;
			this.lvHisEvent.Size = new System.Drawing.Size(798, 372);
			this.lvHisEvent.TabIndex = 1;
			this.lvHisEvent.UseCompatibleStateImageBehavior = false;
			this.lvHisEvent.View = System.Windows.Forms.View.Details;
			this.lvHisEvent.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvHisEvent_DrawColumnHeader);
			this.lvHisEvent.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvHisEvent_MouseDoubleClick);
			// 
			// colDate
			// 
			this.colDate.Text = "Ngày";
			// 
			// colEvent
			// 
			this.colEvent.Text = "Sự kiện";
			this.colEvent.Width = 400;
			// 
			// colType
			// 
			this.colType.Text = "Loại lịch";
			this.colType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.colType.Width = 100;
			// 
			// colColor
			// 
			this.colColor.Text = "Màu lịch";
			this.colColor.Width = 0;
			// 
			// colFestival
			// 
			this.colFestival.Text = "Ngày lễ";
			this.colFestival.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// pnlButton
			// 
			this.pnlButton.Controls.Add(this.btnDelete);
			this.pnlButton.Controls.Add(this.btnNew);
			this.pnlButton.Controls.Add(this.btnCancel);
			this.pnlButton.Controls.Add(this.btnUpdate);
			this.pnlButton.Location = new System.Drawing.Point(223, 421);
			this.pnlButton.Name = "pnlButton";
			this.pnlButton.Size = new System.Drawing.Size(380, 53);
			this.pnlButton.TabIndex = 3;
			// 
			// btnDelete
			// 
			this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDelete.Location = new System.Drawing.Point(203, 10);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(68, 32);
			this.btnDelete.TabIndex = 6;
			this.btnDelete.Text = "Xóa";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(39, 11);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(68, 32);
			this.btnNew.TabIndex = 5;
			this.btnNew.Text = "Thêm mới";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(285, 11);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(68, 32);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Đóng";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(121, 10);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(68, 32);
			this.btnUpdate.TabIndex = 3;
			this.btnUpdate.Text = "Cập nhật";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// FormEventHisList
			// 
			this.AcceptButton = this.btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(827, 471);
			this.Controls.Add(this.pnlButton);
			this.Controls.Add(this.tabSetting);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormEventHisList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Thiết lập lịch";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormEventHisList_FormClosed);
			this.Load += new System.EventHandler(this.FormEventHisList_Load);
			this.Resize += new System.EventHandler(this.FormEventHisList_Resize);
			this.tabSetting.ResumeLayout(false);
			this.tabEventHis.ResumeLayout(false);
			this.pnlButton.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
