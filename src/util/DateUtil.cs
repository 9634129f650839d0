using System;
using System.Globalization;

namespace DesktopCalendar.util
{
	class DateUtil
	{
		/// <summary>
		/// A lunar date object of the LunarDLL library.
		/// </summary>
		public static LunarDLL.LunarDate getLunarDate()
		{
			return new LunarDLL.LunarDateClass();
		}

		/// <summary>
		/// Parses text written in exactly the given format, e.g. "dd/MM/yyyy HH:mm".
		/// </summary>
		public static DateTime ToDate(string s, string format)
		{
			return DateTime.ParseExact(s, format, CultureInfo.InvariantCulture);
		}
	}
}
