/*
 * Loads and saves reminder events in dc_event. Each method opens its own connection inside a try
 * block and closes it in finally, so no connection outlives a call. Writes go through
 * addParameters, whose parameter names are the COLUMNS names with an @ prefix. Reads go through
 * cursorToEvent, which maps a row back onto a DateEvent. A row is found by its local id, or by its
 * server id while the local id is -1. Deleting takes two steps: deleteNotSync marks a synced row,
 * and deleteSync removes it after the server has been told.
 */
using System;
using System.Collections;
using System.Data.SQLite;
using DesktopCalendar.bean;

namespace DesktopCalendar.db
{
    /// <summary>
    /// Reminder events in table dc_event, whose columns follow EventTable's order.
    /// </summary>
    class EventDao : AppConnection
    {
        /// <summary>
        /// This is the single list of the 22 written columns. insert builds its value list from it
        /// and update builds its SET clause from it, so a column added here needs a parameter of
        /// the same name in addParameters.
        /// </summary>
        private const string COLUMNS = "user_event_id, type, time, from_date, to_date, months, days, dates, repeating_times, "
            + "delay_time, content, icon_type, sending_type, status, key_event, email_list, change_id, repeat_id, "
            + "sending_sms, mobile_list, time_zone, editable";
        private static readonly string VALUES = "@" + COLUMNS.Replace(", ", ", @");

        public EventDao()
        {
            // EventTable is initialised here, before any method can reach cursorToEvent, which
            // looks up column names through EventTable.getField.
            EventTable.init();
        }

