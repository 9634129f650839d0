/*
 * A settings panel for general options: the constructor reads the current state from the INI file
 * through AppUtil, from the parameter table through ApParamDao, from the Windows Run registry key
 * and from whether the app's windows are visible. It then fills the checkboxes and fields from
 * that state. A caller can ask checkValid whether the entries are acceptable and then call update,
 * which shows or hides the windows held in WindowMain.Program and writes every choice back. update
 * saves its settings one after another and can return early, so settings later in the method may
 * stay unsaved.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DesktopCalendar.db;
using Microsoft.Win32;
using System.IO;

namespace DesktopCalendar
{
    public partial class PanelGeneral : UserControl
    {
        /// <summary>
        /// updateLanguage runs before any state is loaded because it also sets chkPopup.Checked
        /// from MainApp.gblnPopupCalendar. The group boxes are then lined up on panelStart's left
        /// edge, since the designer places them at different x offsets (6, 2, 4 and 6).
        /// </summary>
        public PanelGeneral()
        {
            InitializeComponent();
            updateLanguage();
            panelLayout.Left = panelStart.Left;
            panelWallpaper.Left = panelStart.Left;
            panelAnnouncement.Left = panelStart.Left;

            ApParamDao dao = new ApParamDao();
            this.txtImagePath.Text = dao.getParam("Advance", "ImagePath");
            if (AppUtil.getIniValue("Advance", "ChangeScreen") == "1")
            {
                chkChangeWallpaper.Checked = true;
            }
            try
            {
                // Convert.ToInt16 throws on a missing or non-numeric value, and the NumericUpDown
                // throws if the value is outside its default 0–100 range. In either case, for
                // example a stored "150", the catch sets 30.
                nudDuration.Value = Convert.ToInt16(AppUtil.getIniValue("Advance", "Time"));
            }
            catch (Exception)
            {
                nudDuration.Value = 30;
            }


            RegistryKey rk;
            // Administrators are checked against the machine-wide Run key and other users against
            // their own. In both cases the box is ticked only when a "CalendarDC" value exists
            // there.
            if (AppUtil.IsUserAdministrator())
            {
                rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (rk.GetValue("CalendarDC") == null)
                {
                    chkStartUp.Checked = false;
                }
                else
                {
                    chkStartUp.Checked = true;
                }
            }
            else
            {
                rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (rk.GetValue("CalendarDC") == null)
                {
                    chkStartUp.Checked = false;
                }
                else
                {
                    chkStartUp.Checked = true;
                }
            }
            rk.Close();

            // These boxes show whether each window is actually visible now, not what the INI says.
            // A window that has not been created counts as hidden.
            if (WindowMain.Program.frmMain != null && WindowMain.Program.frmMain.Visible)
            {
                chkCalBlock.Checked = true;
            }
            else
            {
                chkCalBlock.Checked = false;
            }

            if (WindowMain.Program.frmWeather != null && WindowMain.Program.frmWeather.Visible)
            {
                chkWeather.Checked = true;
            }
            else
            {
                chkWeather.Checked = false;
            }

            if (WindowMain.Program.frmCalDay != null && WindowMain.Program.frmCalDay.Visible)
            {
                chkCalDay.Checked = true;
            }
            else
            {
                chkCalDay.Checked = false;
            }

            if (WindowMain.Program.frmEventScreen != null && WindowMain.Program.frmEventScreen.Visible)
            {
                chkEvent.Checked = true;
            }
            else
            {
                chkEvent.Checked = false;
            }

            if (WindowMain.Program.frmNoteList != null && WindowMain.Program.frmNoteList.Visible)
            {
                chkNotes.Checked = true;
            }
            else
            {
                chkNotes.Checked = false;
            }
            // Only the exact string "1" ticks the box; any other stored value leaves it unticked.
            string alert = AppUtil.getIniValue("Advance", "SoundAlert");
            chkSoundAlertEvent.Checked = alert.Equals("1") ? true : false;
            // This is called directly because setting Checked earlier fires CheckedChanged only
            // when the value changes. If the box stays unchecked no event fires, and the wallpaper
            // inputs would stay enabled.
            chkChangeWallpaper_CheckedChanged(null, null);
            string checkNewVer = AppUtil.getIniValue("Advance", "CheckNewVersion");
            chkCheckUpdate.Checked = checkNewVer.Equals("1") ? true : false;
        }

        /// <summary>
        /// Fills every caption from AppDictionary. The popup-calendar option is shown only when the
        /// INI language is "vi"; for other languages it is hidden and forced unchecked.
        /// </summary>
        public void updateLanguage()
        {
            this.chkChangeWallpaper.Text = AppDictionary.getValue("Properties.General.AllowChangeWallpaper");
            this.panelStart.Text = AppDictionary.getValue("Properties.General.StartUp");
            this.panelLayout.Text = AppDictionary.getValue("Properties.General.Layout");
            this.panelAnnouncement.Text = AppDictionary.getValue("Properties.General.Annoucement");
            this.panelWallpaper.Text = AppDictionary.getValue("Properties.General.Wallpaper");

            this.lblPath.Text = AppDictionary.getValue("Properties.General.ImagePath");
            this.lblDuration.Text = AppDictionary.getValue("Properties.General.DurationTime");
            this.lblUnit.Text = AppDictionary.getValue("Properties.General.DurationUnit");
            this.btnNextImage.Text = AppDictionary.getValue("Properties.General.NextImage");


            chkStartUp.Text = AppDictionary.getValue("Properties.General.StartUp.RunAtWindows");
            chkCheckUpdate.Text = AppDictionary.getValue("Properties.General.StartUp.CheckNewVersion");

            chkCalBlock.Text = AppDictionary.getValue("Properties.General.Layout.CalMonth");
            chkCalDay.Text = AppDictionary.getValue("Properties.General.Layout.CalDay");
            chkWeather.Text = AppDictionary.getValue("Properties.General.Layout.CalWeather");
            chkEvent.Text = AppDictionary.getValue("Properties.General.Layout.Event");
            chkNotes.Text = AppDictionary.getValue("Properties.General.Layout.Notes");
            chkPopup.Text = AppDictionary.getValue("Properties.General.Layout.PopupCalendar");


            chkSoundAlertEvent.Text = AppDictionary.getValue("Properties.General.chkSoundAlertEvent");

            string language = AppUtil.getIniValue("Language", "application");
            if (language.Equals("vi"))
            {
                chkPopup.Visible = true;
                chkPopup.Checked = MainApp.gblnPopupCalendar;
            }
            else
            {
                chkPopup.Visible = false;
                chkPopup.Checked = false;
            }
        }

        /// <summary>
        /// Wired to Load in the designer but empty; all setup happens in the constructor.
        /// </summary>
        private void PanelGeneral_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reports only the checkbox state. Nothing in this class writes the Run registry key.
        /// </summary>
        public bool getStartWithWindows()
        {
            return chkStartUp.Checked;
        }

        /// <summary>
        /// Stretches all four group boxes to the panel width minus the left offset and a 10-pixel
        /// margin, e.g. 539 − 6 − 10 = 523.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            
            panelStart.Width = this.Width - panelStart.Left - 10;
            panelLayout.Width = panelStart.Width;
            panelAnnouncement.Width = panelStart.Width;
            panelWallpaper.Width = panelStart.Width;
        }
        /// <summary>
        /// At least one of the month or day calendars must stay selected. The folder is checked
        /// only when wallpaper changing is on and the path is non-empty, so an empty path passes.
        /// </summary>
        public bool checkValid()
        {
            if (!chkCalBlock.Checked && !chkCalDay.Checked)
            {
                MessageBox.Show(this, AppDictionary.getValue("checkCalDisplay"), "CalendarDC®");
                return false;
            }

            if (chkChangeWallpaper.Checked && !this.txtImagePath.Text.Equals(""))
            {
                if (!Directory.Exists(this.txtImagePath.Text))
                {
                    MessageBox.Show(this, AppDictionary.getValue("checkFolderExist").Replace("%folder%", txtImagePath.Text), "CalendarDC®");
                    txtImagePath.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// For each window the stored INI flag is compared with the checkbox, and visibility
        /// changes only when they differ; the checkbox value is then written back. For example,
        /// stored "0" with the box ticked shows and refreshes the window and writes "1". Stored "1"
        /// with the box ticked makes no visibility call even if the window was hidden some other
        /// way.
        /// </summary>
        public void update()
        {
            string showHide = AppUtil.getIniValue("Display", "CalendarDay");
            if (chkCalDay.Checked)
            {
                if (showHide != "1")
                {
                    WindowMain.Program.frmCalDay.Visible = true;
                    WindowMain.Program.frmCalDay.Refresh();
                }
                showHide = "1";
            }
            else
            {
                if (showHide != "0")
                {
                    WindowMain.Program.frmCalDay.Visible = false;
                }
                showHide = "0";
            }
            AppUtil.setIniValue("Display", "CalendarDay", showHide);


            showHide = AppUtil.getIniValue("Display", "CalendarMonth");
            if (chkCalBlock.Checked)
            {
                if (showHide != "1")
                {
                    WindowMain.Program.frmMain.Visible = true;
                    WindowMain.Program.frmMain.Refresh();
                }
                showHide = "1";
            }
            else
            {
                if (showHide != "0")
                {
                    WindowMain.Program.frmMain.Visible = false;
                }
                showHide = "0";
            }
            AppUtil.setIniValue("Display", "CalendarMonth", showHide);

            showHide = AppUtil.getIniValue("Display", "Weather");
            if (chkWeather.Checked)
            {
                if (showHide != "1")
                {
                    WindowMain.Program.frmWeather.Visible = true;
                    WindowMain.Program.frmWeather.Refresh();
                }
                showHide = "1";
            }
            else
            {
                if (showHide != "0")
                {
                    WindowMain.Program.frmWeather.Visible = false;
                }
                showHide = "0";
            }
            AppUtil.setIniValue("Display", "Weather", showHide);

            showHide = AppUtil.getIniValue("Display", "Event");
            if (chkEvent.Checked)
            {
                if (showHide != "1")
                {
                    WindowMain.Program.frmEventScreen.Visible = true;
                    WindowMain.Program.frmEventScreen.Refresh();
                }
                showHide = "1";
            }
            else
            {
                // Hiding the event window needs activation. If the registration form is refused,
                // the box is re-ticked and update returns, so the notes, wallpaper, popup, path,
                // duration, sound and update settings are not saved on this call.
                if (!Security.isActivated())
                {
                    if (!AppUtil.showRegForm(this.ParentForm))
                    {
                        chkEvent.Checked = true;
                        return;
                    }
                }
                if (showHide != "0")
                {
                    WindowMain.Program.frmEventScreen.Visible = false;
                }
                showHide = "0";
            }
            AppUtil.setIniValue("Display", "Event", showHide);

            showHide = AppUtil.getIniValue("Display", "NoteList");
            if (chkNotes.Checked)
            {
                if (showHide != "1")
                {
                    WindowMain.Program.frmNoteList.Visible = true;
                    WindowMain.Program.frmNoteList.Refresh();
                }
                showHide = "1";
            }
            else
            {
                // Same activation rule as for events. A refusal here skips everything from the
                // wallpaper flag onward.
                if (!Security.isActivated())
                {
                    if (!AppUtil.showRegForm(this.ParentForm))
                    {
                        chkNotes.Checked = true;
                        return;
                    }
                }
                if (showHide != "0")
                {
                    WindowMain.Program.frmNoteList.Visible = false;
                }
                showHide = "0";
            }
            AppUtil.setIniValue("Display", "NoteList", showHide);

            if (chkChangeWallpaper.Checked)
            {
                AppUtil.setIniValue("Advance", "ChangeScreen", "1");
            }
            else
            {
                AppUtil.setIniValue("Advance", "ChangeScreen", "0");
            }
           
            // With the popup unticked and no activation, the method returns whether or not
            // registration succeeds. The popup flag and all later settings are then left unsaved
            // for this call. They are written only when activated or when the box is ticked.
            if (!chkPopup.Checked)
            {
                if (!Security.isActivated())
                {
                    if (!AppUtil.showRegForm(this.ParentForm, AppDictionary.getValue("Properties.General.popupAlert")))
                    {
                        chkPopup.Checked = true;
                    }
                    return;
                }
            }

                MainApp.gblnPopupCalendar = chkPopup.Checked;
                AppUtil.setIniValue("Display", "PopupCalendar", MainApp.gblnPopupCalendar ? "1" : "0");
            

            // The image folder goes to the database table, matching where the constructor reads
            // it, while the other settings go to the INI file.
            ApParamDao dao = new ApParamDao();
            dao.updateParam("Advance", "ImagePath", txtImagePath.Text);
            // With the default zero decimal places the value is written as a whole number such as
            // "30", which the constructor's ToInt16 can read back.
            AppUtil.setIniValue("Advance", "Time" , Convert.ToString(nudDuration.Value));
            AppUtil.setIniValue("Advance", "SoundAlert", chkSoundAlertEvent.Checked ? "1" : "0");
            AppUtil.setIniValue("Advance", "CheckNewVersion", chkCheckUpdate.Checked ? "1" : "0");
            // The system form is told about the new settings only when it exists.
            if (WindowMain.Program.frmSystem != null)
            {
                WindowMain.Program.frmSystem.viewMenuForCalendar();
            }
        }

        /// <summary>
        /// Lets the user pick an image file but keeps only its folder, by cutting at the last
        /// backslash: C:\Pics\a.jpg becomes C:\Pics. Cancelling leaves the text unchanged, and the
        /// dialog is disposed on both paths.
        /// </summary>
        private void btnPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (Directory.Exists(this.txtImagePath.Text))
            {
                openFileDialog.InitialDirectory = txtImagePath.Text;
            }
            // Two filter entries, .jpg and .gif; index 1 selects .jpg first.
            openFileDialog.Filter = "Image files (*.jpg)|*.jpg|(*.gif)|*.gif";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                openFileDialog.Dispose();
                return;
            }
            string sImageName = openFileDialog.FileName;
            openFileDialog.Dispose();
            sImageName = sImageName.Substring(0, sImageName.LastIndexOf("\\"));
            txtImagePath.Text = sImageName;
        }

        /// <summary>
        /// Enables or disables the path field, browse button, duration and next-image button
        /// together with the wallpaper checkbox.
        /// </summary>
        private void chkChangeWallpaper_CheckedChanged(object sender, EventArgs e)
        {
            this.txtImagePath.Enabled = chkChangeWallpaper.Checked;
            this.btnPath.Enabled = chkChangeWallpaper.Checked;
            this.nudDuration.Enabled = chkChangeWallpaper.Checked;
            this.btnNextImage.Enabled = chkChangeWallpaper.Checked;
        }

        /// <summary>
        /// Any error from changing the wallpaper is shown in a message box rather than escaping the
        /// click handler.
        /// </summary>
        private void btnNextImage_Click(object sender, EventArgs e)
        {
            try
            {
                WindowMain.FormHost.changeDesktopWallpaper();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Wired in the designer but empty; the popup choice takes effect only in update.
        /// </summary>
        private void chkPopup_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
