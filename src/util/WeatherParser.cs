/*
 * Pulls current conditions and a six-day forecast out of weather feed text by plain substring
 * searches, without an XML parser. The constructor does all the work. It strips the yweather
 * namespace declaration, then reads the location, current condition, atmosphere and astronomy
 * attributes. It then looks up forecast entries for today and each of the next five days, and
 * copies today's high and low onto the current reading. Temperatures are kept as the Fahrenheit
 * text read and also as whole Celsius degrees. DateWeather is the plain holder filled for each of
 * these readings.
 */
using System;
using System.Globalization;

namespace DesktopCalendar.util
{
    class WeatherParser
    {

        /// <summary>
        /// Five slots for the days after today, filled as day offset minus one, so index 0 is
        /// tomorrow and index 4 is five days ahead.
        /// </summary>
        DateWeather[] tomorrowDate = new DateWeather[5];
        /// <summary>
        /// Feed text with the namespace declaration removed; each parse method searches it from the
        /// start.
        /// </summary>
        string weather;
        string humidity;
        string visibility;
        string sunrise;
        string sunset;
        DateWeather curDate;
        DateTime pubDate;
        string location;

        public string Humidity
        {
            get { return humidity; }
            set { humidity = value; }
        }

        public string Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        public string Sunset
        {
            get { return sunset; }
            set { sunset = value; }
        }

        public string Sunrise
        {
            get { return sunrise; }
            set { sunrise = value; }
        }
        public DateWeather CurDate
        {
            get { return curDate; }
            set { curDate = value; }
        }

        public DateTime PubDate
        {
            get { return pubDate; }
            set { pubDate = value; }
        }

        public String Location
        {
            get { return location; }
            set { location = value; }
        }

        public DateWeather[] TomorrowDate
        {
            get { return tomorrowDate; }
            set { tomorrowDate = value; }
        }

        /// <summary>
        /// Nothing here catches errors. A missing tag, an unexpected attribute layout or a
        /// non-numeric temperature raises an exception from IndexOf, Substring or float.Parse, and
        /// no instance is produced. The feed must hold forecast entries for today and the next five
        /// days by the local clock, because each entry is found by its date text.
        /// </summary>
        public WeatherParser(String weather)
        {
            // Only this exact declaration text, including its leading space, is removed; different
            // spacing or quoting leaves the string unchanged.
            this.weather = weather.Replace(" xmlns:yweather=\"http://xml.weather.yahoo.com/ns/rss/1.0\"", "");
            parseLocation();
            // curDate must be assigned before the lines below copy today's range onto it.
            curDate = parseCurDate();
            parseAtmosphere();
            parseAstronomy();
            DateTime today = DateTime.Today;
            DateWeather todayDate = parseDate(today);

            // parseCurDate reads only the code and the present temperature, so the day's high and
            // low are taken from today's forecast entry.
            curDate.Low = todayDate.Low;
            curDate.High = todayDate.High;
            curDate.LowC = todayDate.LowC;
            curDate.HighC = todayDate.HighC;
            for (int i = 1; i < 6; i++)
            {
                tomorrowDate[i - 1] = parseDate(today.AddDays(i));
            }

        }