        /// <summary>
        /// Every stored event, deleted ones (status 0) included, so the sync can still report them.
        /// </summary>
        public ArrayList loadAllDateEvent()
        {
            ArrayList list = new ArrayList();
            // open() sits inside the try, so close() still runs when opening fails; close()
            // accepts a connection that is still null.
            try
            {
                open();
                SQLiteCommand command = new SQLiteCommand("select * from dc_event order by id", mdbCon);
                SQLiteDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // A new DateEvent is made for each row, so every list entry is a separate
                    // object.
                    DateEvent evt = new DateEvent();
                    cursorToEvent(reader, evt);
                    list.Add(evt);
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
        /// Stores a new row and writes its id back into evt.ID.
        /// </summary>
        public void insert(DateEvent evt)
        {
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                command.CommandText = "insert into dc_event(" + COLUMNS + ") values(" + VALUES + ")";
                addParameters(command, evt);
                command.ExecuteNonQuery();
                // last_insert_rowid() is kept per connection, so it is read on this same
                // connection before close() drops it.
                evt.ID = GetLastRowId(mdbCon);
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// Rewrites the row of evt.ID; an event not stored yet (ID -1, as parsed from the server)
        /// rewrites the row of its server id instead.
        /// </summary>
        public void update(DateEvent evt)
        {
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                // Split leaves a leading space on every name but the first, hence the Trim. The
                // loop yields "user_event_id = @user_event_id, type = @type, ..." for all 22
                // columns.
                string[] columns = COLUMNS.Split(',');
                string strSet = "";
                for (int i = 0; i < columns.Length; i++)
                {
                    strSet += (i > 0 ? ", " : "") + columns[i].Trim() + " = @" + columns[i].Trim();
                }
                // With ID -1 the row is matched by user_event_id, using the @user_event_id value
                // that addParameters supplies; otherwise it is matched by the local id.
                command.CommandText = "update dc_event set " + strSet
                    + (evt.ID == -1 ? " where user_event_id = @user_event_id" : " where id = @ID");
                addParameters(command, evt);
                command.Parameters.AddWithValue("@ID", evt.ID);
                command.ExecuteNonQuery();
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// After an upload: keeps the server id and time zone and clears the changed flag.
        /// </summary>
        public void updateSynced(DateEvent evt)
        {
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                command.CommandText = "update dc_event set user_event_id = @user_event_id, change_id = 0, time_zone = @time_zone where id = @ID";
                command.Parameters.AddWithValue("@user_event_id", evt.intEventId);
                command.Parameters.AddWithValue("@time_zone", evt.strTimeZone);
                command.Parameters.AddWithValue("@ID", evt.ID);
                command.ExecuteNonQuery();
                // This keeps the in-memory flag in step with the change_id = 0 just written.
                evt.intChanged = 0;
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// Reads the stored row back into evt itself (the object MainApp.gEventList holds), found
        /// by evt.ID, or by the server id while ID is -1.
        /// </summary>
        public void reloadEvent(DateEvent evt)
        {
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                command.CommandText = evt.ID == -1 ? "select * from dc_event where user_event_id = @KEY"
                    : "select * from dc_event where id = @KEY";
                command.Parameters.AddWithValue("@KEY", evt.ID == -1 ? evt.intEventId : evt.ID);
                SQLiteDataReader reader = command.ExecuteReader();
                // When no row matches, evt keeps the values it already had.
                if (reader.Read())
                {
                    cursorToEvent(reader, evt);
                }
                reader.Close();
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// A local delete: an event the server never had is removed at once; a synced one is only
        /// marked deleted (status 0) until the sync has told the server.
        /// </summary>
        public void deleteNotSync(DateEvent evt)
        {
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                command.CommandText = evt.intEventId == -1 ? "delete from dc_event where id = @ID"
                    : "update dc_event set status = 0 where id = @ID";
                command.Parameters.AddWithValue("@ID", evt.ID);
                command.ExecuteNonQuery();
                // The object is marked deleted in both branches, so a holder of it sees status 0
                // even when the row is already gone.
                evt.intStatus = 0;
            }
            finally
            {
                close();
            }
        }

        /// <summary>
        /// Removes the row once the server knows of the delete.
        /// </summary>
        public void deleteSync(DateEvent evt)
        {
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                // The delete is unconditional and keyed only on the local id, unlike
                // deleteNotSync, which branches on the server id.
                command.CommandText = "delete from dc_event where id = @ID";
                command.Parameters.AddWithValue("@ID", evt.ID);
                command.ExecuteNonQuery();
            }
            finally
            {
                close();
            }
        }

        private void addParameters(SQLiteCommand command, DateEvent evt)
        {
            command.Parameters.AddWithValue("@user_event_id", evt.intEventId);
            command.Parameters.AddWithValue("@type", evt.intType);
            command.Parameters.AddWithValue("@time", evt.strTime);
            command.Parameters.AddWithValue("@from_date", evt.dtFromDate.ToString());
            command.Parameters.AddWithValue("@to_date", evt.dtToDate.ToString());
            command.Parameters.AddWithValue("@months", evt.strMonths);
            command.Parameters.AddWithValue("@days", evt.strDays);
            command.Parameters.AddWithValue("@dates", evt.strDates);
            command.Parameters.AddWithValue("@repeating_times", evt.intRepeat);
            command.Parameters.AddWithValue("@delay_time", evt.intDelayTime);
            command.Parameters.AddWithValue("@content", evt.strContent);
            command.Parameters.AddWithValue("@icon_type", evt.intIcon);
            // Booleans are stored as 1 or 0, and cursorToEvent reads them back as true only for 1.
            command.Parameters.AddWithValue("@sending_type", evt.blnEmail ? 1 : 0);
            command.Parameters.AddWithValue("@status", evt.intStatus);
            command.Parameters.AddWithValue("@key_event", evt.strKey);
            command.Parameters.AddWithValue("@email_list", evt.strEmail);
            command.Parameters.AddWithValue("@change_id", evt.intChanged);
            // repeat_id has no DateEvent field; it is worked out from the event each time the
            // event is written.
            command.Parameters.AddWithValue("@repeat_id", Event.getRepeatingType(evt));
            command.Parameters.AddWithValue("@sending_sms", evt.blnMobile ? 1 : 0);
            command.Parameters.AddWithValue("@mobile_list", evt.strMobile);
            command.Parameters.AddWithValue("@time_zone", evt.strTimeZone);
            command.Parameters.AddWithValue("@editable", evt.editable);
        }

        private void cursorToEvent(SQLiteDataReader reader, DateEvent evt)
        {
            evt.ID = Convert.ToInt32(reader[EventTable.getField(EventTable.ID)]);
            evt.intEventId = Convert.ToInt32(reader[EventTable.getField(EventTable.USER_EVENT_ID)]);
            evt.intType = Convert.ToInt32(reader[EventTable.getField(EventTable.TYPE)]);
            evt.strTime = Convert.ToString(reader[EventTable.getField(EventTable.TIME)]);
            // The dates are parsed after intType is read, because setDate takes the calendar type
            // (0 solar, 1 lunar).
            evt.dtFromDate.setDate(Convert.ToString(reader[EventTable.getField(EventTable.FROM_DATE)]), evt.intType);
            evt.dtToDate.setDate(Convert.ToString(reader[EventTable.getField(EventTable.TO_DATE)]), evt.intType);
            evt.strMonths = Convert.ToString(reader[EventTable.getField(EventTable.MONTHS)]);
            evt.strDays = Convert.ToString(reader[EventTable.getField(EventTable.DAYS)]);
            evt.strDates = Convert.ToString(reader[EventTable.getField(EventTable.DATES)]);
            evt.intRepeat = Convert.ToInt32(reader[EventTable.getField(EventTable.REPEATING_TIMES)]);
            evt.intDelayTime = Convert.ToInt32(reader[EventTable.getField(EventTable.DELAY_TIME)]);
            evt.strContent = Convert.ToString(reader[EventTable.getField(EventTable.CONTENT)]);
            evt.intIcon = Convert.ToInt32(reader[EventTable.getField(EventTable.ICON_TYPE)]);
            evt.blnEmail = Convert.ToInt32(reader[EventTable.getField(EventTable.SENDING_TYPE)]) == 1;
            evt.intStatus = Convert.ToInt32(reader[EventTable.getField(EventTable.STATUS)]);
            evt.strKey = Convert.ToString(reader[EventTable.getField(EventTable.KEY_EVENT)]);
            evt.strEmail = Convert.ToString(reader[EventTable.getField(EventTable.EMAIL_LIST)]);
            evt.intChanged = Convert.ToInt32(reader[EventTable.getField(EventTable.CHANGE_ID)]);
            evt.blnMobile = Convert.ToInt32(reader[EventTable.getField(EventTable.SENDING_SMS)]) == 1;
            evt.strMobile = Convert.ToString(reader[EventTable.getField(EventTable.MOBILE_LIST)]);
            evt.strTimeZone = Convert.ToString(reader[EventTable.getField(EventTable.TIME_ZONE)]);
            evt.editable = Convert.ToInt32(reader[EventTable.getField(EventTable.EDITABLE)]);
            // blnSync is not a column. It is true exactly when the row carries a server id, that
            // is, any value other than -1.
            evt.blnSync = evt.intEventId != -1;
        }
    }
}
