using System;
using System.Data.SQLite;
using System.IO;

namespace DesktopCalendar.db
{
    /// <summary>
    /// Base of the DAOs: one connection to the per-user database/dcevent.db, opened by open() and
    /// dropped by close(), which may run more than once.
    /// </summary>
    class AppConnection
    {
        protected SQLiteConnection mdbCon;

        protected void open()
        {
            // The native SQLite library sees the path as is, so the Windows separators in
            // strUserAppPath are turned into this system's.
            string strPath = (AppUtil.strUserAppPath + @"\database\dcevent.db").Replace('\\', Path.DirectorySeparatorChar);
            mdbCon = new SQLiteConnection("Data Source=" + strPath + ";Version=3;FailIfMissing=True;");
            mdbCon.Open();
        }

        protected void close()
        {
            if (mdbCon != null)
            {
                mdbCon.Close();
                mdbCon = null;
            }
        }

        /// <summary>
        /// Row id of the last insert made on con.
        /// </summary>
        protected int GetLastRowId(SQLiteConnection con)
        {
            SQLiteCommand cmd = new SQLiteCommand("select last_insert_rowid()", con);
            return Convert.ToInt32(cmd.ExecuteScalar());
        }
    }
}
