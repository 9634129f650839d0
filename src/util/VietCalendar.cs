using System;

namespace DesktopCalendar.util
{
	/// <summary>
	/// Vietnamese lunisolar calendar: Julian day numbers, true new moons and the sun's longitude
	/// (the published low-precision formulas of Meeus), month 11 holding the winter solstice, the
	/// leap month (the first month with no major solar term) and the solar/lunar conversions for a
	/// time zone given in hours.
	/// </summary>
	class VietCalendar
	{
		private const double MEAN_SYNODIC_MONTH = 29.530588853;
		// Julian day of the first new moon after 1 Jan 1900, the origin of the lunation count k.
		private const double NEW_MOON_EPOCH = 2415021.076998695;

		/// <summary>
		/// Julian day number of a date, Gregorian from 15 Oct 1582 and Julian before.
		/// </summary>
		public static int jdFromDate(int dd, int mm, int yy)
		{
			int a = (14 - mm) / 12;
			int y = yy + 4800 - a;
			int m = mm + 12 * a - 3;
			int jd = dd + (153 * m + 2) / 5 + 365 * y + y / 4 - y / 100 + y / 400 - 32045;
			if (jd < 2299161)
			{
				jd = dd + (153 * m + 2) / 5 + 365 * y + y / 4 - 32083;
			}
			return jd;
		}

		/// <summary>
		/// Date {day, month, year} of a Julian day number.
		/// </summary>
		public static int[] jdToDate(int jd)
		{
			int b, c;
			if (jd > 2299160)
			{
				int a = jd + 32044;
				b = (4 * a + 3) / 146097;
				c = a - b * 146097 / 4;
			}
			else
			{
				b = 0;
				c = jd + 32082;
			}
			int d = (4 * c + 3) / 1461;
			int e = c - 1461 * d / 4;
			int m = (5 * e + 2) / 153;
			int day = e - (153 * m + 2) / 5 + 1;
			int month = m + 3 - 12 * (m / 10);
			int year = b * 100 + d - 4800 + m / 10;
			return new int[] { day, month, year };
		}

		/// <summary>
		/// Julian date (UT) of the k-th true new moon after the one of 6 Jan 1900.
		/// </summary>
		private static double newMoon(int k)
		{
			double T = k / 1236.85;
			double T2 = T * T;
			double T3 = T2 * T;
			double dr = Math.PI / 180;
			double jd1 = 2415020.75933 + 29.53058868 * k + 0.0001178 * T2 - 0.000000155 * T3
				+ 0.00033 * Math.Sin((166.56 + 132.87 * T - 0.009173 * T2) * dr);
			double M = 359.2242 + 29.10535608 * k - 0.0000333 * T2 - 0.00000347 * T3;
			double Mpr = 306.0253 + 385.81691806 * k + 0.0107306 * T2 + 0.00001236 * T3;
			double F = 21.2964 + 390.67050646 * k - 0.0016528 * T2 - 0.00000239 * T3;
			double c1 = (0.1734 - 0.000393 * T) * Math.Sin(M * dr) + 0.0021 * Math.Sin(2 * dr * M)
				- 0.4068 * Math.Sin(Mpr * dr) + 0.0161 * Math.Sin(dr * 2 * Mpr)
				- 0.0004 * Math.Sin(dr * 3 * Mpr)
				+ 0.0104 * Math.Sin(dr * 2 * F) - 0.0051 * Math.Sin(dr * (M + Mpr))
				- 0.0074 * Math.Sin(dr * (M - Mpr)) + 0.0004 * Math.Sin(dr * (2 * F + M))
				- 0.0004 * Math.Sin(dr * (2 * F - M)) - 0.0006 * Math.Sin(dr * (2 * F + Mpr))
				+ 0.0010 * Math.Sin(dr * (2 * F - Mpr)) + 0.0005 * Math.Sin(dr * (2 * Mpr + M));
			double deltaT;
			if (T < -11)
				deltaT = 0.001 + 0.000839 * T + 0.0002261 * T2 - 0.00000845 * T3 - 0.000000081 * T * T3;
			else
				deltaT = -0.000278 + 0.000265 * T + 0.000262 * T2;
			return jd1 + c1 - deltaT;
		}

		/// <summary>
		/// Apparent longitude of the sun, in radians [0, 2PI), at Julian date jdn.
		/// </summary>
		private static double sunLongitude(double jdn)
		{
			double T = (jdn - 2451545.0) / 36525;
			double T2 = T * T;
			double dr = Math.PI / 180;
			double M = 357.52910 + 35999.05030 * T - 0.0001559 * T2 - 0.00000048 * T * T2;
			double L0 = 280.46645 + 36000.76983 * T + 0.0003032 * T2;
			double DL = (1.914600 - 0.004817 * T - 0.000014 * T2) * Math.Sin(dr * M)
				+ (0.019993 - 0.000101 * T) * Math.Sin(dr * 2 * M) + 0.000290 * Math.Sin(dr * 3 * M);
			double L = (L0 + DL) * dr;
			L = L - Math.PI * 2 * Math.Floor(L / (Math.PI * 2));
			return L;
		}

		/// <summary>
		/// Day number of the k-th new moon in the given time zone.
		/// </summary>
		private static int getNewMoonDay(int k, double timeZone)
		{
			return (int)Math.Floor(newMoon(k) + 0.5 + timeZone / 24);
		}

