/*
 * Shows and edits the quotations stored for one language, reading and writing them through
 * QuotationsDao. On load the language box is filled and the language saved in the ini file is
 * selected, which raises cboLanguage_SelectedIndexChanged to load rows into arlQuotationList and
 * the list view. Each row is a LangItem: Id is the key, Code holds the text with line breaks
 * stored as a literal backslash-n, and Name holds "1" for active or "0" for inactive. Add, update
 * and delete write to the DAO, patch the list view in place, then reload the cache that the search
 * box filters.
 */
using DesktopCalendar.bean;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DesktopCalendar.db;
using DesktopCalendar.Properties;

namespace DesktopCalendar.form
{
	public class FormQuotations : Form
	{
		/// <summary>
		/// Rows of the selected language as loaded by initQuotationList; txtSearch_TextChanged
		/// filters this cache instead of querying the DAO again.
		/// </summary>
		private ArrayList arlQuotationList = new ArrayList();
        private IContainer components;
        private ComboBox cboLanguage;
        private Label lblLang;
        private ListView lsQuotations;
        private ColumnHeader colContent;
        private ColumnHeader colStatus;
        private ColumnHeader colID;
        private GroupBox grbContent;
        private Panel pnlButton;
        private Button btnDelete;
        private Button btnNew;
        private Button btnCancel;
        private Button btnUpdate;
        private ComboBox cboStatus;
        private Label lblStatus;
        private Label lblContent;
        private RichTextBox txtContent;
        private Panel pnlSearch;
        private TextBox txtSearch;
        private PictureBox pictureBox1;

        public FormQuotations()
		{
			InitializeComponent();
		}

		private void FormQuotations_Load(object sender, EventArgs e)
		{
			Icon = Resources.icon;

			cboLanguage.BeginUpdate();
			cboLanguage.Items.Add(new LangItem("en", "English"));
			cboLanguage.Items.Add(new LangItem("jp", "日本語"));
			cboLanguage.Items.Add(new LangItem("vi", "Tiếng Việt"));
			cboLanguage.Items.Add(new LangItem("cn", "中文"));
			cboLanguage.EndUpdate();

			string strLang = AppUtil.getIniValue("Language", "quotation");
			// The bound of 4 matches the four items added above; if no code matches the ini value,
			// nothing is selected and the list stays empty.
			for (int i = 0; i < 4; i++)
			{
				LangItem li = (LangItem)cboLanguage.Items[i];
				if (li.Code == strLang)
				{
					// Setting SelectedIndex raises cboLanguage_SelectedIndexChanged, which
					// performs the first load of the list.
					cboLanguage.SelectedIndex = i;
					break;
				}
			}

			// A 48x48 small image list makes each details row taller, leaving room for quotation
			// text.
			ImageList imgList = new ImageList();
			imgList.ImageSize = new Size(48, 48);
			lsQuotations.SmallImageList = imgList;

			// Runs after the language selection above, so rows inserted by that load were given
			// status texts before the status combo was filled.
			updateLanguage();
		}

		public void updateLanguage()
		{
			btnCancel.Text = AppDictionary.getValue("FormQuotations.btnClose");
			btnNew.Text = AppDictionary.getValue("FormQuotations.btnAdd");
			btnUpdate.Text = AppDictionary.getValue("FormQuotations.btnUpdate");
			btnDelete.Text = AppDictionary.getValue("FormQuotations.btnDelete");
			this.Text = AppDictionary.getValue("FormQuotations.Title");
			lblContent.Text = AppDictionary.getValue("FormQuotations.colContent");
			lblStatus.Text = AppDictionary.getValue("FormQuotations.colStatus");
			lblLang.Text = AppDictionary.getValue("FormQuotations.lblLang");
			colContent.Text = AppDictionary.getValue("FormQuotations.colContent");
			colStatus.Text = AppDictionary.getValue("FormQuotations.colStatus");

			// Two items are appended on each call; index 0 means active and 1 inactive, which the
			// selection and save handlers depend on.
			cboStatus.Items.Add(AppDictionary.getValue("FormQuotations.active"));
			cboStatus.Items.Add(AppDictionary.getValue("FormQuotations.inactive"));
		}

