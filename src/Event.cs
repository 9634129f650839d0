/*
 * Static helpers for events: wrappers that create a fresh EventDao per call to load, insert,
 * update, reload or delete a DateEvent, plus helpers that parse key/value text, pick the events
 * for a day, sort events by time and classify a repeat pattern. getDateEvent reads the shared
 * MainApp.gEventList and not the database, so that list must already be filled, for example from
 * loadAllDateEvent. A null list gives an empty result.
 */
using System;
using System.Collections;
using DesktopCalendar.bean;
using DesktopCalendar.db;
using DesktopCalendar.util;
using LunarDLL;


namespace DesktopCalendar
{
    class Event
    {
        public static ArrayList loadAllDateEvent()
        {
            EventDao ed = new EventDao();
            try
            {
                return ed.loadAllDateEvent();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the trimmed text that follows the first match of strKey, up to the next
        /// semicolon or the end. Returns the string "-1" when the key is absent. Example: "a=1; b=
        /// 2 " with key "b=" finds index 5, starts at 7, finds no later ';', and returns "2".
        /// </summary>
        public static String getEventParam(String strEvent, String strKey)
        {
            int intIndex = strEvent.IndexOf(strKey);
            if (intIndex < 0)
            {
                return "-1";
            }
            intIndex = intIndex + strKey.Length;
            int lastIndex = strEvent.IndexOf(";", intIndex);
            String strValue;
            if (lastIndex > 0)
            {
                strValue = strEvent.Substring(intIndex, lastIndex - intIndex);
            }
            else
            {
                strValue = strEvent.Substring(intIndex);
            }
            return strValue.Trim();
        }

        /// <summary>
        /// The plain and Synced variants of delete and update call different EventDao methods:
        /// deleteNotSync/deleteSync and update/updateSynced.
        /// </summary>
        public static void deleteEvent(DateEvent evt)
        {
            EventDao ed = new EventDao();
            ed.deleteNotSync(evt);
        }
        public static void deleteEventSynced(DateEvent evt)
        {
            EventDao ed = new EventDao();
            ed.deleteSync(evt);
        }

        public static void reloadEvent(DateEvent evt)     
        {
            EventDao ed = new EventDao();
            ed.reloadEvent(evt);
        }

        public static void updateEvent(DateEvent evt)
        {
            EventDao ed=new EventDao();
            ed.update(evt);
        }
        public static void updateEventSynced(DateEvent evt)
        {
            EventDao ed = new EventDao();
            ed.updateSynced(evt);
        }
        public static void writeEvent(DateEvent evt)
        {
            EventDao ed=new EventDao();
            ed.insert(evt);
        }
        /// <summary>
        /// Returns the enabled events (intStatus not 0) that fall on dtDate. Each event must have
        /// dtDate within its from/to range and the weekday in strDays. Type 0 events match the
        /// solar month and day against strMonths/strDates; any other type matches the lunar month
        /// and day.
        /// </summary>
        public static System.Collections.ArrayList getDateEvent(DateTime dtDate)
        {
            LunarDLL.LunarDate lunarDate = DateUtil.getLunarDate();
            VietDate vdt = new VietDate(dtDate);
            // Commas around each value make IndexOf match whole list items: ",1," is not found in
            // ",11,12,". DayOfWeek is shifted by one, so Sunday is 1 and Saturday is 7.
            String strMonth = "," + Convert.ToString(dtDate.Month) + ",";
            String strWeekDay = "," + ((int)dtDate.DayOfWeek + 1) + ",";
            String strDay = "," + dtDate.Day + ",";

            String lunarMonth = null;
            String lunarDay = null;
            ArrayList evts = new ArrayList();

            for (int i = 0; MainApp.gEventList != null && i < MainApp.gEventList.Count; i++)
            {
                DateEvent evt = (DateEvent)MainApp.gEventList[i];
                if (evt.intStatus == 0)
                {
                    continue;
                }
                if (evt.intType == Convert.ToInt16(0))
                {
                    if ((evt.dtFromDate).compareTo(vdt) <= 0 
                        && (evt.dtToDate).compareTo(vdt) >= 0 
                        && evt.strMonths.IndexOf(strMonth) > -1 
                        && evt.strDays.IndexOf(strWeekDay) > -1 
                        && evt.strDates.IndexOf(strDay) > -1)
                    {
                        evts.Add(evt);
                    }
                }
                else
                {
                    // The lunar conversion runs at most once per call, on the first non-type-0
                    // event, and is reused for later events.
                    if (lunarMonth == null)
                    {
                        FakeDate ld = lunarDate.getLunarDate(dtDate);
                        lunarMonth = "," + (int)ld.fdMonth + ",";
                        lunarDay = "," + ld.fdDay + ",";
                    }
                    
                    if ((evt.dtFromDate).compareTo(vdt) <= 0 
                        && (evt.dtToDate).compareTo(vdt) >= 0 
                        && evt.strMonths.IndexOf(lunarMonth) > -1 
                        && evt.strDays.IndexOf(strWeekDay) > -1 
                        && evt.strDates.IndexOf(lunarDay) > -1)
                    {
                        evts.Add(evt);
                    }
                }

            }
            return evts;
        }

        /// <summary>
        /// Sorts in place by strTime read as a number without colons: "09:30" becomes 930 and sorts
        /// before "14:05" (1405). Swapped slots receive clones. An empty or non-numeric strTime
        /// makes Convert.ToUInt32 throw.
        /// </summary>
        public static void SortEvent(DateEvent[] eventDate)
        {
            for (int i = 0; i < eventDate.Length - 1; i++)
            {
                for (int j = i + 1; j < eventDate.Length; j++)
                {
                    if (Convert.ToUInt32(eventDate[i].strTime.Replace(":", "")) > Convert.ToUInt32(eventDate[j].strTime.Replace(":", "")))
                    {
                        DateEvent tmp = eventDate[i].clone();
                        eventDate[i] = eventDate[j].clone();
                        eventDate[j] = tmp;
                    }
                }
            }
        }
        /// <summary>
        /// Returns a code based on how many entries strDays, strDates and strMonths hold after the
        /// outer commas are trimmed and the text is split. Returns -1 when no case fits. An empty
        /// list counts as one entry.
        /// </summary>
        public static int getRepeatingType(DateEvent evt)
        {
            // The checks run in order, so 7 days, 31 dates and 12 months returns 0 before cases 2
            // and 3 are tried. Those two cases compare strDays as exact text, with the days in
            // order.
            string[] days = evt.strDays.Trim(',').Split(',');
            string[] dates = evt.strDates.Trim(',').Split(',');
            string[] month = evt.strMonths.Trim(',').Split(',');
            if (days.Length == 1 && dates.Length == 31 && month.Length == 12)
            {
                return 1;
            }
            else if (days.Length == 7 && dates.Length == 1 && month.Length == 12)
            {
                return 4;
            }
            else if (days.Length == 7 && dates.Length == 1 && month.Length == 1)
            {
                return 5;
            }
            else if (days.Length == 7 && dates.Length == 31 && month.Length == 12)
            {
                return 0;
            }
            else if (evt.strDays.Equals(",2,3,4,5,6,") && dates.Length == 31 && month.Length == 12)
            {
                return 2;
            }
            else if (evt.strDays.Equals(",2,3,4,5,6,7,") && dates.Length == 31 && month.Length == 12)
            {
                return 3;
            }
            else
                return -1;
        }
    }
}
