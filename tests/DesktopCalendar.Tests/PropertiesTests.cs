/*
 * Drives the settings pages and the calendar windows against a fresh per-user folder made by
 * makeDataFolder, which NoteTests also uses. makeDataFolder points the program's globals
 * (AppUtil.strUserAppPath, MainApp.IniObj) at that folder. The field helper reads private fields
 * by reflection. closedCalendarStopsPolling checks that a closed calendar's polling thread no
 * longer updates it. Global MainApp flags changed by a test are reset in its finally block.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DesktopCalendar.bean;
using DesktopCalendar.db;
using Xunit;

namespace DesktopCalendar.Tests
{
    public class PropertiesTests
    {
        /// <summary>
        /// A fresh per-user folder (config.ini and a database made from the schema beside the
        /// tests) that the program then uses; the caller deletes it.
        /// </summary>
        internal static string makeDataFolder()
        {
            // config.ini and database/dcevent.sql are read from the test output folder.
            string strBase = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "dc-notesprops-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "database"));
            File.Copy(Path.Combine(strBase, "config.ini"), Path.Combine(dir, "config.ini"));
            // SQLite creates dcevent.db on Open, and the whole schema script is then run as one
            // command.
            using (var con = new SQLiteConnection("Data Source=" + Path.Combine(dir, "database", "dcevent.db") + ";Version=3;"))
            {
                con.Open();
                new SQLiteCommand(File.ReadAllText(Path.Combine(strBase, "database", "dcevent.sql")), con).ExecuteNonQuery();
            }
            // From here on, the program reads settings and data from this folder until another
            // test sets these globals again.
            AppUtil.strUserAppPath = dir;
            MainApp.IniObj = new IniFile(Path.Combine(dir, "config.ini"));
            return dir;
        }

        /// <summary>
        /// Searches both instance and static non-public fields; a misspelt name makes GetField
        /// return null and ends in a NullReferenceException.
        /// </summary>
        internal static T field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
        }

        [Fact]
        public void ColourPageApplyWritesColoursThatStringToColor2ReadsBack()
        {
            string dir = makeDataFolder();
            try
            {
                PanelCustomizeCal panel = new PanelCustomizeCal();
                // arrCombo and KEYS run in parallel, so a key's index in KEYS selects its combo
                // box.
                ComboBoxColorCustom[] arrCombo = field<ComboBoxColorCustom[]>(panel, "arrCombo");
                string[] allKeys = field<string[]>(panel, "KEYS");
                string[] keys = { "TitleMonthColor", "Cal_Day.Month", "Event.Content", "Weather.Color" };
                // Transparent is included so that the alpha channel must survive the round trip as
                // well.
                Color[] chosen = { Color.Red, Color.DarkOrange, Color.Transparent, Color.SkyBlue };
                for (int i = 0; i < keys.Length; i++)
                {
                    ComboBoxColorCustom cbo = arrCombo[Array.IndexOf(allKeys, keys[i])];
                    // Items are matched by Color.Name, since each item's Value holds a Color.
                    cbo.SelectedItem = cbo.Items.Cast<ComboBoxItem>().First(item => ((Color)item.Value).Name == chosen[i].Name);
                }
                // Picking the colours alone must mark the page as changed before anything is
                // saved.
                Assert.True(panel.isValueChanged());

                panel.update();

                for (int i = 0; i < keys.Length; i++)
                {
                    // Colours are compared by ToArgb because Color equality also compares names,
                    // and a colour read back from text could carry a different name for the same
                    // ARGB value.
                    Assert.Equal(chosen[i].ToArgb(), AppUtil.stringToColor2(AppUtil.getIniValue("Color", keys[i])).ToArgb());
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// General page's "Next image" steps through every picture of the folder and wraps past the
        /// other files at its end; the month calendar steps on from the month shown (also after
        /// "Current month") and numbers each row with its own week.
        /// </summary>
        [Fact]
        public void NextImageReachesTheLastPictureAndTheMonthCalendarStepsFromWhatItShows()
        {
            string dir = makeDataFolder();
            bool blnOld = MainApp.gblnFirstDayIsSun;
            try
            {
                // The picture folder is built inside the test's data folder, so it is deleted with
                // it.
                string pics = Directory.CreateDirectory(Path.Combine(dir, "pics")).FullName;
                File.WriteAllText(Path.Combine(pics, "notes.txt"), "");
                foreach (string name in new[] { "a.jpg", "b.jpg", "c.jpg" }) File.WriteAllText(Path.Combine(pics, name), "");
                // The listing (in the file system's order) must end with a non-picture: more are added until it does.
                for (int n = 0; !Directory.GetFiles(pics).Last().EndsWith(".txt"); n++) File.WriteAllText(Path.Combine(pics, n + ".txt"), "");
                // The switch is kept in config.ini, while the folder and the current file are kept
                // as parameters in the database.
                AppUtil.setIniValue("Advance", "ChangeScreen", "1");
                ApParamDao dao = new ApParamDao();
                dao.updateParam("Advance", "ImagePath", pics);
                string[] shown = new string[4];
                for (int i = 0; i < shown.Length; i++)
                {
                    // Each call moves to the next picture and records its file name as the
                    // ImageFile parameter.
                    WindowMain.FormHost.changeDesktopWallpaper();
                    shown[i] = dao.getParam("Advance", "ImageFile");
                }
                // The first three calls must show the three pictures once each; sorting makes the
                // check independent of listing order.
                Assert.Equal(new[] { "a.jpg", "b.jpg", "c.jpg" }, shown.Take(3).OrderBy(s => s));
                // The fourth call must skip the trailing .txt files and wrap back to the first
                // picture.
                Assert.Equal(shown[0], shown[3]);

                // Weeks start on Monday, so the week numbers of the rows are fixed.
                MainApp.gblnFirstDayIsSun = false;
                MainApp.gHisEventList = new EventHisDao().getList("en");
                AppUtil.setIniValue("Language", "quotation", "en");
                using (WindowMain.FormMain frm = new WindowMain.FormMain())
                {
                    // "Next" is clicked before and after initCalendar(today); the second click
                    // must step one month from what initCalendar showed, not from where the first
                    // click had moved.
                    frm.lblNext_Click(null, null);
                    frm.initCalendar(DateTime.Today);
                    frm.lblNext_Click(null, null);
                    // Only year and month are compared, since the day of mdtDisplayDate is not at
                    // issue.
                    Assert.Equal(DateTime.Today.AddMonths(1).ToString("yyyyMM"), field<DateTime>(frm, "mdtDisplayDate").ToString("yyyyMM"));

                    frm.initCalendar(new DateTime(2026, 12, 1));
                    // Each row must carry its own week number, so the last row of this December is
                    // week 1 of the next year and not 54.
                    Assert.Equal(new[] { "49", "50", "51", "52", "53", "1" }, field<GlowLabel[]>(frm, "WeekIdxCtl").Select(l => l.Text));

                    // Today's event of four lines leaves no room for a quotation: the calendar is drawn without one.
                    MainApp.gblnShowEvent = MainApp.gblnShowQuotation = true;
                    // Keys take the form day/month,1. For the 5th of March the key is "5/3,1". The
                    // event text has four lines.
                    MainApp.gHisEventList = new System.Collections.Hashtable { { DateTime.Today.Day + "/" + DateTime.Today.Month + ",1", new EventHis { Event = "1\n2\n3\n4" } } };
                    // Drawing runs on a background thread, and the 20 s Join fails the test if
                    // drawing never finishes.
                    Thread thrdDraw = new Thread(() => frm.initCalendar(DateTime.Today)) { IsBackground = true };
                    thrdDraw.Start();
                    Assert.True(thrdDraw.Join(20000));
                    // Emptied so the four-line event is not seen by later code.
                    MainApp.gHisEventList.Clear();
                    closedCalendarStopsPolling(frm);
                }
            }
            finally
            {
                // Restores the globals this test changed, whether or not it passed.
                MainApp.gblnFirstDayIsSun = blnOld;
                MainApp.gblnShowEvent = MainApp.gblnShowQuotation = false;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Shows a calendar until its polling thread has drawn today, closes it, then lets the
        /// thread see a new day: a thread that still polls takes the day and draws on the closed form.
        /// </summary>
        static void closedCalendarStopsPolling(Form frm)
        {
            frm.Show();
            // Waits up to 200 × 50 ms (10 s) while pumping messages, until the polling thread has
            // set mstrCurDate.
            for (int i = 0; i < 200 && field<string>(frm, "mstrCurDate") == ""; i++) { Application.DoEvents(); Thread.Sleep(50); }
            // A further half second of pumping lets any pending draw finish before the form is
            // closed.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(50); }
            frm.Close();
            // Clearing the date makes the next poll look like a new day.
            frm.GetType().GetField("mstrCurDate", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, "");
            // During these 2.5 s a thread that was still polling would set mstrCurDate again.
            for (int i = 0; i < 50; i++) { Application.DoEvents(); Thread.Sleep(50); }
            Assert.Equal("", field<string>(frm, "mstrCurDate"));
        }

        /// <summary>
        /// The day calendar shows today's short event alone when no quotation fits beside it, and
        /// its polling thread ends once the calendar is closed.
        /// </summary>
        [Fact]
        public void DayCalendarLeavesOutAQuotationThatCannotFitAndStopsPollingWhenClosed()
        {
            string dir = makeDataFolder();
            try
            {
                QuotationsDao dao = new QuotationsDao();
                // Every stored English quotation gets Name "0", and only the inserted one below
                // carries "1".
                foreach (LangItem li in dao.loadQuotations("en"))
                {
                    li.Name = "0";
                    dao.update(li);
                }
                // The inserted quotation repeats one sentence 30 times, so it cannot fit in the
                // day calendar.
                dao.insert(new LangItem(string.Join(" ", Enumerable.Repeat("A quotation far too long to fit.", 30)), "1"), "en");
                AppUtil.setIniValue("Language", "quotation", "en");
                MainApp.gblnShowEvent = MainApp.gblnShowQuotation = true;
                MainApp.gHisEventList = new System.Collections.Hashtable { { DateTime.Today.Day + "/" + DateTime.Today.Month + ",1", new EventHis { Event = "Today" } } };
                using (FormCalDay frm = new FormCalDay())
                {
                    // The window is made on this thread, which later shows it.
                    IntPtr hwnd = frm.Handle;
                    Thread thrdDraw = new Thread(() => frm.initCalendar(DateTime.Today)) { IsBackground = true };
                    thrdDraw.Start();
                    Assert.True(thrdDraw.Join(20000));
                    // The label holds the event and a line break only, with no quotation after it.
                    Assert.Equal("Today" + Environment.NewLine, field<GlowLabel>(frm, "lblIdiom").Text);
                    closedCalendarStopsPolling(frm);
                }
            }
            finally
            {
                MainApp.gblnShowEvent = MainApp.gblnShowQuotation = false;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void FontAndLanguagePagesTakeStoredValuesAsWritten()
        {
            string dir = makeDataFolder();
            // The thread culture is changed below, so it is saved here and restored in finally.
            System.Globalization.CultureInfo old = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // Fonts are stored in invariant form ("Arial, 14.5px, style=Bold"); Vietnamese
                // writes 14.5 as 14,5. The shipped config.ini has no language yet.
                AppDictionary.init(AppDictionary.EN_LANG);
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("vi-VN");
                using (Form host = new Form())
                {
                    panel.PanelFont pnlFont = new panel.PanelFont();
                    panel.PanelLanguage pnlLanguage = new panel.PanelLanguage();
                    host.Controls.Add(pnlFont);
                    host.Controls.Add(pnlLanguage);
                    // Showing the host lets both panels run their load step and read the stored
                    // values.
                    host.Show();
                    ListViewItem days = field<ListView>(pnlFont, "lvwItem").Items[1];
                    // The item's Tag holds the parsed Font. Getting 14.5 under vi-VN shows the
                    // stored text is parsed without the thread culture.
                    Assert.Equal(14.5f, ((Font)days.SubItems[1].Tag).Size);

                    // With no language in the shipped config.ini, changeLanguage returns false.
                    Assert.False(pnlLanguage.changeLanguage());
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = old;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void WeatherPageSavesTheLocationChosenFromTheServiceList()
        {
            // Starts weather/weather.py, points [Server] Location at it and writes a [Weather]
            // section with a country, a location and a unit.
            using (new ServiceStandIn("weather/weather.py", "[Weather]\nCountry=23424984\nLocation=2347727\nUnit=C\n", "Location"))
            {
                PanelWeather panel = new PanelWeather();
                // The province list is loaded from the local service.
                panel.initLocation();
                ComboBox cboProvince = field<ComboBox>(panel, "cboProvince");
                cboProvince.SelectedItem = cboProvince.Items.Cast<Province>().Single(p => p.id == "20070085");

                panel.update();

                // The chosen province's id becomes the stored Location.
                Assert.Equal("20070085", AppUtil.getIniValue("Weather", "Location"));
                // The Country written to the file before is still there after the save.
                Assert.Equal("23424984", AppUtil.getIniValue("Weather", "Country"));
            }
        }
    }
}
