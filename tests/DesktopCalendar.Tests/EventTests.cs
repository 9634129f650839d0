/*
 * Exercises saving, finding, editing, anniversaries, popups, server sync and the tooltip, each
 * against a fresh per-user folder made in the constructor and deleted in Dispose.
 * MainApp.gEventList and MainApp.IniObj are static, shared by every test, and reset by each new
 * folder. makeEvent drives FormEventUpdate as a user would, so events reach the database through
 * saveEvent. Only the sync test starts the local Python event server, and Dispose kills it before
 * the folders are removed.
 */
using System;
using System.Collections;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using DesktopCalendar;
using DesktopCalendar.bean;
using DesktopCalendar.db;
using DesktopCalendar.form;
using Xunit;

namespace DesktopCalendar.Tests
{
    public class EventTests : IDisposable
    {
        /// <summary>
        /// Holds every folder newUserFolder made, including the second one of the sync test, so
        /// Dispose removes them all.
        /// </summary>
        private readonly System.Collections.Generic.List<string> mDirs = new System.Collections.Generic.List<string>();
        private Process mServer;
        /// <summary>
        /// Zero until startServer picks a port, so a folder made before that gets a URL ending in
        /// port 0.
        /// </summary>
        private int mintPort;

        public EventTests()
        {
            newUserFolder();
        }

        /// <summary>
        /// A fresh per-user folder (a second computer, when called again): config.ini and a
        /// database made from the schema beside the tests.
        /// </summary>
        private void newUserFolder()
        {
            mDirs.Add(PropertiesTests.makeDataFolder());
            // Emptying the list with each new folder keeps events loaded from an earlier folder
            // out of later lookups.
            MainApp.gEventList = new ArrayList();
            // When newUserFolder runs a second time in the sync test, this points the new
            // config.ini at the server that is already running.
            MainApp.IniObj.IniWriteValue("Server", "Event", "http://127.0.0.1:" + mintPort);
        }

        public void Dispose()
        {
            if (mServer != null)
            {
                mServer.Kill();
            }
            // Pooled connections can keep the database file open, and Directory.Delete would then
            // throw.
            SQLiteConnection.ClearAllPools();
            mDirs.ForEach(d => Directory.Delete(d, true));
        }

