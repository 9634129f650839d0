/*
 * Reads and writes the ap_param table, whose rows are addressed by a parameter type and a
 * parameter name and hold a value. Each method opens the inherited connection mdbCon and closes it
 * in finally, even on failure. Writes use insert or replace, so a row that conflicts with a unique
 * constraint is replaced rather than rejected. The list overload writes all its rows inside one
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using DesktopCalendar.bean;

namespace DesktopCalendar.db
{
    class ApParamDao : AppConnection
    {

        public string getParam(string type, string key)
        {
            // @param is bound to the type and @key to the name, matching param_type and param
            // respectively.
            string query = "select value from ap_param where param = @key and param_type=@param";
            SQLiteDataReader reader = null;
                try
                {
                    open();
                    SQLiteCommand cmd = new SQLiteCommand(query, this.mdbCon);
                    cmd.Parameters.AddWithValue("@param", type);
                    cmd.Parameters.AddWithValue("@key", key);

                    reader = cmd.ExecuteReader();
                    // Only the first matching row is read; if there is no match, the result is an
                    // empty string.
                    if (reader.Read())
                    {
                        return StringUtil.nvl(reader.GetString(0), "");
                    }

                    return "";
                }
                catch (Exception)
                {

                }
                finally
                {
                    if (reader != null) reader.Close();
                    close();
                }

            // Reached only after a swallowed exception, so errors such as a failed open also yield
            // an empty string.
            return "";
        }

        /// <summary>
        /// Unlike getParam, errors propagate to the caller, though finally still closes the
        /// connection.
        /// </summary>
        public void updateParam(string type, string key, string value)
        {
            try
            {
                string queryIns = "insert or replace into ap_param(param_type, param, value) values(@param, @key, @value)";

                open();
                SQLiteCommand cmdIns = new SQLiteCommand(queryIns, this.mdbCon);
                cmdIns.Parameters.AddWithValue("@param", type);
                cmdIns.Parameters.AddWithValue("@key", key);
                cmdIns.Parameters.AddWithValue("@value", value);
                cmdIns.ExecuteNonQuery();

            }
            finally
            {
                close();
            }
        }

        public void updateParam(List<ParamBean> paramList)
        {
            try
            {
                string queryIns = "insert or replace into ap_param(param_type, param, value) values(@param, @key, @value)";

                open();
                SQLiteCommand cmdIns;
                SQLiteTransaction trans;

                cmdIns = this.mdbCon.CreateCommand();
                // All rows go into one transaction: Commit writes every entry, and if an insert
                // throws, disposing the uncommitted transaction rolls the whole batch back. An
                // empty list commits an empty transaction.
                using (trans = this.mdbCon.BeginTransaction())
                {
                    using (SQLiteCommand cmd = cmdIns)
                    {
                        cmd.CommandText = queryIns;

                        for (int i = 0; i < paramList.Count; i++)
                        {
                            ParamBean bean = paramList[i];
                            // The same command is reused for each bean, so the previous bean's
                            // parameters are cleared before the new ones are added.
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@param", bean.paramType);
                            cmd.Parameters.AddWithValue("@key", bean.param);
                            cmd.Parameters.AddWithValue("@value", bean.value);
                            cmd.ExecuteNonQuery();
                        }

                        
                    }

                    trans.Commit();
                }


            }
            finally
            {
                close();
            }
        }

    }
}
