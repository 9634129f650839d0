/*
 * Shows the current weather on a borderless form: drawForm paints six GlowLabel objects and two
 * icons, then hands the bitmap to SetBitmap. The constructor fills the labels from values cached
 * in the ini file, so the last reading shows before any download. On load, a background thread
 * runs timeRun, which calls viewWeather every ten minutes. viewWeather downloads the forecast and
 * passes the text to getWeather on the UI thread, which updates the labels, writes the cache back
 * and redraws. Clicking the refresh icon starts a 40 ms timer that spins the icon and restarts the
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using DesktopCalendar.util;
using System.Threading;
using DesktopCalendar;
using DesktopCalendar.db;
using System.Resources;
using DesktopCalendar.Properties;
using DesktopCalendar.bean;

namespace WindowMain
{
    public partial class FormWeather : PerPixelAlphaForm
    {
        /// <summary>
        /// Every label added here is recoloured by setColor and painted by drawForm. At the end of
        /// the constructor each one is reset to no glow and TopLeft.
        /// </summary>
        private List<GlowLabel> lstLabelControl = new List<GlowLabel>();
        private bool mblnLoaded;
        private string mstrWeatherIcon = "";
        /// <summary>
        /// Only "F" or "C"; any other ini value falls back to "F".
        /// </summary>
        private string mstrUnit = "F";
        /// <summary>
        /// Rotation of the refresh icon in degrees, advanced by 10 per timer tick; 0 draws the icon
        /// unrotated.
        /// </summary>
        private float mfltAngle = 0;
        /// <summary>
        /// Set by viewWeather on the background thread and by a click, and cleared in viewWeather;
        /// the timer keeps spinning the icon while it is true.
        /// </summary>
        private bool mblnProcessingWeather = false;
        private Thread threadProcessing;

        public FormWeather()
        {
            InitializeComponent();
            
            glbTemperature = new GlowLabel(this);
            glbTemperature.Glowable = false;
            glbTemperature.Outlinable = true;
            glbTemperature.OutLineWidth = 4;
            glbTemperature.OutLineOpacity = 20;
            glbTemperature.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            glbTemperature.Alignment = System.Drawing.ContentAlignment.TopLeft;                

            glbTemperature.Text = AppUtil.getIniValue("Weather", "Temp");
            glbTemperature.Size = new System.Drawing.Size(80, 23);
            glbTemperature.Location = new System.Drawing.Point(10, 0);
            glbTemperature.Font = new Font("Tahoma", 48, FontStyle.Regular, GraphicsUnit.Point, (byte)0);                        
            lstLabelControl.Add(glbTemperature);
            
            glbUnit = new GlowLabel(this);
            glbUnit.Glowable = false;
            glbUnit.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            mstrUnit = AppUtil.getIniValue("Weather", "Unit");
            if (!mstrUnit.Equals("F") && !mstrUnit.Equals("C"))
            {
                mstrUnit = "F";
            }
            glbUnit.Text = "°" + mstrUnit;
            glbUnit.Size = new System.Drawing.Size(100, 23);
            glbUnit.Location = new System.Drawing.Point(65, 10);
            glbUnit.Font = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
            lstLabelControl.Add(glbUnit);

            glbMaxMinTemp = new GlowLabel(this);
            glbMaxMinTemp.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // Shows the cached high and low as "high°|low°", e.g. "75°|60°", the same form
            // getWeather writes.
            glbMaxMinTemp.Text = AppUtil.getIniValue("Weather", "High") + "°|" + AppUtil.getIniValue("Weather", "Low") + "°";
            glbMaxMinTemp.Size = new System.Drawing.Size(100, 23);
            glbMaxMinTemp.Location = new System.Drawing.Point(92, 10);
            glbMaxMinTemp.Font = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            lstLabelControl.Add(glbMaxMinTemp);

            glbLocation = new GlowLabel(this);
            glbLocation.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;            
            glbLocation.Size = new System.Drawing.Size(340, 23);
            glbLocation.Location = new System.Drawing.Point(67, 32);
            glbLocation.Font = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            lstLabelControl.Add(glbLocation);

            string strCode = AppUtil.getIniValue("Weather", "Code");
            string strLastTime = AppUtil.getIniValue("Weather", "LastTime");
            mstrWeatherIcon = "";
            
            glbWeather = new GlowLabel(this);
            glbWeather.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            if (strCode != "")
            {
                glbWeather.Text = Weather.translateWeather(AppUtil.getIniValue("Weather", "Code"));

                // The icon depends on the hour of the saved LastTime, read back in the current
                // culture that wrote it, so "3/14/2015 2:30:00 PM" gives 14. A time that does not
                // parse throws and is swallowed, leaving the icon empty, so none is drawn.
                try
                {
                    mstrWeatherIcon = Weather.translateIcon(AppUtil.getIniValue("Weather", "Code"), DateTime.Parse(strLastTime).Hour);
                }
                catch
                {
                }
            }
                        
            // The humidity part is appended even when no weather code is cached, and here the
            // dictionary word is lowercased.
            glbWeather.Text = glbWeather.Text + ", " + AppDictionary.getValue("Weather.Humidity").ToLower() + ": " + AppUtil.getIniValue("Weather", "Humidity") + "%";            
            glbWeather.Size = new System.Drawing.Size(300, 23);
            glbWeather.Location = new System.Drawing.Point(10, 52);
            glbWeather.Font = new Font("Tahoma", 11.5f, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            lstLabelControl.Add(glbWeather);

            glbLastTime = new GlowLabel(this);
            glbLastTime.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            glbLastTime.Text = AppDictionary.getValue("FormWeather.LastTime").Replace("%time%", strLastTime);            
            glbLastTime.Size = new System.Drawing.Size(340, 23);
            glbLastTime.Location = new System.Drawing.Point(10, 70);
            glbLastTime.Font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            lstLabelControl.Add(glbLastTime);
         
            // Without a saved location id, glbLocation gets no text here and waits for viewWeather
            // or getWeather to set it.
            string woeid = AppUtil.getIniValue("Weather", "Location");
            if (woeid != "")
            {
                glbLocation.Text = Weather.getProvince(woeid);
            }
            // This pass overrides the Glowable and Alignment values set above, so only the
            // temperature ends up centred.
            foreach (GlowLabel control in lstLabelControl)
            {
                control.Glowable = false;
                control.Alignment = System.Drawing.ContentAlignment.TopLeft;
            }
            glbTemperature.Alignment = System.Drawing.ContentAlignment.TopCenter;
        }

        /// <summary>
        /// Exposes faceBitmap, the bitmap drawForm passes to SetBitmap.
        /// </summary>
        public System.Drawing.Bitmap FaceBitmap
        {
            get
            {
                return faceBitmap;
            }
            set
            {
                faceBitmap = value;
            }
        }

        /// <summary>
        /// Colour and fonts are applied before the first draw. The fetch thread starts last and is
        /// a background thread, so it does not keep the process alive on exit.
        /// </summary>
        private void FormWeather_Load(object sender, EventArgs e)
        {
            setColor(AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Weather.Color")));
            updateFont();
            drawForm();

            threadProcessing = new Thread(timeRun);
            threadProcessing.IsBackground = true;
            threadProcessing.Start();            
        }

        public void updateFont()
        {
            ApParamDao dao = new ApParamDao();

            // An empty value or "1" keeps the constructor's fonts. Any other value loads each
            // label's font from its stored invariant string, and a null conversion result leaves
            // that label's font unchanged.
            string hasValue = dao.getParam("Display", "UseDefaultFont");
            if (hasValue.Equals("") || hasValue.Equals("1"))
            {
                return;
            }

            FontConverter conv = new FontConverter();

            Font fnt = (Font)conv.ConvertFromInvariantString(dao.getParam("Weather", "Temparature"));
            if (fnt != null)
            {
                glbTemperature.Font = fnt;
            }

            fnt = (Font)conv.ConvertFromInvariantString(dao.getParam("Weather", "Unit"));
            if (fnt != null)
            {
                glbUnit.Font = fnt;
            }

            fnt = (Font)conv.ConvertFromInvariantString(dao.getParam("Weather", "MaxMinValue"));
            if (fnt != null)
            {
                glbMaxMinTemp.Font = fnt;
            }

            fnt = (Font)conv.ConvertFromInvariantString(dao.getParam("Weather", "Location"));
            if (fnt != null)
            {
                glbLocation.Font = fnt;
            }

            fnt = (Font)conv.ConvertFromInvariantString(dao.getParam("Weather", "WeatherDesc"));
            if (fnt != null)
            {
                glbWeather.Font = fnt;
            }

            fnt = (Font)conv.ConvertFromInvariantString(dao.getParam("Weather", "UpdateTime"));
            if (fnt != null)
            {
                glbLastTime.Font = fnt;
            }
        }

        public void updateLanguage()
        {
        }

        public void setColor(Color clr)
        {
            foreach (GlowLabel control in lstLabelControl)
            {
                control.ForeColor = clr;
            }
            drawForm();
        }

        /// <summary>
        /// Drawing order: border, refresh icon, labels, then weather icon. SetBitmap runs last with
        /// alpha 255 × Opacity, e.g. 0.8 gives 204.
        /// </summary>
        public void drawForm()
        {
            Graphics g = initGraphics();

            drawBorder(g);

            Bitmap refresh = Resources.refresh;
            // The icon is scaled to 15×15 px and drawn at (Width − 25, 67), which is the area
            // processMouseClick tests.
            refresh = new Bitmap(refresh, 15, 15);
            if (mfltAngle == 0)
            {
                g.DrawImage(refresh, this.Width - 25, 67);
            }
            else
            {
                refresh = ImageUtil.RotateImage(refresh, mfltAngle);
                g.DrawImage(refresh, this.Width - 25, 67);
            }

            foreach (GlowLabel control in lstLabelControl)
            {
                control.OnPaint(g);
            }

            try
            {
                // The icon name is a resource key. A key with no image leaves DrawImage with
                // nothing to draw, so it throws; the catch ignores this and the rest of the frame
                // is still shown.
                if (!mstrWeatherIcon.Equals(""))
                {
                    Image image = (Bitmap)Resources.ResourceManager.GetObject(mstrWeatherIcon);
                    g.DrawImage(image, 185, 5);
                }
            }
            catch (Exception)
            {
            }
            SetBitmap(faceBitmap, (byte)(255 * Opacity));

        }

        public override bool onMouseClick(MouseEventArgs e)
        {
            return processMouseClick(e);
        }

        /// <summary>
        /// Returns true when the click lands on the refresh icon, x from Width − 25 to Width − 11
        /// and y from 68 to 83. Clicks there while a fetch or spin is already running are taken
        /// with no further action.
        /// </summary>
        public bool processMouseClick(MouseEventArgs e)
        {
            MethodInvoker invoker = null;
            if (e.X >= this.Width - 25 && e.Y > 67 && e.X < this.Width - 10 && e.Y < 84)
            {
                if (mblnProcessingWeather || timerProcessing.Enabled)
                {
                    return true;
                }
                if (invoker == null)
                {
                    invoker = delegate
                    {
                        timerProcessing.Enabled = true;
                        mblnProcessingWeather = true;
                    };
                }
                // Invoke runs the delegate on the thread that owns the form, so the Forms timer is
                // enabled there; from then on, the timer's ticks drive the refresh.
                this.Invoke(invoker);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs until the process ends. Each pass fetches, records any failure with its time under
        /// Weather/Error, then sleeps 600000 ms, which is ten minutes. A click restarts this
        /// thread, which cuts the sleep short.
        /// </summary>
        void timeRun()
        {
            while (true)
            {
                try
                {
                    viewWeather();
                }
                catch (Exception ex)
                {
                    AppUtil.setIniValue("Weather", "Error", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + ": " + ex.Message);
                }
                Thread.Sleep(600000);
            }
        }

        public void viewWeather()
        {
            // Raised before the checks below. The early return clears it itself; once the request
            // starts, the finally clears it.
            mblnProcessingWeather = true;

            string strCountry = AppUtil.getIniValue("Weather", "Country");
            string strWoeid = AppUtil.getIniValue("Weather", "Location");

            // For this country id, the place name comes from Weather.getProvince and getWeather
            // leaves glbLocation alone; for any other country the label shows the parser's
            // location.
            if (strCountry.Equals("23424984"))
            {
                glbLocation.Text = Weather.getProvince(strWoeid);
            }

            // With no saved location or no network, nothing is fetched; after the 2 s pause,
            // timeRun still sleeps its full ten minutes.
            if (strWoeid == "" || !AppUtil.IsAvailableNetworkActive())
            {
                mblnProcessingWeather = false;
                Thread.Sleep(2000);                                
                return;
            }

            mstrUnit = AppUtil.getIniValue("Weather", "Unit");
            if (!mstrUnit.Equals("F") && !mstrUnit.Equals("C"))
            {
                mstrUnit = "F";
            }

            glbUnit.Text = "°" + mstrUnit;

            // The server comes from AppUtil.getServerUrl, with the shown host as the default, and
            // the location id is appended as it is.
            string myUrl = AppUtil.getServerUrl("Weather", "https://query.yahooapis.com") + "/v1/public/yql?q=select%20*%20from%20weather.forecast%20where%20woeid%3D"
                    + strWoeid;

            try
            {
                WebRequest request = WebRequest.Create(myUrl);
                // A timeout after 10000 ms or an HTTP error throws out of viewWeather to timeRun,
                // which logs it.
                request.Timeout = 10000;

                IWebProxy proxy = WebRequest.GetSystemWebProxy();
                if (proxy != null)
                {
                    request.Proxy = proxy;
                }
                Stream objStream = request.GetResponse().GetResponseStream();
                StreamReader objReader = new StreamReader(objStream);
                StringBuilder sb = new StringBuilder();

                string sLine = "";

                // Lines are joined with no separator, so getWeather searches one continuous
                // string.
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                    {
                        sb.Append(sLine);
                    }
                }
                objReader.Close();

                string strWeather = sb.ToString();

                // getWeather changes labels and redraws, so it runs on the UI thread. Invoke waits
                // for it to finish, so the flag is cleared only after the new values are drawn.
                this.Invoke((MethodInvoker)delegate{
                    getWeather(strWeather);
                });
            }
            finally
            {
                mblnProcessingWeather = false;
            }
        }

        /// <summary>
        /// Returns the text between the first strStart at or after fromIndex and the next strEnd.
        /// E.g. for "a&lt;b&gt;c&lt;/b&gt;" with "&lt;b&gt;" and "&lt;/b&gt;": strStart is at 1,
        /// the skip moves to 4, strEnd is at 5, and the result is "c". If strEnd is not found, the
        /// text from fromIndex + 1 to the end is returned.
        /// </summary>
        private string getValue(string strContent, int fromIndex, string strStart, string strEnd)
        {
            fromIndex = strContent.IndexOf(strStart, fromIndex);

            fromIndex += strStart.Length; //skip start char

            if (fromIndex < 0)
            {
                return "";
            }

            int endIndex = strContent.IndexOf(strEnd, fromIndex);
            if (endIndex > 0)
            {
                return strContent.Substring(fromIndex, endIndex - fromIndex);
            }
            else
            {
                return strContent.Substring(fromIndex + 1);
            }
        }

        private void getWeather(string strValue)
        {
            int index = 1;
            int indexLocation;

            strValue = strValue.Replace(" xmlns:yweather=\"http://xml.weather.yahoo.com/ns/rss/1.0\"","");

            string strTempValue;
            
            string START_LOCATION_TAG = "<yweather:location ";
            
            // A response with no yweather:location tag at or after index 1 is ignored, so the
            // labels and cache keep their previous values.
            indexLocation = strValue.IndexOf(START_LOCATION_TAG, index);

            if (indexLocation < 1)
            {
                return;
            }
            
            WeatherParser parser = new WeatherParser(strValue);

            string strCountry = AppUtil.getIniValue("Weather", "Country");
            if (!strCountry.Equals("23424984"))
            {
                glbLocation.Text = parser.Location;
            }

            glbWeather.Text = Weather.translateWeather(parser.CurDate.Code);
            AppUtil.setIniValue("Weather", "Code", parser.CurDate.Code);
            glbWeather.Text = glbWeather.Text + ", " + AppDictionary.getValue("Weather.Humidity") + ": " + parser.Humidity + "%";
            if (mstrUnit.Equals("C"))
            {
                strTempValue = parser.CurDate.LowC + " - " + parser.CurDate.HighC;
            }
            else
            {
                strTempValue = parser.CurDate.Low + " - " + parser.CurDate.High;
            }

            AppUtil.setIniValue("Weather", "Humidity", parser.Humidity);

            // "C" reads the C fields of CurDate; anything else reads the plain fields. Both
            // branches set the label to "high°|low°" and cache High, Low and WeatherDesc as "low -
            // high", e.g. "60 - 75".
            if (mstrUnit.Equals("C"))
            {
                glbTemperature.Text = parser.CurDate.TempC;
                AppUtil.setIniValue("Weather", "High", parser.CurDate.HighC);
                AppUtil.setIniValue("Weather", "Low", parser.CurDate.LowC);
                
                strTempValue = parser.CurDate.HighC + "°|" + parser.CurDate.LowC + "°";
                glbMaxMinTemp.Text = strTempValue;
                
                strTempValue = parser.CurDate.LowC + " - " + parser.CurDate.HighC;
                AppUtil.setIniValue("Weather", "WeatherDesc", strTempValue);
            }
            else
            {
                glbTemperature.Text = parser.CurDate.Temp;
                AppUtil.setIniValue("Weather", "High", parser.CurDate.High);
                AppUtil.setIniValue("Weather", "Low", parser.CurDate.Low);

                strTempValue = parser.CurDate.High + "°|" + parser.CurDate.Low + "°";
                glbMaxMinTemp.Text = strTempValue;
                strTempValue = parser.CurDate.Low + " - " + parser.CurDate.High;
                AppUtil.setIniValue("Weather", "WeatherDesc", strTempValue);
            }

            // Temp is cached from the label text so the constructor can show it on the next start.
            AppUtil.setIniValue("Weather", "Temp", glbTemperature.Text);

            // The time is saved in the current culture's format, and the icon takes the hour of
            // that time, e.g. 9 for "14/03/2015 09:30:00" and 14 for "3/14/2015 2:30:00 PM".
            string strLastTime = DateTime.Now.ToString();
            AppUtil.setIniValue("Weather", "LastTime", strLastTime);
            glbLastTime.Text = AppDictionary.getValue("FormWeather.LastTime").Replace("%time%", strLastTime);

            try
            {
                mstrWeatherIcon = Weather.translateIcon(AppUtil.getIniValue("Weather", "Code"), DateTime.Parse(strLastTime).Hour);
            }
            catch (Exception)
            {
            }
            // Redraws on the UI thread once every label has its new text.
            drawForm();
        }

        public void setLoaded(bool value)
        {
            mblnLoaded = value;
        }

        public bool isLoaded()
        {
            return mblnLoaded;
        }

        /// <summary>
        /// The position is saved only after setLoaded(true), so placement during start-up is not
        /// written back; ini write failures are ignored.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            try
            {
                if (mblnLoaded)
                {
                    AppUtil.setIniValue("Location", "Weather.Left", Convert.ToString(this.Left));
                    AppUtil.setIniValue("Location", "Weather.Top", Convert.ToString(this.Top));
                }
            }
            catch
            {

            }
        }

        private void timerProcessing_Tick(object sender, EventArgs e)
        {
            // Runs every 40 ms. Once no fetch is running, the icon is reset upright and redrawn,
            // and the timer stops.
            if (!mblnProcessingWeather)
            {
                mfltAngle = 0;
                drawForm();
                timerProcessing.Enabled = false;
                return;
            }
            mfltAngle += 10;
            // On the sixth tick the angle reaches 60, and the fetch thread is aborted and
            // replaced. The new thread calls viewWeather at once instead of waiting out the old
            // thread's sleep.
            if (mfltAngle == 60)
            {
                threadProcessing.Abort();
                threadProcessing = null;
                threadProcessing = new Thread(timeRun);
                threadProcessing.IsBackground = true;
                threadProcessing.Start();
            }
            // Wrapping to 0 means a fetch still running 360 ticks (14.4 s) later passes 60 again
            // and triggers another restart.
            if (mfltAngle >= 3600)
            {
                mfltAngle = 0;
            }
            drawForm();
        }

    }
}