        /// <summary>
        /// Starts stubs/eventserver on a free-looking port and points [Server] Event at it.
        /// </summary>
        private void startServer()
        {
            string strRoot = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' directory until it reaches the folder that holds
            // the server script.
            while (!File.Exists(Path.Combine(strRoot, "stubs", "eventserver", "eventserver.py")))
            {
                strRoot = Path.GetDirectoryName(strRoot.TrimEnd(Path.DirectorySeparatorChar));
            }
            // A random port from 18000 to 18999; it is not checked for being free.
            mintPort = 18000 + new Random().Next(1000);
            mServer = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(strRoot, "stubs", "eventserver", "eventserver.py") + "\" " + mintPort) { UseShellExecute = false, RedirectStandardError = true });
            // Tries to connect up to 50 times, 100 ms apart (about 5 seconds). If the server never
            // answers, the loop simply ends.
            for (int i = 0; i < 50; i++)
            {
                try { new TcpClient("127.0.0.1", mintPort).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            MainApp.IniObj.IniWriteValue("Server", "Event", "http://127.0.0.1:" + mintPort);
        }

        private static DateTime day(string s)
        {
            return DateTime.ParseExact(s, "dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// intCalType picks the entry of cboCalType (0 solar, 1 lunar in these tests) and intPreset
        /// picks the repeat entry. saveEvent stores the event and getEvent returns the object that
        /// was saved.
        /// </summary>
        private static DateEvent makeEvent(int intCalType, int intPreset, string strFrom, string strTo)
        {
            FormEventUpdate frm = new FormEventUpdate(null);
            frm.txtContent.Text = "event " + intPreset;
            frm.cboCalType.SelectedIndex = intCalType;
            frm.dtpFromDate.Value = day(strFrom);
            frm.dtpToDate.Value = day(strTo);
            frm.cboRepeat.SelectedIndex = intPreset;
            frm.saveEvent();
            return frm.getEvent();
        }

        // Weekly on a solar Monday; yearly on lunar 1/1 (Tet: 10/02/2024, 29/01/2025).
        [Theory]
        [InlineData(0, 1, "01/01/2024", "31/12/2024", "08/01/2024", "09/01/2024")]
        [InlineData(1, 5, "10/02/2024", "31/12/2030", "29/01/2025", "10/02/2025")]
        public void SavedEventIsFoundOnItsDaysOnlyUntilDeleted(int intCalType, int intPreset, string strFrom, string strTo, string strOn, string strOff)
        {
            DateEvent evt = makeEvent(intCalType, intPreset, strFrom, strTo);
            // The list is reloaded after the save and again after the delete, so each lookup sees
            // what the database now holds.
            MainApp.gEventList = Event.loadAllDateEvent();

            Assert.Single(Event.getDateEvent(day(strOn)));
            Assert.Empty(Event.getDateEvent(day(strOff)));

            Event.deleteEvent(evt);
            MainApp.gEventList = Event.loadAllDateEvent();
            Assert.Empty(Event.getDateEvent(day(strOn)));
        }

        // An edit keeps a custom weekday other than the from-date's (it only looks weekly) and
        // counts the delay typed into the field (Mono leaves typed text out of Value).
        [Fact]
        public void EditKeepsCustomDaysAndTypedDelay()
        {
            DateEvent evt = makeEvent(0, 1, "03/03/2024", "31/12/2024");
            // Day 2 differs from the weekday of 03/03/2024, so the event still looks weekly but
            // carries custom days that the edit has to keep.
            evt.strDays = ",2,";
            Event.updateEvent(evt);

            FormEventUpdate frm = new FormEventUpdate(evt);
            // Only the text inside the numeric box is set, not Value, so the assertion passes only
            // if saveEvent reads the typed text.
            foreach (System.Windows.Forms.Control c in frm.nudDelay.Controls)
            {
                if (c is System.Windows.Forms.TextBox) c.Text = "5";
            }
            frm.saveEvent();

            Assert.Equal(",2,", evt.strDays);
            Assert.Equal(5, evt.intDelayTime);
        }

        [Fact]
        public void AnniversaryEditReKeysTheTable()
        {
            Hashtable hasHisEvent = new Hashtable();
            // The table is keyed "day/month,type", so this entry is stored as "2/9,1".
            EventHis evt = new EventHis { Id = -1, Date = "2/9", Type = "1", Event = "a", Color = Color.White, Status = -1 };
            Assert.True(new FormEventParam(evt, hasHisEvent).saveEventHis());
            // Another entry takes "1/1,0", so moving the edited entry onto that date must be
            // refused.
            hasHisEvent["1/1,0"] = new EventHis { Id = 999, Date = "1/1", Type = "0" };

            FormEventParam frm = new FormEventParam(evt.Clone(), hasHisEvent);
            frm.cboType.SelectedIndex = 0;
            frm.nudDay.Value = 1;
            frm.nudMonth.Value = 1;
            // Day 1, month 1, type 0 would be key "1/1,0", which is taken, so the save returns
            // false. Changing the day to 3 gives the free key "3/1,0".
            Assert.False(frm.saveEventHis());
            frm.nudDay.Value = 3;
            Assert.True(frm.saveEventHis());

            // The entry leaves its old key and sits under the new one with the same id. The
            // database also holds that single key.
            Assert.False(hasHisEvent.ContainsKey("2/9,1"));
            Assert.Equal(evt.Id, ((EventHis)hasHisEvent["3/1,0"]).Id);
            Hashtable hasStored = new EventHisDao().getList(AppUtil.getIniValue("Language", "application"));
            Assert.Equal(new[] { "3/1,0" }, new ArrayList(hasStored.Keys).ToArray());
        }

        // Ids past 32767 (a grown table) are read back whole.
        [Fact]
        public void AnniversaryPastTheShortIdRangeKeepsItsId()
        {
            using (var con = new SQLiteConnection("Data Source=" + Path.Combine(AppUtil.strUserAppPath, "database", "dcevent.db") + ";Version=3;"))
            {
                con.Open();
                // Setting the counter to 40000 makes the next insert take id 40001, past the
                // 16-bit limit of 32767.
                new SQLiteCommand("update sqlite_sequence set seq = 40000 where name = 'dc_event_his'", con).ExecuteNonQuery();
            }
            EventHis evt = new EventHis { Id = -1, Date = "2/9", Type = "1", Event = "a", Color = Color.White, Status = -1 };
            Assert.True(new FormEventParam(evt, new Hashtable()).saveEventHis());

            Hashtable hasStored = new EventHisDao().getList(AppUtil.getIniValue("Language", "application"));
            Assert.Equal(40001, ((EventHis)hasStored["2/9,1"]).Id);
        }

        // Two of today's events at the same minute each pop up, once.
        [Fact]
        public void EventsAtTheSameMinuteEachPopUpOnce()
        {
            while (DateTime.Now.Second > 57) Thread.Sleep(500);
            DateEvent evt1 = makeEvent(0, 0, DateTime.Today.ToString("dd/MM/yyyy"), DateTime.Today.ToString("dd/MM/yyyy"));
            DateEvent evt2 = makeEvent(0, 0, DateTime.Today.ToString("dd/MM/yyyy"), DateTime.Today.ToString("dd/MM/yyyy"));
            evt1.strTime = evt2.strTime = DateTime.Now.ToString("HH:mm");
            FormScreenEvent frm = new FormScreenEvent();
            MethodInfo check = typeof(FormScreenEvent).GetMethod("checkViewEventPopup", BindingFlags.NonPublic | BindingFlags.Instance);
            // Each event is checked twice, so exactly two popups means one per event.
            foreach (DateEvent evt in new[] { evt1, evt2, evt1, evt2 })
            {
                check.Invoke(frm, new object[] { evt, null });
            }

            // The popups are closed before the assertion, so a failing count leaves no form open.
            var popups = System.Windows.Forms.Application.OpenForms.OfType<FormEventPopup>().ToList();
            popups.ForEach(f => f.Close());
            Assert.Equal(2, popups.Count);
        }

        // A new event synced keeps the server's id; the panel's download on a second computer:
        // new events arrive once, changed ones are rewritten in place (not added again).
        [Fact]
        public void SyncKeepsTheServerIdAndDownloadBringsNewAndChangedEvents()
        {
            startServer();
            License lic = new License { Email = "user@example.com" };
            DateEvent evt1 = makeEvent(0, 0, "01/03/2024", "01/03/2024");
            DateEvent evt2 = makeEvent(1, 5, "10/02/2024", "31/12/2030");
            // The test passes "1" for the first upload of each event and "2" after the edits
            // below.
            FormEventUpdate.syncEvent(evt1, "1", lic);
            FormEventUpdate.syncEvent(evt2, "1", lic);
            Assert.NotEqual(-1, evt1.intEventId);
            Assert.Equal(evt1.intEventId, ((DateEvent)Event.loadAllDateEvent()[0]).intEventId);
            // A second, empty folder stands for another computer. It keeps the same server URL,
            // because mintPort is now set.
            newUserFolder();
            // The form is created without running its constructor, so only the download methods
            // invoked below do any work.
            object frm = FormatterServices.GetUninitializedObject(typeof(FormScreenEvent));
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;

            typeof(FormScreenEvent).GetMethod("downloadEvent", flags).Invoke(frm, new object[] { "", lic.Email, "", "" });
            // evt2 repeats yearly on lunar 1/1, so the downloaded copy matches Tet 2025 once.
            Assert.Single(Event.getDateEvent(day("29/01/2025")));

            evt1.strContent = "changed 1";
            evt2.strContent = "changed 2";
            FormEventUpdate.syncEvent(evt1, "2", lic);
            FormEventUpdate.syncEvent(evt2, "2", lic);
            // The ids of the changed events are passed as one comma-separated string.
            typeof(FormScreenEvent).GetMethod("downloadChangedEvent", flags).Invoke(frm, new object[] { evt1.intEventId + "," + evt2.intEventId, lic.Email, "", "" });

            ArrayList stored = Event.loadAllDateEvent();
            Assert.Equal(new[] { "changed 1", "changed 2" }, new[] { ((DateEvent)stored[0]).strContent, ((DateEvent)stored[1]).strContent });
            // A count of two shows that the changed events replaced their rows instead of adding
            // new ones.
            Assert.Equal(2, stored.Count);
        }

        // The host's load reads the saved events also when the wallpaper interval is not a number.
        [Fact]
        public void HostLoadReadsTheSavedEventsWhateverTheWallpaperInterval()
        {
            makeEvent(0, 1, "01/01/2024", "31/12/2024");
            // An empty interval is not a number, which is the case this load must still handle.
            AppUtil.setIniValue("Advance", "Time", "");
            MainApp.gEventList = null;
            WindowMain.FormHost frm = new WindowMain.FormHost();
            // The popup timer is switched off so that no popup opens while the load runs.
            frm.getTimerPopup().Enabled = false;
            typeof(WindowMain.FormHost).GetMethod("frmHost_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });
            Assert.Single(Event.getDateEvent(day("08/01/2024")));
        }

        // An event's tooltip shown again while the earlier one waits to hide stays for its own time.
        [Fact]
        public void TooltipShownAgainStaysForItsOwnShowingTime()
        {
            using (FormTooltip tip = new FormTooltip())
            {
                // Runs the message loop every 10 ms until the condition holds or 5 seconds pass,
                // so the tooltip's timers can fire.
                Action<Func<bool>> pump = done =>
                {
                    for (DateTime end = DateTime.Now.AddSeconds(5); !done() && DateTime.Now < end; Thread.Sleep(10)) System.Windows.Forms.Application.DoEvents();
                };
                tip.showTooltip("first", new Point(10, 10), 100, 300);
                pump(() => tip.Opacity >= 1);
                DateTime dtSecond = DateTime.Now.AddMilliseconds(100);
                pump(() => DateTime.Now > dtSecond);
                // The second call comes about 100 ms after the first has fully faded in, while the
                // first showing's 300 is not yet over.
                tip.showTooltip("second", new Point(10, 10), 100, 3000);
                DateTime dtLater = DateTime.Now.AddMilliseconds(600);
                pump(() => DateTime.Now > dtLater || !tip.Visible);
                // 600 ms later the first call's 300 has run out, but the second call's 3000 has
                // not, so the tooltip must still be visible.
                Assert.True(tip.Visible);
            }
        }
    }
}
