/*
 * Lets the user view and change fonts kept as application parameters, one list row per setting. On
 * load it builds 27 rows from dictionary entries, reads each setting's stored font through
 * ApParamDao, and keeps the parsed Font in the second cell's Tag with its invariant string as the
 * cell text. A double-click on a setting row opens a FontDialog and marks the panel as changed.
 * update then writes every setting row back in one batch and sets the default-font parameter to
 * "0". The list is owner-drawn so rows get a white or light blue background.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DesktopCalendar.bean;
using DesktopCalendar.db;

namespace DesktopCalendar.panel
{
    public partial class PanelFont : UserControl
    {
        /// <summary>
        /// Set when a font is picked in the dialog and cleared by update; isValueChanged returns
        /// it.
        /// </summary>
        private bool mblnChanged;
        public PanelFont()
        {
            InitializeComponent();
        }

        private void PanelFont_Load(object sender, EventArgs e)
        {
            this.lvwItem.BackColor = Color.White;
            this.lvwItem.FullRowSelect = true;
            ImageList imgList = new ImageList();
            // A 1-pixel-wide, 32-pixel-tall image list makes every row 32 pixels high without
            // showing an image.
            imgList.ImageSize = new Size(1, 32);
            this.lvwItem.SmallImageList = imgList;
            this.updateLanguage();
            ApParamDao paramDao = new ApParamDao();
            System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
            // Rows 1 to 27 each take a caption and a key from the dictionary; the key is kept in
            // the row's Tag for update.
            for (int index = 1; index < 28; index++)
            {
                string strText = AppDictionary.getValue("PanelFont.lvwItem.row" + index + ".text");
                ListViewItem item = new ListViewItem(strText);
                string strTag = AppDictionary.getValue("PanelFont.lvwItem.row" + index + ".key");
                item.Tag = strTag;
                // Rows 1, 8, 16 and 23 are headings: one bold Tahoma cell and no font cell.
                if (index == 1 || index == 8 || index == 16 || index == 23)
                {
                    item.UseItemStyleForSubItems = false;
                    item.SubItems[0].Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                }
                else
                {
                    item.SubItems.Add(" ");
                    item.UseItemStyleForSubItems = false;
                    // Only captions starting with a space are settings; other non-heading rows get
                    // a 13.5-point Tahoma font in the Tag but no stored value.
                    if (strText.StartsWith(" "))
                    {
                        // The key splits at its first dot, so "A.B.C" gives "A" and "B.C".
                        string strKey1 = strTag.Substring(0, strTag.IndexOf("."));
                        string strKey2 = strTag.Substring(strTag.IndexOf(".") + 1);
                        item.SubItems[1].Text = paramDao.getParam(strKey1, strKey2);
                        Font font = (Font)fontConverter.ConvertFromInvariantString(item.SubItems[1].Text);
                        // When the conversion returns null, a 13.5-point Tahoma is used instead,
                        // so the Tag still holds a Font.
                        if (font != null)
                            item.SubItems[1].Tag = font;
                        else
                        {
                            item.SubItems[1].Tag = new System.Drawing.Font("Tahoma", 13.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        }
                    }
                    else
                    {
                        item.SubItems[1].Tag = new System.Drawing.Font("Tahoma", 13.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    }
                }
                this.lvwItem.Items.Add(item);
            }
            lvwItem.OwnerDraw = true;
        }

        public void updateLanguage()
        {
            this.lblCaption.Text = AppDictionary.getValue("PanelFont.lblCaption");
            for (int index = 0; index < this.lvwItem.Columns.Count; index++)
            {
                this.lvwItem.Columns[index].Text = AppDictionary.getValue("PanelFont.lvwItem.col" + index);
            }
        }
        private void PanelFont_Resize(object sender, EventArgs e)
        {
            // Mirrors the list's left margin on the right; a 622-wide panel with the list at 16
            // gives a 590-wide list.
            this.lvwItem.Width = this.Width - 2 * this.lvwItem.Left;
        }
        public bool isValueChanged()
        {
            return mblnChanged;
        }

        private void lvwItem_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvwItem.SelectedItems != null && this.lvwItem.SelectedItems.Count > 0)
            {
                ListViewItem item = this.lvwItem.SelectedItems[0];
                // Rows whose caption does not start with a space cannot be edited, so a
                // double-click on them does nothing.
                if (!item.SubItems[0].Text.StartsWith(" "))
                    return;

                FontDialog dialog = new FontDialog();
                // The dialog opens on the row's current font, taken from the second cell's Tag.
                dialog.Font = (Font)item.SubItems[1].Tag;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
                    Font font = dialog.Font;
                    item.SubItems[1].Tag = font;
                    // The cell shows the same invariant string that update stores for this font.
                    item.SubItems[1].Text = fontConverter.ConvertToInvariantString(font);
                    this.mblnChanged = true;
                }
                dialog.Dispose();
            }
        }
        public void update()
        {
            // Nothing is written unless a font was picked since the last save.
            if (!this.mblnChanged)
                return;
            ApParamDao paramDao = new ApParamDao();
            System.Drawing.FontConverter fontConverter = new System.Drawing.FontConverter();
            List<ParamBean> lstBean = new List<ParamBean>();
            for (int index = 0; index < this.lvwItem.Items.Count; index++)
            {
                ListViewItem item = this.lvwItem.Items[index];
                if (item.SubItems[0].Text.StartsWith(" "))
                {
                    if (item.SubItems[1] != null)
                    {
                        Font font = (Font)item.SubItems[1].Tag;
                        string strTag = (string)item.Tag;
                        string strKey1 = strTag.Substring(0, strTag.IndexOf("."));
                        string strKey2 = strTag.Substring(strTag.IndexOf(".") + 1);
                        string strValue = fontConverter.ConvertToInvariantString(font);
                        // ParamBean takes the name before the section, the reverse of the order
                        // getParam was given on load.
                        lstBean.Add(new ParamBean(strKey2, strKey1, strValue));
                    }
                    // Clearing the flag here means a second update with no new edits returns
                    // early.
                    mblnChanged = false;
                }
            }
            paramDao.updateParam(lstBean);
            // Any save also sets Display.UseDefaultFont to "0".
            paramDao.updateParam("Display", "UseDefaultFont", "0");
        }

        private void lvwItem_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (StringFormat sf = new StringFormat())
            {
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case System.Windows.Forms.HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                }
                // Headers are filled light gray and their text drawn vertically centered.
                e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
                e.DrawText(TextFormatFlags.VerticalCenter);
            }
        }

        private void lvwItem_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            using (StringFormat sf = new StringFormat())
            {
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case System.Windows.Forms.HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                }
                // Selected rows are filled light blue and the rest white; the fill stops one pixel
                // short of the bottom so the grid line between rows stays visible.
                if (e.Item.Selected)
                {
                    SolidBrush brush = new SolidBrush(System.Drawing.Color.LightBlue);
                    e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);// if don't do this, the border of the row will be erase
                    brush.Dispose();
                }
                else
                {
                    SolidBrush brush = new SolidBrush(System.Drawing.Color.White);
                    e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1);// if don't do this, the border of the row will be erase
                    brush.Dispose();
                }
                ListViewItem item = lvwItem.Items[e.ItemIndex];
                ListViewItem.ListViewSubItem subItem = item.SubItems[e.ColumnIndex];
                // The text is drawn with the sub-item's own Font, which for heading rows is bold,
                // 7 pixels below the top of the cell.
                e.Graphics.DrawString(subItem.Text, subItem.Font, System.Drawing.Brushes.Black, new System.Drawing.PointF(e.Bounds.X, e.Bounds.Y + 7));
            }
        }

    }
}
