/*
 * Static helpers shared across the calendar: folder paths, access to the settings and log ini
 * files, colour conversion, hardware and network queries, startup registration, a background
 * update check, and building the historical-event text for a day. The static constructor sets both
 * path fields before any method runs. createApplicationData seeds the per-user folder from the
 * install folder. checkNewVersion starts processCheckNewVersion on its own thread, which calls
 * getServerUrl and getParam on the server reply. GetEventHis merges the solar and lunar entries
 * for a date and passes each text through formatDateHisEvent.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SQLite;
using System.Threading;
using System.Management;
using System.Windows;
using DesktopCalendar.bean;
using DesktopCalendar.db;
using DesktopCalendar.util;
using MessageBox = System.Windows.Forms.MessageBox;
using Microsoft.Win32;
using System.Net.Configuration;

namespace DesktopCalendar
{
    class AppUtil
    {

        /// <summary>
        /// Install folder taken from the application base directory; paths below are joined to it
        /// without a separator, which relies on the base directory ending in a backslash.
        /// </summary>
        public static string strAppPath;
        /// <summary>
        /// Per-user data folder under the roaming application data folder; paths joined to it add
        /// their own leading backslash.
        /// </summary>
        public static string strUserAppPath;
        public AppUtil()
        {
        }
        /// <summary>
        /// Runs once before the first use of any member, so both path fields are set before the
        /// other helpers read them.
        /// </summary>
        static AppUtil()
        {
            strAppPath = AppDomain.CurrentDomain.BaseDirectory;
            strUserAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CalendarDC";
        }
        #region M class method

        /// <summary>
        /// Reports whether the system sees an internet connection; IsAvailableNetworkActive is the
        /// only caller and ignores the connection flags returned in Description.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);
        /// <summary>
        /// Gets the weather icon path.
        /// </summary>
        public static string getWeatherIconPath()
        {
            // Taken from the install folder, not the per-user folder.
            return strAppPath + @"icon.gif";
        }

        /// <summary>
        /// Gets the idiom.
        /// </summary>
        public static string getIdiom()
        {
            // The [Language] quotation setting picks which language's quotations are loaded.
            string strLanguage = getIniValue("Language", "quotation");

            QuotationsDao quotationDao = new QuotationsDao();
            ArrayList arlIdiom = quotationDao.loadAllQuotations(strLanguage);
            Random RandomNumber = new Random();
            // With no active quotation the text is empty. A new Random is seeded from the
            // clock on each call, so calls made very close together can return the same quotation.
            if (arlIdiom.Count == 0)
                return "";
            int RandomInt = RandomNumber.Next(0, arlIdiom.Count);

            // Stored quotations are encrypted, and a two-character backslash-n sequence in the
            // decrypted text becomes a real line break.
            return CryptorEngine.Decrypt((string)arlIdiom[RandomInt], true).Replace("\\n", Environment.NewLine);
        }

        /// <summary>
        /// Sets the log value.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public static void setLogValue(string key, string value)
        {
            // Log entries go to the separate log ini object, always under the Log section.
            MainApp.IniLog.IniWriteValue("Log", key, value);
        }

        /// <summary>
        /// Gets the ini value.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="key">The key.</param>
        public static string getIniValue(string section, string key)
        {
            // All settings reads and writes in this class go through MainApp.IniObj.
            return MainApp.IniObj.IniReadValue(section, key);
        }

        /// <summary>
        /// Sets the string ini value.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public static void setIniValue(string section, string key, string value)
        {
            MainApp.IniObj.IniWriteValue(section, key, value);
        }

        /// <summary>
        /// Sets the ini value.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public static void setIniValue(string section, string key, long value)
        {
            // The number is stored as its decimal text, so 42 is written as "42".
            MainApp.IniObj.IniWriteValue(section, key, Convert.ToString(value));
        }

        /// <summary>
        /// Creates  data for application.
        /// </summary>
        public static void createApplicationData()
        {
            // Each folder is created before anything is copied into it; the database copy below
            // would fail if the database folder did not exist yet.
            if (!Directory.Exists(strUserAppPath))
            {
                Directory.CreateDirectory(strUserAppPath);
            }
            if (!Directory.Exists(strUserAppPath + @"\database"))
            {
                Directory.CreateDirectory(strUserAppPath + @"\database");
            }
            // The seed database is copied only when the user has none, so an existing user
            // database is never overwritten.
            if (!File.Exists(strUserAppPath + @"\database\dcevent.db"))
            {
                File.Copy(strAppPath + @"database\dcevent.db", strUserAppPath + @"\database\dcevent.db");
            }
            if (!Directory.Exists(strUserAppPath + @"\log"))
            {
                Directory.CreateDirectory(strUserAppPath + @"\log");
            }
            // Same rule for config.ini: the install copy is only a starting point for a new user.
            if (!File.Exists(strUserAppPath + @"\config.ini"))
            {
                File.Copy(strAppPath + @"config.ini", strUserAppPath + @"\config.ini");
            }
        }

        public static void setAllScreenMovable(bool movable)
        {
            // The weather form is the only one checked for null here; the other four are set
            // directly.
            WindowMain.Program.frmCalDay.Moveable = movable;
            WindowMain.Program.frmMain.Moveable = movable;
            WindowMain.Program.frmEventScreen.Moveable = movable;
            if (WindowMain.Program.frmWeather != null)
            {
                WindowMain.Program.frmWeather.Moveable = movable;
            }
            WindowMain.Program.frmNoteList.Moveable = movable;
        }

        public static Color stringToColor(string value)
        {
            try
            {
                // Parses a decimal integer whose low byte is red, the next byte green and the
                // third blue, the layout getColorValue produces.
                Int32 iColor = Convert.ToInt32(value);
                int R; //Color
                int G;
                int B;
                // Example: "65280" is 0x00FF00, giving R=0, G=255, B=0.
                B = (iColor >> 16) & 255;
                G = (iColor >> 8) & 255;
                R = iColor & 255;
                // Alpha is 0 in every colour returned from this path.
                return Color.FromArgb(0, R, G, B);
            }
            catch
            {
                // Text that is not a number or does not fit in 32 bits gives white.
                return Color.White;
            }
        }

        public static Color stringToColor2(string value)
        {
            try
            {
                // Uses a 64-bit layout: bits 32 to 39 are alpha, then red, green and blue in the
                // lower three bytes, so red and blue sit the other way round from stringToColor.
                long iColor = Convert.ToInt64(value);
                int R = (int)(iColor >> 16) & 255; //Color
                int G = (int)(iColor >> 8) & 255;;
                int B = (int)(iColor) & 255;
                // Example: 1095233372160 is 255 shifted left 32 plus 0xFF0000, giving A=255,
                // R=255, G=0, B=0, opaque red.
                int A = (int)(iColor >> 32) & 255;
                return Color.FromArgb(A, R, G, B);
            }
            catch
            {
                return Color.White;
            }
        }
        public static long getColorValue(Color clr)
        {
            // Packs red into the low byte, green into the next and blue into the third; alpha is
            // dropped. Pure red gives 255 and pure blue gives 16711680.
            return clr.R | clr.G << 8 | clr.B << 16;
        }

        public static string getMACAddress()
        {
            // Adapters are visited in the order the system returns them.
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            string sMacAddress = string.Empty;
            foreach (NetworkInterface adapter in adapters)
            {
                // Once a non-empty address is found later adapters are skipped; an adapter with no
                // physical address leaves the string empty, so the next one is tried.
                if (sMacAddress == string.Empty)
                {
                    adapter.GetIPProperties();
                    sMacAddress = adapter.GetPhysicalAddress().ToString();
                }
            }
            return sMacAddress;
        }

        public static String getCPUId()
        {
            // Returned unchanged when the query fails or yields no row.
            string strCPUId = "-1111111111111";
            ManagementObjectSearcher moSearcher;
            try
            {
                 // WMI query for the processor identifier; any exception, including a missing
                 // ProcessorId value, is swallowed and the initial string is kept.
                 moSearcher = new ManagementObjectSearcher("Select ProcessorId From Win32_processor");
                ManagementObjectCollection moCollection = moSearcher.Get();

                if (moCollection != null)
                {
                    foreach (ManagementObject mo in moCollection)
                    {
                        // Only the first processor row is read.
                        strCPUId = mo["ProcessorId"].ToString();
                        break;
                    }
                }
            }
            catch (Exception)
            {
               
            }
            return strCPUId;
        }

        public static void checkNewVersion()
        {
            try
            {
                // The check runs only when [Advance] CheckNewVersion is exactly "1"; any other
                // value, or any exception here, skips it.
                string check = AppUtil.getIniValue("Advance", "CheckNewVersion");
                if (!check.Equals("1"))
                {
                    return;
                }
                // The network request and the dialog run on a new thread so the caller is not
                // blocked. A new Thread is a foreground thread by default, so it keeps the process
                // alive until the dialog closes.
                ThreadStart ts = new ThreadStart(processCheckNewVersion);
                Thread t = new Thread(ts);
                t.Start();
            }
            catch { }
        }

        private static void processCheckNewVersion()
        {
            try
            {
                // Without a reported connection the check ends with no request.
                if (!AppUtil.IsAvailableNetworkActive())
                {
                    return;
                }
                using (WebClient client = new WebClient())
                {
                    // Base address comes from [Server] Update, falling back to the fixed default;
                    // getServerUrl strips trailing slashes so the path joins with a single slash.
                    string urlAddress = getServerUrl("Update", "http://update.example") + "/update/getnewversion.php";

                    WebRequest request = WebRequest.Create(urlAddress);   
                    // Sends the request through the system proxy settings when one is returned.
                    IWebProxy iwp= WebRequest.GetSystemWebProxy();
                    if(iwp != null)
                    {
                         request.Proxy = iwp;
                    }
                   
                    // Any network or read failure throws into the outer catch, which ends the
                    // check with no message.
                    WebResponse response = request.GetResponse();
                    Stream receiveStream = response.GetResponseStream();
                    StreamReader readStream = new StreamReader(receiveStream);
                    string data = readStream.ReadToEnd();
                    // Closing the response also closes its stream and frees the connection.
                    response.Close();
                    // The reply must begin with NewVersion=, for example
                    // "NewVersion=2.1.0;Features=Line one\nLine two".
                    if (!data.StartsWith("NewVersion="))
                    {
                        return;
                    }
                    string strNewVersion;
                    strNewVersion = AppUtil.getParam(data, "NewVersion=");

                    Version newVersion;
                    // Parsable versions compare by number, so "2.0.10" counts as newer than 2.0.4;
                    // unparsable text falls back to a culture string comparison, under which
                    // "2.0.10" would sort before "2.0.4".
                    int result = Version.TryParse(strNewVersion, out newVersion)
                        ? newVersion.CompareTo(new Version(2, 0, 4))
                        : String.Compare(strNewVersion, "2.0.4", StringComparison.CurrentCulture);
                    // Equal or older versions give 0 or less and end the check; only a strictly
                    // newer one reaches the dialog.
                    if (result < 1)
                    {
                        return;
                    }

                    string strFeatures;
                    strFeatures = AppUtil.getParam(data, "Features=");

                    FormVersionUpdate frmVersionUpdate = new FormVersionUpdate();
                    // Literal backslash-n sequences in the feature list become line breaks;
                    // getParam returned "-1" if Features= was absent.
                    strFeatures = strFeatures.Replace("\\n", Environment.NewLine);

                    frmVersionUpdate.setVersionInfor(strNewVersion, strFeatures);
                    // The dialog is modal on this worker thread and is disposed once it closes.
                    frmVersionUpdate.ShowDialog();
                    frmVersionUpdate.Dispose();
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Base address of a service: config.ini [Server] key, or the code's own address when the
        /// key is empty.
        /// </summary>
        public static string getServerUrl(string strKey, string strDefault)
        {
            // An empty value means the setting is not configured.
            string strUrl = getIniValue("Server", strKey);
            return strUrl.Equals("") ? strDefault : strUrl.TrimEnd('/');
        }

        public static string getParam(string strEvent, string strKey)
        {
            return getParam(strEvent, strKey, ";");
        }

        public static string getParam(string strEvent, string strKey, string strDelimiter)
        {
            // Only the first occurrence of the key is used.
            int index = strEvent.IndexOf(strKey);
            if (index < 0)
            {
                return "-1";
            }
            // Moves past the key so the value starts right after it; with "NewVersion=2.1.0;..."
            // the value starts at "2".
            index = index + strKey.Length;
            int iEndPos = strEvent.IndexOf(strDelimiter, index);
            string temp;
            // A delimiter after the key ends the value; with none the value runs to the end of the
            // text.
            if (iEndPos > 0)
            {
                temp = strEvent.Substring(index, iEndPos - index);
            }
            else
            {
                temp = strEvent.Substring(index);
            }
            // Surrounding whitespace is removed. A missing key returns "-1" instead, so callers
            // cannot tell it from a value of -1.
            return temp.Trim();
        }

        public static Boolean IsAvailableNetworkActive()
        {
            try
            {
                int Desc;

                // Any failure of the native call, for example a missing library, is swallowed and
                // reported as no connection.
                return InternetGetConnectedState(out Desc, 0);
            }
            catch { }
            return false;
        }

        public static bool showRegForm(Form parent)
        {
            return showRegForm(parent, AppDictionary.getValue("notactivated"));
        }

        public static bool showRegForm(Form parent, string strMessage)
        {
            DialogResult res;
            if (parent != null)
            {
                // With a parent the box is owned by that form; otherwise it has no owner.
                res = MessageBox.Show(parent, strMessage, "CalendarDC®", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else
            {
                res = MessageBox.Show(strMessage, "CalendarDC®", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            if (res == DialogResult.Yes)
            {
                FormReg frmReg = new FormReg();
                frmReg.ShowDialog();
                frmReg.Dispose();

                // The result reflects the activation state after the registration form closes, not
                // whether the user finished it; answering No returns false without showing it.
                if (!Security.isActivated())
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public static bool SetAllowUnsafeHeaderParsing()
        {
           //Get the assembly that contains the internal class
            Assembly aNetAssembly = Assembly.GetAssembly(typeof(System.Net.Configuration.SettingsSection));
            if (aNetAssembly != null)
            {
                //Use the assembly in order to get the internal type for the internal class
                Type aSettingsType = aNetAssembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (aSettingsType != null)
                {
                    //Use the internal static property to get an instance of the internal settings class.
                    //If the static instance isn't created allready the property will create it for us.
                    object anInstance = aSettingsType.InvokeMember("Section",
                      BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null, new object[] { });

                    if (anInstance != null)
                    {
                        //Locate the private bool field that tells the framework is unsafe header parsing should be allowed or not
                        FieldInfo aUseUnsafeHeaderParsing = aSettingsType.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (aUseUnsafeHeaderParsing != null)
                        {
                            // The settings object is shared by the process, so after this returns
                            // true later web requests use the changed setting; false means some
                            // internal member was not found and nothing changed.
                            aUseUnsafeHeaderParsing.SetValue(anInstance, true);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public static bool isMousePointerAtWindowsClock()
        {
            // Get mouse position
            IntPtr ptr = Win32.WindowFromPoint(Control.MousePosition);
            // The class name buffer holds up to 256 characters.
            StringBuilder windowClassName = new StringBuilder(256);
            Win32.GetClassName(ptr, windowClassName, 256);
            // Exact, case-sensitive match on the taskbar clock's window class.
            if (windowClassName.ToString().Equals("TrayClockWClass"))
            {
                return true;
            }
            return false; 
        }

        public static bool IsUserAdministrator()
        {
            //bool value to hold our return value
            bool isAdmin;
            try
            {
                //get the currently logged in user
                WindowsIdentity user = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(user);
                // Any exception during the role check gives false instead of propagating.
                isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException)
            {
                isAdmin = false;
            }
            catch (Exception)
            {
                isAdmin = false;
            }
            return isAdmin;
        }

        public static void AddApplicationToCurrentUserStartup()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                // The path is quoted so the Run entry still works when the install folder contains
                // spaces; writing the same value again replaces it.
                key.SetValue("CalendarDC", "\"" + Assembly.GetExecutingAssembly().Location + "\"");
            }
        }

        public static void AddApplicationToAllUserStartup()
        {
            // Same entry under the machine-wide Run key, which applies to every user and needs
            // write access to that hive.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                key.SetValue("CalendarDC", "\"" + Assembly.GetExecutingAssembly().Location + "\"");
            }
        }

        public static void RemoveApplicationFromCurrentUserStartup()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                // Passing false means a missing value is not an error, so removing twice is
                // harmless.
                key.DeleteValue("CalendarDC", false);
            }
        }

        public static void RemoveApplicationFromAllUserStartup()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                key.DeleteValue("CalendarDC", false);
            }
        }
        public static String getTimeZone()
        {
            TimeZone curTimeZone = TimeZone.CurrentTimeZone;
            // Offset at the current moment, so daylight saving in effect is included; TimeSpan
            // text looks like "07:00:00" or "-05:00:00".
            return curTimeZone.GetUtcOffset(DateTime.Now).ToString();

        }

        public static LunarDLL._LunarDate getLunarDate()
        {
            return DateUtil.getLunarDate();
        }

        /// <summary>
        /// Time zone of the lunar calendar in hours (UTC+7, as every other lunar caller uses).
        /// </summary>
        public static double getTimezone()
        {
            return MainApp.TIME_ZONE;
        }

        public static EventHis GetEventHis(DateTime dtDate, LunarDLL.FakeDate dtFakeDate, Hashtable hasEventHis)
        {
            EventHis res = new EventHis();
            // Keys are "day/month" plus ",1" for solar dates and ",0" for lunar dates, with no
            // leading zeros: 2 September looks up "2/9,1".
            EventHis evSolar = (EventHis)hasEventHis[dtDate.Day + "/" + dtDate.Month + ",1"];
            bool isFestival = false;

            res.Event = "";
            if (evSolar != null)
            {
                res.Event = formatDateHisEvent(evSolar.Event, dtDate, dtFakeDate);
                if (evSolar.Festival)
                {
                    isFestival = true;
                }
            }
            // The lunar key uses the lunar day and month, for example lunar 15/8 looks up
            // "15/8,0".
            EventHis evLunar = (EventHis)hasEventHis[(int)dtFakeDate.fdDay + "/" + (int)dtFakeDate.fdMonth + ",0"];

            if (evLunar != null)
            {
                if (evLunar.Festival)
                {
                    isFestival = true;
                }
                // When both entries exist, the solar text comes first and the lunar text follows
                // on a new line.
                if (res.Event != "")
                {
                    res.Event = res.Event + Environment.NewLine + formatDateHisEvent(evLunar.Event, dtDate, dtFakeDate);
                }
                else
                {
                    res.Event = formatDateHisEvent(evLunar.Event, dtDate, dtFakeDate);
                }
                // From here the ",0" entry stands in for the other one, unless that one is a
                // festival: the colour then stays with the ",1" entry.
                if (evSolar == null || !evSolar.Festival)
                    evSolar = evLunar;
            }
            // Non-festival days keep the default colour and Festival value of a new EventHis.
            if (isFestival)
            {
                // evSolar is not null here, because isFestival is only set after an entry was found.
                res.Color = evSolar.Color;
                res.Festival = true;
            }
            return res;
        }

        private static string formatDateHisEvent(string text, DateTime dtDate, LunarDLL.FakeDate dtFakeDate)
        {
            if (text.IndexOf("$LUNAR_YEAR_NAME$") >= 0)
            {
                // The token becomes the upper-cased name of the lunar year taken from fdYear, not
                // the Gregorian year.
                text = text.Replace("$LUNAR_YEAR_NAME$", LunarDate.getCanChiYear((int)dtFakeDate.fdYear).ToUpper());
            }
            if (text.IndexOf("$YEAR$") >= 0)
            {
                // This token becomes the Gregorian year of dtDate; tokens not present leave the
                // text unchanged.
                text = text.Replace("$YEAR$", dtDate.Year.ToString());
            }
            return text;
        }
        #endregion
    }
}
