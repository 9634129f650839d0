/*
 * Runs the settings dialog for the desktop countdown and edits a live CountDown object obtained
 * from FormCountDown in place, so each control handler writes its change straight into that object
 * as the user works. A clone taken at load is the baseline: Apply persists the live object through
 * CountDownDao and re-clones it, while Close and window closing compare the two and, on a Yes
 * answer, hand the clone back to FormCountDown. Choosing a subject computes the next occurrence of
 * its date, reloads that subject's parameters and refreshes every control via setFormControl. A
 * static flag lets the static ShowForm methods keep a single instance open.
 */
using DesktopCalendar.bean;
using DesktopCalendar.db;
using DesktopCalendar.util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DesktopCalendar.form {
    /// <summary>
    /// Tên tiến trình: FormCountDownSetting
    /// Mô tả: Form thiết lập lại thông số của Bộ đếm ngược
    /// </summary>
    public partial class FormCountDownSetting : Form {
        /// <summary>
        /// Shared by all instances: set true in Load and false on close or dispose, and checked by
        /// ShowForm and isVisible to allow one open dialog.
        /// </summary>
        private static bool mblnShow = false;
        /// <summary>
        /// Snapshot compared with countDown by Equals to detect unapplied edits; it is replaced
        /// after Apply and Restore so those count as the new baseline.
        /// </summary>
        private CountDown countDownBackup;
        private CountDown countDown;
        /// <summary>
        /// Stays false until setFormControl has filled the controls in Load, so
        /// txtImagePath_TextChanged ignores the initial fill.
        /// </summary>
        private bool mblnLoaded = false;
        /// <summary>
        /// Same order as cboSubject's items, so a combo SelectedIndex indexes straight into this
        /// list.
        /// </summary>
        private List<CountDownSubject> lstSubject;

        public FormCountDownSetting() {
            InitializeComponent();
        }
        #region eventComponent
        private void FormCountDownSetting_Load(object sender, EventArgs e) {
            Icon = Properties.Resources.icon;

            // update caption
            FormUtil.updateCaption(this);

            // get all color
            ComboBoxItem item;
            // The same ComboBoxItem instance is added to all six color combos, each carrying the
            // Color as its value, which SelectedIndexColorChanged casts back.
            foreach (Color color in (new System.Drawing.ColorConverter()).GetStandardValues()) {
                item = new ComboBoxItem(color.Name, color, color);
                this.cboBackColor.Items.Add(item);
                this.cboEventColor.Items.Add(item);
                this.cboTimeColor.Items.Add(item);
                this.cboTimeSpanColor.Items.Add(item);
                this.cboBgTimeSpanColor.Items.Add(item);
                this.cboHMS.Items.Add(item);
            }

            // The flag is raised here rather than in the constructor, so ShowForm only sees the
            // form as open once Load has run.
            mblnShow = true;
            // load subject
            CountDownDao dao = new CountDownDao();
            this.lstSubject = dao.getSubjectList();
            this.cboSubject.BeginUpdate();
            for (int i = 0; i < lstSubject.Count; i++)
                this.cboSubject.Items.Add(lstSubject[i].Name);
            this.cboSubject.EndUpdate();

            // These tags are read later by the label click handlers and passed as ParamName to
            // FormCountDownItemParam.
            this.cboTimeSpanColor.Tag = AppDictionary.getValue("FormCountDownSetting.TimeSpanTag");
            this.cboHMS.Tag = AppDictionary.getValue("FormCountDownSetting.HMSTag");
            this.cboTimeColor.Tag = AppDictionary.getValue("FormCountDownSetting.TimeTag");
            this.cboEventColor.Tag = AppDictionary.getValue("FormCountDownSetting.EventTag");

            this.toolTipForm.SetToolTip(this.TimeSpanColor, AppDictionary.getValue("FormCountDownItemParam.btnMore"));
            this.toolTipForm.SetToolTip(this.HMS, AppDictionary.getValue("FormCountDownItemParam.btnMore"));
            this.toolTipForm.SetToolTip(this.TimeColor, AppDictionary.getValue("FormCountDownItemParam.btnMore"));
            this.toolTipForm.SetToolTip(this.EventColor, AppDictionary.getValue("FormCountDownItemParam.btnMore"));

            // get Count Down
            countDown = FormCountDown.GetCountDown();
            // Taken before setFormControl so the baseline reflects the object as FormCountDown
            // held it.
            countDownBackup = (CountDown)countDown.Clone();

            // set form control
            setFormControl();
            // Set last so the handlers fired while setFormControl fills the controls do not treat
            // the fill as user input.
            this.mblnLoaded = true;
        }
        /// <summary>
        /// A Windows shutdown closes without asking. Otherwise, if the live object differs from the
        /// snapshot, any answer other than Yes cancels the close, and Yes passes the snapshot back
        /// to FormCountDown before the form closes.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.WindowsShutDown) return;
            if (!countDown.Equals(countDownBackup)) {
                DialogResult dlr = MessageBox.Show(this, AppDictionary.getValue("FormCountDownSetting.AskForSave"), "CalendarDC®", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlr != DialogResult.Yes) {
                    e.Cancel = true;
                    return;
                }
                FormCountDown.SetCountDown(countDownBackup);
            }
        }
        private void FormCountDownSetting_FormClosed(object sender, FormClosedEventArgs e) {
            mblnShow = false;
        }
        #endregion
        #region eventControl
        /// <summary>
        /// Uses the same unsaved-change prompt as OnFormClosing; answering anything but Yes leaves
        /// the dialog open. The registration check runs after that, and a refused registration
        /// clears ImagePath only on the in-memory object.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e) {

            if (!countDown.Equals(countDownBackup)) {
                DialogResult dlr = MessageBox.Show(this, AppDictionary.getValue("FormCountDownSetting.AskForSave"), "CalendarDC®", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlr != DialogResult.Yes) {
                    return;
                }
                FormCountDown.SetCountDown(countDownBackup);
            }
            // kiểm tra điều kiện đăng ký của respostory
            if (!Security.isActivated() && !txtImagePath.Text.Equals("")) {
                if (!AppUtil.showRegForm(this, AppDictionary.getValue("FormCountDownSetting.AlertReg"))) {
                    countDown.ImagePath = "";
                }
            }
            mblnShow = false;
            this.Dispose();
        }
        private void trbTransparent_Scroll(object sender, EventArgs e) {
        }

        /// <summary>
        /// Bắt giá trị Trackbar được thay đổi tính toán lại giá trị thành vòng tròn từ 0,10,20,...90,100
        /// </summary>
        private void trbTransparent_ValueChanged(object sender, EventArgs e) {
            // Snaps the value to the nearest ten, e.g. 34 gives i = 4, so it becomes 30; 37 gives
            // i = 7, so it becomes 40. Assigning Value raises this handler again, but then i is 0
            // and the value stays put, so the nesting stops there.
            int i = this.trbTransparent.Value % 10;
            if (i < 5) this.trbTransparent.Value -= i;
            else this.trbTransparent.Value += (10 - i);
            tooltipTrackBar.SetToolTip(trbTransparent, trbTransparent.Value.ToString());
            // Maps the 0–100 track range onto opacity 0.0–1.0, e.g. 40 becomes 0.4.
            this.countDown.Opacity = (float)this.trbTransparent.Value / 100;
        }

        /// <summary>
        /// A non-empty image path must name an existing file, or focus returns to the box with an
        /// error. If nothing differs from the snapshot, nothing is saved and no message appears.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e) {
            // kiểm tra tình trạng của ảnh
            if (!txtImagePath.Text.Equals("")) {
                if (!System.IO.File.Exists(txtImagePath.Text)) {
                    txtImagePath.Focus();
                    MessageBox.Show(this, AppDictionary.getValue("checkFileExist", this.txtImagePath.Text), "CalendarDC®", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            if (countDown.Equals(countDownBackup)) return;
            // update countdown
            countDown.Content = txtContent.Text;
            countDown.SubjectId = cboSubject.SelectedIndex;
            countDown.DateTimeEvent = dtpTime.Value;
            countDown.Opacity = (float)this.trbTransparent.Value / 100;
            countDown.TimeSpanOpacity = (float)this.trbTimeSpanOpacity.Value / 100;
            // Colors are read from the swatch labels' BackColor, which SelectedIndexColorChanged
            // keeps in step with the combos, and are stored as ARGB ints.
            countDown.BackColor = this.BackColor.BackColor.ToArgb();
            countDown.TimeSpanColor = this.TimeSpanColor.BackColor.ToArgb();
            countDown.BGSpanTimeColor = this.BgTimeSpanColor.BackColor.ToArgb();
            countDown.HMSColor = this.HMS.BackColor.ToArgb();
            countDown.EventTimeColor = this.TimeColor.BackColor.ToArgb();
            countDown.EventColor = this.EventColor.BackColor.ToArgb();
            countDown.TitleVisible = this.chkShowTitle.Checked;
            countDown.ImagePath = this.txtImagePath.Text;

            CountDownDao dao = new CountDownDao();
            dao.updateCountDown(countDown);
            // Re-cloning after the save makes the saved state the new baseline for the close
            // prompts.
            countDownBackup = (CountDown)countDown.Clone();
            MessageBox.Show(this, AppDictionary.getValue("FormCountDownSetting.AlertSaveOK"), "CalendarDC®", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
        private void cboBackColor_SelectedIndexChanged(object sender, EventArgs e) {
            SelectedIndexColorChanged(this.cboBackColor, this.BackColor);
        }
        /// <summary>
        /// Paints the swatch label and stores the color in the CountDown field that matches which
        /// combo called. When nothing is selected, SelectedItem is null, so reading item.Value
        /// throws; the catch then paints the label black and leaves countDown unchanged.
        /// </summary>
        private void SelectedIndexColorChanged(ComboBoxColorCustom cbo, Label lbl) {
            try {
                ComboBoxItem item = (ComboBoxItem)cbo.SelectedItem;
                Color color = (Color)item.Value;

                lbl.BackColor = color;
                if (cbo == cboTimeSpanColor) this.countDown.TimeSpanColor = color.ToArgb();
                else if (cbo == cboBgTimeSpanColor) this.countDown.BGSpanTimeColor = color.ToArgb();
                else if (cbo == cboHMS) this.countDown.HMSColor = color.ToArgb();
                else if (cbo == cboTimeColor) this.countDown.EventTimeColor = color.ToArgb();
                else if (cbo == cboEventColor) this.countDown.EventColor = color.ToArgb();

                else if (cbo == cboBackColor) this.countDown.BackColor = color.ToArgb();
            }
            catch (Exception) {
                lbl.BackColor = Color.Black;
            }
        }
        private void cboTimeSpanColor_SelectedIndexChanged(object sender, EventArgs e) {
            SelectedIndexColorChanged(cboTimeSpanColor, TimeSpanColor);
        }
        private void cboTimeColor_SelectedIndexChanged(object sender, EventArgs e) {
            SelectedIndexColorChanged(cboTimeColor, TimeColor);
        }
        private void cboEventColor_SelectedIndexChanged(object sender, EventArgs e) {
            SelectedIndexColorChanged(cboEventColor, EventColor);
        }
        private void btnImgPath_Click(object sender, EventArgs e) {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // Opens the dialog in the folder of the current image only when that path names an
            // existing file.
            if (File.Exists(txtImagePath.Text)) fileDialog.InitialDirectory = Path.GetDirectoryName(txtImagePath.Text);
            // set filters - this can be done in properties as well
            fileDialog.Filter = "Image files (*.png)|*.png";
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;

            // Cancel leaves the text box as it was; otherwise the chosen file is written into it,
            // which triggers txtImagePath_TextChanged.
            if (fileDialog.ShowDialog() == DialogResult.Cancel) {
                fileDialog.Dispose();
                return;
            }
            string myFile = fileDialog.FileName;
            fileDialog.Dispose();
            txtImagePath.Text = myFile;
        }



        #endregion

        private void cboBgTimeSpanColor_SelectedIndexChanged(object sender, EventArgs e) {
            SelectedIndexColorChanged(this.cboBgTimeSpanColor, this.BgTimeSpanColor);
        }

        private void cboHMS_SelectedIndexChanged(object sender, EventArgs e) {
            SelectedIndexColorChanged(this.cboHMS, this.HMS);
        }

        private void trbTimeSpanOpacity_Scroll(object sender, EventArgs e) {

        }

        private void trbTimeSpanOpacity_ValueChanged(object sender, EventArgs e) {
            // Same nearest-ten snapping as trbTransparent_ValueChanged, e.g. 65 gives i = 5, so it
            // becomes 70.
            int i = this.trbTimeSpanOpacity.Value % 10;
            if (i < 5) this.trbTimeSpanOpacity.Value -= i;
            else this.trbTimeSpanOpacity.Value += (10 - i);
            tooltipTrackBar.SetToolTip(trbTimeSpanOpacity, trbTimeSpanOpacity.Value.ToString());
            this.countDown.TimeSpanOpacity = (float)this.trbTimeSpanOpacity.Value / 100;
        }

        /// <summary>
        /// EventDate is split on '/' with day first and month second. When DateType is "0", the
        /// date is taken in this year only if it is strictly after today; on today or earlier it
        /// moves to next year. Otherwise it is treated as a lunar day/month, converted with leap
        /// flag 0 for this year, and moved to the next lunar year only if today is already past it.
        /// </summary>
        private void cboSubject_SelectedIndexChanged(object sender, EventArgs e) {
            DateTime now = DateTime.Today;
            CountDownSubject cd = this.lstSubject[this.cboSubject.SelectedIndex];

            if (!cd.EventDate.Equals("")) {
                string[] date = cd.EventDate.Split('/');
                if (cd.DateType.Equals("0")) {
                    DateTime dtSolar = new DateTime(now.Year, Convert.ToInt16(date[1]), Convert.ToInt16(date[0]));
                    // Assigning dtpTime.Value fires dtpTime_ValueChanged, which copies the
                    // computed date into countDown.DateTimeEvent before the parameter reload
                    // below.
                    if (dtSolar.CompareTo(now) > 0) dtpTime.Value = dtSolar;
                    else {
                        dtSolar = new DateTime(now.Year + 1, dtSolar.Month, dtSolar.Day);
                        dtpTime.Value = dtSolar;
                    }
                }
                else {
                    int[] vdDay = VietCalendar.convertLunar2Solar(Convert.ToInt16(date[0]), Convert.ToInt16(date[1]), now.Year, 0, MainApp.TIME_ZONE);
                    // convertLunar2Solar's result is read as day at index 0, month at 1 and year
                    // at 2.
                    DateTime dtLunar = new DateTime(vdDay[2], vdDay[1], vdDay[0]);
                    if (now.CompareTo(dtLunar) > 0) {
                        vdDay = VietCalendar.convertLunar2Solar(Convert.ToInt16(date[0]), Convert.ToInt16(date[1]), now.Year + 1, 0, MainApp.TIME_ZONE);
                        dtLunar = new DateTime(vdDay[2], vdDay[1], vdDay[0]);
                    }
                    dtpTime.Value = dtLunar;
                }
            }
            // load param and set 
            CountDownDao dao = new CountDownDao();
            this.countDown.SubjectId = this.cboSubject.SelectedIndex;// use set to default param
            // Fills countDown with the chosen subject's stored parameters, then setFormControl
            // pushes them back into the controls.
            dao.loadCountDownParam(this.countDown);
            setFormControl();
        }

        /// <summary>
        /// Setting cboSubject.SelectedIndex raises cboSubject_SelectedIndexChanged when the index
        /// actually changes, as it does on the first call from Load. That handler reloads
        /// parameters and calls this method again, and the nested call sets the same index, so it
        /// raises no further event.
        /// </summary>
        private void setFormControl() {
            // set param
            this.cboSubject.SelectedIndex = countDown.SubjectId;
            cboBackColor.setSelectedColor(countDown.BackColor);
            cboEventColor.setSelectedColor(countDown.EventColor);
            cboTimeColor.setSelectedColor(countDown.EventTimeColor);
            cboTimeSpanColor.setSelectedColor(countDown.TimeSpanColor);
            cboBgTimeSpanColor.setSelectedColor(countDown.BGSpanTimeColor);
            cboHMS.setSelectedColor(countDown.HMSColor);
            chkShowTitle.Checked = countDown.TitleVisible;
            // The cast truncates the scaled opacity, and the track bar's ValueChanged handler then
            // snaps whatever lands here to the nearest ten.
            trbTransparent.Value = (int)(countDown.Opacity * 100);
            trbTimeSpanOpacity.Value = (int)(countDown.TimeSpanOpacity * 100);
            this.txtContent.Text = countDown.Content;
            this.dtpTime.Value = countDown.DateTimeEvent;
            this.txtImagePath.Text = countDown.ImagePath;
        }
        #region static function
        /// <summary>
        /// Does nothing while another instance is open; the new form is modeless and owned by
        /// parent.
        /// </summary>
        public static void ShowForm(Form parent) {
            if (mblnShow) return;
            FormCountDownSetting frm = new FormCountDownSetting();
            frm.Show(parent);
        }
        public static void ShowForm() {
            if (mblnShow) return;
            FormCountDownSetting frm = new FormCountDownSetting();
            frm.Show();
        }

        public static bool isVisible() {
            return mblnShow;
        }
        #endregion

        private void TimeSpanColor_Click(object sender, EventArgs e) {
            // Opens a modal editor on the countdown's TimeSpanParam sub-object. chkPreview is
            // hidden and starts checked, so Previewable is true unless something changes that box.
            using (FormCountDownItemParam frm = new FormCountDownItemParam() { Previewable = this.chkPreview.Checked, ParamName = Convert.ToString(this.cboTimeSpanColor.Tag), CountDownItem = this.countDown.TimeSpanParam }) frm.ShowDialog(this);
        }

        private void HMS_Click(object sender, EventArgs e) {
            using (FormCountDownItemParam frm = new FormCountDownItemParam() { Previewable = this.chkPreview.Checked, ParamName = Convert.ToString(this.cboHMS.Tag), CountDownItem = this.countDown.HMSParam }) frm.ShowDialog(this);
        }

        private void TimeColor_Click(object sender, EventArgs e) {
            using (FormCountDownItemParam frm = new FormCountDownItemParam() { Previewable = this.chkPreview.Checked, ParamName = Convert.ToString(this.cboTimeColor.Tag), CountDownItem = this.countDown.EventTimeParam }) frm.ShowDialog(this);
        }

        private void EventColor_Click(object sender, EventArgs e) {
            using (FormCountDownItemParam frm = new FormCountDownItemParam() { Previewable = this.chkPreview.Checked, ParamName = Convert.ToString(this.cboEventColor.Tag), CountDownItem = this.countDown.EventParam }) frm.ShowDialog(this);
        }

        private void txtContent_TextChanged(object sender, EventArgs e) {
            this.countDown.Content = this.txtContent.Text;
        }

        private void chkShowTitle_CheckedChanged(object sender, EventArgs e) {
            this.countDown.TitleVisible = this.chkShowTitle.Checked;
        }

        private void dtpTime_ValueChanged(object sender, EventArgs e) {
            this.countDown.DateTimeEvent = this.dtpTime.Value;
        }

        /// <summary>
        /// The border marks the swatch label as clickable while hovered.
        /// </summary>
        private void TimeSpanColor_MouseEnter(object sender, EventArgs e) {
            TimeSpanColor.BorderStyle = BorderStyle.FixedSingle;
        }

        private void TimeSpanColor_MouseLeave(object sender, EventArgs e) {
            // Mono remakes the label's window on a border change and reports a leave while the mouse
            // is still over it; reverting then would loop and the click would never arrive.
            if (!TimeSpanColor.ClientRectangle.Contains(TimeSpanColor.PointToClient(Cursor.Position))) TimeSpanColor.BorderStyle = BorderStyle.None;
        }

        private void HMS_MouseEnter(object sender, EventArgs e) {
            HMS.BorderStyle = BorderStyle.FixedSingle;
        }

        private void HMS_MouseLeave(object sender, EventArgs e) {
            if (!HMS.ClientRectangle.Contains(HMS.PointToClient(Cursor.Position))) HMS.BorderStyle = BorderStyle.None;
        }

        private void TimeColor_MouseEnter(object sender, EventArgs e) {
            TimeColor.BorderStyle = BorderStyle.FixedSingle;
        }

        private void TimeColor_MouseLeave(object sender, EventArgs e) {
            if (!TimeColor.ClientRectangle.Contains(TimeColor.PointToClient(Cursor.Position))) TimeColor.BorderStyle = BorderStyle.None;
        }

        private void EventColor_MouseEnter(object sender, EventArgs e) {
            EventColor.BorderStyle = BorderStyle.FixedSingle;
        }

        private void EventColor_MouseLeave(object sender, EventArgs e) {
            if (!EventColor.ClientRectangle.Contains(EventColor.PointToClient(Cursor.Position))) EventColor.BorderStyle = BorderStyle.None;
        }



        /// <summary>
        /// After RestoreParam, the typed content and selected subject are kept while the subject's
        /// parameters are reloaded. The snapshot is then re-cloned, so the restored state does not
        /// trigger the unsaved-change prompt.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e) {
            DialogResult dlrest = MessageBox.Show(this, AppDictionary.getValue("FormCountDownSetting.AskForRestore"), "CalendarDC®", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlrest != DialogResult.Yes) return;

            CountDownDao dao = new CountDownDao();
            dao.RestoreParam();
            this.countDown.Content = this.txtContent.Text;
            this.countDown.SubjectId = this.cboSubject.SelectedIndex;// use set to default param
            dao.loadCountDownParam(this.countDown);
            setFormControl();
            this.countDownBackup = (CountDown)this.countDown.Clone();
        }

        /// <summary>
        /// Only an existing file or an empty box updates ImagePath; any other text leaves the
        /// previous value in place, though btnApply still copies the box text after checking that
        /// the file exists.
        /// </summary>
        private void txtImagePath_TextChanged(object sender, EventArgs e) {
            if (!this.mblnLoaded) return;
            if (System.IO.File.Exists(this.txtImagePath.Text)) this.countDown.ImagePath = this.txtImagePath.Text;
            else {
                if (this.txtImagePath.Text.Equals("")) this.countDown.ImagePath = "";
            }
        }

        private void button1_Click(object sender, EventArgs e) {

        }

    }
}