		private void cboLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			// txtSearch_TextChanged ignores changes while the box is unfocused, so clearing it
			// here does not trigger a filter pass.
			txtSearch.Text = "";
			lsQuotations.Items.Clear();
			initQuotationList();

			for (int i = 0; i < this.arlQuotationList.Count; i++)
			{
				LangItem li = (LangItem)this.arlQuotationList[i];
				insertList(li);
			}
			txtContent.Text = "";
		}

		private void initQuotationList()
		{
			LangItem li = (LangItem)cboLanguage.SelectedItem;
			QuotationsDao qts = new QuotationsDao();
			this.arlQuotationList = qts.loadQuotations(li.Code);
		}

		private void FormQuotations_Resize(object sender, EventArgs e)
		{
			// Keeps the group box 20 px from the right edge and sizes the list to fill the space
			// to its left: with client width 1222 and group width 417, Left is 785, and with list
			// Left 9 the list width is 785 - 18 = 767.
			grbContent.Left = (ClientSize.Width - grbContent.Width) - 20;
			lsQuotations.Width = grbContent.Left - (2 * lsQuotations.Left);
			// With client height 608 and list top 90, the list height is 498.
			lsQuotations.Height = (ClientSize.Height - lsQuotations.Top) - 20;

			pnlSearch.Width = lsQuotations.Width;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Dispose();
		}

