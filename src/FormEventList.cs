/*
 * Shows the events whose intStatus is nonzero in a details ListView, with one row per DateEvent
 * and the event itself kept in the row's Tag. Load fills the localized texts, the icon image list
 * and the rows. Add and edit build rows through newItem from the dialog's getEvent, so a row's Tag
 * is the same object held in MainApp.gEventList. Delete removes the row at once but takes the
 * event out of the shared list only when it has no server id.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DesktopCalendar.bean;

namespace DesktopCalendar
{
    /// <summary>
    /// The events in force (MainApp.gEventList rows with intStatus != 0): add, edit and delete
    /// through FormEventUpdate and Event. The opener sets MainApp.gblnEventList; closing clears it.
    /// </summary>
    public class FormEventList : Form
    {
        /// <summary>
        /// Each row's Tag is the DateEvent it shows; the edit, delete and scroll code cast it back.
        /// </summary>
        private ListView lvEvent;
        /// <summary>
        /// Keys are "icon" plus a number, the same keys newItem puts in ImageKey.
        /// </summary>
        private ImageList imlIcon;
        private Button btnAdd;
        private Button btnUpdate;
        private Button btnDelete;
        private Button btnClose;

        public FormEventList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Column headers stay empty here and are filled at Load from FormEventList.col0 to col4,
        /// so the five columns must match the five values newItem writes. The buttons sit 90 px
        /// apart from x = 115, at x = 115, 205, 295 and 385.
        /// </summary>
        private void InitializeComponent()
        {
            lvEvent = new ListView();
            imlIcon = new ImageList();
            btnAdd = new Button();
            btnUpdate = new Button();
            btnDelete = new Button();
            btnClose = new Button();
            SuspendLayout();
            lvEvent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvEvent.FullRowSelect = true;
            lvEvent.GridLines = true;
            lvEvent.HideSelection = false;
            lvEvent.MultiSelect = false;
            lvEvent.View = View.Details;
            lvEvent.Location = new Point(10, 10);
            lvEvent.Size = new Size(560, 300);
            lvEvent.SmallImageList = imlIcon;
            lvEvent.Columns.Add("", 70);
            lvEvent.Columns.Add("", 230);
            lvEvent.Columns.Add("", 70);
            lvEvent.Columns.Add("", 80);
            lvEvent.Columns.Add("", 80);
            lvEvent.MouseDoubleClick += new MouseEventHandler(lvEvent_MouseDoubleClick);
            Button[] arrButton = { btnAdd, btnUpdate, btnDelete, btnClose };
            for (int i = 0; i < arrButton.Length; i++)
            {
                arrButton[i].Anchor = AnchorStyles.Bottom;
                arrButton[i].Location = new Point(115 + i * 90, 320);
                arrButton[i].Size = new Size(80, 25);
                Controls.Add(arrButton[i]);
            }
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnUpdate.Click += new EventHandler(btnUpdate_Click);
            btnDelete.Click += new EventHandler(btnDelete_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            Controls.Add(lvEvent);
            ClientSize = new Size(580, 355);
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "FormEventList";
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(FormEventList_Load);
            FormClosed += new FormClosedEventHandler(FormEventList_FormClosed);
            ResumeLayout(false);
        }

        private void FormEventList_Load(object sender, EventArgs e)
        {
            Icon = Properties.Resources.icon;
            Text = AppDictionary.getValue("FormEventList.Text");
            // The button captions reuse the FormEventHisList keys.
            btnAdd.Text = AppDictionary.getValue("FormEventHisList.btnAdd");
            btnUpdate.Text = AppDictionary.getValue("FormEventHisList.btnUpdate");
            btnDelete.Text = AppDictionary.getValue("FormEventHisList.btnDelete");
            btnClose.Text = AppDictionary.getValue("FormEventHisList.btnClose");
            for (int i = 0; i < lvEvent.Columns.Count; i++)
            {
                lvEvent.Columns[i].Text = AppDictionary.getValue("FormEventList.col" + i);
            }
            Image img;
            // The loop stops at the first missing resource, so icons must be numbered without
            // gaps; with icon0 to icon3 present and icon4 missing, four images load and any later
            // ones are ignored.
            for (int i = 0; (img = (Image)Properties.Resources.ResourceManager.GetObject("icon" + i)) != null; i++)
            {
                imlIcon.Images.Add("icon" + i, img);
            }
            for (int i = 0; i < MainApp.gEventList.Count; i++)
            {
                DateEvent evt = (DateEvent)MainApp.gEventList[i];
                // Rows left at status 0 are deletions still waiting for sync and are not shown.
                if (evt.intStatus != 0)
                {
                    lvEvent.Items.Add(newItem(evt));
                }
            }
        }

        /// <summary>
        /// The values go in column order: time, single-line content, calendar type, from-date and
        /// to-date.
        /// </summary>
        private ListViewItem newItem(DateEvent evt)
        {
            ListViewItem item = new ListViewItem();
            item.Tag = evt;
            // An icon number with no loaded image shows the row without an image.
            item.ImageKey = "icon" + evt.intIcon;
            item.Text = evt.strTime;
            item.SubItems.Add(evt.strContent.Replace(Environment.NewLine, " "));
            // Type 0 is shown as solar; any other value is shown as lunar.
            item.SubItems.Add(AppDictionary.getValue(evt.intType == 0 ? "FormEventHisList.SolarCal" : "FormEventHisList.LunarCal"));
            item.SubItems.Add(evt.dtFromDate.ToString());
            item.SubItems.Add(evt.dtToDate.ToString());
            return item;
        }

        public void btnAdd_Click(object sender, EventArgs e)
        {
            // Passing null makes the dialog create a new event.
            using (FormEventUpdate frm = new FormEventUpdate(null))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // For a new event, getEvent returns the object that saveEvent already added to
                // MainApp.gEventList.
                ListViewItem item = lvEvent.Items.Add(newItem(frm.getEvent()));
                item.Selected = true;
                item.EnsureVisible();
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (lvEvent.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = lvEvent.SelectedItems[0];
            using (FormEventUpdate frm = new FormEventUpdate((DateEvent)item.Tag))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // A new item built from the saved event replaces the old row at the same
                    // index, so the row order is kept.
                    lvEvent.Items[item.Index] = newItem(frm.getEvent());
                }
            }
        }

        private void lvEvent_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click goes through the edit path and acts on the current selection; the
            // handler ignores its arguments.
            btnUpdate_Click(null, null);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvEvent.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = lvEvent.SelectedItems[0];
            DateEvent evt = (DateEvent)item.Tag;
            // The %content% placeholder is replaced with the full event content, newlines
            // included.
            DialogResult rs = MessageBox.Show(AppDictionary.getValue("FormEventUpdate.msg0008").Replace("%content%", evt.strContent), MainApp.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (rs != DialogResult.Yes)
            {
                return;
            }
            Event.deleteEvent(evt);
            // A synced event stays in the list with status 0 until the sync sends the deletion.
            if (evt.intEventId == -1)
            {
                MainApp.gEventList.Remove(evt);
            }
            lvEvent.Items.Remove(item);
        }

        /// <summary>
        /// Selects the row of the event with this local id and scrolls it into view.
        /// </summary>
        public void scrollToEvent(int id)
        {
            // Finds the first row whose event has this ID; if no row matches, nothing changes.
            // With MultiSelect off, selecting the row deselects any other.
            for (int i = 0; i < lvEvent.Items.Count; i++)
            {
                if (((DateEvent)lvEvent.Items[i].Tag).ID == id)
                {
                    lvEvent.Items[i].Selected = true;
                    lvEvent.Items[i].EnsureVisible();
                    return;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormEventList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the form closes, including from the title bar.
            MainApp.gblnEventList = false;
        }
    }
}
