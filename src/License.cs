/*
 * Holds the text fields read from a license file; each field starts as an empty string rather than
 * null.
 */
using System;

namespace DesktopCalendar
{
    public class License
    {
        public String CustId = "";
        public String Name = "";
        public String Isdn = "";
        public String Code = "";
        public String Mac = "";
        public String Email = "";
        public String Datetime = "";
    }
}
