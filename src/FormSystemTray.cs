/*
 * Runs the application's system-tray presence: an invisible form owns a NotifyIcon whose context
 * menu opens the app's other windows, steps the day and month calendars, toggles the countdown
 * window and screen movability, and lists notes. Single-instance windows are guarded by MainApp
 * boolean flags that are set just before each form is shown. Load applies saved INI settings and
 * localizes menu text through AppDictionary. Each mouse click on the tray icon then refreshes the
 * items whose state can change: the countdown label, the wallpaper item, the utility item and the
 * note list. Calendar navigation is delegated to the forms held in WindowMain.Program and does
 * nothing while those forms are null.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using DesktopCalendar.bean;
using DesktopCalendar.form;

namespace DesktopCalendar
{
    /// <summary>
    /// Summary description for FormSystemTray.
    /// </summary>
    public class FormSystemTray : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container that owns the context menu and the tray icon; Dispose releases it together
        /// with them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ContextMenuStrip mnuAppMain;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ToolStripMenuItem mnuProperties;
        private System.Windows.Forms.ToolStripMenuItem mnuQuery;
        private System.Windows.Forms.ToolStripMenuItem mnuSchedule;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.ToolStripMenuItem mnuWeather;
        private System.Windows.Forms.ToolStripMenuItem mnuEventDays;
        private System.Windows.Forms.ToolStripMenuItem mnuChangeDate;
        private System.Windows.Forms.ToolStripMenuItem mnuNextDate;
        private System.Windows.Forms.ToolStripMenuItem mnuLastDate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuNextMonth;
        private System.Windows.Forms.ToolStripMenuItem mnuLastMonth;
        private System.Windows.Forms.ToolStripMenuItem mnuCurDate;
        private System.Windows.Forms.ToolStripMenuItem mnuCurMonth;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mnuMovable;
        private ToolStripSeparator toolStripSeparator3;

        /// <summary>
        /// Starts as "en" and is replaced during Load by the Language/Application INI value.
        /// </summary>
        private String mstrLanguage = "en";
        private System.Windows.Forms.ToolStripMenuItem mnuCountDown;
        private System.Windows.Forms.ToolStripMenuItem mnuYearCal;
        public System.Windows.Forms.ToolStripMenuItem mnuCountdownShow;
        private System.Windows.Forms.ToolStripMenuItem mnuCountDownSetting;
        private System.Windows.Forms.ToolStripSeparator mnuNextImgSeparator;
        private System.Windows.Forms.ToolStripMenuItem mnuNextImage;
        private System.Windows.Forms.ToolStripMenuItem mnuNote;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem mnuNoteList;
        private ToolStripMenuItem testYQLToolStripMenuItem;

        public FormSystemTray()
        {
            InitializeComponent();
        }       

        /// <summary>
        /// Closes the form and disposes the tray icon so it leaves the notification area, then ends
        /// the whole process with exit code 1; the other open windows are not closed one by one.
        /// </summary>
        private void mnuClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
            notifyIcon.Dispose();
            Environment.Exit(1);
        }                

        /// <summary>
        /// The MainApp flag is set before the form is shown and is not cleared here, so further
        /// clicks do nothing until other code resets it; the same guard pattern is used by the
        /// schedule, utility, event-days and weather handlers below.
        /// </summary>
        private void mnuProperties_Click(object sender, EventArgs e)
        {
            if (MainApp.gblnProperties) return;

            MainApp.gblnProperties = true;
            FormProperties frmProperties = new FormProperties();
            frmProperties.Show();
        }

        public void mnuSchedule_Click(object sender, EventArgs e)
        {
            if (MainApp.gblnEventList) return;

            MainApp.gblnEventList = true;
            FormEventList frmEventList = new FormEventList();
            frmEventList.Show();
        }

        private void mnuQuery_Click(object sender, EventArgs e)
        {            
            if (MainApp.gblnUtility)
                return;
            
            MainApp.gblnUtility = true;
            FormUtility frmUtility = new FormUtility();
            frmUtility.Show();
        }

        private void mnuEventDays_Click(object sender, EventArgs e)
        {
            if (MainApp.gblnEventDays) return;

            MainApp.gblnEventDays = true;
            // The history window receives the shared MainApp.gHisEventList rather than loading its
            // own data.
            FormEventHisList frmEventHisList = new FormEventHisList(MainApp.gHisEventList);
            frmEventHisList.Show();
        }

        public void mnuWeather_Click(object sender, EventArgs e)
        {
            if (MainApp.gblnWeatherForcast) return;

            MainApp.gblnWeatherForcast = true;
            FormWeatherForcast frmWeatherForcast = new FormWeatherForcast();
            frmWeatherForcast.Show();
        }

        /// <summary>
        /// Forwards to the day calendar's own next/previous/today handlers with null arguments; if
        /// that form has not been created the click is ignored.
        /// </summary>
        private void mnuNextDate_Click(object sender, EventArgs e)
        {
            if (WindowMain.Program.frmCalDay != null)
                WindowMain.Program.frmCalDay.lblNext_Click(null, null);
        }

        private void mnuLastDate_Click(object sender, EventArgs e)
        {
            if (WindowMain.Program.frmCalDay != null)
                WindowMain.Program.frmCalDay.lblPrevious_Click(null, null);
        }

        private void mnuCurDate_Click(object sender, EventArgs e)
        {
            if (WindowMain.Program.frmCalDay != null)
                WindowMain.Program.frmCalDay.initCalendar(DateTime.Today);
        }

        /// <summary>
        /// Same forwarding as the day items, but aimed at the month calendar in frmMain.
        /// </summary>
        private void mnuNextMonth_Click(object sender, EventArgs e)
        {
            if (WindowMain.Program.frmMain != null)
                WindowMain.Program.frmMain.lblNext_Click(null, null);
        }

        private void mnuLastMonth_Click(object sender, EventArgs e)
        {
            if (WindowMain.Program.frmMain != null)
                WindowMain.Program.frmMain.lblPrevious_Click(null, null);
        }

        private void mnuCurMonth_Click(object sender, EventArgs e)
        {
            if (WindowMain.Program.frmMain != null)
                WindowMain.Program.frmMain.initCalendar(DateTime.Today);
        }

        /// <summary>
        /// Startup order matters: the debug item is hidden, the menu is matched to the calendar
        /// forms, movability is restored and applied, and only then are the texts localized,
        /// replacing the designer's built-in captions.
        /// </summary>
        private void FormSystemTray_Load(object sender, EventArgs e)
        {
            testYQLToolStripMenuItem.Visible = false;
            notifyIcon.Text = "CalendarDC®";
            viewMenuForCalendar();
            String strMovable = AppUtil.getIniValue("Display", "Movable");
            this.mnuMovable.Checked = strMovable.Equals("1") ? true : false;
            // Called directly, so CheckOnClick does not toggle anything; the handler just applies
            // the value read from the INI to all screens and writes it back. For example, a stored
            // "0" leaves the item unchecked and makes the screens non-movable.
            this.mnuMovable_Click(null, null);
            updateLanguage();            
            this.mstrLanguage = AppUtil.getIniValue("Language", "Application");

        }

        /// <summary>
        /// Every caption is looked up by the key "FormSystemTray." plus the field name. The
        /// countdown caption set here is overwritten on each tray click to match the countdown
        /// state.
        /// </summary>
        public void updateLanguage()
        {
            ////Menu context
            mnuProperties.Text = AppDictionary.getValue("FormSystemTray.mnuProperties");
            mnuQuery.Text = AppDictionary.getValue("FormSystemTray.mnuQuery");
            mnuYearCal.Text = AppDictionary.getValue("FormSystemTray.mnuYearCal");
            mnuCountDown.Text = AppDictionary.getValue("FormSystemTray.mnuCountDown");
            mnuCountdownShow.Text = AppDictionary.getValue("FormSystemTray.mnuCountdownShow");
            mnuCountDownSetting.Text = AppDictionary.getValue("FormSystemTray.mnuCountDownSetting");
            mnuMovable.Text = AppDictionary.getValue("FormSystemTray.mnuMovable");
            mnuNextImage.Text = AppDictionary.getValue("FormSystemTray.mnuNextImage");
            mnuNoteList.Text = AppDictionary.getValue("FormSystemTray.mnuNoteList");
            mnuNote.Text = AppDictionary.getValue("FormSystemTray.mnuNote");
            mnuChangeDate.Text = AppDictionary.getValue("FormSystemTray.mnuChangeDate");
            mnuNextDate.Text = AppDictionary.getValue("FormSystemTray.mnuNextDate");
            mnuLastDate.Text = AppDictionary.getValue("FormSystemTray.mnuLastDate");
            mnuCurDate.Text = AppDictionary.getValue("FormSystemTray.mnuCurDate");
            mnuNextMonth.Text = AppDictionary.getValue("FormSystemTray.mnuNextMonth");
            mnuLastMonth.Text = AppDictionary.getValue("FormSystemTray.mnuLastMonth");
            mnuCurMonth.Text = AppDictionary.getValue("FormSystemTray.mnuCurMonth");
            mnuSchedule.Text = AppDictionary.getValue("FormSystemTray.mnuSchedule");
            mnuEventDays.Text = AppDictionary.getValue("FormSystemTray.mnuEventDays");
            mnuWeather.Text = AppDictionary.getValue("FormSystemTray.mnuWeather");
            mnuClose.Text = AppDictionary.getValue("FormSystemTray.mnuClose");
            
        }

        /// <summary>
        /// Day items follow the visibility of frmCalDay and month items follow frmMain; when either
        /// form is null, its items keep whatever visibility they already had.
        /// </summary>
        public void viewMenuForCalendar()
        {
            if (WindowMain.Program.frmMain != null)
            {
                mnuNextMonth.Visible = WindowMain.Program.frmMain.Visible;
                mnuLastMonth.Visible = WindowMain.Program.frmMain.Visible;
                mnuCurMonth.Visible = WindowMain.Program.frmMain.Visible;
            }

            if (WindowMain.Program.frmCalDay != null)
            {
                mnuLastDate.Visible = WindowMain.Program.frmCalDay.Visible;
                mnuNextDate.Visible = WindowMain.Program.frmCalDay.Visible;
                mnuCurDate.Visible = WindowMain.Program.frmCalDay.Visible;
            }
        }

        /// <summary>
        /// Because mnuMovable has CheckOnClick, a real click has already flipped Checked before
        /// this runs, so the handler acts on the new state. The if/else keeps CheckState aligned
        /// with Checked, and the result is applied to every screen and saved as "1" or "0".
        /// </summary>
        private void mnuMovable_Click(object sender, EventArgs e)
        {
            if (mnuMovable.Checked)
            {
                this.mnuMovable.CheckState = CheckState.Checked;
            }
            else
            {
                this.mnuMovable.CheckState = CheckState.Unchecked;
            }

            AppUtil.setAllScreenMovable(mnuMovable.Checked);
            AppUtil.setIniValue("Display", "Movable", mnuMovable.Checked ? "1" : "0");
        }

        /// <summary>
        /// Shows the form only when it is not already visible, so an open form is not shown a
        /// second time.
        /// </summary>
        private void showForm(Form frm)
        {
            if (frm.Visible) return;

            frm.Show();
        }

        /// <summary>
        /// Not guarded by a flag, so each click opens another year-calendar window.
        /// </summary>
        private void mnuYearCal_Click(object sender, EventArgs e)
        {            
            DesktopCalendar.FormYearCal frm = new DesktopCalendar.FormYearCal();
            frm.Show();
        }

        /// <summary>
        /// Works as a toggle. If the flag is set and a live countdown form exists, that form is
        /// disposed, the reference is cleared, "0" is saved and the method returns. Otherwise a
        /// form is created when missing or disposed, shown owned by frmHost, flagged and saved as
        /// "1". Example: flag true but form already disposed makes the first branch fall through,
        /// and the countdown reopens.
        /// </summary>
        public void mnuCountdownShow_Click(object sender, EventArgs e)
        {
            try
            {
                if (MainApp.gblnCountDown)
                {
                    if (WindowMain.Program.frmCountDown != null)
                    {
                        if (!WindowMain.Program.frmCountDown.IsDisposed)
                        {
                            MainApp.gblnCountDown = false;
                            WindowMain.Program.frmCountDown.Dispose();
                            WindowMain.Program.frmCountDown = null;
                            AppUtil.setIniValue("Display", "CountDown", "0");
                            return;
                        }   
                    }
                }

                if ((WindowMain.Program.frmCountDown == null) || (WindowMain.Program.frmCountDown.IsDisposed))
                {
                    WindowMain.Program.frmCountDown = new FormCountDown();
                }

                WindowMain.Program.frmCountDown.Moveable = true;
                WindowMain.Program.frmCountDown.Show(WindowMain.Program.frmHost);
                MainApp.gblnCountDown = true;
                AppUtil.setIniValue("Display", "CountDown", "1");

                String strDesk = AppUtil.getIniValue("CalendarType", "Type");
                // The calendar type is stored as a number in text form, so the constant is
                // converted to a string before comparing; only that type pushes the forms to the
                // bottom of the z-order.
                if (strDesk.Equals(Convert.ToString(MainApp.CAL_ALWAYS_SCREEN))) FormUtil.setFormBottomMost();
            }
            catch (System.Exception ex)
            {
                // Any failure is reported with the full exception text rather than only its
                // message.
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "CalendarDC®", System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

        private void mnuCountDownSetting_Click(object sender, EventArgs e)
        {
            FormCountDownSetting.ShowForm();
        }

        /// <summary>
        /// Runs on each mouse click on the tray icon, so the menu reflects current settings and
        /// data each time it is opened.
        /// </summary>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {   
            if (MainApp.gblnCountDown)
            {
                mnuCountdownShow.Text = AppDictionary.getValue("FormSystemTray.mnuCountdownInvisible"); 
            }
            else
            {
                mnuCountdownShow.Text = AppDictionary.getValue("FormSystemTray.mnuCountdownShow");
            }

            // Change wallpaper menu
            String strChange = AppUtil.getIniValue("Advance", "ChangeScreen");
            if (strChange.Equals("1"))
            {
                mnuNextImage.Visible = true;
                mnuNextImgSeparator.Visible = true;
            }
            else
            {
                mnuNextImage.Visible = false;
                mnuNextImgSeparator.Visible = false;
            }

            // Utility Menu hidden in Downloadable version
            string strLanguage = AppUtil.getIniValue("Language", "application");
            // The utility item is shown only when the language setting is exactly "vi" or "cn".
            if ((strLanguage.Equals("vi")) || (strLanguage.Equals("cn")))
            {
                mnuQuery.Visible = true;
            }
            else
            {
                mnuQuery.Visible = false;
            }


            // Show Note List menu
            try
            {
                ArrayList nNoteAL = null;
                // Prefers the open note-list form's in-memory list and reads the database only
                // when that form does not exist.
                if (WindowMain.Program.frmNoteList != null)
                {
                    nNoteAL = WindowMain.Program.frmNoteList.getNoteList();
                }
                else
                {
                    db.NoteDao nd = new db.NoteDao();
                    nNoteAL = nd.getNotes();
                }

                // Old dynamic items are cleared in both branches, so repeated clicks never stack
                // duplicates.
                if (nNoteAL.Count == 0)
                {
                    //no items added yet, hidden menu 
                    this.mnuNoteList.DropDownItems.Clear();
                    this.mnuNoteList.Visible = false;                    
                }
                else
                {
                    this.mnuNoteList.DropDownItems.Clear();
                    this.mnuNoteList.Visible = true;
                    int cnt = 0;
                    for (int i = 0; i < nNoteAL.Count; i++)
                    {
                        Note sNote = (Note)nNoteAL[i];
                        // Notes with status "0" or blank content are skipped, and a skipped note
                        // adds no separator.
                        if ((sNote.Status.Equals("0")) || (sNote.Content.Trim().Equals("")))
                        {
                            // Not Show
                            continue;
                        }
                        ToolStripMenuItem mnuNoteItem = new ToolStripMenuItem();
                        // The note ID is boxed into Tag; mnuNoteItem_Click casts it straight back
                        // to int.
                        mnuNoteItem.Tag = sNote.ID;
                        mnuNoteItem.Size = new System.Drawing.Size(10, 22);
                        mnuNoteItem.Click += new EventHandler(mnuNoteItem_Click);
                        string label = sNote.Content;
                        //line 1
                        string[] lines = label.Split('\n');
                        // Only the first line of the content is used, shortened by
                        // getStringEllipsis with a limit of 40.
                        mnuNoteItem.Text = StringUtil.getStringEllipsis(lines[0], 40);
                        this.mnuNoteList.DropDownItems.Add(mnuNoteItem);
                        // Add Seperator
                        if (i < (nNoteAL.Count - 1))
                        {
                            //seperator bar to divide sep notes
                            ToolStripSeparator toolStrip = new ToolStripSeparator();
                            this.mnuNoteList.DropDownItems.Add(toolStrip);
                        }
                        cnt++;
                    }
                    // Skipped notes at the end leave a separator after the last item.
                    if (this.mnuNoteList.DropDownItems.Count > 0 && this.mnuNoteList.DropDownItems[this.mnuNoteList.DropDownItems.Count - 1] is ToolStripSeparator)
                    {
                        this.mnuNoteList.DropDownItems.RemoveAt(this.mnuNoteList.DropDownItems.Count - 1);
                    }
                }
            }
            catch (Exception ee)
            {
            }
        }

        /// <summary>
        /// The unboxing cast succeeds only if the ID was stored as an int. The click is delegated
        /// to the note-list form, and any exception, such as that form being null, is ignored.
        /// </summary>
        private void mnuNoteItem_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem lItem = (ToolStripMenuItem)sender;
                int noteID = (int)lItem.Tag;
                WindowMain.Program.frmNoteList.clickNote(noteID);                
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Asks the host form to load the next wallpaper and shows only the exception message on
        /// failure.
        /// </summary>
        private void mnuNextImage_Click(object sender, EventArgs e)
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
        /// Passes null to makeNewNote; any exception is ignored, so a failed note creation shows
        /// nothing.
        /// </summary>
        private void mnuNote_Click(object sender, EventArgs e)
        {
            // Add new note
            try
            {
                FormNote.makeNewNote(null);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens the encrypting tool. Load hides this item, and nothing in this class shows it
        /// again.
        /// </summary>
        private void testYQLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormEncryptingTool frmEncryptingTool = new FormEncryptingTool();
            frmEncryptingTool.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tray menu and attaches it to the NotifyIcon. The form itself stays unseen
        /// through zero opacity, the minimized state and no taskbar entry, so the tray icon is the
        /// only visible part.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSystemTray));
            this.mnuAppMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuYearCal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCountDown = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCountdownShow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCountDownSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMovable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNextImgSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNextImage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNoteList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNote = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuChangeDate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNextDate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLastDate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurDate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNextMonth = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLastMonth = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurMonth = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEventDays = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWeather = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.testYQLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.mnuAppMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuAppMain
            // 
            this.mnuAppMain.Font = new System.Drawing.Font("Tahoma", 8.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuAppMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProperties,
            this.mnuQuery,
            this.mnuYearCal,
            this.mnuCountDown,
            this.toolStripSeparator4,
            this.mnuMovable,
            this.mnuNextImgSeparator,
            this.mnuNextImage,
            this.toolStripSeparator3,
            this.mnuNoteList,
            this.mnuNote,
            this.toolStripSeparator5,
            this.mnuChangeDate,
            this.mnuSchedule,
            this.mnuEventDays,
            this.mnuWeather,
            this.toolStripSeparator1,
            this.mnuClose,
            this.testYQLToolStripMenuItem});
            this.mnuAppMain.Name = "contextMenuStrip1";
            this.mnuAppMain.Size = new System.Drawing.Size(180, 364);
            // 
            // mnuProperties
            // 
            this.mnuProperties.Name = "mnuProperties";
            this.mnuProperties.Size = new System.Drawing.Size(179, 22);
            this.mnuProperties.Text = "Thuộc tính";
            this.mnuProperties.Click += new System.EventHandler(this.mnuProperties_Click);
            // 
            // mnuQuery
            // 
            this.mnuQuery.Name = "mnuQuery";
            this.mnuQuery.Size = new System.Drawing.Size(179, 22);
            this.mnuQuery.Text = "Tiện ích";
            this.mnuQuery.Click += new System.EventHandler(this.mnuQuery_Click);
            // 
            // mnuYearCal
            // 
            this.mnuYearCal.Name = "mnuYearCal";
            this.mnuYearCal.Size = new System.Drawing.Size(179, 22);
            this.mnuYearCal.Text = "Xem lịch năm";
            this.mnuYearCal.Click += new System.EventHandler(this.mnuYearCal_Click);
            // 
            // mnuCountDown
            // 
            this.mnuCountDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCountdownShow,
            this.mnuCountDownSetting});
            this.mnuCountDown.Name = "mnuCountDown";
            this.mnuCountDown.Size = new System.Drawing.Size(179, 22);
            this.mnuCountDown.Text = "Đếm ngược";
            // 
            // mnuCountdownShow
            // 
            this.mnuCountdownShow.Name = "mnuCountdownShow";
            this.mnuCountdownShow.Size = new System.Drawing.Size(124, 22);
            this.mnuCountdownShow.Text = "Hiển thị";
            this.mnuCountdownShow.Click += new System.EventHandler(this.mnuCountdownShow_Click);
            // 
            // mnuCountDownSetting
            // 
            this.mnuCountDownSetting.Name = "mnuCountDownSetting";
            this.mnuCountDownSetting.Size = new System.Drawing.Size(124, 22);
            this.mnuCountDownSetting.Text = "Thuộc tính";
            this.mnuCountDownSetting.Click += new System.EventHandler(this.mnuCountDownSetting_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(176, 6);
            // 
            // mnuMovable
            // 
            this.mnuMovable.Checked = true;
            this.mnuMovable.CheckOnClick = true;
            this.mnuMovable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuMovable.Name = "mnuMovable";
            this.mnuMovable.Size = new System.Drawing.Size(179, 22);
            this.mnuMovable.Text = "Di chuyển được";
            this.mnuMovable.Click += new System.EventHandler(this.mnuMovable_Click);
            // 
            // mnuNextImgSeparator
            // 
            this.mnuNextImgSeparator.Name = "mnuNextImgSeparator";
            this.mnuNextImgSeparator.Size = new System.Drawing.Size(176, 6);
            // 
            // mnuNextImage
            // 
            this.mnuNextImage.Name = "mnuNextImage";
            this.mnuNextImage.Size = new System.Drawing.Size(179, 22);
            this.mnuNextImage.Text = "Lấy ảnh nền tiếp theo";
            this.mnuNextImage.Click += new System.EventHandler(this.mnuNextImage_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(176, 6);
            // 
            // mnuNoteList
            // 
            this.mnuNoteList.Name = "mnuNoteList";
            this.mnuNoteList.Size = new System.Drawing.Size(179, 22);
            this.mnuNoteList.Text = "Danh sách ghi chú";
            // 
            // mnuNote
            // 
            this.mnuNote.Name = "mnuNote";
            this.mnuNote.Size = new System.Drawing.Size(179, 22);
            this.mnuNote.Text = "Ghi chú";
            this.mnuNote.Click += new System.EventHandler(this.mnuNote_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(176, 6);
            // 
            // mnuChangeDate
            // 
            this.mnuChangeDate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNextDate,
            this.mnuLastDate,
            this.mnuCurDate,
            this.toolStripSeparator2,
            this.mnuNextMonth,
            this.mnuLastMonth,
            this.mnuCurMonth});
            this.mnuChangeDate.Name = "mnuChangeDate";
            this.mnuChangeDate.Size = new System.Drawing.Size(179, 22);
            this.mnuChangeDate.Text = "Chuyển ngày";
            // 
            // mnuNextDate
            // 
            this.mnuNextDate.Name = "mnuNextDate";
            this.mnuNextDate.Size = new System.Drawing.Size(142, 22);
            this.mnuNextDate.Text = "Ngày kế tiếp";
            this.mnuNextDate.Click += new System.EventHandler(this.mnuNextDate_Click);
            // 
            // mnuLastDate
            // 
            this.mnuLastDate.Name = "mnuLastDate";
            this.mnuLastDate.Size = new System.Drawing.Size(142, 22);
            this.mnuLastDate.Text = "Ngày trước";
            this.mnuLastDate.Click += new System.EventHandler(this.mnuLastDate_Click);
            // 
            // mnuCurDate
            // 
            this.mnuCurDate.Name = "mnuCurDate";
            this.mnuCurDate.Size = new System.Drawing.Size(142, 22);
            this.mnuCurDate.Text = "Ngày hiện tại";
            this.mnuCurDate.Click += new System.EventHandler(this.mnuCurDate_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(139, 6);
            // 
            // mnuNextMonth
            // 
            this.mnuNextMonth.Name = "mnuNextMonth";
            this.mnuNextMonth.Size = new System.Drawing.Size(142, 22);
            this.mnuNextMonth.Text = "Tháng sau";
            this.mnuNextMonth.Click += new System.EventHandler(this.mnuNextMonth_Click);
            // 
            // mnuLastMonth
            // 
            this.mnuLastMonth.Name = "mnuLastMonth";
            this.mnuLastMonth.Size = new System.Drawing.Size(142, 22);
            this.mnuLastMonth.Text = "Tháng trước";
            this.mnuLastMonth.Click += new System.EventHandler(this.mnuLastMonth_Click);
            // 
            // mnuCurMonth
            // 
            this.mnuCurMonth.Name = "mnuCurMonth";
            this.mnuCurMonth.Size = new System.Drawing.Size(142, 22);
            this.mnuCurMonth.Text = "Tháng hiện tại";
            this.mnuCurMonth.Click += new System.EventHandler(this.mnuCurMonth_Click);
            // 
            // mnuSchedule
            // 
            this.mnuSchedule.Name = "mnuSchedule";
            this.mnuSchedule.Size = new System.Drawing.Size(179, 22);
            this.mnuSchedule.Text = "Đặt lịch sự kiện";
            this.mnuSchedule.Click += new System.EventHandler(this.mnuSchedule_Click);
            // 
            // mnuEventDays
            // 
            this.mnuEventDays.Name = "mnuEventDays";
            this.mnuEventDays.Size = new System.Drawing.Size(179, 22);
            this.mnuEventDays.Text = "Các ngày lễ, kỷ niệm";
            this.mnuEventDays.Click += new System.EventHandler(this.mnuEventDays_Click);
            // 
            // mnuWeather
            // 
            this.mnuWeather.Name = "mnuWeather";
            this.mnuWeather.Size = new System.Drawing.Size(179, 22);
            this.mnuWeather.Text = "Xem thời tiết";
            this.mnuWeather.Click += new System.EventHandler(this.mnuWeather_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(176, 6);
            // 
            // mnuClose
            // 
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new System.Drawing.Size(179, 22);
            this.mnuClose.Text = "Thoát";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // testYQLToolStripMenuItem
            // 
            this.testYQLToolStripMenuItem.Name = "testYQLToolStripMenuItem";
            this.testYQLToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.testYQLToolStripMenuItem.Text = "Test YQL";
            this.testYQLToolStripMenuItem.Visible = true;
            this.testYQLToolStripMenuItem.Click += new System.EventHandler(this.testYQLToolStripMenuItem_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.mnuAppMain;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "CalendarDC";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            // 
            // FormSystemTray
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(225, 83);
            this.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormSystemTray";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.Text = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.FormSystemTray_Load);
            this.mnuAppMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
