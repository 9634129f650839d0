/*
 * Reads and writes rows of the note table through SQLite and converts between rows and Note
 * objects. Each public method opens the inherited connection, runs its command, and closes the
 * connection in a finally block, so no connection stays open between calls. Content is encrypted
 * with CryptorEngine before it is written and decrypted when it is read. Fonts are stored as
 * "name,size,styleCode" text, built by getFontValue and parsed back by cursorToNote. The sync and
 * status columns hold string flags: getUnsyncNotes picks rows where either is '0', and
 * updatePublicID sets sync to '1'.
 */
using System;
using System.Data;
using System.Globalization;
using System.Data.SQLite;
using System.Collections;
using System.Drawing;
using DesktopCalendar.bean;
using DesktopCalendar.util;
using System.Collections.Generic;

namespace DesktopCalendar.db
{
    class NoteDao : AppConnection
    {
        private const string TABLE = "note";
        /// <summary>
        /// Supplies the column ordinals passed to the reader getters; the constructor calls init so
        /// they are filled before any read.
        /// </summary>
        private NoteTable table = new NoteTable();

        public NoteDao()
        {
            table.init();
        }
        public ArrayList getNotes()
        {
            ArrayList list = new ArrayList();
            // Sorts by position ascending; among notes with the same position, the highest id
            // comes first.
            string queryString =             

                
                
               
                

                
                "select * from note order by position, id desc"
                

            
                ;
            
            try
            {
                open();
                SQLiteCommand command = new SQLiteCommand(queryString  , mdbCon);
               SQLiteDataReader reader = command.ExecuteReader();
               while (reader.Read())
               {
                   // If a row fails to convert, for example because decryption fails or the font
                   // text is malformed, that row is skipped and the remaining rows are still
                   // returned.
                   try
                   {
                       list.Add(cursorToNote(reader, table));
                   }catch(Exception ex){}
               }

               // The reader is closed before the finally block closes the connection.
               reader.Close();
             }
            finally
            {
               close();
            }
            return list;
        }

        public List<Note> getUnsyncNotes()
        {
            List<Note> list = new List<Note>();
            // Unlike getNotes, this orders by position descending and ignores id.
            string queryString =   "select * from note where (sync = '0' or status = '0') order by position desc";
            try
            {
                open();
                SQLiteCommand command = new SQLiteCommand(queryString, mdbCon);
                SQLiteDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    try
                    {
                        list.Add(cursorToNote(reader, table));
                    }
                    catch (Exception ex) { }
                }

                reader.Close();
            }
            finally
            {
                close();
            }
            return list;
        }

        /// <summary>
        /// Builds a Note from the current row. The font column is split on commas into name, size
        /// and style code. For example, "Arial,9.75,1" becomes Arial at 9.75 points, Bold. Codes
        /// other than 1 to 4, including 0 and an empty code, leave the style Regular. Text with
        /// fewer than three parts throws, and the catch in the callers then skips the row.
        /// </summary>
        private Note cursorToNote(SQLiteDataReader reader, NoteTable table)
        {
            Note note = new Note();
            note.ID = reader.GetInt32(table.ID);
            note.Content = CryptorEngine.Decrypt(reader.GetString(table.CONTENT), true);
            String[] arrFont = reader.GetString(table.FONT).Split(new char[]{','});
            FontStyle fntStyle = FontStyle.Regular;
            if (arrFont[2].Equals("1"))
            {
                fntStyle = FontStyle.Bold;
            }
            else if (arrFont[2].Equals("2"))
            {
                fntStyle = FontStyle.Italic;
            }
            else if (arrFont[2].Equals("3"))
            {
                fntStyle = FontStyle.Underline;
            }
            else if (arrFont[2].Equals("4"))
            {
                fntStyle = FontStyle.Bold | FontStyle.Italic;
            }
            // The size is parsed with the invariant culture, matching how getFontValue writes it,
            // so "9.75" reads the same under any locale.
            note.Font = new Font(arrFont[0], Convert.ToSingle(Convert.ToDouble(arrFont[1], CultureInfo.InvariantCulture)),fntStyle);
            note.ForeColor = reader.GetInt32(table.FORE_COLOR);
            note.BackColor = reader.GetInt32(table.BACK_COLOR);
            note.Status = reader.GetString(table.STATUS);
            note.Left = reader.GetInt32(table.LEFT);
            note.Top = reader.GetInt32(table.TOP);
            note.Width = reader.GetInt32(table.WIDTH);
            note.Height = reader.GetInt32(table.HEIGHT);
            note.Position = reader.GetInt32(table.POSITION);
            note.PublicNoteId = reader.GetInt32(table.PUBLIC_NOTE_ID);
            note.Sync = reader.GetString(table.SYNC);
                       
            return note;
        }