        /// <summary>
        /// Reads the code and temp attributes of the condition tag. Each value is found by locating
        /// the attribute name, skipping its length plus one for the opening quote, and reading up
        /// to the next quote. For code="32", the start lands on 3 and the end on the closing quote,
        /// giving "32". temp is searched from where code ended, so it must come after code in the
        /// text.
        /// </summary>
        private DateWeather parseCurDate()
        {
            DateWeather objCurDate = new DateWeather();
            string strFind = "";
            #region condition

            strFind = "<yweather:condition ";
            int startIndex = weather.IndexOf(strFind);
            startIndex = startIndex + strFind.Length;
            int endIndex = weather.IndexOf("\"", startIndex);
            string temp = weather.Substring(startIndex, endIndex - startIndex);


            #region Code
            strFind = "code=";
            startIndex = weather.IndexOf(strFind, startIndex);
            startIndex = startIndex + strFind.Length + 1;
            endIndex = weather.IndexOf("\"", startIndex);
            temp = weather.Substring(startIndex, endIndex - startIndex);
            objCurDate.Code = temp;
            objCurDate.Text = Weather.translateWeather(temp);
            #endregion

            #region Temp
            strFind = "temp=";
            startIndex = weather.IndexOf(strFind, endIndex);
            startIndex = startIndex + strFind.Length + 1;
            endIndex = weather.IndexOf("\"", startIndex);
            temp = weather.Substring(startIndex, endIndex - startIndex);
            objCurDate.Temp = temp;
            objCurDate.TempC = Fahrenheit2Celsius(float.Parse(temp)).ToString();
            #endregion
            #endregion
            return objCurDate;
        }

        /// <summary>
        /// The search text includes city=, so city must be the first attribute after the location
        /// tag name; the extra one skips its opening quote.
        /// </summary>
        private void parseLocation()
        {
            string strFind = "";
            #region location

            strFind = "<yweather:location city=";
            int startIndex = weather.IndexOf(strFind);
            startIndex = startIndex + strFind.Length + 1;
            int endIndex = weather.IndexOf("\"", startIndex);
            string temp = weather.Substring(startIndex, endIndex - startIndex);
            location = temp;
            #endregion
        }

        /// <summary>
        /// Reads humidity and then visibility. Visibility is searched from where humidity ended, so
        /// the feed must list them in that order.
        /// </summary>
        private void parseAtmosphere()
        {
            string strFind = "";
            #region atmosphere

            strFind = "<yweather:atmosphere ";
            int startIndex = weather.IndexOf(strFind);
            startIndex += strFind.Length;
            int endIndex = weather.IndexOf("\"", startIndex);
            string temp = weather.Substring(startIndex, endIndex - startIndex);

            #region humidity
            strFind = "humidity=";
            startIndex = weather.IndexOf(strFind, startIndex);
            startIndex = startIndex + strFind.Length + 1;
            endIndex = weather.IndexOf("\"", startIndex);
            temp = weather.Substring(startIndex, endIndex - startIndex);
            this.Humidity = temp;
            #endregion

            #region visibility
            strFind = "visibility=";
            startIndex = weather.IndexOf(strFind, endIndex);
            startIndex = startIndex + strFind.Length + 1;
            endIndex = weather.IndexOf("\"", startIndex);
            temp = weather.Substring(startIndex, endIndex - startIndex);
            this.Visibility = temp;
            #endregion
            #endregion

        }

        /// <summary>
        /// Reads sunrise and then sunset. Sunset is searched from where sunrise ended, so the feed
        /// must list them in that order.
        /// </summary>
        private void parseAstronomy()
        {
            string strFind = "";
            #region astronomy

            strFind = "yweather:astronomy ";
            int startIndex = weather.IndexOf(strFind);
            startIndex += strFind.Length;
            int endIndex = weather.IndexOf("\"", startIndex);
            string temp = weather.Substring(startIndex, endIndex - startIndex);

            #region sunrise
            strFind = "sunrise=";
            startIndex = weather.IndexOf(strFind, startIndex);
            startIndex = startIndex + strFind.Length + 1;
            endIndex = weather.IndexOf("\"", startIndex);
            temp = weather.Substring(startIndex, endIndex - startIndex);
            this.Sunrise = temp;
            #endregion

            #region sunset
            strFind = "sunset=";
            startIndex = weather.IndexOf(strFind, endIndex);
            startIndex = startIndex + strFind.Length + 1;
            endIndex = weather.IndexOf("\"", startIndex);
            temp = weather.Substring(startIndex, endIndex - startIndex);
            this.Sunset = temp;
            #endregion

            #endregion

        }

