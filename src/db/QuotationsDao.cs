/*
 * Reads and writes quotations in table quotation, with one connection per call. Text is encrypted
 * through CryptorEngine on every write. Only loadQuotations decrypts; loadAllQuotations hands back
 * the stored ciphertext of active rows and leaves decryption to its caller. loadQuotations and the
 * write methods carry each quotation in a LangItem whose Code is the text and whose Name is the
 * status. insert writes the new row id into that LangItem, and later calls to update or delete use
 * it.
 */
using System;
using System.Collections;
using System.Data.SQLite;
using DesktopCalendar.bean;
using DesktopCalendar.util;

namespace DesktopCalendar.db
{
    /// <summary>
    /// Quotations in table quotation (id, lang, content, status). content holds the text
    /// encrypted through CryptorEngine, with line breaks as a literal "\n"; status is "1" active,
    /// "0" inactive.
    /// </summary>
    class QuotationsDao : AppConnection
    {
        /// <summary>
        /// The encrypted texts of the language's active quotations.
        /// </summary>
        public ArrayList loadAllQuotations(string lang)
        {
            ArrayList list = new ArrayList();
            // open() sits inside the try, so close() still runs if opening fails.
            try
            {
                open();
                // Only rows with status '1' are read, ordered by id, and the strings are added
                // still encrypted.
                SQLiteCommand command = new SQLiteCommand("select content from quotation where lang = @LANG and status = '1' order by id", mdbCon);
                command.Parameters.AddWithValue("@LANG", lang);
                SQLiteDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    list.Add(reader.GetString(0));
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
        /// Every quotation of the language as a LangItem: Id = row id, Code = plain text, Name =
        /// status. A row that does not decrypt is skipped.
        /// </summary>
        public ArrayList loadQuotations(string lang)
        {
            ArrayList list = new ArrayList();
            try
            {
                open();
                SQLiteCommand command = new SQLiteCommand("select id, content, status from quotation where lang = @LANG order by id", mdbCon);
                command.Parameters.AddWithValue("@LANG", lang);
                SQLiteDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // The inner try drops only the failing row, for example one whose content does
                    // not decrypt or holds null, and reading goes on with the next row.
                    try
                    {
                        LangItem li = new LangItem();
                        li.Id = Convert.ToInt32(reader[0]);
                        li.Code = CryptorEngine.Decrypt(reader.GetString(1), true);
                        li.Name = reader.GetString(2);
                        list.Add(li);
                    }
                    catch (Exception)
                    {
                    }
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
        /// Stores li for the language and writes the new row id into li.Id.
        /// </summary>
        public void insert(LangItem li, string lang)
        {
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                command.CommandText = "insert into quotation(lang, content, status) values(@LANG, @CONTENT, @STATUS)";
                command.Parameters.AddWithValue("@LANG", lang);
                // The text is encrypted with the same flag that loadQuotations decrypts with, and
                // li.Name is stored unchanged as the status.
                command.Parameters.AddWithValue("@CONTENT", CryptorEngine.Encrypt(li.Code, true));
                command.Parameters.AddWithValue("@STATUS", li.Name);
                command.ExecuteNonQuery();
                // This is read on the same connection before close(), because last_insert_rowid()
                // is kept per connection.
                li.Id = GetLastRowId(mdbCon);
            }
            finally
            {
                close();
            }
        }

        public void update(LangItem li)
        {
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                // Only content and status change; lang keeps the value it was inserted with.
                command.CommandText = "update quotation set content = @CONTENT, status = @STATUS where id = @ID";
                command.Parameters.AddWithValue("@CONTENT", CryptorEngine.Encrypt(li.Code, true));
                command.Parameters.AddWithValue("@STATUS", li.Name);
                command.Parameters.AddWithValue("@ID", li.Id);
                command.ExecuteNonQuery();
            }
            finally
            {
                close();
            }
        }

        public void delete(LangItem li)
        {
            try
            {
                open();
                SQLiteCommand command = mdbCon.CreateCommand();
                // This is a hard delete by row id; quotations have no deleted status that waits
                // for a sync.
                command.CommandText = "delete from quotation where id = @ID";
                command.Parameters.AddWithValue("@ID", li.Id);
                command.ExecuteNonQuery();
            }
            finally
            {
                close();
            }
        }
    }
}
