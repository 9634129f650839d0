/*
 * Loads a key=value text table for one of four language codes from embedded resources into a
 * static dictionary, then serves lookups from it. init must run before getValue, and calling it
 * again replaces the whole table.
 */
using System;
using System.Collections.Generic;

namespace DesktopCalendar
{
    class AppDictionary
    {
        /// <summary>
        /// Keys are case-sensitive and kept exactly as written, spaces included.
        /// </summary>
        static Dictionary<string, String> dicHash = new Dictionary<string, String>();
        static String strAppPath = AppDomain.CurrentDomain.BaseDirectory;

        public const String VI_LANG = "vi";
        public const String JP_LANG = "jp";
        public const string CN_LANG = "cn";
        public const string EN_LANG = "en";

        public static void init(String lang){
            String strFileContents = "";
            if (lang.Equals(VI_LANG)) {
                strFileContents = Properties.Resources.dictionaryVN;
            } else if (lang.Equals(EN_LANG)) {
                strFileContents = Properties.Resources.dictionaryEN;
            } else if (lang.Equals(JP_LANG)) {
                strFileContents = Properties.Resources.dictionaryJP;
            } else if (lang.Equals(CN_LANG)) {
                strFileContents = Properties.Resources.dictionaryCN;
            } else {
                strFileContents = Properties.Resources.dictionaryEN;
            }
            dicHash.Clear();

            String[] rows = strFileContents.Split(new String[] { "\n" , "\r\n"}, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < rows.Length; i++)
            {
                // IndexOf("=") > 0 rejects lines starting with '=', so every key has at least one
                // character.
                if (rows[i].Length > 0 && !rows[i].StartsWith(";") && !rows[i].StartsWith("//") && !rows[i].StartsWith("\\") && rows[i].IndexOf("=") > 0 && (!rows[i].StartsWith("#")) && !rows[i].StartsWith("--"))
                {
                    // Only the first '=' splits, so "a=b=c" gives key "a" and value "b=c".
                    int iFieldSplitPosition = rows[i].IndexOf("=");
                    String strKey = rows[i].Substring(0, iFieldSplitPosition);
                    String strValue = rows[i].Substring(iFieldSplitPosition + 1);

                    try
                    {
                        
                        // The two-character sequence \n becomes a real line break; a repeated key
                        // makes Add throw, so the first value is kept and the clash is logged.
                        dicHash.Add(strKey, strValue.Replace("\\n", Environment.NewLine));
                    }catch(Exception e){
                        Console.WriteLine(strKey + " at line " + (i + 1) + " is alread existed");
                    }
                }
            }
        }

        public static String getValue(String strKey)
        {
            try
            {
                // A missing key throws in the indexer and yields "".
                return StringUtil.nvl(dicHash[strKey],"");
            }
            catch
            {
                return "";
            }
        }

        public static String getValue(String strKey, String strReplaceString)
        {
            try
            {
                String strValue = StringUtil.nvl(dicHash[strKey],"");
                // Every occurrence is replaced, e.g. "%param% days" with "3" gives "3 days".
                strValue = strValue.Replace("%param%", strReplaceString);
                return strValue;
            }
            catch
            {
                return "";
            }
        }

        public static String getValue(String strKey, Int64 value){
            return  getValue( strKey, Convert.ToString(value));
        }
    }
}