		/// <summary>
		/// Sun longitude at the start of the day in 30-degree sectors 0..11 (0 = from spring
		/// equinox, 9 = from winter solstice).
		/// </summary>
		private static int getSunLongitude(int dayNumber, double timeZone)
		{
			return (int)Math.Floor(sunLongitude(dayNumber - 0.5 - timeZone / 24) / Math.PI * 6);
		}

		/// <summary>
		/// Solar term of a day in 15-degree steps 0..23 (0 = spring equinox), taken at the end of
		/// the day so the day a term begins on carries that term.
		/// </summary>
		public static int getSolarTerm(int dayNumber, double timeZone)
		{
			return (int)Math.Floor(sunLongitude(dayNumber + 0.5 - timeZone / 24) / Math.PI * 12);
		}

		/// <summary>
		/// Day number of the start of lunar month 11 (the month holding the winter solstice) that
		/// begins in solar year yy.
		/// </summary>
		private static int getLunarMonth11(int yy, double timeZone)
		{
			double off = jdFromDate(31, 12, yy) - 2415021;
			int k = (int)Math.Floor(off / MEAN_SYNODIC_MONTH);
			int nm = getNewMoonDay(k, timeZone);
			if (getSunLongitude(nm, timeZone) >= 9)
			{
				nm = getNewMoonDay(k - 1, timeZone);
			}
			return nm;
		}

		/// <summary>
		/// Offset, counted in months from month 11 starting at a11, of the first month without a
		/// major solar term: the leap month of a 13-month year.
		/// </summary>
		private static int getLeapMonthOffset(int a11, double timeZone)
		{
			int k = (int)Math.Floor((a11 - NEW_MOON_EPOCH) / MEAN_SYNODIC_MONTH + 0.5);
			int last;
			int i = 1;
			int arc = getSunLongitude(getNewMoonDay(k + i, timeZone), timeZone);
			do
			{
				last = arc;
				i++;
				arc = getSunLongitude(getNewMoonDay(k + i, timeZone), timeZone);
			} while (arc != last && i < 14);
			return i - 1;
		}

		/// <summary>
		/// Lunar date of a solar date: {day, month, year, leap (1 = leap month)}.
		/// </summary>
		public static int[] convertSolar2Lunar(int dd, int mm, int yy, double timeZone)
		{
			int dayNumber = jdFromDate(dd, mm, yy);
			int k = (int)Math.Floor((dayNumber - NEW_MOON_EPOCH) / MEAN_SYNODIC_MONTH);
			int monthStart = getNewMoonDay(k + 1, timeZone);
			if (monthStart > dayNumber)
			{
				monthStart = getNewMoonDay(k, timeZone);
			}
			int a11 = getLunarMonth11(yy, timeZone);
			int b11 = a11;
			int lunarYear;
			if (a11 >= monthStart)
			{
				lunarYear = yy;
				a11 = getLunarMonth11(yy - 1, timeZone);
			}
			else
			{
				lunarYear = yy + 1;
				b11 = getLunarMonth11(yy + 1, timeZone);
			}
			int lunarDay = dayNumber - monthStart + 1;
			int diff = (monthStart - a11) / 29;
			int lunarLeap = 0;
			int lunarMonth = diff + 11;
			if (b11 - a11 > 365)
			{
				int leapMonthDiff = getLeapMonthOffset(a11, timeZone);
				if (diff >= leapMonthDiff)
				{
					lunarMonth = diff + 10;
					if (diff == leapMonthDiff)
					{
						lunarLeap = 1;
					}
				}
			}
			if (lunarMonth > 12)
			{
				lunarMonth = lunarMonth - 12;
			}
			if (lunarMonth >= 11 && diff < 4)
			{
				lunarYear -= 1;
			}
			return new int[] { lunarDay, lunarMonth, lunarYear, lunarLeap };
		}

		/// <summary>
		/// Solar date {day, month, year} of a lunar date; {0, 0, 0} when lunarLeap is set for a
		/// month that is not the leap month of that year.
		/// </summary>
		public static int[] convertLunar2Solar(int lunarDay, int lunarMonth, int lunarYear, int lunarLeap, double timeZone)
		{
			int a11, b11;
			if (lunarMonth < 11)
			{
				a11 = getLunarMonth11(lunarYear - 1, timeZone);
				b11 = getLunarMonth11(lunarYear, timeZone);
			}
			else
			{
				a11 = getLunarMonth11(lunarYear, timeZone);
				b11 = getLunarMonth11(lunarYear + 1, timeZone);
			}
			int k = (int)Math.Floor(0.5 + (a11 - NEW_MOON_EPOCH) / MEAN_SYNODIC_MONTH);
			int off = lunarMonth - 11;
			if (off < 0)
			{
				off += 12;
			}
			if (b11 - a11 > 365)
			{
				int leapOff = getLeapMonthOffset(a11, timeZone);
				int leapMonth = leapOff - 2;
				if (leapMonth < 0)
				{
					leapMonth += 12;
				}
				if (lunarLeap != 0 && lunarMonth != leapMonth)
				{
					return new int[] { 0, 0, 0 };
				}
				else if (lunarLeap != 0 || off >= leapOff)
				{
					off += 1;
				}
			}
			int monthStart = getNewMoonDay(k + off, timeZone);
			return jdToDate(monthStart + lunarDay - 1);
		}
	}
}
