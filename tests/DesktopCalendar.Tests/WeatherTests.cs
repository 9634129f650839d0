/*
 * Drives the weather widget and the forecast window inside ServiceStandIn scopes, each built from
 * weather/weather.py and ini text, and reads private fields by reflection to see what the forms
 * hold. The checks are: fetched values reach both the ini Weather section and the GlowLabels;
 * after a failed fetch, a click still starts the processing timer; the widget icon follows the
 * hour of a 12-hour LastTime; and the forecast fills all its labels.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowMain;
using Xunit;

namespace DesktopCalendar.Tests
{
    public class WeatherTests
    {
        /// <summary>
        /// Unit=F is why the forecast labels are expected to end in °F.
        /// </summary>
        private const string INI = "[Weather]\nLocation=2347728\nCountry=23424984\nUnit=F\n";

        private static string glowText(FormWeather frm, string name)
        {
            return ((GlowLabel)typeof(FormWeather).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).Text;
        }

        [Fact]
        public void WidgetFetchFillsLabelsAndIni()
        {
            using (new ServiceStandIn("weather/weather.py", INI, "Weather"))
            using (FormWeather frm = new FormWeather())
            {
                // Reading Handle creates the window handle without showing the form.
                IntPtr handle = frm.Handle;
                // Responses left open made every fetch from the third on time out.
                for (int i = 0; i < 3; i++)
                {
                    frm.viewWeather();
                }

                string strTemp = AppUtil.getIniValue("Weather", "Temp");
                Assert.Matches(@"^\d+$", strTemp);
                Assert.Equal(strTemp, glowText(frm, "glbTemperature"));
                // High and low temperatures are expected as "High°|Low°".
                Assert.Equal(AppUtil.getIniValue("Weather", "High") + "°|" + AppUtil.getIniValue("Weather", "Low") + "°", glowText(frm, "glbMaxMinTemp"));
                Assert.Matches(@"^\d+$", AppUtil.getIniValue("Weather", "Code"));
                // The condition label must end with ": ", the humidity from the ini file, and "%".
                Assert.EndsWith(": " + AppUtil.getIniValue("Weather", "Humidity") + "%", glowText(frm, "glbWeather"));
                Assert.NotEqual("", AppUtil.getIniValue("Weather", "LastTime"));
            }
        }

        [Fact]
        public void RefreshClickStartsAfterAFailedFetch()
        {
            // Nothing listens on port 9, so the fetch fails.
            using (new ServiceStandIn("weather/weather.py", "Weather=http://127.0.0.1:9\n" + INI))
            using (FormWeather frm = new FormWeather())
            {
                IntPtr handle = frm.Handle;
                // When the fetch fails, viewWeather throws, and the assertion catches the
                // exception.
                Assert.ThrowsAny<Exception>(() => frm.viewWeather());
                // The click point, 20 px in from the right edge and 70 down, is where this test
                // clicks to refresh.
                frm.processMouseClick(new MouseEventArgs(MouseButtons.Left, 1, frm.Width - 20, 70, 0));

                Assert.True(((System.Windows.Forms.Timer)typeof(FormWeather).GetField("timerProcessing", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).Enabled);
            }
        }

        [Fact]
        public void WidgetIconTakesTheHourOfA12HourClock()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // en-US makes "3/14/2015 2:30:00 PM" parse as 14:30. The finally block restores the
            // thread's culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // Code 47 has a day icon from 8 to 17 o'clock.
                using (new ServiceStandIn("weather/weather.py", "[Weather]\nCode=47\nLastTime=3/14/2015 2:30:00 PM\n"))
                using (FormWeather frm = new FormWeather())
                {
                    // Read as hour 14, the time falls inside 8 to 17 and gives the day icon;
                    // reading it as 2 would not.
                    Assert.Equal("storm_day_icon", typeof(FormWeather).GetField("mstrWeatherIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ForecastWindowFillsItsDays()
        {
            using (new ServiceStandIn("weather/weather.py", INI, "Weather", "Location"))
            using (FormWeatherForcast frm = new FormWeatherForcast())
            {
                string[] names = { "lblProvince", "lblTomorrowLow", "lblAfterTomorrowLow", "lblTomorrowLow2", "lblTomorrowLow3",
                    "lblTomorrowHigh", "lblAfterTomorrowHigh", "lblTomorrowHigh2", "lblTomorrowHigh3" };
                // Find searches nested containers, and [0] throws if a name is missing.
                Control[] labels = Array.ConvertAll(names, name => frm.Controls.Find(name, true)[0]);
                frm.Show();
                DateTime end = DateTime.Now.AddSeconds(30);
                // The forecast fills itself after Show. The loop pumps messages for up to 30
                // seconds until the last label ends in °F.
                while (!labels[8].Text.EndsWith("°F") && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.Equal("Hồ Chí Minh", labels[0].Text);
                // A processing dialog cut off by Abort left the window disabled under Mono.
                Assert.True(frm.Enabled);
                // Index 0 is the province, so the temperature checks start at 1.
                for (int i = 1; i < labels.Length; i++)
                {
                    Assert.Matches(@"^\d+°F$", labels[i].Text);
                }
            }
        }
    }
}
