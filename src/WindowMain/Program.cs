/*
 * Starts the desktop calendar: creates the per-user data, asks for a language on first run, loads
 * the dictionary, display flags and event lists into MainApp, then builds the desktop windows and
 * shows those enabled in the settings. The tray form is then shown off screen, and the
 * CalendarType setting decides whether the host is parented to it, the windows sit at the bottom
 * or they stay on top. The forms are kept in static fields so other code can reach them, and the
 * message loop runs until the host form closes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DesktopCalendar;
using DesktopCalendar.db;

namespace WindowMain
{
    /// <summary>
    /// The start: prepares the per-user data, the language and the lists, creates the desktop
    /// windows and the tray, then runs the message loop on the hidden host form.
    /// </summary>
    static class Program
    {
        public static FormMain frmMain;
        public static FormCalDay frmCalDay;
        public static FormScreenEvent frmEventScreen;
        public static FormNoteList frmNoteList;
        public static FormWeather frmWeather;
        public static FormCountDown frmCountDown;
        public static FormPopup frmPopup;
        public static FormSystemTray frmSystem;
        public static FormHost frmHost;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The data folder and settings are prepared before any getIniValue call below.
            AppUtil.createApplicationData();
            if (AppUtil.getIniValue("Language", "application").Equals(""))
            {
                using (DesktopCalendar.form.FormLanguage frmLanguage = new DesktopCalendar.form.FormLanguage())
                    frmLanguage.ShowDialog();
            }
            string strLanguage = AppUtil.getIniValue("Language", "application");
            // The dictionary is loaded before any form is built, so text looked up while building
            // them is already translated.
            AppDictionary.init(strLanguage);

            // Each flag is true only when its key is exactly "1"; a missing or other value turns
            // it off.
            MainApp.gblnFirstDayIsSun = AppUtil.getIniValue("Display", "FirstDayIsSunday").Equals("1");
            MainApp.gblnDisplayLunar = AppUtil.getIniValue("Display", "DisplayLunar").Equals("1");
            MainApp.gblnShowQuotation = AppUtil.getIniValue("Display", "ShowQuotation").Equals("1");
            MainApp.gblnShowEvent = AppUtil.getIniValue("Display", "ShowHisEvent").Equals("1");
            MainApp.gblnPopupCalendar = AppUtil.getIniValue("Display", "PopupCalendar").Equals("1");

            MainApp.gHisEventList = new EventHisDao().getList(strLanguage);
            MainApp.gEventList = Event.loadAllDateEvent();
            if (MainApp.gEventList == null)
            {
                // An empty list replaces null, so gEventList holds a list even when loading
                // returns none.
                MainApp.gEventList = new ArrayList();
            }

            frmHost = new FormHost();
            frmMain = new FormMain();
            frmCalDay = new FormCalDay();
            frmEventScreen = new FormScreenEvent();
            frmNoteList = new FormNoteList();
            frmWeather = new FormWeather();
            // The second argument names the [Display] key and the third the [Location] prefix for
            // that window.
            showWindow(frmMain, "CalendarMonth", "Main");
            showWindow(frmCalDay, "CalendarDay", "MainBlock");
            showWindow(frmEventScreen, "Event", "ScreenEvent");
            showWindow(frmNoteList, "NoteList", "HostNoteList");
            showWindow(frmWeather, "Weather", "Weather");
            frmMain.setLoaded(true);
            frmCalDay.setLoaded(true);
            frmEventScreen.setLoaded(true);
            frmWeather.setLoaded(true);

            frmSystem = new FormSystemTray();
            // Opacity 0 and Minimized hide it on Windows; without a compositor (X11) it is kept off screen too.
            frmSystem.StartPosition = FormStartPosition.Manual;
            frmSystem.Location = new System.Drawing.Point(-10000, -10000);
            frmSystem.Show();
            // Type "0" makes the host form a child of the tray form, "1" keeps the windows at the
            // bottom and "2" puts every desktop window on top; any other value changes nothing.
            switch (AppUtil.getIniValue("CalendarType", "Type"))
            {
                case "0":
                    Win32.SetParent(frmHost.Handle, frmSystem.Handle);
                    break;
                case "1":
                    FormUtil.setFormBottomMost();
                    break;
                case "2":
                    frmHost.TopMost = true;
                    frmMain.TopMost = true;
                    frmCalDay.TopMost = true;
                    frmEventScreen.TopMost = true;
                    frmNoteList.TopMost = true;
                    frmWeather.TopMost = true;
                    break;
            }
            if (AppUtil.getIniValue("Display", "CountDown").Equals("1"))
            {
                // The countdown is opened through the tray menu handler, with null sender and
                // arguments.
                frmSystem.mnuCountdownShow_Click(null, null);
            }
            AppUtil.SetAllowUnsafeHeaderParsing();
            AppUtil.checkNewVersion();
            // Run shows frmHost and returns when it closes.
            Application.Run(frmHost);
        }

        /// <summary>
        /// Places a desktop window where it was left ([Location] name.Left/name.Top) and shows it
        /// when its [Display] key is "1".
        /// </summary>
        private static void showWindow(Form frm, string display, string location)
        {
            try
            {
                // Convert.ToInt16 throws on empty or non-numeric text and on values outside
                // -32768..32767; the catch then leaves the form at its default start position.
                int x = Convert.ToInt16(AppUtil.getIniValue("Location", location + ".Left"));
                int y = Convert.ToInt16(AppUtil.getIniValue("Location", location + ".Top"));
                frm.StartPosition = FormStartPosition.Manual;
                frm.Location = new System.Drawing.Point(x, y);
            }
            catch (Exception)
            {
            }
            if (AppUtil.getIniValue("Display", display).Equals("1"))
            {
                // The window is made first, so that Load (whose threads Invoke on it) comes after the form knows its thread.
                IntPtr handle = frm.Handle;
                // Passing frmHost makes it the owner, so the window is minimized, restored and
                // closed along with the host.
                frm.Show(frmHost);
            }
        }
    }
}