        /// <summary>
        /// Builds a DateWeather from the forecast entry for one date. The date is written as day
        /// number, abbreviated English month and four-digit year in en-US, so the text matched does
        /// not depend on the machine's culture. The search for it starts at the first forecast tag.
        /// The first code= found from 20 characters before the date text is taken, so the code
        /// attribute must begin within those 20 characters or after the date. high and then low
        /// must follow code.
        /// </summary>
        private DateWeather parseDate(DateTime date)
        {
            CultureInfo provider = CultureInfo.CreateSpecificCulture("en-US"); 
            DateWeather doDate = new DateWeather();
            string strFind = "";
            #region forecast

            strFind = "yweather:forecast ";
            int intForecastPos = weather.IndexOf(strFind);
            int startIndex;
            string dateString = date.ToString("d MMM yyyy", provider);
            // If the date text is absent, IndexOf returns -1, and the next search would start at
            // -21, which makes IndexOf throw ArgumentOutOfRangeException.
            startIndex = weather.IndexOf(dateString, intForecastPos);
            strFind = "code=";
            startIndex = weather.IndexOf(strFind, startIndex - 20);
            startIndex = startIndex + strFind.Length + 1;
            int endIndex = weather.IndexOf("\"", startIndex);
            string temp = weather.Substring(startIndex, endIndex - startIndex);
            doDate.Code = temp;
            doDate.Text = Weather.translateWeather(temp);

            #region high
            strFind = "high=";
            startIndex = weather.IndexOf(strFind, endIndex);
            startIndex = startIndex + strFind.Length + 1;
            endIndex = weather.IndexOf("\"", startIndex);
            temp = weather.Substring(startIndex, endIndex - startIndex);
            doDate.High = temp;
            doDate.HighC = Fahrenheit2Celsius(float.Parse(temp)).ToString();
            #endregion

            #region low
            strFind = "low=";
            startIndex = weather.IndexOf(strFind, endIndex);
            startIndex = startIndex + strFind.Length + 1;
            endIndex = weather.IndexOf("\"", startIndex);
            temp = weather.Substring(startIndex, endIndex - startIndex);
            doDate.Low = temp;
            doDate.LowC = Fahrenheit2Celsius(float.Parse(temp)).ToString();
            #endregion
            #endregion
            return doDate;
        }

        /// <summary>
        /// Applies (f - 32) * 5 / 9 and truncates toward zero with the int cast. 50 gives 10, 33
        /// gives 0 rather than 0.56, and 20 gives -6 rather than -6.67.
        /// </summary>
        public static int Fahrenheit2Celsius(float f)
        {
            return (int)((f - 32.0f) * 5.0f / 9.0f); 
        }

        /// <summary>
        /// Applies c * 9 / 5 + 32 and also truncates toward zero. 10 gives 50, while -6 gives 21
        /// from 21.2, so converting 20 Fahrenheit to Celsius and back yields 21.
        /// </summary>
        public static int Celsius2Fahrenheit(float c)
        {
            return (int)(c * 9.0f / 5.0f + 32.0f); 
        }
    }
    /// <summary>
    /// Holder for one day's reading. WeatherParser stores Temp, High and Low as the Fahrenheit text
    /// from the feed, the matching C properties as Celsius integers formatted as strings, and Text
    /// as the result of Weather.translateWeather for Code.
    /// </summary>
    public class DateWeather
    {
        string code;
        string date;
        string temp;
        string tempC;
        string high;
        string highC;
        string low;
        string lowC;
        string text;
        string day;

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string Date
        {
            get { return date; }
            set { date = value; }
        }

        public string TempC
        {
            get { return tempC; }
            set { tempC = value; }
        }

        public string Temp
        {
            get { return temp; }
            set { temp = value; }
        }

        public string HighC
        {
            get { return highC; }
            set { highC = value; }
        }

        public string High
        {
            get { return high; }
            set { high = value; }
        }

        public string LowC
        {
            get { return lowC; }
            set { lowC = value; }
        }

        public string Low
        {
            get { return low; }
            set { low = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public string Day
        {
            get { return day; }
            set { day = value; }
        }
    }
}
