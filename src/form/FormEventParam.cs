/*
 * A dialog that edits one day-in-history entry and writes it through EventHisDao. The constructor
 * records the entry's old table key before loadEventHis fills the controls. On OK, saveEventHis
 * rebuilds the key from the controls and checks it against the Hashtable. It then stores the entry
 * and moves it to the new key. The Hashtable is the one the caller passed in, so the caller sees
 * the new key as soon as the dialog returns.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DesktopCalendar.bean;
using DesktopCalendar.db;

namespace DesktopCalendar.form
{
    /// <summary>
    /// Edits one anniversary and stores it: a new one (Id -1) is inserted for the current
    /// language, an edited one updated, and the shared table re-keyed by Date + "," + Type. A
    /// day already taken in the table is refused. OK ends with DialogResult.OK.
    /// </summary>
    public class FormEventParam : Form
    {
        private EventHis mEventHis;
        private Hashtable mhasHisEvent;
        /// <summary>
        /// This holds the key before editing, for example "5/9,1" for 5 September solar. It is null
        /// for a new entry, so any key that already exists refuses that entry.
        /// </summary>
        private string mstrOldKey;

        private Label lblDate;
        internal NumericUpDown nudDay;
        internal NumericUpDown nudMonth;
        internal ComboBox cboType;
        private Label lblEvent;
        internal TextBox txtEvent;
        private Label lblColor;
        internal Label lblColorValue;
        internal CheckBox chkFestival;
        private Button btnOK;
        private Button btnCancel;

        public FormEventParam(EventHis eventHis, Hashtable hasHisEvent)
        {
            mEventHis = eventHis;
            mhasHisEvent = hasHisEvent;
            mstrOldKey = eventHis.Id == -1 ? null : eventHis.Date + "," + eventHis.Type;
            InitializeComponent();
            loadEventHis();
        }

        private void InitializeComponent()
        {
            lblDate = new Label(); nudDay = new NumericUpDown(); nudMonth = new NumericUpDown(); cboType = new ComboBox();
            lblEvent = new Label(); txtEvent = new TextBox();
            lblColor = new Label(); lblColorValue = new Label(); chkFestival = new CheckBox();
            btnOK = new Button(); btnCancel = new Button();
            SuspendLayout();
            FormEventUpdate.place(this, lblDate, 10, 12, 90);
            nudDay.Minimum = 1;
            nudDay.Maximum = 31;
            FormEventUpdate.place(this, nudDay, 105, 10, 50);
            nudMonth.Minimum = 1;
            nudMonth.Maximum = 12;
            nudMonth.ValueChanged += new EventHandler(dateType_Changed);
            FormEventUpdate.place(this, nudMonth, 160, 10, 50);
            cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboType.SelectedIndexChanged += new EventHandler(dateType_Changed);
            FormEventUpdate.place(this, cboType, 220, 10, 130);
            FormEventUpdate.place(this, lblEvent, 10, 42, 90);
            txtEvent.Multiline = true;
            txtEvent.ScrollBars = ScrollBars.Vertical;
            txtEvent.Height = 70;
            FormEventUpdate.place(this, txtEvent, 105, 40, 245);
            FormEventUpdate.place(this, lblColor, 10, 122, 90);
            lblColorValue.BorderStyle = BorderStyle.FixedSingle;
            lblColorValue.Height = 20;
            lblColorValue.Click += new EventHandler(lblColorValue_Click);
            FormEventUpdate.place(this, lblColorValue, 105, 120, 50);
            FormEventUpdate.place(this, chkFestival, 170, 120, 180);
            FormEventUpdate.place(this, btnOK, 180, 155, 80);
            btnOK.Click += new EventHandler(btnOK_Click);
            FormEventUpdate.place(this, btnCancel, 270, 155, 80);
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(365, 190);
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FormEventParam";
            ResumeLayout(false);
        }

        private void loadEventHis()
        {
            Icon = Properties.Resources.icon;
            Text = AppDictionary.getValue("FormEventParam.Text");
            lblDate.Text = AppDictionary.getValue("FormEventHisList.col0");
            lblEvent.Text = AppDictionary.getValue("FormEventHisList.col1");
            lblColor.Text = AppDictionary.getValue("FormEventParam.lblColor");
            chkFestival.Text = AppDictionary.getValue("FormEventHisList.col4");
            btnOK.Text = AppDictionary.getValue("FormEventUpdate.btnOK");
            btnCancel.Text = AppDictionary.getValue("FormEventUpdate.btnCancel");
            // Index = Type: 0 lunar, 1 solar.
            cboType.Items.Add(AppDictionary.getValue("FormEventHisList.LunarCal"));
            cboType.Items.Add(AppDictionary.getValue("FormEventHisList.SolarCal"));
            // The type is set before the date, and the month before the day. dateType_Changed has
            // therefore already fitted the day's maximum to the month before the day is assigned.
            cboType.SelectedIndex = mEventHis.Type.Equals("0") ? 0 : 1;
            // A new entry may have no Date; its day and month controls then keep their starting
            // values.
            if (mEventHis.Date != null)
            {
                string[] arrDate = mEventHis.Date.Split('/');
                nudMonth.Value = Convert.ToInt32(arrDate[1]);
                nudDay.Value = Convert.ToInt32(arrDate[0]);
            }
            txtEvent.Text = mEventHis.Event;
            lblColorValue.BackColor = mEventHis.Color;
            chkFestival.Checked = mEventHis.Festival;
        }

        /// <summary>
        /// Keeps the day within the month: 30 for a lunar month, the days of the solar month in
        /// the leap year 2012 (the year the list reads solar days with).
        /// </summary>
        private void dateType_Changed(object sender, EventArgs e)
        {
            // Lowering Maximum below the current day pulls the day down with it. For example, a
            // solar day of 31 in January becomes 30 when the month is switched to April.
            nudDay.Maximum = cboType.SelectedIndex == 0 ? 30 : DateTime.DaysInMonth(2012, (int)nudMonth.Value);
        }

        private void lblColorValue_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlgColor = new ColorDialog())
            {
                dlgColor.Color = lblColorValue.BackColor;
                if (dlgColor.ShowDialog(this) == DialogResult.OK)
                {
                    lblColorValue.BackColor = dlgColor.Color;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (saveEventHis())
                {
                    // Setting DialogResult closes the modal dialog. After the warning or an error,
                    // the dialog stays open for another try.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(this, AppDictionary.getValue("FormEventParam.msg0001"), MainApp.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, MainApp.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores the fields; false (and nothing stored) when another entry holds that day.
        /// </summary>
        internal bool saveEventHis()
        {
            int intMonth = FormEventUpdate.valueOf(nudMonth);
            string strDate = FormEventUpdate.valueOf(nudDay) + "/" + intMonth;
            // The combo index is the Type code itself: 0 for lunar, 1 for solar.
            string strType = Convert.ToString(cboType.SelectedIndex);
            string strKey = strDate + "," + strType;
            // Equals(null) is false, so a new entry is refused whenever its key is already taken,
            // while an edit may keep its own key.
            if (!strKey.Equals(mstrOldKey) && mhasHisEvent.ContainsKey(strKey))
            {
                return false;
            }
            mEventHis.Date = strDate;
            mEventHis.Type = strType;
            mEventHis.Event = txtEvent.Text;
            mEventHis.Color = lblColorValue.BackColor;
            mEventHis.Festival = chkFestival.Checked;
            EventHisDao eventHisDao = new EventHisDao();
            if (mEventHis.Id == -1)
            {
                // A new entry is tagged with the application language read from the ini file.
                mEventHis.Country = AppUtil.getIniValue("Language", "application");
                eventHisDao.insert(mEventHis);
            }
            else
            {
                mEventHis.Status = 2;
                eventHisDao.update(mEventHis);
                // The old key is removed before the new one is set, so a change of date or type
                // leaves no stale entry. When the key is unchanged, the same object is simply put
                // back.
                mhasHisEvent.Remove(mstrOldKey);
            }
            mhasHisEvent[strKey] = mEventHis;
            return true;
        }
    }
}
