using System;
using DesktopCalendar.util;
using Xunit;

namespace DesktopCalendar.Tests
{
	public class LunarTests
	{
		// Tết (lunar 1/1) of years whose date is public record; 2007 is a year where UTC+7 puts
		// Vietnam's Tết on another day than China's.
		[Theory]
		[InlineData(2024, 2, 10)]
		[InlineData(2007, 2, 17)]
		public void TetConvertsBothWays(int y, int m, int d)
		{
			Assert.Equal(new[] { d, m, y }, VietCalendar.convertLunar2Solar(1, 1, y, 0, 7d));
			Assert.Equal(new[] { 1, 1, y, 0 }, VietCalendar.convertSolar2Lunar(d, m, y, 7d));
		}

		// 2023 (Quý Mão) had a leap month 2: month 2 began on 20 Feb, leap month 2 on 22 Mar.
		[Fact]
		public void LeapMonth2023()
		{
			Assert.Equal(new[] { 20, 2, 2023 }, VietCalendar.convertLunar2Solar(1, 2, 2023, 0, 7d));
			Assert.Equal(new[] { 22, 3, 2023 }, VietCalendar.convertLunar2Solar(1, 2, 2023, 1, 7d));
			Assert.Equal(new[] { 1, 2, 2023, 1 }, VietCalendar.convertSolar2Lunar(22, 3, 2023, 7d));
			Assert.Equal(new[] { 1, 3, 2023, 0 }, VietCalendar.convertSolar2Lunar(20, 4, 2023, 7d));
			Assert.Equal(new[] { 0, 0, 0 }, VietCalendar.convertLunar2Solar(1, 3, 2023, 1, 7d));
		}

		// Tết 2024: day Giáp Thìn, month Bính Dần, year Giáp Thìn.
		[Fact]
		public void CanChiOfTet2024()
		{
			Assert.Equal("Giáp Thìn", LunarDate.getCanChiYear(2024));
			Assert.Equal("Ất Tỵ", LunarDate.getCanChiYear(2025));
			Assert.Equal(new[] { "甲辰", "丙寅", "甲辰" }, new LunarDate().getCanChiHan(1, 1, 2024));
		}

		// DayEvent: the year name comes from the lunar library in VNI and goes through VNI2UNI.
		[Fact]
		public void DayEventTetText()
		{
			string tet = new DayEvent(new DateTime(2024, 2, 10)).getEvent().EventDesc;
			Assert.StartsWith("MỪNG TẾT NGUYÊN ĐÁN GIÁP THÌN" + Environment.NewLine, tet);
			string mung2 = new DayEvent(new DateTime(2024, 2, 11)).getEvent().EventDesc;
			Assert.StartsWith("MÙNG 2 TẾT NGUYÊN ĐÁN GIÁP THÌN", mung2);
		}
	}
}
