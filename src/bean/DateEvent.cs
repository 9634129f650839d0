using DesktopCalendar.util;

namespace DesktopCalendar.bean
{
    /// <summary>
    /// One reminder event (a row of dc_event). ID is the local row id and intEventId the server's
    /// (-1 = not stored / never synced). intType 0 solar, 1 lunar; intStatus 0 deleted and waiting
    /// for the sync, 1 active; intChanged 1 edited since the last upload. The month, weekday and
    /// date lists are comma-wrapped (",1,2,").
    /// </summary>
    public class DateEvent
    {
        public int ID = -1;
        public int intEventId = -1;
        public int intType;
        public string strTime = "";
        public VietDate dtFromDate = new VietDate();
        public VietDate dtToDate = new VietDate();
        public string strMonths = "";
        public string strDays = "";
        public string strDates = "";
        public int intRepeat = 1;
        public int intDelayTime;
        public string strContent = "";
        public int intIcon;
        public bool blnEmail;
        public string strEmail = "";
        public bool blnMobile;
        public string strMobile = "";
        public int intStatus = 1;
        public int intChanged;
        public string strKey = "";
        public bool blnSync;
        public int editable = 1;
        public string strTimeZone = "";

        public DateEvent clone()
        {
            DateEvent copy = (DateEvent)MemberwiseClone();
            copy.dtFromDate = dtFromDate.clone();
            copy.dtToDate = dtToDate.clone();
            return copy;
        }
    }
}
