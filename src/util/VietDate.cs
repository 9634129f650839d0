using System;
using System.Globalization;

namespace DesktopCalendar.util
{
    /// <summary>
    /// A calendar day of an event's date range (no time of day), written and read as
    /// "dd/MM/yyyy"; compareTo compares the days.
    /// </summary>
    public class VietDate
    {
        private DateTime mdtDate;

        public VietDate()
        {
            mdtDate = DateTime.Today;
        }

        public VietDate(DateTime d)
        {
            mdtDate = d.Date;
        }

        /// <summary>
        /// s is "dd/MM/yyyy" (or "d/M/yyyy"). type is the event's calendar (0 solar, 1 lunar); the
        /// range is compared as written, the way the callers compare it with solar days.
        /// </summary>
        public void setDate(string s, int type)
        {
            mdtDate = DateTime.ParseExact(s.Trim(), new string[] { MainApp.DATE_FORMAT, "d/M/yyyy" },
                CultureInfo.InvariantCulture, DateTimeStyles.None);
        }

        public int compareTo(VietDate o)
        {
            return mdtDate.CompareTo(o.mdtDate);
        }

        public VietDate clone()
        {
            return (VietDate)MemberwiseClone();
        }

        /// <summary>
        /// The date as "dd/MM/yyyy", the form setDate reads.
        /// </summary>
        public override string ToString()
        {
            return mdtDate.ToString(MainApp.DATE_FORMAT, CultureInfo.InvariantCulture);
        }
    }
}
