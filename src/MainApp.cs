/*
 * Holds constants and static state shared across the program: display flags, date formats,
 * calendar mode codes, layout heights, and three INI file handles. The static constructor runs
 * before the first use of a static field or method, so IniObj, IniLog and IniEvent are set before
 * any caller reads them. Const values are fixed at compile time, so reading one does not trigger
 * that constructor.
 */
using System;
using System.Collections;
using DesktopCalendar.db;

namespace DesktopCalendar
{
    class MainApp
    {
       
        public const String AppName = "CalendarDC®";
        public const String AppCallName = "CalendarDC";
        /**
        * Stored the program's Id
        */
        public const String AppId = "WinApp";
        /**
        * The program's version
        */
        public const String Version = "2.0.4";
        public static IniFile IniObj;
        public static IniFile IniLog;
        public static IniFile IniEvent;
        public static String SecurityKey = "YOUR_SECURITY_KEY";
        public static String website = "http://product-site.example";
        public static int TASKBAR_HEIGHT = 40;
        public static ArrayList gEventList = null;
        public static bool gblnWeatherForcast = false;
        public static bool gblnProperties = false;
        public static bool gblnUtility = false;
        public static bool gblnEventList = false;
        public static bool gblnEventDays = false;
        public static bool gblnPopupCalendar = true;
        public static bool gblnFirstDayIsSun = true;
        public static bool gblnDisplayLunar = false;

        public static bool gblnCountDown = false;
        public static bool gblnShowQuotation = true;
        public static bool gblnShowEvent = true;


        /// <summary>
        /// The day comes before the month, so text written with this pattern must be parsed with
        /// the same pattern.
        /// </summary>
        public const String DATE_FORMAT = "dd/MM/yyyy";
        public const String DATETIME_FORMAT = "dd/MM/yyyy HH:mm:ss";


        // calendar function
        public const int CAL_NORMAL = 0;
        /// <summary>
        /// CAL_NORMAL, CAL_ALWAYS_SCREEN and CAL_TOP_MOST are the three mode codes, 0 to 2.
        /// </summary>
        public const int CAL_ALWAYS_SCREEN = 1;
        public const int CAL_TOP_MOST = 2;

        public static Hashtable gHisEventList = null;

        public const int MAIN_HEIGHT_MAX = 304;
        public const int MAIN_HEIGHT_ZIP = 235;

        public const int TIME_ZONE = 7;

        static MainApp()
        {
            // The config and log paths add "/" after strUserAppPath.
            IniObj = new IniFile(AppUtil.strUserAppPath + "/config.ini");
            IniLog = new IniFile(AppUtil.strUserAppPath + "/log/log.log");
            // No separator is added here, so strAppPath must already end with one for dcevent.ini
            // to sit inside that folder.
            IniEvent = new IniFile(AppUtil.strAppPath + "dcevent.ini");
        }


    }

}
