using System;

namespace DesktopCalendar.util
{
	/// <summary>
	/// Names of the sexagenary cycle (can-chi) in Vietnamese and in Chinese characters (Han), and
	/// the almanac lookups built on them: hoàng đạo days and hours, the day's nạp âm element, the
	/// Lý Thuần Phong starting hours and the Han names of the solar terms.
	/// </summary>
	class LunarDate
	{
		internal static string[] CAN = { "Giáp", "Ất", "Bính", "Đinh", "Mậu", "Kỷ", "Canh", "Tân", "Nhâm", "Quý" };
		private static string[] CAN_HAN = { "甲", "乙", "丙", "丁", "戊", "己", "庚", "辛", "壬", "癸" };
		public static string[] CHI = { "Tý", "Sửu", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi" };
		public static string[] CHI_HAN = { "子", "丑", "寅", "卯", "辰", "巳", "午", "未", "申", "酉", "戌", "亥" };
		// Solar terms from the spring equinox on, in 15-degree steps of the sun's longitude.
		internal static string[] TIET_KHI = { "Xuân phân", "Thanh minh", "Cốc vũ", "Lập hạ", "Tiểu mãn", "Mang chủng",
			"Hạ chí", "Tiểu thử", "Đại thử", "Lập thu", "Xử thử", "Bạch lộ",
			"Thu phân", "Hàn lộ", "Sương giáng", "Lập đông", "Tiểu tuyết", "Đại tuyết",
			"Đông chí", "Tiểu hàn", "Đại hàn", "Lập xuân", "Vũ thủy", "Kinh trập" };
		private static string[] TIET_KHI_HAN = { "春分", "清明", "穀雨", "立夏", "小滿", "芒種",
			"夏至", "小暑", "大暑", "立秋", "處暑", "白露",
			"秋分", "寒露", "霜降", "立冬", "小雪", "大雪",
			"冬至", "小寒", "大寒", "立春", "雨水", "驚蟄" };
		// Nạp âm: one element for each pair of the 60-pair cycle, from Giáp Tý on.
		private static string[] NAP_AM = { "Hải Trung Kim", "Lư Trung Hỏa", "Đại Lâm Mộc", "Lộ Bàng Thổ", "Kiếm Phong Kim",
			"Sơn Đầu Hỏa", "Giản Hạ Thủy", "Thành Đầu Thổ", "Bạch Lạp Kim", "Dương Liễu Mộc",
			"Tuyền Trung Thủy", "Ốc Thượng Thổ", "Tích Lịch Hỏa", "Tùng Bách Mộc", "Trường Lưu Thủy",
			"Sa Trung Kim", "Sơn Hạ Hỏa", "Bình Địa Mộc", "Bích Thượng Thổ", "Kim Bạch Kim",
			"Phú Đăng Hỏa", "Thiên Hà Thủy", "Đại Trạch Thổ", "Thoa Xuyến Kim", "Tang Đố Mộc",
			"Đại Khê Thủy", "Sa Trung Thổ", "Thiên Thượng Hỏa", "Thạch Lựu Mộc", "Đại Hải Thủy" };
		// Steps after Thanh Long that are hoàng đạo: Thanh Long, Minh Đường, Kim Quỹ, Bảo Quang,
		// Ngọc Đường, Tư Mệnh.
		internal static int[] HOANG_DAO_STEP = { 0, 1, 4, 5, 7, 10 };
		internal static string[] HOUR_RANGE = { "23-1", "1-3", "3-5", "5-7", "7-9", "9-11", "11-13", "13-15", "15-17", "17-19", "19-21", "21-23" };

		public static string getCanChiYear(int year)
		{
			return CAN[(year + 6) % 10] + " " + CHI[(year + 8) % 12];
		}

		public static string getCanChiYearHan(int year)
		{
			return CAN_HAN[(year + 6) % 10] + CHI_HAN[(year + 8) % 12];
		}

		/// <summary>
		/// Can-chi of the Tý hour (the first hour) of the day with Julian day number jd.
		/// </summary>
		public static string getHour0CANCHI(int jd)
		{
			return CAN[(jd - 1) * 2 % 10] + " " + CHI[0];
		}

		public static string getHour0CANCHIHan(int jd)
		{
			return CAN_HAN[(jd - 1) * 2 % 10] + CHI_HAN[0];
		}

		/// <summary>
		/// Whether a day is hoàng đạo: Thanh Long falls on the chi Tý in lunar months 1 and 7 and
		/// moves two chi a month; the day's chi is the last word of dayCanChi.
		/// </summary>
		public static bool isHoangdao(int lunarMonth, string dayCanChi)
		{
			int chi = Array.IndexOf(CHI, dayCanChi.Substring(dayCanChi.LastIndexOf(' ') + 1));
			int step = (chi - ((lunarMonth - 1) % 6) * 2 + 12) % 12;
			return chi >= 0 && Array.IndexOf(HOANG_DAO_STEP, step) >= 0;
		}

		/// <summary>
		/// Nạp âm element of a day, e.g. "Giáp Tý" gives "Hải Trung Kim".
		/// </summary>
		public string GetLunarDateMeaning(string dayCanChi)
		{
			int sep = dayCanChi.LastIndexOf(' ');
			int can = Array.IndexOf(CAN, dayCanChi.Substring(0, Math.Max(sep, 0)));
			int chi = Array.IndexOf(CHI, dayCanChi.Substring(sep + 1));
			if (can < 0 || chi < 0)
				return "";
			return NAP_AM[((6 * can - 5 * chi) % 60 + 60) % 60 / 2];
		}

		/// <summary>
		/// Han name of a solar term given as the lunar library returns it (VNI text).
		/// </summary>
		public string getTietKhiHan(string tiet)
		{
			LunarDLL.FontConverter fc = new LunarDLL.FontConverterClass();
			int i = Array.IndexOf(TIET_KHI, fc.VNI2UNI(tiet));
			return i >= 0 ? TIET_KHI_HAN[i] : tiet;
		}

		/// <summary>
		/// Han can-chi {day, month, year} of a lunar date (read as a non-leap month, UTC+7).
		/// </summary>
		public string[] getCanChiHan(int lunarDay, int lunarMonth, int lunarYear)
		{
			int[] solar = VietCalendar.convertLunar2Solar(lunarDay, lunarMonth, lunarYear, 0, MainApp.TIME_ZONE);
			int jd = VietCalendar.jdFromDate(solar[0], solar[1], solar[2]);
			return new string[] {
				CAN_HAN[(jd + 9) % 10] + CHI_HAN[(jd + 1) % 12],
				CAN_HAN[(lunarYear * 12 + lunarMonth + 3) % 10] + CHI_HAN[(lunarMonth + 1) % 12],
				getCanChiYearHan(lunarYear) };
		}

		/// <summary>
		/// Good starting hours by Lý Thuần Phong: the hour h (Tý = 1) of lunar day d, month m is
		/// Đại An, Tốc Hỷ or Tiểu Cát when (m + d + h - 2) mod 6 is 1, 3 or 5.
		/// </summary>
		public string[] getGioXuatHanh(int lunarDay, int lunarMonth)
		{
			string[] res = new string[6];
			int n = 0;
			for (int h = 1; h <= 12; h++)
			{
				if ((lunarMonth + lunarDay + h - 2) % 6 % 2 == 1)
					res[n++] = CHI[h - 1] + " (" + HOUR_RANGE[h - 1] + ")";
			}
			return res;
		}
	}
}
