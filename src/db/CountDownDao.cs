/*
 * Reads and writes a countdown, its subjects and its theme settings in SQLite through the mdbCon
 * connection inherited from AppConnection. The count_down table holds the countdown text, subject
 * and event time. The count_down_theme table holds name and value rows per subject: plain names
 * such as BackColor belong to the countdown, and names made of an item name, a dot and a setting,
 * such as TimeSpan.Top, belong to one of four CountDownItem parts. getCountDown loads the newest
 * row and then its theme through loadCountDownParam, which fills each part through
 * loadCountDownItemParam; updateCountDown writes both back, and RestoreParam overwrites theme
 * values from count_down_theme_default.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using DesktopCalendar.bean;
using DesktopCalendar.util;

namespace DesktopCalendar.db
{
    class CountDownDao : AppConnection
    {
        private const string TABLE = "count_down";
        private const string SUBJECT = "count_down_subject";
        private const string PARAM_TABLE = "count_down_param";
        private const string ITEM_PARAM_TABLE = "count_down_theme";
        private const string ITEM_PARAM_DEFAULT_TABLE = "count_down_theme_default";
        /// <summary>
        /// Returns the count_down row with the highest id, or a CountDown with its initial values
        /// when the table is empty. The catch block swallows every exception, so a failure returns
        /// whatever was filled in before it.
        /// </summary>
        public CountDown getCountDown()
        {
            string sql = "select * from count_down order by id desc";
            CountDown countDown = new CountDown();
            SQLiteDataReader reader = null;
            try
            {
                open();
                SQLiteCommand command = new SQLiteCommand(sql, mdbCon);
                reader = command.ExecuteReader();
                // Only the first row is read; with the descending order that is the newest id.
                if (reader.Read())
                {
                    // Columns are read by position: 0 id, 1 content, 2 subject id, 3 event time
                    // text. GetInt16 limits id and subject id to the short range, and the date
                    // format matches the one updateCountDown writes.
                    countDown.ID = reader.GetInt16(0);
                    countDown.Content = reader.GetString(1);
                    countDown.SubjectId = reader.GetInt16(2);
                    countDown.DateTimeEvent = DateUtil.ToDate(reader.GetString(3), "dd/MM/yyyy HH:mm");
                }
                reader.Close();
                close();
                // The theme is loaded for the subject id just read; with no row it uses whatever
                // SubjectId the new CountDown starts with.
                loadCountDownParam(countDown);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Repeats the closes above so that a path cut short by an exception also releases
                // the reader and the connection.
                if (reader != null)
                    reader.Close();
                close();
            }
            return countDown;
        }

        /// <summary>
        /// Returns every subject ordered by subject_id, or an empty list for an empty table. A row
        /// that cursorToRow cannot convert is skipped by the inner catch, while a failure opening
        /// or querying propagates to the caller after the finally block runs.
        /// </summary>
        public List<CountDownSubject> getSubjectList()
        {
            List<CountDownSubject> subjectList = new List<CountDownSubject>();
            string sql = "select * from count_down_subject order by subject_id";
            SQLiteDataReader reader = null;
            try
            {
                open();
                SQLiteCommand command = new SQLiteCommand(sql, mdbCon);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    try
                    {
                        subjectList.Add(cursorToRow(reader));
                    }
                    catch (Exception)
                    {
                    }
                }
                reader.Close();
                close();
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                close();
            }
            return subjectList;
        }

        /// <summary>
        /// Maps columns by position: 0 subject id as a short, 1 name, 2 event date and 3 date type,
        /// the last two kept as text. A value GetString cannot return as text throws, and
        /// getSubjectList then skips that row.
        /// </summary>
        private CountDownSubject cursorToRow(SQLiteDataReader reader)
        {
            return new CountDownSubject()
            {
                SubjectId = reader.GetInt16(0),
                Name = reader.GetString(1),
                EventDate = reader.GetString(2),
                DateType = reader.GetString(3)
            };
        }

        /// <summary>
        /// Fills the countdown-wide settings from the theme rows of countDown.SubjectId, then
        /// replaces the four CountDownItem parts with new defaults and loads each from its prefixed
        /// rows. Names not listed, including every prefixed item row, fall through, so a setting
        /// with no row keeps its current value. A value Convert cannot parse throws out of this
        /// method, since there is no catch here.
        /// </summary>
        public void loadCountDownParam(CountDown countDown)
        {
            SQLiteDataReader reader = null;
            try
            {
                // The connection is opened only when mdbCon is null.
                if (mdbCon == null)
                    open();
                string sql = "select * from count_down_theme where subject_id = @ID";
                SQLiteCommand command = new SQLiteCommand(sql, mdbCon);
                command.Parameters.AddWithValue("@ID", countDown.SubjectId);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string name = reader.GetString(1);
                    string value = reader.GetString(2);
                    if (name.Equals("BackColor"))
                        countDown.BackColor = Convert.ToInt32(value);
                    else if (name.Equals("TimeSpanColor"))
                        countDown.TimeSpanColor = Convert.ToInt32(value);
                    else if (name.Equals("BGSpanTimeColor"))
                        countDown.BGSpanTimeColor = Convert.ToInt32(value);
                    else if (name.Equals("HMSColor"))
                        countDown.HMSColor = Convert.ToInt32(value);
                    else if (name.Equals("EventTimeColor"))
                        countDown.EventTimeColor = Convert.ToInt32(value);
                    else if (name.Equals("EventColor"))
                        countDown.EventColor = Convert.ToInt32(value);
                    else if (name.Equals("TitleVisible"))
                        countDown.TitleVisible = value.Equals("1");
                    else if (name.Equals("Opacity"))
                        countDown.Opacity = (float)Convert.ToDouble(value);
                    else if (name.Equals("TimeSpanOpacity"))
                        countDown.TimeSpanOpacity = (float)Convert.ToDouble(value);
                    else if (name.Equals("ImagePath"))
                        countDown.ImagePath = value;
                }
                reader.Close();
                // Fresh items reset every part to CountDownItem defaults first, so a missing or
                // failed prefixed row leaves the default rather than a value from an earlier load.
                countDown.TimeSpanParam = new CountDownItem();
                countDown.HMSParam = new CountDownItem();
                countDown.EventTimeParam = new CountDownItem();
                countDown.EventParam = new CountDownItem();
                // Each call runs on mdbCon without opening it, so these must come before the
                // finally block closes the connection; each also sets the item's ItemName to its
                // prefix, which updateItemParam later uses to build the keys it writes.
                loadCountDownItemParam(countDown.SubjectId, countDown.TimeSpanParam, "TimeSpan");
                loadCountDownItemParam(countDown.SubjectId, countDown.HMSParam, "HMS");
                loadCountDownItemParam(countDown.SubjectId, countDown.EventTimeParam, "EventTime");
                loadCountDownItemParam(countDown.SubjectId, countDown.EventParam, "Event");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                close();
            }
        }

        /// <summary>
        /// Sets item.ItemName to strItemName and reads the subject's rows whose param starts with
        /// that name and a dot. The trailing dot keeps other names out: TimeSpan.% matches
        /// TimeSpan.Top but not TimeSpanColor, and Event.% does not match EventTime.Left. Any
        /// exception, such as a Top value outside the short range, stops the reading and is
        /// swallowed, so settings not yet read keep their defaults. The connection is left open for
        /// the caller to close.
        /// </summary>
        private void loadCountDownItemParam(int subjectId, CountDownItem item, string strItemName)
        {
            SQLiteDataReader reader = null;
            try
            {
                item.ItemName = strItemName;
                string sql = "select * from count_down_theme where subject_id = @ID and param like @PARAM";
                SQLiteCommand command = new SQLiteCommand(sql, mdbCon);
                command.Parameters.AddWithValue("@ID", subjectId);
                command.Parameters.AddWithValue("@PARAM", strItemName + ".%");
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string name = reader.GetString(1);
                    string value = reader.GetString(2);
                    // After the LIKE filter each name is matched exactly, and an unknown setting
                    // suffix is ignored.
                    if (name.Equals(strItemName + ".Top"))
                    {
                        item.Top = Convert.ToInt16(value);
                    }
                    else if (name.Equals(strItemName + ".Left"))
                    {
                        item.Left = Convert.ToInt16(value);
                    }
                    else if (name.Equals(strItemName + ".ItemColor"))
                    {
                        // Colors are stored as the signed 32-bit ARGB integer from Color.ToArgb,
                        // so FromArgb restores alpha as well; opaque white is stored as -1.
                        item.ItemColor = Color.FromArgb(Convert.ToInt32(value));
                    }
                    else if (name.Equals(strItemName + ".OutLineSize"))
                    {
                        item.OutLineSize = Convert.ToInt16(value);
                    }
                    else if (name.Equals(strItemName + ".OutLineOpacity"))
                    {
                        item.OutLineOpacity = Convert.ToInt16(value);
                    }
                    else if (name.Equals(strItemName + ".OutLineColor"))
                    {
                        item.OutLineColor = Color.FromArgb(Convert.ToInt32(value));
                        // Rebuilding from R, G and B sets alpha to 255, so the outline color is
                        // always loaded opaque; opacity is kept separately in OutLineOpacity.
                        item.OutLineColor = Color.FromArgb(item.OutLineColor.R, item.OutLineColor.G, item.OutLineColor.B);
                    }
                    else if (name.Equals(strItemName + ".Font"))
                    {
                        // The value is "name;size;style", for example "Tahoma;15;1" gives Tahoma,
                        // 15 px, bold. The size may be fractional, as updateItemParam writes it. A
                        // size that does not parse stops this item's loading here.
                        string[] param = value.Split(';');
                        FontStyle style = System.Drawing.FontStyle.Regular;
                        // Style codes are the integer FontStyle values that updateItemParam
                        // writes: 1 Bold, 2 Italic, 3 both. Any other code, including 0 or a code
                        // that adds underline or strikeout, loads as Regular.
                        if (param[2].Equals("1"))
                            style = FontStyle.Bold;
                        else if (param[2].Equals("2"))
                            style = FontStyle.Italic;
                        else if (param[2].Equals("3"))
                            style = FontStyle.Bold | FontStyle.Italic;
                        // The size is read back as pixels, while updateItemParam writes Font.Size
                        // in the font's own unit, so the two sides agree only for pixel fonts.
                        item.ItemFont = new Font(param[0], (float)Convert.ToDouble(param[1]), style, GraphicsUnit.Pixel, 0);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Inserts the countdown when ID is -1 and otherwise updates the row with that ID, then
        /// rewrites the theme values of countDown.SubjectId inside one transaction. Theme rows are
        /// only updated, never inserted, so a setting with no existing row for the subject stays
        /// absent. Exceptions from open or the count_down statement propagate. Each theme write
        /// swallows its own failure, so the transaction commits whatever writes succeeded.
        /// </summary>
        public void updateCountDown(CountDown countDown)
        {
            try
            {
                open();
                SQLiteCommand sqlite_cmd = mdbCon.CreateCommand();
                if (countDown.ID != -1)
                    sqlite_cmd.CommandText = "update count_down set content = @CONTENT,  subject_id = @SUBJECT_ID,  event_time = @EVENT_TIME,  id = @ID Where id = @ID";
                else
                    sqlite_cmd.CommandText = "insert into count_down(content, subject_id, event_time)  values(@CONTENT, @SUBJECT_ID, @EVENT_TIME)";
                // The event time uses the dd/MM/yyyy HH:mm format getCountDown parses, so seconds
                // are not stored and read back as zero.
                sqlite_cmd.Parameters.AddWithValue("@CONTENT", countDown.Content);
                sqlite_cmd.Parameters.AddWithValue("@SUBJECT_ID", countDown.SubjectId);
                sqlite_cmd.Parameters.AddWithValue("@EVENT_TIME", countDown.DateTimeEvent.ToString("dd/MM/yyyy HH:mm"));
                // @ID is bound only for the update text; the insert supplies no id.
                if (countDown.ID != -1)
                    sqlite_cmd.Parameters.AddWithValue("@ID", countDown.ID);
                sqlite_cmd.ExecuteNonQuery();

                // The single command built here is reused for every theme write; each updateParam
                // clears and rebinds @VALUE, @ID and @PARAM before it executes.
                using (SQLiteTransaction transaction = mdbCon.BeginTransaction())
                {
                    using (sqlite_cmd = mdbCon.CreateCommand())
                    {
                        if (countDown.SubjectId != -1)
                            sqlite_cmd.CommandText = "update count_down_theme set value = @VALUE "
                                + " where  subject_id = @ID "
                                + " and param = @PARAM";
                        updateParam(sqlite_cmd, "BackColor", countDown.BackColor, countDown.SubjectId);
                        updateParam(sqlite_cmd, "TimeSpanColor", countDown.TimeSpanColor, countDown.SubjectId);
                        updateParam(sqlite_cmd, "BGSpanTimeColor", countDown.BGSpanTimeColor, countDown.SubjectId);
                        updateParam(sqlite_cmd, "HMSColor", countDown.HMSColor, countDown.SubjectId);
                        updateParam(sqlite_cmd, "EventTimeColor", countDown.EventTimeColor, countDown.SubjectId);
                        updateParam(sqlite_cmd, "EventColor", countDown.EventColor, countDown.SubjectId);
                        // TitleVisible is written as the text 1 or 0, the form loadCountDownParam
                        // compares against.
                        updateParam(sqlite_cmd, "TitleVisible", countDown.TitleVisible ? "1" : "0", countDown.SubjectId);
                        updateParam(sqlite_cmd, "Opacity", countDown.Opacity, countDown.SubjectId);
                        updateParam(sqlite_cmd, "TimeSpanOpacity", countDown.TimeSpanOpacity, countDown.SubjectId);
                        updateParam(sqlite_cmd, "ImagePath", countDown.ImagePath, countDown.SubjectId);
                        if (countDown.ID != -1)
                            sqlite_cmd.CommandText = "update count_down_theme set value = @VALUE "
                                + " where  subject_id = @ID "
                                + " and param = @PARAM";
                        // Each item writes seven keys prefixed with its ItemName, so the items
                        // must carry the names set when they were loaded.
                        updateItemParam(sqlite_cmd, countDown.TimeSpanParam, countDown.SubjectId);
                        updateItemParam(sqlite_cmd, countDown.HMSParam, countDown.SubjectId);
                        updateItemParam(sqlite_cmd, countDown.EventTimeParam, countDown.SubjectId);
                        updateItemParam(sqlite_cmd, countDown.EventParam, countDown.SubjectId);
                    }
                    transaction.Commit();
                }
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// Writes the item's seven settings under ItemName plus a dot, the same keys
        /// loadCountDownItemParam reads. Colors go through ToArgb, so opaque white is stored as -1.
        /// The font becomes name;size;style, for example Tahoma;15;1 for the default 15-pixel bold
        /// Tahoma, with the style cast to its integer FontStyle value.
        /// </summary>
        private void updateItemParam(SQLiteCommand sqlite_cmd, CountDownItem item, int subjectId)
        {
            updateParam(sqlite_cmd, item.ItemName + ".Top", item.Top, subjectId);
            updateParam(sqlite_cmd, item.ItemName + ".Left", item.Left, subjectId);
            updateParam(sqlite_cmd, item.ItemName + ".ItemColor", item.ItemColor.ToArgb(), subjectId);
            updateParam(sqlite_cmd, item.ItemName + ".OutLineSize", item.OutLineSize, subjectId);
            updateParam(sqlite_cmd, item.ItemName + ".OutLineOpacity", item.OutLineOpacity, subjectId);
            updateParam(sqlite_cmd, item.ItemName + ".OutLineColor", item.OutLineColor.ToArgb(), subjectId);
            string strValue = item.ItemFont.Name + ";" + item.ItemFont.Size + ";" + (int)item.ItemFont.Style;
            updateParam(sqlite_cmd, item.ItemName + ".Font", strValue, subjectId);
        }

        private void updateParam(SQLiteCommand sqlite_cmd, string param, string value, int subjectId)
        {
            try
            {
                sqlite_cmd.Parameters.Clear();
                sqlite_cmd.Parameters.AddWithValue("@VALUE", value);
                sqlite_cmd.Parameters.AddWithValue("@ID", subjectId);
                sqlite_cmd.Parameters.AddWithValue("@PARAM", param);
                sqlite_cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Integer overload, used for item positions, outline size and opacity, and ToArgb colors.
        /// </summary>
        private void updateParam(SQLiteCommand sqlite_cmd, string param, int value, int subjectId)
        {
            try
            {
                sqlite_cmd.Parameters.Clear();
                sqlite_cmd.Parameters.AddWithValue("@VALUE", value);
                sqlite_cmd.Parameters.AddWithValue("@ID", subjectId);
                sqlite_cmd.Parameters.AddWithValue("@PARAM", param);
                sqlite_cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
        }

        private void updateParam(SQLiteCommand sqlite_cmd, string param, float value, int subjectId)
        {
            try
            {
                sqlite_cmd.Parameters.Clear();
                sqlite_cmd.Parameters.AddWithValue("@VALUE", value);
                sqlite_cmd.Parameters.AddWithValue("@ID", subjectId);
                sqlite_cmd.Parameters.AddWithValue("@PARAM", param);
                sqlite_cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies every row of count_down_theme_default onto count_down_theme, matching on subject
        /// id and param name and replacing the value. It only updates, so theme rows with no
        /// default keep their value, and defaults with no matching theme row change nothing. The
        /// writes run without a transaction: an error stops the loop, leaves earlier rows restored
        /// and propagates after the reader and connection are closed.
        /// </summary>
        public void RestoreParam()
        {
            SQLiteDataReader reader = null;
            try
            {
                open();
                string sql = "Select * from count_down_theme_default";
                SQLiteCommand command = new SQLiteCommand(sql, mdbCon);
                reader = command.ExecuteReader();
                // A second command on the same connection runs the updates while the reader is
                // still open on the first.
                SQLiteCommand sqlite_cmd = mdbCon.CreateCommand();
                sqlite_cmd.CommandText = "update count_down_theme set value = @VALUE "
                                       + " Where subject_id = @SUBJECT_ID "
                                       + " and param = @PARAM";
                while (reader.Read())
                {
                    // Columns of the defaults table by position: 0 subject id, 1 param name, 2
                    // value text.
                    int subjectID = reader.GetInt16(0);
                    string param = reader.GetString(1);
                    string value = reader.GetString(2);
                    sqlite_cmd.Parameters.Clear();
                    sqlite_cmd.Parameters.AddWithValue("@VALUE", value);
                    sqlite_cmd.Parameters.AddWithValue("@SUBJECT_ID", subjectID);
                    sqlite_cmd.Parameters.AddWithValue("@PARAM", param);
                    sqlite_cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                close();
            }
        }
    }
}
