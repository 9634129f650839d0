/*
 * Edits one DateEvent in a modal dialog. The constructor fills the fields from a working copy.
 * applyRepeat turns the repeat preset and the from-date into the comma-wrapped month, weekday and
 * date lists. OK runs saveEvent, which copies the fields back and stores the event. showRepeat
 * keeps the preset combo in step with the lists, including after the advanced dialog. The static
 * syncEvent posts one event to the server and, when the reply is well framed, records the server
 * id it returns.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using DesktopCalendar.bean;
using DesktopCalendar.util;

namespace DesktopCalendar
{
    /// <summary>
    /// Editor of one event. A new event (null) is written and added to MainApp.gEventList; an
    /// existing one is edited on a copy, updated and then reloaded into the listed object. The
    /// repeat presets are those of Event.getRepeatingType (0 daily .. 5 yearly, 6 custom).
    /// </summary>
    public class FormEventUpdate : Form
    {
        /// <summary>
        /// Lists are stored with a leading and a trailing comma; syncEvent trims them before
        /// sending. Weekdays are numbered 1 to 7 from Sunday (DayOfWeek + 1).
        /// </summary>
        private const string ALL_DAYS = ",1,2,3,4,5,6,7,";
        private const string ALL_MONTHS = ",1,2,3,4,5,6,7,8,9,10,11,12,";

        /// <summary>
        /// mEvent is the working copy the fields write to; mEventOld is the listed object for an
        /// edit and null for a new event.
        /// </summary>
        private DateEvent mEvent;
        private DateEvent mEventOld;

        private Label lblContent;
        internal TextBox txtContent;
        private Label lblTime;
        internal DateTimePicker dtpTime;
        private Label lblCalType;
        internal ComboBox cboCalType;
        private Label lblFromDate;
        internal DateTimePicker dtpFromDate;
        private Label lblToDate;
        internal DateTimePicker dtpToDate;
        private Label lblRepeat;
        internal ComboBox cboRepeat;
        private Button btnAdvance;
        private Label lblRepeatTimes;
        internal NumericUpDown nudRepeat;
        private Label lblDelay;
        internal NumericUpDown nudDelay;
        private Label lblIcon;
        internal ComboBox cboIcon;
        internal CheckBox chkEmail;
        internal TextBox txtEmail;
        internal CheckBox chkMobile;
        internal TextBox txtMobile;
        private Button btnOK;
        private Button btnCancel;

        public FormEventUpdate(DateEvent evt)
        {
            InitializeComponent();
            mEventOld = evt;
            // The edit works on a clone, so Cancel leaves the listed event untouched.
            mEvent = evt == null ? new DateEvent() : evt.clone();
            loadEvent();
        }

        /// <summary>
        /// The event as saved (the listed object for an edit).
        /// </summary>
        public DateEvent getEvent()
        {
            return mEventOld == null ? mEvent : mEventOld;
        }

        private void InitializeComponent()
        {
            lblContent = new Label(); txtContent = new TextBox();
            lblTime = new Label(); dtpTime = new DateTimePicker();
            lblCalType = new Label(); cboCalType = new ComboBox();
            lblFromDate = new Label(); dtpFromDate = new DateTimePicker();
            lblToDate = new Label(); dtpToDate = new DateTimePicker();
            lblRepeat = new Label(); cboRepeat = new ComboBox(); btnAdvance = new Button();
            lblRepeatTimes = new Label(); nudRepeat = new NumericUpDown();
            lblDelay = new Label(); nudDelay = new NumericUpDown();
            lblIcon = new Label(); cboIcon = new ComboBox();
            chkEmail = new CheckBox(); txtEmail = new TextBox();
            chkMobile = new CheckBox(); txtMobile = new TextBox();
            btnOK = new Button(); btnCancel = new Button();
            SuspendLayout();
            place(this, lblContent, 10, 12, 100);
            txtContent.Multiline = true;
            txtContent.ScrollBars = ScrollBars.Vertical;
            txtContent.Location = new Point(115, 10);
            txtContent.Size = new Size(300, 60);
            place(this, lblTime, 10, 82, 100);
            dtpTime.Format = DateTimePickerFormat.Custom;
            dtpTime.CustomFormat = "HH:mm";
            dtpTime.ShowUpDown = true;
            place(this, dtpTime, 115, 80, 80);
            place(this, lblCalType, 205, 82, 90);
            cboCalType.DropDownStyle = ComboBoxStyle.DropDownList;
            place(this, cboCalType, 300, 80, 115);
            place(this, lblFromDate, 10, 112, 100);
            dtpFromDate.Format = DateTimePickerFormat.Custom;
            dtpFromDate.CustomFormat = MainApp.DATE_FORMAT;
            place(this, dtpFromDate, 115, 110, 100);
            place(this, lblToDate, 225, 112, 70);
            dtpToDate.Format = DateTimePickerFormat.Custom;
            dtpToDate.CustomFormat = MainApp.DATE_FORMAT;
            place(this, dtpToDate, 300, 110, 115);
            place(this, lblRepeat, 10, 142, 100);
            cboRepeat.DropDownStyle = ComboBoxStyle.DropDownList;
            place(this, cboRepeat, 115, 140, 180);
            place(this, btnAdvance, 300, 139, 115);
            btnAdvance.Click += new EventHandler(btnAdvance_Click);
            place(this, lblRepeatTimes, 10, 172, 100);
            nudRepeat.Minimum = 1;
            nudRepeat.Maximum = 99;
            place(this, nudRepeat, 115, 170, 60);
            place(this, lblDelay, 205, 172, 90);
            nudDelay.Maximum = 1440;
            place(this, nudDelay, 300, 170, 60);
            place(this, lblIcon, 10, 202, 100);
            cboIcon.DropDownStyle = ComboBoxStyle.DropDownList;
            cboIcon.DrawMode = DrawMode.OwnerDrawFixed;
            cboIcon.ItemHeight = 18;
            cboIcon.DrawItem += new DrawItemEventHandler(cboIcon_DrawItem);
            place(this, cboIcon, 115, 200, 60);
            place(this, chkEmail, 10, 232, 100);
            place(this, txtEmail, 115, 230, 300);
            place(this, chkMobile, 10, 262, 100);
            place(this, txtMobile, 115, 260, 300);
            place(this, btnOK, 235, 300, 85);
            btnOK.Click += new EventHandler(btnOK_Click);
            place(this, btnCancel, 330, 300, 85);
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(430, 335);
            Controls.Add(txtContent);
            Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FormEventUpdate";
            ResumeLayout(false);
        }

        /// <summary>
        /// Puts c at (x, y) with width w on parent (the event dialogs lay out in code).
        /// </summary>
        internal static void place(Control parent, Control c, int x, int y, int w)
        {
            c.Location = new Point(x, y);
            c.Width = w;
            parent.Controls.Add(c);
        }

        /// <summary>
        /// The combos get their items before any SelectedIndex is set. applyRepeat and showRepeat
        /// read the from-date, the calendar type and the preset, so those must be set before either
        /// of them runs.
        /// </summary>
        private void loadEvent()
        {
            Icon = Properties.Resources.icon;
            Text = AppDictionary.getValue("FormEventUpdate.Text");
            lblContent.Text = AppDictionary.getValue("FormEventUpdate.lblContent");
            lblTime.Text = AppDictionary.getValue("FormEventUpdate.lblTime");
            lblCalType.Text = AppDictionary.getValue("FormEventUpdate.lblCalType");
            lblFromDate.Text = AppDictionary.getValue("FormEventUpdate.lblFromDate");
            lblToDate.Text = AppDictionary.getValue("FormEventUpdate.lblToDate");
            lblRepeat.Text = AppDictionary.getValue("FormEventUpdate.lblRepeat");
            btnAdvance.Text = AppDictionary.getValue("FormEventUpdate.btnAdvance");
            lblRepeatTimes.Text = AppDictionary.getValue("FormEventUpdate.lblRepeatTimes");
            lblDelay.Text = AppDictionary.getValue("FormEventUpdate.lblDelay");
            lblIcon.Text = AppDictionary.getValue("FormEventUpdate.lblIcon");
            chkEmail.Text = AppDictionary.getValue("FormEventUpdate.chkEmail");
            chkMobile.Text = AppDictionary.getValue("FormEventUpdate.chkMobile");
            btnOK.Text = AppDictionary.getValue("FormEventUpdate.btnOK");
            btnCancel.Text = AppDictionary.getValue("FormEventUpdate.btnCancel");
            cboCalType.Items.Add(AppDictionary.getValue("FormEventHisList.SolarCal"));
            cboCalType.Items.Add(AppDictionary.getValue("FormEventHisList.LunarCal"));
            for (int i = 0; i < 7; i++)
            {
                // Indices 0 to 5 are the presets applyRepeat knows; index 6 is custom.
                cboRepeat.Items.Add(AppDictionary.getValue("FormEventUpdate.repeat" + i));
            }
            // Item i is icon number i, and the loop uses the same stop-at-first-gap rule as the
            // list form.
            for (int i = 0; Properties.Resources.ResourceManager.GetObject("icon" + i) != null; i++)
            {
                cboIcon.Items.Add(i);
            }

            if (mEventOld == null)
            {
                // The default is the next whole hour. At 23:40 this gives tomorrow's midnight,
                // shown as 00:00; only HH:mm is saved.
                dtpTime.Value = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
                dtpFromDate.Value = DateTime.Today;
                dtpToDate.Value = DateTime.Today;
                cboCalType.SelectedIndex = 0;
                cboRepeat.SelectedIndex = 0;
                // A new event starts with the lists of the preset selected above.
                applyRepeat(mEvent);
            }
            else
            {
                txtContent.Text = mEvent.strContent;
                // strTime must parse as a TimeSpan, for example "08:30" becomes 8 h 30 min; a
                // malformed value throws from the constructor.
                dtpTime.Value = DateTime.Today.Add(TimeSpan.Parse(mEvent.strTime));
                dtpFromDate.Value = DateUtil.ToDate(mEvent.dtFromDate.ToString(), MainApp.DATE_FORMAT);
                dtpToDate.Value = DateUtil.ToDate(mEvent.dtToDate.ToString(), MainApp.DATE_FORMAT);
                cboCalType.SelectedIndex = mEvent.intType;
                showRepeat();
                // Server events may be read-only.
                btnOK.Enabled = mEvent.editable == 1;
            }
            // NumericUpDown throws when Value is outside its range, so stored values must be 1 to
            // 99 for repeats and 0 to 1440 for the delay.
            nudRepeat.Value = mEvent.intRepeat;
            nudDelay.Value = mEvent.intDelayTime;
            // An icon number with no resource leaves the combo unselected; saveEvent then stores
            // 0, because Math.Max(-1, 0) is 0.
            if (mEvent.intIcon < cboIcon.Items.Count)
            {
                cboIcon.SelectedIndex = mEvent.intIcon;
            }
            chkEmail.Checked = mEvent.blnEmail;
            txtEmail.Text = mEvent.strEmail;
            chkMobile.Checked = mEvent.blnMobile;
            txtMobile.Text = mEvent.strMobile;
        }

        /// <summary>
        /// Writes the preset's month, weekday and date lists into mEvent. Weekly, monthly and
        /// yearly take their day from the from-date (its lunar day and month for a lunar event);
        /// custom keeps the lists the advanced dialog set.
        /// </summary>
        private void applyRepeat(DateEvent evt)
        {
            // Example: for a from-date on a Wednesday, DayOfWeek is 3, so weekly writes ",4,". For
            // day 15 of month 6, monthly writes dates ",15," and yearly also writes months ",6,".
            // The presets in index order are every day, weekly, Monday to Friday, Monday to
            // Saturday, monthly and yearly.
            DateTime dtFrom = dtpFromDate.Value.Date;
            int intDay = dtFrom.Day;
            int intMonth = dtFrom.Month;
            if (cboCalType.SelectedIndex == 1)
            {
                LunarDLL.FakeDate ld = DateUtil.getLunarDate().getLunarDate(dtFrom);
                intDay = (int)ld.fdDay;
                intMonth = (int)ld.fdMonth;
            }
            string strAllDates = ",";
            // Builds ",1,2,...,31,", so every date matches.
            for (int i = 1; i < 32; i++)
            {
                strAllDates += i + ",";
            }
            string[] arrDays = { ALL_DAYS, "," + ((int)dtFrom.DayOfWeek + 1) + ",", ",2,3,4,5,6,", ",2,3,4,5,6,7,", ALL_DAYS, ALL_DAYS };
            string[] arrDates = { strAllDates, strAllDates, strAllDates, strAllDates, "," + intDay + ",", "," + intDay + "," };
            int intPreset = cboRepeat.SelectedIndex;
            // For custom (6) or no selection, the method returns without writing, which keeps the
            // existing lists.
            if (intPreset < 0 || intPreset > 5)
            {
                return;
            }
            evt.strDays = arrDays[intPreset];
            evt.strDates = arrDates[intPreset];
            evt.strMonths = intPreset == 5 ? "," + intMonth + "," : ALL_MONTHS;
        }

        /// <summary>
        /// Copies the preset lists, the type and the content into mEvent so the advanced dialog
        /// starts from what is on screen. showRepeat then selects the preset that matches the lists
        /// mEvent holds afterward.
        /// </summary>
        private void btnAdvance_Click(object sender, EventArgs e)
        {
            applyRepeat(mEvent);
            mEvent.intType = cboCalType.SelectedIndex;
            mEvent.strContent = txtContent.Text;
            FormEventAdvanceParam.showEventParam(this, mEvent);
            showRepeat();
        }

        /// <summary>
        /// Selects the preset the lists follow; lists that only look like one (say, one weekday
        /// other than the from-date's) stay custom, so saving doesn't rewrite them.
        /// </summary>
        private void showRepeat()
        {
            // A negative type means no preset matches, so custom is selected.
            int intRepeatType = Event.getRepeatingType(mEvent);
            cboRepeat.SelectedIndex = intRepeatType < 0 ? 6 : intRepeatType;
            DateEvent evt = mEvent.clone();
            // Recomputes the selected preset from the current from-date on a clone. Example:
            // weekly lists of ",5," with a Wednesday from-date give ",4," here. C# string !=
            // compares content, so the mismatch selects custom. When custom is already selected,
            // applyRepeat writes nothing and the check passes.
            applyRepeat(evt);
            if (evt.strDays != mEvent.strDays || evt.strDates != mEvent.strDates || evt.strMonths != mEvent.strMonths)
            {
                cboRepeat.SelectedIndex = 6;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                saveEvent();
                // Setting DialogResult closes the modal dialog. It is reached only when saveEvent
                // did not throw; otherwise the error is shown and the dialog stays open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, MainApp.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the fields into the event and stores it.
        /// </summary>
        internal void saveEvent()
        {
            // A preset overwrites the lists from the from-date shown at the moment of saving;
            // custom lists pass through unchanged.
            applyRepeat(mEvent);
            mEvent.strContent = txtContent.Text;
            mEvent.strTime = dtpTime.Value.ToString("HH:mm");
            mEvent.intType = cboCalType.SelectedIndex;
            mEvent.dtFromDate = new VietDate(dtpFromDate.Value);
            mEvent.dtToDate = new VietDate(dtpToDate.Value);
            // Values go through valueOf so that digits typed but not yet committed are used.
            mEvent.intRepeat = valueOf(nudRepeat);
            mEvent.intDelayTime = valueOf(nudDelay);
            mEvent.intIcon = Math.Max(cboIcon.SelectedIndex, 0);
            mEvent.blnEmail = chkEmail.Checked;
            mEvent.strEmail = txtEmail.Text;
            mEvent.blnMobile = chkMobile.Checked;
            mEvent.strMobile = txtMobile.Text;
            mEvent.strTimeZone = AppUtil.getTimeZone();
            if (mEventOld == null)
            {
                // A new event is written first and then added to the shared list, where
                // FormEventList picks it up through getEvent.
                Event.writeEvent(mEvent);
                MainApp.gEventList.Add(mEvent);
            }
            else
            {
                // intChanged 1 marks a pending change; syncEvent resets it to 0 after a successful
                // reply. reloadEvent then refreshes the listed object that getEvent returns.
                mEvent.intChanged = 1;
                Event.updateEvent(mEvent);
                Event.reloadEvent(mEventOld);
            }
        }

        /// <summary>
        /// The number shown in the field: Mono's NumericUpDown leaves typed digits out of Value
        /// when OK is clicked straight after typing.
        /// </summary>
        internal static int valueOf(NumericUpDown nud)
        {
            // Example: text "150" in the repeat field becomes 99; text that does not parse falls
            // back to Value. The clamped number is written back, so the field shows what is
            // returned.
            decimal d;
            if (!decimal.TryParse(nud.Text, out d))
            {
                d = nud.Value;
            }
            nud.Value = Math.Min(Math.Max(d, nud.Minimum), nud.Maximum);
            return (int)nud.Value;
        }

        private void cboIcon_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The icon is drawn at 16×16 with a 1 px top offset inside the 18 px item height, and
            // the number is drawn 20 px to the right.
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Image img = (Image)Properties.Resources.ResourceManager.GetObject("icon" + e.Index);
                e.Graphics.DrawImage(img, e.Bounds.X + 2, e.Bounds.Y + 1, 16, 16);
                e.Graphics.DrawString(Convert.ToString(e.Index), e.Font, new SolidBrush(e.ForeColor), e.Bounds.X + 20, e.Bounds.Y + 2);
            }
        }

        /// <summary>
        /// Sends one event to the server: action "1" new, "2" changed, "3" deleted. For "1" and "2"
        /// the id from the reply is kept in intEventId and the sync recorded in the table; the
        /// caller removes a deleted one.
        /// </summary>
        public static void syncEvent(DateEvent evt, string strAction, License lic)
        {
            // rid is a random number for each request that frames the reply. A reply without the
            // expected start and end frames returns silently and leaves the event unchanged, so
            // intChanged stays set. Network errors from UploadValues are not caught here.
            using (var webClient = new System.Net.WebClient())
            {
                NameValueCollection values = new NameValueCollection();
                string rid = Convert.ToString(new Random().Next(0, 10000000));
                values["rid"] = rid;
                values["email"] = lic.Email;
                values["isdn"] = lic.Isdn;
                values["mac"] = lic.Mac;
                values["action"] = strAction;
                values["event_id"] = Convert.ToString(evt.intEventId);
                values["type"] = Convert.ToString(evt.intType);
                values["time"] = evt.strTime;
                values["fromdate"] = evt.dtFromDate.ToString();
                values["todate"] = evt.dtToDate.ToString();
                values["month"] = evt.strMonths.Trim(',');
                values["day"] = evt.strDays.Trim(',');
                values["date"] = evt.strDates.Trim(',');
                values["repeat"] = Convert.ToString(evt.intRepeat);
                values["delay"] = Convert.ToString(evt.intDelayTime);
                values["content"] = evt.strContent;
                values["send_email"] = evt.blnEmail ? "1" : "0";
                values["email_list"] = evt.strEmail;
                values["icon"] = Convert.ToString(evt.intIcon);
                values["send_sms"] = evt.blnMobile ? "1" : "0";
                values["number_list"] = evt.strMobile;
                values["time_zone"] = evt.strTimeZone;

                // The form values are encoded as UTF-8, so non-ASCII content is sent intact.
                webClient.Encoding = System.Text.Encoding.UTF8;
                byte[] response = webClient.UploadValues(AppUtil.getServerUrl("Event", "https://www.calendar-sync.example") + "/regapp/sync_event.php", "POST", values);
                string result = System.Text.Encoding.UTF8.GetString(response);

                string strBegin = rid + ",1,DATA";
                string strEnd = rid + ",1,END";
                if (!result.StartsWith(strBegin) || !result.EndsWith(strEnd))
                {
                    return;
                }
                // Example: with rid 42, the reply "42,1,DATAeventid=17<br>42,1,END" is cut to
                // "eventid=17<br>", and getParam then yields "17".
                result = result.Substring(strBegin.Length, result.Length - strBegin.Length - strEnd.Length).Replace(rid + ",", "");
                string strId = AppUtil.getParam(result, "eventid=", "<br>");
                // "-1" or an empty id means the server gave no id; for a delete, the returned id
                // is not kept.
                if (strId == "-1" || strId == "" || strAction == "3")
                {
                    return;
                }
                // Convert.ToInt32 throws when the id is not numeric, and the exception reaches the
                // caller.
                evt.intEventId = Convert.ToInt32(strId);
                evt.blnSync = true;
                evt.intChanged = 0;
                Event.updateEventSynced(evt);
            }
        }
    }
}
