/*
 * Runs notes through the real windows and the database: each test builds a fresh data folder with
 * PropertiesTests.makeDataFolder, installs a new FormNoteList in the global
 * WindowMain.Program.frmNoteList, and reaches FormNote's private text box and handlers by
 * reflection. The tests then read the records back through NoteDao or the list. Each test clears
 * the SQLite connection pools before deleting its folder, so that pooled connections release the
 * database file.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DesktopCalendar.bean;
using DesktopCalendar.db;
using Xunit;

namespace DesktopCalendar.Tests
{
    public class NoteTests
    {
        [Fact]
        public void SavedNoteIsListedWithItsFirstLineAndDeletedNoteIsNot()
        {
            string dir = PropertiesTests.makeDataFolder();
            try
            {
                // The list window must exist before update runs, because update reloads it after
                // inserting.
                WindowMain.Program.frmNoteList = new FormNoteList();
                FormNote frm = new FormNote();
                frm.setLoaded(true);
                // txtContent is private, so the test reads it through reflection.
                RichTextBox txt = (RichTextBox)typeof(FormNote).GetField("txtContent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                txt.Text = "Buy milk\nand eggs";
                // What the note's one-second timer runs after typing: insert, then reload the list.
                typeof(FormNote).GetMethod("update", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, null);
                int id = frm.Note.ID;

                // Single also checks that the note is listed exactly once.
                Note listed = WindowMain.Program.frmNoteList.getNoteList().Cast<Note>().Single(n => n.ID == id);
                // Only the text before the first '\n' is compared, matching the first line typed.
                Assert.Equal("Buy milk", listed.Content.Split('\n')[0]);

                // The delete button's path on an unactivated copy, then the reload it asks for.
                new NoteDao().delete(frm.Note);
                // Deleting the record does not change the list by itself; the list only drops the
                // note after reloadNote.
                WindowMain.Program.frmNoteList.reloadNote();
                Assert.DoesNotContain(WindowMain.Program.frmNoteList.getNoteList().Cast<Note>(), n => n.ID == id);
                frm.Dispose();
            }
            finally
            {
                // Releases pooled connections so the database file is no longer held open when the
                // folder is deleted below.
                SQLiteConnection.ClearAllPools();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>A new note list window and a stored yellow note "Call Anna".</summary>
        private static Note insertNoteWithAList()
        {
            // A fresh list window replaces any left in the global by an earlier test.
            WindowMain.Program.frmNoteList = new FormNoteList();
            // Colours are stored as ARGB integers; the size fields and Position are plain numbers
            // given to the record.
            Note note = new Note { Content = "Call Anna", Font = new Font("Tahoma", 12f), ForeColor = Color.Black.ToArgb(),
                BackColor = Color.Yellow.ToArgb(), Status = "1", Sync = "0", Width = 225, Height = 170, Position = 1 };
            new NoteDao().insert(note);
            return note;
        }

        [Fact]
        public void NoteReopenedFromTheListHasTheColourSavedSinceTheLastReload()
        {
            string dir = PropertiesTests.makeDataFolder();
            try
            {
                Note note = insertNoteWithAList();
                // The list is loaded while the note is still yellow, so its cached copy holds the
                // old colour.
                WindowMain.Program.frmNoteList.reloadNote();
                // The note's colour menu writes the record only; the list is not reloaded.
                note.BackColor = Color.LightGreen.ToArgb();
                // Only the database record is changed here.
                new NoteDao().update(note);

                // The assertion below requires clickNote to open the note with the colour from the
                // record, not the list's yellow copy.
                WindowMain.Program.frmNoteList.clickNote(note.ID);
                // garlNoteForm is a static list of open note forms; the newest one is last.
                FormNote frm = (FormNote)FormNote.garlNoteForm[FormNote.garlNoteForm.Count - 1];
                Assert.Equal(Color.LightGreen.ToArgb(), frm.Note.BackColor);
                // Closing every open note form keeps the static list from carrying forms into
                // later tests.
                FormNote.CloseAllNoteForm();
            }
            finally
            {
                SQLiteConnection.ClearAllPools();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TextTypedJustBeforeAMouseReleaseOrACloseIsSaved()
        {
            string dir = PropertiesTests.makeDataFolder();
            try
            {
                Note note = insertNoteWithAList();
                WindowMain.Program.frmNoteList.clickNote(note.ID);
                FormNote frm = (FormNote)FormNote.garlNoteForm[FormNote.garlNoteForm.Count - 1];
                RichTextBox txt = (RichTextBox)typeof(FormNote).GetField("txtContent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                // Each call queries the database again, so it returns what has actually been
                // saved.
                Func<string> stored = () => new NoteDao().getNotes().Cast<Note>().Single(n => n.ID == note.ID).Content;

                // Released on the header within the second, then the timer's next tick.
                txt.Text = "Call Anna at 5";
                // A left-button single click released at 0,0 is passed straight to the protected
                // OnMouseUp.
                typeof(FormNote).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                // Runs the timer's next tick by hand; the text typed before the release must be in
                // the record after it.
                typeof(FormNote).GetMethod("update", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, null);
                Assert.Equal("Call Anna at 5", stored());

                txt.Text = "Call Anna at 6";
                // Closing must save the new text at once, since no timer tick follows.
                frm.lblClose_Click(null, null);
                Assert.Equal("Call Anna at 6", stored());
            }
            finally
            {
                SQLiteConnection.ClearAllPools();
                Directory.Delete(dir, true);
            }
        }
    }
}
