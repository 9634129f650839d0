/*
 * Maps weather data to display pieces: location ids to Vietnamese province names, numeric
 * condition codes to text through AppDictionary, and a condition code plus an hour of day to the
 * name of an image resource. All members are static and keep no state; getProvince rebuilds the
 * whole id table through getProvinceList on every call, and getWeatherIcon feeds translateIcon's
 * result into the project's resource manager. Each method apart from getProvinceList catches its
 * failures and returns a fallback, an empty string or null, instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DesktopCalendar.util;

namespace DesktopCalendar
{
    class Weather
    {
        /// <summary>
        /// Returns the province name for a location id, or an empty string when the id is not in
        /// the table or is null. The dictionary indexer throws KeyNotFoundException or
        /// ArgumentNullException in those cases, and the catch turns either into the empty string.
        /// The looked-up name then passes through StringUtil.nvl with an empty string as its second
        /// argument.
        /// </summary>
        public static string getProvince(string strLocationId)
        {
            try
            {
                // A new table of 64 entries is built for each lookup.
                Dictionary<string,string> mapProvince = getProvinceList();
                return StringUtil.nvl(mapProvince[strLocationId],"");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns a new dictionary from location id strings to province names, so callers may
        /// change their copy without affecting later calls. Keys must stay distinct: Dictionary.Add
        /// throws ArgumentException on a repeated key, and getProvince would then return an empty
        /// string for every id.
        /// </summary>
        public static Dictionary<string,string> getProvinceList()
        {
            Dictionary<string, string> mapProvince = new Dictionary<string, string>();
            // This id and 2347727 further down both map to Hà Nội, so a name does not identify a
            // single id.
            mapProvince.Add("91888417", "Hà Nội");
            mapProvince.Add("2347728", "Hồ Chí Minh");
            mapProvince.Add("2347719", "An Giang");
            mapProvince.Add("2347729", "Bà Rịa-Vũng Tàu");
            mapProvince.Add("20070084", "Bắc Cạn");
            mapProvince.Add("20070087", "Bắc Giang");
            mapProvince.Add("20070081", "Bạc Liêu");
            mapProvince.Add("20070088", "Bắc Ninh");
            mapProvince.Add("2347703", "Bến Tre");
            mapProvince.Add("20070078", "Bình Dương");
            mapProvince.Add("20070086", "Bình Phước");
            mapProvince.Add("2347731", "Bình Thuận");
            mapProvince.Add("2347730", "Bình Định");
            mapProvince.Add("20070082", "Cà Mau");
            mapProvince.Add("2347732", "Cần Thơ");
            mapProvince.Add("2347704", "Cao Bằng");
            mapProvince.Add("2347733", "Gia Lai");
            mapProvince.Add("2347734", "Hà Giang");
            mapProvince.Add("2347741", "Hà Nam");
            mapProvince.Add("2347736", "Hà Tĩnh");
            mapProvince.Add("20070080", "Hải Dương");
            mapProvince.Add("2347707", "Hải Phòng");
            mapProvince.Add("2347727", "Hà Nội");
            mapProvince.Add("28301720", "Hậu Giang");
            mapProvince.Add("2347737", "Hòa Bình");
            mapProvince.Add("20070079", "Hưng Yên");
            mapProvince.Add("2347738", "Khánh Hòa");
            mapProvince.Add("2347723", "Kiên Giang");
            mapProvince.Add("20070076", "Kon Tum");
            mapProvince.Add("2347708", "Lai Châu");
            mapProvince.Add("2347709", "Lâm Đồng");
            mapProvince.Add("2347718", "Lạng Sơn");
            mapProvince.Add("2347740", "Lào Cai");
            mapProvince.Add("2347710", "Long An");
            mapProvince.Add("20070089", "Nam Định");
            mapProvince.Add("2347742", "Nghệ An");
            mapProvince.Add("2347743", "Ninh Bình");
            mapProvince.Add("2347744", "Ninh Thuận");
            mapProvince.Add("20070091", "Phú Thọ");
            mapProvince.Add("2347745", "Phú Yên");
            mapProvince.Add("2347746", "Quảng Bình");
            mapProvince.Add("2347711", "Quảng Nam");
            mapProvince.Add("20070077", "Quảng Ngãi");
            mapProvince.Add("2347712", "Quảng Ninh");
            mapProvince.Add("2347747", "Quảng Trị");
            mapProvince.Add("2347748", "Sóc Trăng");
            mapProvince.Add("2347713", "Sơn La");
            mapProvince.Add("2347714", "Tây Ninh");
            mapProvince.Add("2347716", "Thái Bình");
            mapProvince.Add("20070083", "Thái Nguyên");
            mapProvince.Add("2347715", "Thanh Hóa");
            mapProvince.Add("2347749", "Thừa Thiên Huế");
            mapProvince.Add("2347717", "Tiền Giang");
            mapProvince.Add("2347750", "Trà Vinh");
            mapProvince.Add("2347751", "Tuyên Quang");
            mapProvince.Add("2347752", "Vĩnh Long");
            mapProvince.Add("20070090", "Vĩnh Phúc");
            mapProvince.Add("2347753", "Yên Bái");
            mapProvince.Add("20070085", "Đà Nẵng");
            mapProvince.Add("2347720", "Đắc Lắk");
            mapProvince.Add("28301719", "Đắc Nông");
            mapProvince.Add("28301718", "Điện Biên");
            mapProvince.Add("2347721", "Đồng Nai");
            mapProvince.Add("2347722", "Đồng Tháp");
            return mapProvince;
        }

        /// <summary>
        /// Turns a condition code string into display text. Codes 0 through 47 become a key such as
        /// "WeatherInfor.32" for AppDictionary.getValue. Codes outside that range, 3200 among them,
        /// give "Unknown". Text that is not a number or does not fit a 16-bit integer makes
        /// Convert.ToInt16 throw, which yields an empty string.
        /// </summary>
        public static string translateWeather(string strWeatherCode)
        {
            try
            {
                int intWeatherCode = Convert.ToInt16(strWeatherCode);
                if ((intWeatherCode > -1) && (intWeatherCode < 48))
                {
                    return AppDictionary.getValue("WeatherInfor."+intWeatherCode); 
                }
                else return "Unknown";
            }
            catch (Exception ex)
            {
                return "";
            }
           
        }

        /// <summary>
        /// Picks an image resource name for a condition code, with time read as an hour of day.
        /// Only codes 36, 45 and 47 use time. Hours 8 through 17 count as day because the test is
        /// strictly above 7 and strictly below 18. For code 45, hour 12 gives storm_day_icon, while
        /// hour 7 or 18 gives storm_night_icon. Codes 19, 24 and 3200, any unlisted code, and text
        /// that fails to parse all give an empty string.
        /// </summary>
        public static string translateIcon(string strWeatherCode,int time)
        {
            try
            {
                // The code is parsed as a 16-bit integer, so non-numeric text or a value above
                // 32767 throws and ends in the catch below.
                switch (Convert.ToInt16(strWeatherCode))
                {
                    // Codes 0 through 4 all share the storm image.
                    case (0):
                        return "storm_icon";  // - thunderstorm/heavy rain/wind/cold 
                    case (1):
                        return "storm_icon"; // - storm
                    case (2):
                        return "storm_icon"; // - thunderstorms
                    case (3):
                        return "storm_icon"; // - storm(severe thunderstorms)
                    case (4):
                        return "storm_icon"; // - thunderstorms       
                    case (5):
                        return "showers_scattered_icon"; // - rain and flurries
                    case (6):
                        return "freezing_rain_icon"; // - rain and sleet
                    case (7):
                        return "freezing_rain_icon"; // - snow and sleet
                    case (8):
                        return "showers_scattered_icon"; // - freezing drizzle
                    case (9):
                        return "showers_scattered_icon"; // - drizzle
                    case (10):
                        return "hail_icon"; // - freezing rain
                    case (11):
                        return "showers_scattered_icon"; // - showers
                    case (12):
                        return "showers_scattered_icon"; // - showers
                    case (13):
                        return "snow_scattered_night_icon"; // - snow flurries
                    case (14):
                        return "snow_scattered_night_icon"; // - snow flurries
                    case (15):
                        return "snow_scattered_night_icon"; // - snow blowing
                    case (16):
                        return "snow_scattered_night_icon"; // - snow
                    case (17):
                        return "hail_icon"; // - hail
                    case (18):
                        return "snow_scattered_night_icon"; // - sleet
                    case (19):
                        return ""; // - dust
                    case (20):
                        return "many_clouds_icon"; // - foggy
                    case (21):
                        return "many_clouds_icon"; // - haze
                    case (22):
                        return "many_clouds_icon"; // - smoky
                    case (23):
                        return "many_clouds_icon"; // - blustery
                    case (24):
                        return ""; // - windy
                    case (25):
                        return "many_clouds_icon"; // - cold
                    case (26):
                        return "many_clouds_icon"; // - cloudy
                    case (27):
                        return "clouds_night_icon"; // - mostly cloudy (night)
                    case (28):
                        return "clouds_icon"; // - mostly cloudy (day)
                    case (29):
                        return "few_clouds_night_icon"; // - partly cloudy (night)
                    case (30):
                        return "few_clouds_icon"; // - partly cloudy (day)
                    case (31):
                        return "clear_night_icon"; // - clear (night)
                    case (32):
                        return "clear_icon"; // - sunny
                    case (33):
                        return "clear_night_icon"; // - fair (night)
                    case (34):
                        return "clear_icon"; // - fair (day)
                    case (35):
                        return "hail_icon"; // - mixed rain and hail
                    case (36):
                        if ((time > 7) && (time < 18))
                            return "clear_icon"; // - hot
                        else return "clear_night_icon"; // - hot
                    case (37):
                        return "showers_scattered_icon"; // - isolated thunderstorms
                    case (38):
                        return "showers_scattered_icon"; // - scattered thunderstorms
                    case (39):
                        return "showers_scattered_icon"; // - scattered thunderstorms
                    case (40):
                        return "showers_scattered_icon"; // - scattered showers
                    case (41):
                        return "snow_scattered_night_icon"; // - heavy snow
                    case (42):
                        return "snow_scattered_night_icon"; // - scattered snow showers
                    case (43):
                        return "snow_scattered_night_icon"; // - heavy snow
                    case (44):
                        return "few_clouds_icon"; // - partly cloudy
                    case (45):
                        // The same daytime window is tested for codes 36, 45 and 47, so changing
                        // which hours count as day means editing all three tests.
                        if ((time > 7) && (time < 18))
                            return "storm_day_icon"; // - scattered thunderstorms/rain
                        else 
                        return "storm_night_icon"; // - scattered thunderstorms/rain
                    case (46):
                        return "snow_scattered_night_icon"; // - scattered snow showers
                    case (47):
                        if ((time > 7) && (time < 18))
                            return "storm_day_icon"; // - scattered thunderstorms/rain
                        else
                            return "storm_night_icon"; // - scattered thunderstorms/rain
                    // 3200 fits in a 16-bit integer, so it reaches this case rather than the
                    // catch, and it gets no icon, the same as the default.
                    case (3200):
                        return ""; // - not available
                    default:
                        return "";
                }
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the bitmap for a condition code and an hour string, or null. strTime must parse
        /// as a 16-bit whole number such as "14". A parse failure, a resource that is not a Bitmap
        /// (InvalidCastException on the cast), or any other exception returns null. When
        /// ResourceManager.GetObject finds no resource with the chosen name it returns null, and
        /// the cast leaves it null, so callers must check for null before drawing.
        /// </summary>
        public static Image getWeatherIcon(string strWeatherCode, string strTime)
        {
            try
            {
                string imageName = Weather.translateIcon(strWeatherCode, Convert.ToInt16(strTime));
                return (Bitmap)Properties.Resources.ResourceManager.GetObject(imageName);
            }
            catch (Exception ex)
            { return null; }

        }
    }
}
