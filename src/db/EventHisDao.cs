/*
 * Reads and writes rows of the dc_event_his table through the connection inherited from
 * AppConnection, mapping each row to an EventHis. getList loads one country's rows into a
 * Hashtable keyed by date and type; update writes back only events whose Status is 2, insert adds
 * a row and sets the new id on the event, and delete removes a row by id. Every public method
 * calls open before touching mdbCon and close in a finally block, so the connection is released
 * even when a statement throws.
 */
using System;
using System.Text;
using System.Data.SQLite;
using System.Collections;
using System.Drawing;
using DesktopCalendar.bean;

namespace DesktopCalendar.db
{
    class EventHisDao : AppConnection
    {
        private const String TABLE = "dc_event_his";

        public Hashtable getList(String strCountry)
        {
            Hashtable hasList = new Hashtable();
            // Only the country filter is applied; all columns are selected, and cursorToBean
            // relies on their positional order.
            String strSql = "select * from dc_event_his where country = @country ";
            try
            {
                open();
                SQLiteCommand cmd = new SQLiteCommand(strSql, mdbCon);
                cmd.Parameters.AddWithValue("country", strCountry);
                SQLiteDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    try
                    {
                        // The key is the date text, a comma, then the type text; a second row with
                        // the same pair makes Hashtable.Add throw, so only the first such row is
                        // kept, and a row that fails to convert is skipped the same way.
                        hasList.Add(reader.GetString(1) + "," + reader.GetString(3), cursorToBean(reader));
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
                cmd.Dispose();
                reader.Close();
            }
            finally
            {
                close();
            }
            return hasList;
        }

        /// <summary>
        /// Expects column order id, date, event, type, color, festival. Id is read as a 32-bit
        /// integer.
        /// </summary>
        private EventHis cursorToBean(SQLiteDataReader reader)
        {
            EventHis _event = new EventHis();
            _event.Id = reader.GetInt32(0);
            _event.Date = reader.GetString(1);
            _event.Event = reader.GetString(2);
            _event.Type = reader.GetString(3);
            // Colors are stored as signed ARGB integers, the same form update and insert write
            // with ToArgb, so a color read back matches the one written.
            _event.Color = Color.FromArgb(reader.GetInt32(4));
            // Only the exact text "1" means true; update and insert write "1" or "0".
            _event.Festival = reader.GetString(5).Equals("1") ? true : false;
            return _event;
        }

        public void update(Hashtable hasEventHis)
        {
            SQLiteCommand cmd = null;
            try
            {
                open();
                // All updates share one transaction and are committed together; if a statement
                // throws, the transaction is disposed uncommitted and its changes are rolled back.
                using (SQLiteTransaction tran = mdbCon.BeginTransaction())
                {
                    using (cmd = mdbCon.CreateCommand())
                    {
                        // The country column is not set here, so an updated event keeps its
                        // country.
                        cmd.CommandText = "update dc_event_his set date = @date, event = @event,  type = @type, color = @color, festival = @festival where id = @id";
                        foreach (DictionaryEntry entry in hasEventHis)
                        {
                            EventHis _event = (EventHis)entry.Value;
                            // Entries whose Status is anything other than 2 are skipped; the
                            // Hashtable keys are not used.
                            if (_event.Status == 2)
                            {
                                // One command is reused for every entry, so its parameters are
                                // cleared before each new set is added.
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@date", _event.Date);
                                cmd.Parameters.AddWithValue("@event", _event.Event);
                                cmd.Parameters.AddWithValue("@type", _event.Type);
                                cmd.Parameters.AddWithValue("@color", _event.Color.ToArgb());
                                cmd.Parameters.AddWithValue("@festival", _event.Festival ? "1" : "0");
                                cmd.Parameters.AddWithValue("@id", _event.Id);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    tran.Commit();
                }
            }
            finally
            {
                close();
            }
            return;
        }

        /// <summary>
        /// Writes one event with the same statement and Status check as the Hashtable overload;
        /// with a status other than 2 it still opens and commits an empty transaction.
        /// </summary>
        public void update(EventHis evt)
        {
            SQLiteCommand cmd = null;
            try
            {
                open();
                using (SQLiteTransaction tran = mdbCon.BeginTransaction())
                {
                    using (cmd = mdbCon.CreateCommand())
                    {
                        cmd.CommandText = "update dc_event_his set date = @date, event = @event,  type = @type, color = @color, festival = @festival where id = @id";
                        EventHis _event = evt;
                        if (_event.Status == 2)
                        {
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@date", _event.Date);
                            cmd.Parameters.AddWithValue("@event", _event.Event);
                            cmd.Parameters.AddWithValue("@type", _event.Type);
                            cmd.Parameters.AddWithValue("@color", _event.Color.ToArgb());
                            cmd.Parameters.AddWithValue("@festival", _event.Festival ? "1" : "0");
                            cmd.Parameters.AddWithValue("@id", _event.Id);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tran.Commit();
                }
            }
            finally
            {
                close();
            }
            return;
        }

        public void insert(EventHis evt)
        {
            SQLiteCommand cmd = null;
            try
            {
                open();
                using (cmd = mdbCon.CreateCommand())
                {
                    // Unlike update, insert runs without an explicit transaction, and no id is
                    // supplied.
                    cmd.CommandText = "insert into dc_event_his(date,event,type,color,festival,country) values(@date, @event,  @type, @color, @festival,@country)";
                    EventHis _event = evt;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@date", _event.Date);
                    cmd.Parameters.AddWithValue("@event", _event.Event);
                    cmd.Parameters.AddWithValue("@type", _event.Type);
                    cmd.Parameters.AddWithValue("@color", _event.Color.ToArgb());
                    cmd.Parameters.AddWithValue("@festival", _event.Festival ? "1" : "0");
                    cmd.Parameters.AddWithValue("@country", _event.Country);
                    cmd.ExecuteNonQuery();
                    // The new id is read from mdbCon before close runs, since it comes from the
                    // same connection that did the insert.
                    evt.Id = GetLastRowId(mdbCon);
                }
            }
            finally
            {
                close();
            }
            return;
        }

        public void delete(EventHis evt)
        {
            int id = evt.Id;
            try
            {
                open();
                SQLiteCommand cmd = mdbCon.CreateCommand();
                cmd.CommandText = "delete from dc_event_his where id = @ID";
                cmd.Parameters.AddWithValue("@ID", id);
                // Rows are matched by id alone; an id with no row removes nothing and raises no
                // error.
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            finally
            {
                close();
            }
        }
    }
}
