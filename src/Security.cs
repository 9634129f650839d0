/*
 * Checks and reads license.cer in the user application folder. isActivated decrypts the file's
 * first line with CryptorEngine and reports success when AppUtil's CPU id appears in the text,
 * either as decrypted or after formatLicenseContent keeps every other character. getLicenseInfo
 * decrypts the same line, applies the same formatting and pulls pipe-delimited key=value fields
 * into a License.
 */
using System;
using System.Text;

namespace DesktopCalendar
{
    class Security
    {
        public static bool isActivated()
        {
            string cpuId = AppUtil.getCPUId();
            string filePath = AppUtil.strUserAppPath + "\\license.cer";
            if (!System.IO.File.Exists(filePath))
            {
                return false;
            }

            // Code page 1252 is a single-byte encoding, so each byte of the encrypted line is read
            // back as exactly one character.
            Encoding encoding = Encoding.GetEncoding(1252);
            string[] lines = System.IO.File.ReadAllLines(filePath, encoding);
            if (lines.Length < 1)
            {
                return false;
            }

            // Exceptions from decryption or lookup are swallowed, so an unreadable license is
            // reported as not activated rather than thrown.
            try
            {
                String strContent = DesktopCalendar.util.CryptorEngine.Decrypt(lines[0], true);

                if (strContent.IndexOf(cpuId) > -1)
                {
                    return true;
                }

                strContent = DesktopCalendar.util.CryptorEngine.Decrypt(lines[0], true);
                if (strContent.IndexOf(cpuId) > -1)
                {
                    return true;
                }

                // As a last check, content not starting with name= keeps only its even-index
                // characters, and the CPU id is searched for again in that text.
                strContent = formatLicenseContent(strContent);
                if (strContent.IndexOf(cpuId) > -1)
                {
                    return true;
                }

            }
            catch { }

            return false;



        }

        /// <summary>
        /// Text starting with name= is returned unchanged. Otherwise only the characters at indexes
        /// 0, 2, 4 and so on are kept, so "aXbYc" becomes "abc".
        /// </summary>
        private static String formatLicenseContent(String strInfor)
        {
            if (!strInfor.StartsWith("name="))
            {
                StringBuilder bd = new StringBuilder();
                for (int i = 0; i < strInfor.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        bd.Append(strInfor.Substring(i, 1));
                    }
                }

                return bd.ToString();
            }

            return strInfor;
        }

        /// <summary>
        /// Expects license.cer to exist and have at least one line; otherwise ReadAllLines or
        /// lines[0] throws, and nothing here catches it. Keys missing from the text come back as
        /// empty strings.
        /// </summary>
        public static License getLicenseInfo()
        {
            String filePath = AppUtil.strUserAppPath + "\\license.cer";
            Encoding encoding = Encoding.GetEncoding(1252);
            string[] lines = System.IO.File.ReadAllLines(filePath, encoding);

            String strInfor = DesktopCalendar.util.CryptorEngine.Decrypt(lines[0], true);
            strInfor = formatLicenseContent(strInfor);
            return new License()
            {
                Email = getValue(strInfor, 0, "email=", "|"),
                Name = getValue(strInfor, 0, "name=", "|"),
                Isdn = getValue(strInfor, 0, "isdn=", "|"),
                Code = getValue(strInfor, 0, "code=", "|"),
                Mac = getValue(strInfor, 0, "mac=", "|"),
                CustId = getValue(strInfor, 0, "custid=", "|"),
                Datetime = getValue(strInfor, 0, "datetime=", "|")
            };

        }

        /// <summary>
        /// Returns the text after the first strStart up to the next strEnd, or to the end if no
        /// strEnd follows. For example, "name=Ann|isdn=1" with "name=" and "|" gives "Ann". If
        /// strStart is not found, the result is an empty string.
        /// </summary>
        private static String getValue(String strContent, int fromIndex, String strStart, String strEnd)
        {
            int startIndex = strContent.IndexOf(strStart, fromIndex);
            if (startIndex < 0)
            {
                return "";
            }

            startIndex = startIndex + strStart.Length;
            int endIndex = strContent.IndexOf(strEnd, startIndex);

            // A found endIndex is never before startIndex, so the > 0 test only excludes the
            // not-found value -1.
            if (endIndex > 0)
            {
                return strContent.Substring(startIndex, endIndex - startIndex);
            }
            else
            {
                return strContent.Substring(startIndex);
            }

        }
    }
}