		private void lsQuotations_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			using (StringFormat strFormat = new StringFormat())
			{
				switch (e.Header.TextAlign)
				{
					case HorizontalAlignment.Center:
						strFormat.Alignment = StringAlignment.Center;
						break;
					case HorizontalAlignment.Right:
						strFormat.Alignment = StringAlignment.Far;
						break;
				}
				if (e.Item.Selected)
				{
					// A selected row gets a light blue fill inset by 1 px and 3 px shorter than
					// the cell, then the text is drawn in black over it.
					SolidBrush selectedBrush = new SolidBrush(Color.LightBlue);
					e.Graphics.FillRectangle(selectedBrush,
						e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height - 3);
				}

				// Text is read back from the list item by index so each column draws its own
				// sub-item.
				ListViewItem itemX = lsQuotations.Items[e.ItemIndex];
				ListViewItem.ListViewSubItem subItem = itemX.SubItems[e.ColumnIndex];

				e.Graphics.DrawString(subItem.Text, subItem.Font,
					new SolidBrush(Color.Black),
					new RectangleF(e.Bounds.X, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height),
					strFormat);
			}
		}

		private void lsQuotations_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			using (StringFormat strFormat = new StringFormat())
			{
				switch (e.Header.TextAlign)
				{
					case HorizontalAlignment.Center:
						strFormat.Alignment = StringAlignment.Center;
						break;
					case HorizontalAlignment.Right:
						strFormat.Alignment = StringAlignment.Far;
						break;
				}
				// Draws the default header background and text, vertically centred.
				e.DrawBackground();
				e.DrawText(TextFormatFlags.VerticalCenter);
			}
		}

		private void lsQuotations_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// This event also fires when an item is deselected, so an empty selection just clears
			// the editor.
			if (lsQuotations.SelectedItems.Count > 0)
			{
				ListViewItem item = lsQuotations.SelectedItems[0];
				LangItem li = (LangItem)item.Tag;
				// Turns the stored literal backslash-n back into real line breaks for editing.
				txtContent.Text = li.Code.Replace("\\n", Environment.NewLine);

				if(li.Name == "1")
					cboStatus.SelectedIndex = 0;
				else
					cboStatus.SelectedIndex = 1;
			}
			else
			{
				txtContent.Text = string.Empty;
			}
		}

		private ListViewItem insertList(LangItem lang)
		{
			// Column order is ID (width 0, so hidden), content, status; btnUpdate_Click writes to
			// sub-items 1 and 2 by these positions.
			ListViewItem item = new ListViewItem(lang.Id.ToString());
			item.Tag = lang;
			item.SubItems.Add(lang.Code.Replace("\\n", Environment.NewLine));
			if (lang.Name.Equals("1"))
			{
				item.SubItems.Add(AppDictionary.getValue("FormQuotations.active"));
			}
			else
			{
				item.SubItems.Add(AppDictionary.getValue("FormQuotations.inactive"));
			}
			this.lsQuotations.Items.Add(item);

			return item;
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			try
			{
				if (!checkConstraint())
					return;

				LangItem li = new LangItem();
				// Encodes line breaks for storage, the reverse of the display decoding: "a" +
				// NewLine + "b" becomes the text a\nb.
				li.Code = txtContent.Text.Replace(Environment.NewLine, "\\n");
				if (cboStatus.SelectedIndex == 0)
					li.Name = "1";
				else
					li.Name = "0";

				QuotationsDao qts = new QuotationsDao();
				qts.insert(li, ((LangItem)cboLanguage.SelectedItem).Code);

				ListViewItem item = insertList(li);
				// Selecting the new item raises ItemSelectionChanged, which reloads the editor
				// from its tag.
				item.Selected = true;
				item.Focused = true;

				// insertList appends, so the new row is the last item.
				lsQuotations.EnsureVisible(lsQuotations.Items.Count - 1);

				// The cache that txtSearch_TextChanged filters is reloaded to take in the new row.
				initQuotationList();
			}
			catch (Exception ex)
			{
                MessageBox.Show(this, ex.Message, "CalendarDC®", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				if (lsQuotations.SelectedItems.Count > 0)
				{
					if (!checkConstraint())
						return;

					ListViewItem item = lsQuotations.SelectedItems[0];
					LangItem li = (LangItem)item.Tag;
					// The tagged LangItem is edited in place before qts.update, so if update
					// throws, the tag keeps the edited values while the visible cells keep the old
					// ones.
					li.Code = txtContent.Text.Replace(Environment.NewLine, "\\n");
					if (cboStatus.SelectedIndex == 0)
						li.Name = "1";
					else
						li.Name = "0";

					QuotationsDao qts = new QuotationsDao();
					qts.update(li);

					// The editor text already contains real line breaks, matching what insertList
					// displays.
					item.SubItems[1].Text = txtContent.Text;
					if (li.Name.Equals("1"))
					{
						item.SubItems[2].Text = AppDictionary.getValue("FormQuotations.active");
					}
					else
					{
						item.SubItems[2].Text = AppDictionary.getValue("FormQuotations.inactive");
					}
					initQuotationList();
				}
				else
				{
                    MessageBox.Show(this, AppDictionary.getValue("FormQuotations.infor01"), "CalendarDC®", MessageBoxButtons.OK);
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(this, ex.Message, "CalendarDC®", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (lsQuotations.SelectedItems.Count > 0)
				{
                    DialogResult result = MessageBox.Show(AppDictionary.getValue("FormQuotations.infor03"), "CalendarDC®", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					// Any answer other than Yes cancels the delete.
					if (!(result.Equals(DialogResult.Yes)))
						return;

					ListViewItem item = lsQuotations.SelectedItems[0];
					LangItem li = (LangItem)item.Tag;

					QuotationsDao qts = new QuotationsDao();
					qts.delete(li);

					lsQuotations.Items.Remove(item);

					initQuotationList();
				}
				else
				{
                    MessageBox.Show(this, AppDictionary.getValue("FormQuotations.infor01"), "CalendarDC®", MessageBoxButtons.OK);
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(this, ex.Message, "CalendarDC®", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private bool checkConstraint()
		{
			// Whitespace-only content is rejected as empty, and focus returns to the editor.
			if (txtContent.Text.Trim() == string.Empty)
			{
                MessageBox.Show(this, AppDictionary.getValue("FormQuotations.infor02"), "CalendarDC®", MessageBoxButtons.OK, MessageBoxIcon.Error);
				txtContent.Focus();
				return false;
			}
			return true;
		}

		private void txtSearch_TextChanged(object sender, EventArgs e)
		{
			// Filtering only runs while the user is typing in the box, not when code changes its
			// text.
			if (!txtSearch.Focused)
				return;

			string strSearch = txtSearch.Text.ToLower();
			lsQuotations.Items.Clear();
			for (int i = 0; i < this.arlQuotationList.Count; i++)
			{
				LangItem li = (LangItem)this.arlQuotationList[i];
				// Case-insensitive substring match on the stored text; an empty search matches
				// every row because IndexOf of an empty string returns 0.
				if (li.Code.ToLower().IndexOf(strSearch) > -1)
					insertList(li);
			}
			txtContent.Text = "";
		}
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring; the button captions set here are replaced by
        /// updateLanguage, and colID is given width 0 so IDs stay out of view.
        /// </summary>
        private void InitializeComponent()
    {
        ComponentResourceManager manager = new ComponentResourceManager(typeof(FormQuotations));
        this.cboLanguage = new ComboBox();
        this.lblLang = new Label();
        this.lsQuotations = new ListView();
        this.colID = new ColumnHeader();
        this.colContent = new ColumnHeader();
        this.colStatus = new ColumnHeader();
        this.grbContent = new GroupBox();
        this.cboStatus = new ComboBox();
        this.lblStatus = new Label();
        this.lblContent = new Label();
        this.txtContent = new RichTextBox();
        this.pnlButton = new Panel();
        this.btnDelete = new Button();
        this.btnNew = new Button();
        this.btnCancel = new Button();
        this.btnUpdate = new Button();
        this.pnlSearch = new Panel();
        this.txtSearch = new TextBox();
        this.pictureBox1 = new PictureBox();
        this.grbContent.SuspendLayout();
        this.pnlButton.SuspendLayout();
        this.pnlSearch.SuspendLayout();
        ((ISupportInitialize) this.pictureBox1).BeginInit();
        base.SuspendLayout();
        this.cboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cboLanguage.FormattingEnabled = true;
        this.cboLanguage.Location = new Point(0x6b, 0x11);
        this.cboLanguage.Name = "cboLanguage";
        this.cboLanguage.Size = new Size(0x16a, 0x15);
        this.cboLanguage.TabIndex = 0;
        this.cboLanguage.SelectedIndexChanged += new EventHandler(this.cboLanguage_SelectedIndexChanged);
        this.lblLang.Location = new Point(11, 0x15);
        this.lblLang.Name = "lblLang";
        this.lblLang.Size = new Size(90, 0x11);
        this.lblLang.TabIndex = 1;
        this.lblLang.Text = "Language";
        this.lblLang.TextAlign = ContentAlignment.TopRight;
        this.lsQuotations.Columns.AddRange(new ColumnHeader[] { this.colID, this.colContent, this.colStatus });
        this.lsQuotations.FullRowSelect = true;
        this.lsQuotations.GridLines = true;
        this.lsQuotations.HideSelection = false;
        this.lsQuotations.Location = new Point(9, 90);
        this.lsQuotations.Name = "lsQuotations";
        this.lsQuotations.Size = new Size(0x305, 0x1fa);
        this.lsQuotations.TabIndex = 2;
        this.lsQuotations.UseCompatibleStateImageBehavior = false;
        this.lsQuotations.View = View.Details;
        this.lsQuotations.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.lsQuotations_DrawColumnHeader);
        this.lsQuotations.DrawSubItem += new DrawListViewSubItemEventHandler(this.lsQuotations_DrawSubItem);
        this.lsQuotations.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.lsQuotations_ItemSelectionChanged);
        this.colID.Text = "ID";
        this.colID.TextAlign = HorizontalAlignment.Center;
        this.colID.Width = 0;
        this.colContent.Text = "Content";
        this.colContent.Width = 600;
        this.colStatus.Text = "Status";
        this.colStatus.Width = 100;
        this.grbContent.Controls.Add(this.cboStatus);
        this.grbContent.Controls.Add(this.lblStatus);
        this.grbContent.Controls.Add(this.lblContent);
        this.grbContent.Controls.Add(this.txtContent);
        this.grbContent.Controls.Add(this.pnlButton);
        this.grbContent.Location = new Point(800, 0x2e);
        this.grbContent.Name = "grbContent";
        this.grbContent.Size = new Size(0x1a1, 0x1bc);
        this.grbContent.TabIndex = 5;
        this.grbContent.TabStop = false;
        this.cboStatus.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cboStatus.FormattingEnabled = true;
        this.cboStatus.Location = new Point(0x16, 0xc9);
        this.cboStatus.Name = "cboStatus";
        this.cboStatus.Size = new Size(0xdb, 0x15);
        this.cboStatus.TabIndex = 9;
        this.lblStatus.AutoSize = true;
        this.lblStatus.Location = new Point(0x15, 0xb2);
        this.lblStatus.Name = "lblStatus";
        this.lblStatus.Size = new Size(0x23, 13);
        this.lblStatus.TabIndex = 8;
        this.lblStatus.Text = "label2";
        this.lblContent.AutoSize = true;
        this.lblContent.Location = new Point(0x13, 0x18);
        this.lblContent.Name = "lblContent";
        this.lblContent.Size = new Size(0x23, 13);
        this.lblContent.TabIndex = 7;
        this.lblContent.Text = "label1";
        this.txtContent.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.txtContent.Location = new Point(20, 0x35);
        this.txtContent.Name = "txtContent";
        this.txtContent.Size = new Size(0x179, 0x75);
        this.txtContent.TabIndex = 6;
        this.txtContent.Text = "";
        this.pnlButton.Controls.Add(this.btnDelete);
        this.pnlButton.Controls.Add(this.btnNew);
        this.pnlButton.Controls.Add(this.btnCancel);
        this.pnlButton.Controls.Add(this.btnUpdate);
        this.pnlButton.Location = new Point(0x12, 0xeb);
        this.pnlButton.Name = "pnlButton";
        this.pnlButton.Size = new Size(380, 0x35);
        this.pnlButton.TabIndex = 5;
        this.btnDelete.Location = new Point(0xcb, 10);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Size = new Size(0x44, 0x20);
        this.btnDelete.TabIndex = 6;
        this.btnDelete.Text = "Xóa";
        this.btnDelete.UseVisualStyleBackColor = true;
        this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
        this.btnNew.Location = new Point(0x27, 11);
        this.btnNew.Name = "btnNew";
        this.btnNew.Size = new Size(0x44, 0x20);
        this.btnNew.TabIndex = 5;
        this.btnNew.Text = "Thêm mới";
        this.btnNew.UseVisualStyleBackColor = true;
        this.btnNew.Click += new EventHandler(this.btnNew_Click);
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Location = new Point(0x11d, 11);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(0x44, 0x20);
        this.btnCancel.TabIndex = 4;
        this.btnCancel.Text = "Đóng";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnUpdate.Location = new Point(0x79, 10);
        this.btnUpdate.Name = "btnUpdate";
        this.btnUpdate.Size = new Size(0x44, 0x20);
        this.btnUpdate.TabIndex = 3;
        this.btnUpdate.Text = "Cập nhật";
        this.btnUpdate.UseVisualStyleBackColor = true;
        this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
        this.pnlSearch.BackColor = Color.White;
        this.pnlSearch.BorderStyle = BorderStyle.FixedSingle;
        this.pnlSearch.Controls.Add(this.txtSearch);
        this.pnlSearch.Controls.Add(this.pictureBox1);
        this.pnlSearch.Location = new Point(10, 0x37);
        this.pnlSearch.Name = "pnlSearch";
        this.pnlSearch.Size = new Size(0x304, 0x19);
        this.pnlSearch.TabIndex = 8;
        this.txtSearch.BorderStyle = BorderStyle.None;
        this.txtSearch.Location = new Point(0x1a, 4);
        this.txtSearch.Name = "txtSearch";
        this.txtSearch.Size = new Size(0x2e5, 14);
        this.txtSearch.TabIndex = 1;
        this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
        this.pictureBox1.Image = (Image) manager.GetObject("pictureBox1.Image");
        this.pictureBox1.Location = new Point(2, 1);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new Size(20, 0x13);
        this.pictureBox1.TabIndex = 0;
        this.pictureBox1.TabStop = false;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(0x4c6, 0x260);
        base.Controls.Add(this.pnlSearch);
        base.Controls.Add(this.grbContent);
        base.Controls.Add(this.lsQuotations);
        base.Controls.Add(this.lblLang);
        base.Controls.Add(this.cboLanguage);
        this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        base.Name = "FormQuotations";
        base.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Quotations";
        base.Load += new EventHandler(this.FormQuotations_Load);
        base.Resize += new EventHandler(this.FormQuotations_Resize);
        this.grbContent.ResumeLayout(false);
        this.grbContent.PerformLayout();
        this.pnlButton.ResumeLayout(false);
        this.pnlSearch.ResumeLayout(false);
        this.pnlSearch.PerformLayout();
        ((ISupportInitialize) this.pictureBox1).EndInit();
        base.ResumeLayout(false);
    }
    }
}
