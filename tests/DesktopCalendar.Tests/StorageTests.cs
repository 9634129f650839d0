/*
 * Tests the data layer against a fresh data folder for each test: events, notes, countdown
 * settings, historical days, parameters, quotations and the cryptor. xUnit makes a new instance
 * for every test, so the constructor creates a folder through PropertiesTests.makeDataFolder and
 * Dispose deletes it. Dispose first clears SQLite's connection pools, because pooled connections
 * would otherwise still hold the database file. Most tests write through a DAO or the Event
 * helpers and read back through the same layer. The note test also opens database/dcevent.db
 * directly to inspect and change raw rows, and two tests drive forms through private members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DesktopCalendar;
using DesktopCalendar.bean;
using DesktopCalendar.db;
using DesktopCalendar.form;
using DesktopCalendar.util;
using Xunit;

namespace DesktopCalendar.Tests
{
    public class StorageTests : IDisposable
    {
        private readonly string mstrDir;

        public StorageTests()
        {
            mstrDir = PropertiesTests.makeDataFolder();
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            Directory.Delete(mstrDir, true);
        }

        [Fact]
        public void EventKeepsEveryFieldAndServerChangesReachTheListedObject()
        {
            // Every field gets a non-default value, so a column that writeEvent or
            // loadAllDateEvent drops shows up as a mismatch.
            DateEvent evt = new DateEvent();
            evt.intType = 1;
            evt.strTime = "07:30";
            // setDate takes a day/month/year string: "01/02/2024" is checked below as 1 February
            // 2024.
            evt.dtFromDate.setDate("01/02/2024", 1);
            evt.dtToDate.setDate("31/12/2030", 1);
            evt.strMonths = ",1,";
            evt.strDays = ",1,2,3,4,5,6,7,";
            evt.strDates = ",1,15,";
            evt.intRepeat = 2;
            evt.intDelayTime = 10;
            evt.strContent = "Thắp hương";
            evt.intIcon = 3;
            evt.blnEmail = true;
            evt.strEmail = "a@b.example";
            evt.strTimeZone = "07:00:00";
            evt.intEventId = 42;
            Event.writeEvent(evt);

            // Index 0 is this event only because the fresh database holds nothing else.
            DateEvent stored = (DateEvent)Event.loadAllDateEvent()[0];
            Assert.Equal(evt.ID, stored.ID);
            // The last expected value, blnSync, is true even though the test never sets it. The
            // event was written with intEventId 42.
            Assert.Equal(new object[] { 42, 1, "07:30", ",1,", ",1,2,3,4,5,6,7,", ",1,15,", 2, 10, "Thắp hương", 3, true, "a@b.example", "07:00:00", true },
                new object[] { stored.intEventId, stored.intType, stored.strTime, stored.strMonths, stored.strDays, stored.strDates, stored.intRepeat,
                    stored.intDelayTime, stored.strContent, stored.intIcon, stored.blnEmail, stored.strEmail, stored.strTimeZone, stored.blnSync });
            // A compareTo result of 0 means the same date. Comparing VietDate objects avoids
            // depending on a string format.
            Assert.Equal(0, stored.dtFromDate.compareTo(new VietDate(new DateTime(2024, 2, 1))));
            Assert.Equal(0, stored.dtToDate.compareTo(new VietDate(new DateTime(2030, 12, 31))));

            // A changed event parsed from the server has no local id: it updates the row of its
            // server id, and reloadEvent brings that into the object the list holds.
            DateEvent changed = stored.clone();
            changed.ID = -1;
            changed.strContent = "changed";
            // updateEvent must find the row by its server id, 42, because the local id is -1.
            // reloadEvent then refreshes the object the test already holds; without it, stored
            // would still carry the old content.
            Event.updateEvent(changed);
            Event.reloadEvent(stored);
            Assert.Equal("changed", stored.strContent);
        }

        [Fact]
        public void DeletingASyncedEventWaitsForTheServer()
        {
            // local keeps the default intEventId, while synced gets a server id of 7.
            DateEvent local = new DateEvent();
            DateEvent synced = new DateEvent();
            synced.intEventId = 7;
            Event.writeEvent(local);
            Event.writeEvent(synced);

            // After both deletes exactly one row is left, and its intStatus is 0; the other event
            // is removed outright.
            Event.deleteEvent(local);
            Event.deleteEvent(synced);
            ArrayList list = Event.loadAllDateEvent();
            Assert.Single(list);
            Assert.Equal(0, ((DateEvent)list[0]).intStatus);

            // deleteEventSynced removes the row that was kept, so the list ends empty.
            Event.deleteEventSynced(synced);
            Assert.Empty(Event.loadAllDateEvent());
        }

        [Fact]
        public void NoteIsStoredEncryptedAndAForeignRowIsSkipped()
        {
            NoteDao dao = new NoteDao();
            Note note = new Note();
            // A line break, Vietnamese and CJK text check that non-ASCII content and line breaks
            // survive encryption both ways.
            note.Content = "Mua sữa\r\n牛乳";
            note.Font = new Font("Arial", 9.75f, FontStyle.Bold);
            note.Status = "1";
            note.Sync = "0";
            note.Width = 225;
            dao.insert(note);
            // Opens the database file directly, bypassing NoteDao.
            using (var con = new SQLiteConnection("Data Source=" + Path.Combine(mstrDir, "database", "dcevent.db") + ";Version=3;"))
            {
                con.Open();
                // The raw column must differ from the plain text, which shows the content is not
                // stored as written.
                Assert.NotEqual(note.Content, new SQLiteCommand("select content from note", con).ExecuteScalar());
                // An id past the 16-bit range, as after many inserts.
                new SQLiteCommand("update note set id = 40000", con).ExecuteNonQuery();
                // This row holds plain text, not encrypted content. getNotes has to skip it rather
                // than fail, so only the moved row comes back.
                new SQLiteCommand("insert into note(content,font,fore_color,back_color,status,top,left,width,height,position,sync) "
                    + "values('not ours','Arial,9,0',0,0,'1',0,0,0,0,1,'0')", con).ExecuteNonQuery();
            }

            ArrayList notes = dao.getNotes();
            Note stored = (Note)Assert.Single(notes);
            // Besides the id past 16 bits, the fractional size 9.75, the bold style and the width
            // must come back unchanged.
            Assert.Equal(40000, stored.ID);
            Assert.Equal(note.Content, stored.Content);
            Assert.Equal(FontStyle.Bold, stored.Font.Style);
            Assert.Equal(9.75f, stored.Font.Size);
            Assert.Equal(225, stored.Width);
        }

        [Fact]
        public void CountDownStartsUnsavedWithTheSubjectThemeAndRestoreUndoesASavedTheme()
        {
            CountDownDao dao = new CountDownDao();
            // On an empty database getCountDown returns an unsaved default with ID -1: time-span
            // top 70, font size 30, and six subjects.
            CountDown cd = dao.getCountDown();
            Assert.Equal(-1, cd.ID);
            Assert.Equal(70, cd.TimeSpanParam.Top);
            Assert.Equal(30, cd.TimeSpanParam.ItemFont.Size);
            Assert.Equal(6, dao.getSubjectList().Count);

            // The clone is taken before the edits, so Equals must notice changed fields, not only
            // compare references.
            CountDown backup = (CountDown)cd.Clone();
            cd.Content = "Holiday";
            cd.SubjectId = 2;
            cd.BackColor = Color.Red.ToArgb();
            cd.HMSParam.Top = 99;
            // A pixel-unit font with a fractional size, 20.5, checks that saving does not round
            // it.
            cd.HMSParam.ItemFont = new Font("Tahoma", 20.5f, FontStyle.Bold, GraphicsUnit.Pixel);
            Assert.False(cd.Equals(backup));
            dao.updateCountDown(cd);

            CountDown saved = dao.getCountDown();
            Assert.Equal(new object[] { "Holiday", 2, Color.Red.ToArgb(), 99, 20.5f },
                new object[] { saved.Content, saved.SubjectId, saved.BackColor, saved.HMSParam.Top, saved.HMSParam.ItemFont.Size });
            // After the first save the countdown has a real id instead of -1.
            Assert.NotEqual(-1, saved.ID);

            // RestoreParam brings the hours-minutes-seconds top to 122, replacing the 99 that was
            // saved.
            dao.RestoreParam();
            Assert.Equal(122, dao.getCountDown().HMSParam.Top);
        }

        [Fact]
        public void CountDownItemDialogCancelKeepsAFractionalFontAndAnUnroundedOpacity()
        {
            // The values are chosen so that rounding would show: a font size of 20.5 and an
            // opacity of 127.
            CountDownItem item = new CountDownItem { ItemFont = new Font("Tahoma", 20.5f, FontStyle.Bold, GraphicsUnit.Pixel), OutLineOpacity = 127 };
            using (FormCountDownItemParam frm = new FormCountDownItemParam { CountDownItem = item })
            {
                // Load fills the controls; Cancel then restores the item.
                frm.Show();
                // btnCancel_Click is private, so it is called by reflection with a null sender and
                // null arguments.
                typeof(FormCountDownItemParam).GetMethod("btnCancel_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, null });
            }
            // Both values must match exactly what was set before the form loaded.
            Assert.Equal(new object[] { 20.5f, 127 }, new object[] { item.ItemFont.Size, item.OutLineOpacity });
        }

        [Theory]
        [InlineData("en")]
        [InlineData("vi")]
        [InlineData("jp")]
        [InlineData("cn")]
        public void EachLanguageHasDaysInHistoryAndAQuotation(string lang)
        {
            // The key "1/1,1" must exist and be marked as a festival in every language.
            Hashtable his = new EventHisDao().getList(lang);
            Assert.True(((EventHis)his["1/1,1"]).Festival);

            // getIdiom takes the quotation language from the ini file, so it is set first.
            AppUtil.setIniValue("Language", "quotation", lang);
            Assert.NotEqual("", AppUtil.getIdiom());
        }

        [Fact]
        public void FontParametersAreSeededAndReplacedNotDuplicated()
        {
            // A fresh database is seeded with UseDefaultFont set to "1" and a Cal_Day MonthYear
            // font of size 14.
            ApParamDao dao = new ApParamDao();
            Assert.Equal("1", dao.getParam("Display", "UseDefaultFont"));
            Font font = (Font)new FontConverter().ConvertFromString(dao.getParam("Cal_Day", "MonthYear"));
            Assert.Equal(14, font.Size);

            // ParamBean takes the name before the group, while getParam and the three-argument
            // updateParam take the group first.
            dao.updateParam(new List<ParamBean> { new ParamBean("MonthYear", "Cal_Day", "Arial, 20px") });
            dao.updateParam("Display", "UseDefaultFont", "0");
            // Reading the value back shows it replaced the seeded row.
            Assert.Equal("Arial, 20px", dao.getParam("Cal_Day", "MonthYear"));
            Assert.Equal("0", dao.getParam("Display", "UseDefaultFont"));
        }

        [Fact]
        public void QuotationsAreEditedInPlainTextAndOnlyActiveOnesAreShown()
        {
            QuotationsDao dao = new QuotationsDao();
            // The baseline count covers the seeded English quotations that are active.
            int intActive = dao.loadAllQuotations("en").Count;
            LangItem li = new LangItem();
            // "\\n" is a literal backslash and n. It must be stored and returned as those two
            // characters, not turned into a line break.
            li.Code = "Line one\\nline two";
            // Name holds the status: "1" is counted as active and "0" is not, as the counts below
            // show.
            li.Name = "1";
            dao.insert(li, "en");
            Assert.Equal(intActive + 1, dao.loadAllQuotations("en").Count);

            li.Name = "0";
            dao.update(li);
            Assert.Equal(intActive, dao.loadAllQuotations("en").Count);
            // loadQuotations also returns inactive rows. Using intActive as the index assumes
            // every seeded English quotation is active and the new one comes last.
            LangItem stored = (LangItem)dao.loadQuotations("en")[intActive];
            Assert.Equal(new object[] { li.Id, "Line one\\nline two", "0" }, new object[] { stored.Id, stored.Code, stored.Name });

            // After the delete, the full list is back to its baseline size.
            dao.delete(li);
            Assert.Equal(intActive, dao.loadQuotations("en").Count);
        }

        [Fact]
        public void QuotationFormSearchFindsAddedAndNotDeletedQuotations()
        {
            // The form loads quotations for the language set in the ini file.
            AppUtil.setIniValue("Language", "quotation", "en");
            using (FormQuotations frm = new FormQuotations())
            using (System.Windows.Forms.Timer yes = new System.Windows.Forms.Timer { Interval = 100 })
            {
                frm.Show();
                TextBox txtSearch = PropertiesTests.field<TextBox>(frm, "txtSearch");
                ListView lsQuotations = PropertiesTests.field<ListView>(frm, "lsQuotations");
                PropertiesTests.field<RichTextBox>(frm, "txtContent").Text = "Zebra stripes";
                PropertiesTests.field<Button>(frm, "btnNew").PerformClick();
                txtSearch.Focus();
                txtSearch.Text = "zebra";
                Assert.Single(lsQuotations.Items);

                // Deleted with the search box empty, answering Yes to the confirmation.
                txtSearch.Text = "";
                // With the search cleared, the new row is picked by the text in its second column.
                lsQuotations.Items.Cast<ListViewItem>().Single(item => item.SubItems[1].Text == "Zebra stripes").Selected = true;
                // Every 100 ms the timer answers Yes on any modal form. That closes the
                // confirmation dialog which the delete click opens, and which would otherwise
                // block the test.
                yes.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(m => m.Modal).ToList()) f.DialogResult = DialogResult.Yes; };
                yes.Start();
                PropertiesTests.field<Button>(frm, "btnDelete").PerformClick();
                txtSearch.Focus();
                txtSearch.Text = "zebra";
                // Searching again with no match shows that the delete reached the stored data.
                Assert.Empty(lsQuotations.Items);
            }
        }

        [Fact]
        public void NoActiveQuotationGivesAnEmptyIdiom()
        {
            QuotationsDao dao = new QuotationsDao();
            // Turns off every English quotation, so getIdiom has nothing to choose from and must
            // return an empty string.
            foreach (LangItem li in dao.loadQuotations("en"))
            {
                li.Name = "0";
                dao.update(li);
            }
            AppUtil.setIniValue("Language", "quotation", "en");
            Assert.Equal("", AppUtil.getIdiom());
        }

        [Fact]
        public void CryptorEngineRoundTripsAndRefusesForeignText()
        {
            // Separators, an address and non-ASCII scripts check a full round trip.
            string text = "name=Ann|email=a@b.example|Tiếng Việt 日本語";
            string cipher = CryptorEngine.Encrypt(text, true);
            // The cipher must stay on a single line.
            Assert.DoesNotContain("\n", cipher);
            Assert.Equal(text, CryptorEngine.Decrypt(cipher, true));

            // Both plain text and 16 arbitrary bytes in valid Base64 must throw rather than
            // decrypt to something.
            Assert.ThrowsAny<Exception>(() => CryptorEngine.Decrypt("plain licence text", true));
            Assert.ThrowsAny<Exception>(() => CryptorEngine.Decrypt(Convert.ToBase64String(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 }), true));
        }
    }
}
