// Stand-in for the outside LunarDLL COM library (a VB6 ActiveX DLL the program uses through its
// interop types, not available here): the Vietnamese lunar date object and its result structs.
// Written from the callers only; only the members they use, in both the by-ref form of the COM
// original and the by-value form some callers use. Names come back in VNI encoding, as callers
// pass them through FontConverter.VNI2UNI. The astronomy is done by DesktopCalendar.util.VietCalendar.
using System;
using DesktopCalendar.util;
using Tables = DesktopCalendar.util.LunarDate;

namespace LunarDLL
{
	public struct FakeDate
	{
		public short fdDay;
		public short fdMonth;
		public short fdYear;
	}

	public struct AllLunarInfo
	{
		public FakeDate fdLunarDate;
		public string sHourCanChi;
		public string sDayCanChi;
		public string sMonthCanChi;
		public string sYearCanChi;
		public string sTietKhi;
		public double dMonthLenght;
	}

	public interface _LunarDate
	{
		FakeDate getLunarDate(ref DateTime solarDate);
		FakeDate getLunarDate(DateTime solarDate);
		FakeDate getSolarDate(DateTime lunarDate);
		AllLunarInfo GetAllLunarInfo(ref double day, ref double month, ref double year, ref double timeZone);
		AllLunarInfo GetAllLunarInfo(double day, double month, double year, double timeZone);
		string getGioHoangDao(ref DateTime solarDate);
	}

	public interface LunarDate : _LunarDate
	{
	}

	public class LunarDateClass : LunarDate
	{
		private const double TIME_ZONE = 7;
		private static FakeDate toFakeDate(int[] dmy)
		{
			FakeDate fd;
			fd.fdDay = (short)dmy[0];
			fd.fdMonth = (short)dmy[1];
			fd.fdYear = (short)dmy[2];
			return fd;
		}

		private static string canChi(int can, int chi)
		{
			return FontConverterClass.UNI2VNI(Tables.CAN[can % 10] + " " + Tables.CHI[chi % 12]);
		}

		public FakeDate getLunarDate(ref DateTime solarDate)
		{
			return toFakeDate(VietCalendar.convertSolar2Lunar(solarDate.Day, solarDate.Month, solarDate.Year, TIME_ZONE));
		}

		public FakeDate getLunarDate(DateTime solarDate)
		{
			return getLunarDate(ref solarDate);
		}

		/// <summary>
		/// Day, month and year of the argument read as a lunar date (not a leap month).
		/// </summary>
		public FakeDate getSolarDate(DateTime lunarDate)
		{
			return toFakeDate(VietCalendar.convertLunar2Solar(lunarDate.Day, lunarDate.Month, lunarDate.Year, 0, TIME_ZONE));
		}

		public AllLunarInfo GetAllLunarInfo(ref double day, ref double month, ref double year, ref double timeZone)
		{
			int jd = VietCalendar.jdFromDate((int)day, (int)month, (int)year);
			int[] lunar = VietCalendar.convertSolar2Lunar((int)day, (int)month, (int)year, timeZone);
			int lYear = lunar[2];
			int lMonth = lunar[1];
			AllLunarInfo info;
			info.fdLunarDate = toFakeDate(lunar);
			info.sHourCanChi = canChi((jd - 1) * 2, 0);
			info.sDayCanChi = canChi(jd + 9, jd + 1);
			info.sMonthCanChi = canChi(lYear * 12 + lMonth + 3, lMonth + 1);
			info.sYearCanChi = canChi(lYear + 6, lYear + 8);
			info.sTietKhi = FontConverterClass.UNI2VNI(Tables.TIET_KHI[VietCalendar.getSolarTerm(jd, timeZone)]);
			// The month has 30 days when its day 30 is still in it.
			int[] day30 = VietCalendar.jdToDate(jd - lunar[0] + 30);
			info.dMonthLenght = VietCalendar.convertSolar2Lunar(day30[0], day30[1], day30[2], timeZone)[0] == 30 ? 30 : 29;
			return info;
		}

		public AllLunarInfo GetAllLunarInfo(double day, double month, double year, double timeZone)
		{
			return GetAllLunarInfo(ref day, ref month, ref year, ref timeZone);
		}

		/// <summary>
		/// The six hoàng đạo hours of the day, each followed by ", ": on Tý and Ngọ days Thanh Long
		/// starts at the Thân hour, two chi later for each following chi pair, and the good hours
		/// are Thanh Long, Minh Đường, Kim Quỹ, Bảo Quang, Ngọc Đường and Tư Mệnh.
		/// </summary>
		public string getGioHoangDao(ref DateTime solarDate)
		{
			int dayChi = (VietCalendar.jdFromDate(solarDate.Day, solarDate.Month, solarDate.Year) + 1) % 12;
			int start = 8 + (dayChi % 6) * 2;
			bool[] good = new bool[12];
			foreach (int s in Tables.HOANG_DAO_STEP)
				good[(start + s) % 12] = true;
			string res = "";
			for (int h = 0; h < 12; h++)
			{
				if (good[h])
					res += Tables.CHI[h] + " (" + Tables.HOUR_RANGE[h] + "), ";
			}
			return FontConverterClass.UNI2VNI(res);
		}
	}
}