        #region Update
        /// <summary>
        /// Changes only content and sync; font, colors, geometry and position stay as stored.
        /// </summary>
        public void updateContent(Note note)
        {
            
            try
            {
                open();
                SQLiteCommand command;
                    string queryString = "update note set content = @CONTENT, sync = @SYNC  Where id = @ID";
                    command = new SQLiteCommand(queryString, mdbCon);
                    command.Parameters.AddWithValue("@CONTENT", CryptorEngine.Encrypt(note.Content, true));
                    command.Parameters.AddWithValue("@SYNC", note.Sync);
                    command.Parameters.AddWithValue("@ID", note.ID);
                    command.ExecuteNonQuery();
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// Stores the id assigned elsewhere and sets sync to '1' whatever the note's Sync value is.
        /// </summary>
        public void updatePublicID(Note note)
        {
            
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                command.CommandText = "update note set public_note_id = @public_id, sync = '1'  Where id = @ID";
                command.Parameters.AddWithValue("@public_id", note.PublicNoteId);
                command.Parameters.AddWithValue("@ID", note.ID);
                command.ExecuteNonQuery();
            }
            finally
            {
                close();
            }
        }

        #endregion

        public Note insert(Note note)
        {
            
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                // The column list and the value list must stay in the same order. id is left out
                // so the database assigns it.
                command.CommandText = "insert into note(content" +
				   ",font" +
				   ",fore_color" +
				   ",back_color" +
				   ",status" +
				   ",top" +
				   ",left" +
				   ",width" +
                    ", height" +
                    ",position" +
                    ",public_note_id" +
                    ",sync" +
				   ")" +				  
				  "values(@content" +
				   ",@font" +
				   ",@fore_color" +
				   ",@back_color" +
				   ",@status" +
				   ",@top" +
				   ",@left" +
				   ",@width" +
                   ",@height" +
                    ",@position" +
                    ",@public_note_id" +
                    ",@sync" +
				   ")" ;
                command.Parameters.AddWithValue("@content", CryptorEngine.Encrypt(note.Content, true));
                command.Parameters.AddWithValue("@font", getFontValue(note.Font));
                command.Parameters.AddWithValue("@fore_color", note.ForeColor);
                command.Parameters.AddWithValue("@back_color", note.BackColor);
                command.Parameters.AddWithValue("@status", note.Status);
                command.Parameters.AddWithValue("@top", note.Top);
                command.Parameters.AddWithValue("@left", note.Left);
                command.Parameters.AddWithValue("@width", note.Width);
                command.Parameters.AddWithValue("@height", note.Height);
                command.Parameters.AddWithValue("@position", note.Position);
                command.Parameters.AddWithValue("@public_note_id", note.PublicNoteId);
                command.Parameters.AddWithValue("@sync", note.Sync);

                command.ExecuteNonQuery();
                // This runs on the same open connection right after the insert, because SQLite
                // tracks the last inserted row id per connection.
                note.ID = GetLastRowId(mdbCon);
            }
            finally
            {
                close();
            }
            return note;
        }

        /// <summary>
        /// Rewrites every stored column except id and public_note_id, which keep their stored
        /// values.
        /// </summary>
        public void update(Note note)
        {
     
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                command.CommandText = "update note set " +
                                        " content = @content " +
                                        ",font = @font " +
                                        ",fore_color = @fore_color " +
                                        ",back_color = @back_color" +
                                        ",status = @status " +
                                        ",top = @top " +
                                        ",left = @left " +
                                        ",width = @width" +
                                        ",height = @height" +
                                        ",position = @position" +
                                        ",sync = @sync"+
                                        " where id = @ID";

                command.Parameters.AddWithValue("@content", CryptorEngine.Encrypt(note.Content, true));
                command.Parameters.AddWithValue("@font", getFontValue(note.Font));
                command.Parameters.AddWithValue("@fore_color", note.ForeColor);
                command.Parameters.AddWithValue("@back_color", note.BackColor);
                command.Parameters.AddWithValue("@status", note.Status);
                command.Parameters.AddWithValue("@top", note.Top);
                command.Parameters.AddWithValue("@left", note.Left);
                command.Parameters.AddWithValue("@width", note.Width);
                command.Parameters.AddWithValue("@height", note.Height);
                command.Parameters.AddWithValue("@position", note.Position);
                command.Parameters.AddWithValue("@sync", note.Sync);
                command.Parameters.AddWithValue("@ID", note.ID);
                command.ExecuteNonQuery();
            }
            finally
            {
                close();
            }
        }

        public void delete(Note note)
        {
            
            try
            {
                // Any error in the delete is swallowed, so the caller cannot tell whether the row
                // was removed; the outer finally still closes the connection.
                try
                {
                    open();
                    SQLiteCommand command = mdbCon.CreateCommand();
                    command.CommandText = "delete from note where id = @ID";
                    command.Parameters.AddWithValue("@ID", note.ID);
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    
                }
            }
            finally
            {
                close();
            }
        }

        #region Common functions
        /// <summary>
        /// Encodes a font as "name,size,code", where the code is 0 Regular, 1 Bold, 2 Italic, 3
        /// Underline or 4 Bold plus Italic. A style combination not listed, such as Bold with
        /// Underline, gets no code and yields "Arial,12,". cursorToNote reads that empty third part
        /// as Regular.
        /// </summary>
        private string getFontValue(Font fnt)
        {
            // The invariant culture makes the decimal point '.', which keeps the comma-separated
            // fields apart under locales that use a decimal comma.
            string fntValue = fnt.Name + "," + fnt.Size.ToString(CultureInfo.InvariantCulture) + ",";
            if (fnt.Style.Equals(FontStyle.Regular))
            {
                fntValue += "0";
            }
            else if (fnt.Style.Equals(FontStyle.Bold))
            {
                fntValue += "1";
            }
            else if (fnt.Style.Equals(FontStyle.Italic))
            {
                fntValue += "2";
            }
            else if (fnt.Style.Equals(FontStyle.Underline))
            {
                fntValue += "3";
            }
            else if (fnt.Style.Equals(FontStyle.Bold | FontStyle.Italic))
            {
                fntValue += "4";
            }
            return fntValue;
        }

        #endregion

      

    }
}
