/*
 * Shows today's weather and a four-day forecast for a place chosen in two drop-downs. It fetches
 * the country list, the region list and the forecast over HTTP, then parses each reply by plain
 * string search. A 50 ms startup timer calls initLocation, which fills cboCountry. Picking a
 * country clears cboProvince and arms timerProvince, whose tick fetches that country's regions,
 * restores the saved location and, when that location is found, loads the weather at once.
 * viewWeather runs on the UI thread while a second thread shows a modal progress dialog; the two
 * threads share frmProcessing and mblnCompleted. Unless Security.isActivated() holds, the
 * selection handlers and btnView keep the user on the saved country and location once loading has
 * finished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Net;
using System.IO;
using DesktopCalendar.util;
using System.Threading;
using DesktopCalendar.bean;

namespace DesktopCalendar
{
    /// <summary>
    /// Thời tiết 4 ngày.
    /// </summary>
    public partial class FormWeatherForcast : Form
    {
        /// <summary>
        /// Vị trí mặc định.
        /// </summary>
        private int miDefaultProId = 0;
        /// <summary>
        /// Index of the saved country in cboCountry.
        /// </summary>
        private int miDefaultCountryId = 0;

        public FormWeatherForcast()
        {
            // InitializeComponent enables timerInit, so the country list starts loading from the
            // message loop shortly after the form is up, not inside this constructor.
            InitializeComponent();
        }
        /// <summary>
        /// Default location woeid of the last region load, either the ini value or the fallback.
        /// timerProvince_Tick empties it while refilling the list, which turns off the selection
        /// guards for that time.
        /// </summary>
        private string mstrLocation = "";
        /// <summary>
        /// False only while viewWeather is running; isCompleted exposes it.
        /// </summary>
        private bool mblnCompleted = true;
        /// <summary>
        /// Raw reply of the last forecast request, written to weathernow.log when displaying a
        /// forecast throws.
        /// </summary>
        private string mstrWeather = "";

        /// <summary>
        /// Giao diện báo tiến trình thực hiện.
        /// </summary>
        FormProcessing frmProcessing = null;

        /// <summary>
        /// Cờ đánh dấu đã load form hay chưa.
        /// </summary>
        private bool mblnLoaded = false;

        #region Form Events

        private void FormWeatherForcast_Load(object sender, EventArgs e)
        {
            Icon = Properties.Resources.icon;
            FormUtil.updateCaption(this);
            Bitmap bm = Properties.Resources.weather_background;
            // Stretches the background to 200 px wider than the client area at the same height,
            // e.g. 981 x 398 for the designer's 781 x 398 client size.
            bm = new Bitmap(bm, new Size(this.ClientSize.Width + 200, this.ClientSize.Height));
            BackgroundImage = bm;
            // Escape now acts like btnClose.
            this.CancelButton = this.btnClose;

            String strUnit = AppUtil.getIniValue("Weather", "Unit");
            // An empty ini value falls back to Fahrenheit. The value should be "F" or "C", the
            // only items of cboUnit, because viewWeather(String) reads the selection back as a
            // string.
            if (strUnit.Equals(""))
            {
                strUnit = "F";
            }
            this.cboUnit.SelectedItem = strUnit;

            this.Activate();
        }
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens while no region is selected.
                Province pro = (Province)cboProvince.SelectedItem;
                if (pro == null)
                {
                    return;
                }
                //CHeck if not -> make decision
                string strCurLocation = AppUtil.getIniValue("Weather", "Location");
                // Without activation, only the location stored in the ini can be viewed; picking
                // any other region is refused here.
                if (!strCurLocation.Equals(pro.id)
                    && !Security.isActivated())
                {
                    MessageBox.Show(AppDictionary.getValue("notactivated"));
                    return;
                }

                //1.VALIDATE
                if (!AppUtil.IsAvailableNetworkActive())
                {
                    MessageBox.Show(AppDictionary.getValue("FormWeatherForcast.msg0001"), "CalendarDC®");
                    return;
                }


                // Fetch and parse errors are reported inside viewWeather; this catch shows
                // anything else it throws, by its exception message.
                try
                {
                    //2.CONNECT
                    viewWeather();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this,
                        ex.Message,
                        "CalendarDC®",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                        ex.Message,
                        "CalendarDC®",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Kiểm tra đã xong hay chưa.
        /// </summary>
        /// <returns></returns>
        public bool isCompleted()
        {
            return mblnCompleted;
        }
        /// <summary>
        /// Hiện thị dialog xử lý.
        /// </summary>
        private void showProcess()
        {
            // Runs on the worker thread started by viewWeather, so the dialog is created on, and
            // owned by, that thread and must be closed through its own Invoke.
            int iX = 0, iY = 0;
            iX = this.Location.X;
            iY = this.Location.Y;
            if (frmProcessing == null)
            {
                frmProcessing = new FormProcessing();
            }

            // Centres the dialog over this form's client area: at X 100, with a 781-wide client
            // and a 201-wide dialog, iX becomes 100 + (781 - 201) / 2 = 390.
            iX += (this.ClientSize.Width - frmProcessing.ClientSize.Width) / 2;
            iY += (this.ClientSize.Height - frmProcessing.ClientSize.Height) / 2;

            // The centred position is also stored in the ini under the Location section.
            AppUtil.setIniValue("Location", "Processing.X", iX.ToString());
            AppUtil.setIniValue("Location", "Processing.Y", iY.ToString());
            frmProcessing.Location = new Point(iX, iY);
            // Blocks this worker thread until the dialog is closed.
            frmProcessing.ShowDialog();
            // Disposing the dialog and clearing the shared field after ShowDialog returns makes
            // the next call create a fresh dialog.
            frmProcessing.Dispose();
            frmProcessing = null;
        }
        /// <summary>
        /// Hiển thị thông tin thời khí.
        /// </summary>
        private void viewWeather()
        {
            // Cleared before the worker starts, so isCompleted reports false for the whole load.
            mblnCompleted = false;
            // The progress dialog needs its own thread because the UI thread is about to block on
            // the web request.
            Thread t = new Thread(new ThreadStart(showProcess));
            t.Start();
            Cursor.Current = Cursors.WaitCursor;
            // Keeps the label and network work on the UI thread. Called from the UI thread, as
            // btnView_Click and timerProvince_Tick do, Invoke runs the delegate directly and
            // returns only when it finishes.
            this.Invoke((MethodInvoker)(delegate
           {
               try
               {
                   // Returning here only leaves the delegate: the finally block still restores
                   // mblnCompleted, and the dialog is still closed below.
                   Province pro = (Province)cboProvince.SelectedItem;
                   if (pro == null)
                   {
                       return;
                   }
                   lblProvince.Text = pro.name;
                   String strLocation = pro.id;
                   //Today
                   DateTime date = DateTime.Today;
                   // DayOfWeek runs from Sunday = 0 to Saturday = 6, so keys day.VN.dayfull1 to
                   // day.VN.dayfull7 start at Sunday; a Wednesday (3) reads day.VN.dayfull4.
                   int dow = (int)date.DayOfWeek;
                   lblToday.Text = AppDictionary.getValue("Today") + ", " + AppDictionary.getValue("day.VN.dayfull" + (dow + 1)).ToLower();
                   lblToday.Text += Environment.NewLine + AppDictionary.getValue("Date") + " " + date.ToString("d/M/yyyy");
                   //Tomorrow
                   DateTime dateT1 = date.AddDays(1);
                   // Each later column moves dateT1 on by one more day, in the same order as
                   // parser.TomorrowDate[0] to [3] in viewWeather(String).
                   dow = (int)dateT1.DayOfWeek;
                   lblTomorrow.Text = AppDictionary.getValue("day.VN.dayfull" + (dow + 1));
                   lblTomorrow.Text += Environment.NewLine + AppDictionary.getValue("Date") + " " + dateT1.ToString("d/M/yyyy");
                   //After Tomorrow
                   dateT1 = dateT1.AddDays(1);
                   dow = (int)dateT1.DayOfWeek;
                   lblAfterTomorrow.Text = AppDictionary.getValue("day.VN.dayfull" + (dow + 1));
                   lblAfterTomorrow.Text += Environment.NewLine + AppDictionary.getValue("Date") + " " + dateT1.ToString("d/M/yyyy");
                   //SAU3
                   dateT1 = dateT1.AddDays(1);
                   dow = (int)dateT1.DayOfWeek;
                   lblTomorrow2.Text = AppDictionary.getValue("day.VN.dayfull" + (dow + 1));
                   lblTomorrow2.Text += Environment.NewLine + AppDictionary.getValue("Date") + " " + dateT1.ToString("d/M/yyyy");
                   //SAU4
                   dateT1 = dateT1.AddDays(1);
                   dow = (int)dateT1.DayOfWeek;
                   lblTomorrow3.Text = AppDictionary.getValue("day.VN.dayfull" + (dow + 1));
                   lblTomorrow3.Text += Environment.NewLine + AppDictionary.getValue("Date") + " " + dateT1.ToString("d/M/yyyy");

                   try
                   {
                       // The day headers are already written before the request. If it fails,
                       // labels set before the failure keep their new text and the rest keep their
                       // old text.
                       viewWeather(strLocation);
                   }
                   catch (Exception ex)
                   {
                       try
                       {
                           // Saves mstrWeather for inspection; it still holds the previous reply
                           // if this request failed before reading. A failure to write the log is
                           // ignored, so the message below still shows.
                           String strLog = AppUtil.strAppPath + "weathernow.log";
                           System.IO.File.WriteAllText(strLog, mstrWeather);
                       }
                       catch (Exception)
                       {
                       }

                       MessageBox.Show(this,
                               ex.Message,
                               "CalendarDC®",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
                   }
               }
               finally
               {
                   mblnCompleted = true;
               }

           }));
            // Closing the dialog is what lets ShowDialog in showProcess return.
            this.Invoke((MethodInvoker)(delegate
            {//kill thread
                try
                {
                    if (frmProcessing != null)
                    {
                        // The dialog belongs to the worker thread, so Close is marshalled to it.
                        // If the worker has not created the dialog yet, the field is null and
                        // nothing is closed here.
                        frmProcessing.Invoke((MethodInvoker)frmProcessing.Close);
                    }
                }
                catch
                {
                }
            }));
            // Under Mono an aborted or hidden dialog leaves every window disabled and the dialog
            // marked modal, so the thread is waited for, closing a dialog shown after the above.
            while (!t.Join(100))
            {
                try
                {
                    // Retried every 100 ms until the worker ends. A null or not-yet-shown dialog
                    // throws, and that error is ignored.
                    frmProcessing.Invoke((MethodInvoker)frmProcessing.Close);
                }
                catch
                {
                }
            }
            // Brings this form back to the front after the modal dialog of the other thread
            // closes.
            this.Activate();
            Cursor.Current = Cursors.Default;
        }
        private void viewWeather(String strLocation)
        {
            CultureInfo mCult = CultureInfo.CreateSpecificCulture("en-US");
            //Gui yeu cau den Yahoo Weather
            String strURL = AppUtil.getServerUrl("Weather", "https://query.yahooapis.com") + "/v1/public/yql?q=select%20*%20from%20weather.forecast%20where%20woeid%3D" + strLocation;

            // The request uses the system proxy whenever one is returned.
            WebRequest oReq = System.Net.WebRequest.Create(strURL);
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            if (proxy != null)
            {
                oReq.Proxy = proxy;
            }
            System.IO.Stream ReceiveStream = oReq.GetResponse().GetResponseStream();
            StreamReader StreamRead = new StreamReader(ReceiveStream);
            StringBuilder sbContent = new StringBuilder();
            string strText = "";
            while (strText != null)
            {
                // Lines are joined with no separator, so any line breaks in the reply are gone
                // before the searches below.
                strText = StreamRead.ReadLine();
                if (strText != null)
                {
                    sbContent.Append(strText);
                }
            }
            StreamRead.Close();
            String strContent = sbContent.ToString();
            // The untouched reply is kept before the namespace is stripped, for the log written
            // when this method throws.
            mstrWeather = strContent;
            //Sua loi "<yweather:location " co khoang trang xmlns:yweather="http://xml.weather.yahoo.com/ns/rss/1.0"
            strContent = strContent.Replace(" xmlns:yweather=\"http://xml.weather.yahoo.com/ns/rss/1.0\"", "");
            int iStart;
            int iFrom = 1;
            String strFind = "<yweather:location ";
            iStart = strContent.IndexOf(strFind, iFrom);
            // The search starts at index 1, so a match at 0 also counts as missing. A reply
            // without the tag only shows msg0002 in lblWeatherToday and leaves every other label
            // unchanged.
            if (iStart < 1)
            {
                lblWeatherToday.Text = AppDictionary.getValue("FormWeatherForcast.msg0002");
                return;
            }
            WeatherParser parser = new WeatherParser(strContent);
            //HOM NAY, NGAY MAI
            lblHumidity.Text = AppDictionary.getValue("Weather.Humidity") + " " + parser.Humidity + "%";
            lblWeatherToday.Text = parser.CurDate.Text;
            //Tem
            String strTem = "";
            // Selects the Celsius fields (LowC, HighC, TempC) for "C"; any other selection uses
            // the Fahrenheit fields (Low, High, Temp).
            String strUnit = (String)cboUnit.SelectedItem;
            if (strUnit.Equals("C"))
            {
                // A negative bound is put in brackets so it is not confused with the " - "
                // separator: low -5 and high 3 give "(-5) - 3".
                if (parser.CurDate.LowC.StartsWith("-"))
                {
                    strTem = "(" + parser.CurDate.LowC + ") - ";
                }
                else
                {
                    strTem = parser.CurDate.LowC + " - ";
                }
                if (parser.CurDate.HighC.StartsWith("-"))
                {
                    strTem += "(" + parser.CurDate.HighC + ")";
                }
                else
                {
                    strTem += parser.CurDate.HighC;
                }
                lblUnit.Text = "°C";
            }
            else
            {
                if (parser.CurDate.Low.StartsWith("-"))
                {
                    strTem = "(" + parser.CurDate.Low + ") - ";
                }
                else
                {
                    strTem = parser.CurDate.Low + " - ";
                }
                if (parser.CurDate.High.StartsWith("-"))
                {
                    strTem += "(" + parser.CurDate.High + ")";
                }
                else
                {
                    strTem += parser.CurDate.High;
                }
                lblUnit.Text = "°F";
            }
            // lblUnit.Text, set just above, supplies the unit suffix here and on every forecast
            // label below.
            lblTemp.Text = AppDictionary.getValue("FormWeatherForcast.lblTemp") + " " + strTem + lblUnit.Text;
            //Image
            String strDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            // Takes the hour on a 24-hour clock: the part after the space is the time, and its
            // first field before ':' is the hour, so 14:07:09 yields "14". That one hour picks the
            // icon for today and for all four forecast days.
            String[] aDateTime = strDateTime.Split(new String[] { " " }, StringSplitOptions.None);
            aDateTime = aDateTime[1].Split(new String[] { ":" }, StringSplitOptions.None);
            getWeatherIcon(parser.CurDate.Code, aDateTime[0], imgToday);
            if (strUnit.Equals("C"))
            {
                lblTempValue.Text = parser.CurDate.TempC;
            }
            else
            {
                lblTempValue.Text = parser.CurDate.Temp;
            }

            // Sunrise and sunset share one line, separated by a space.
            lblSunAction.Text = AppDictionary.getValue("FormWeatherForcast.Sunrise") + " " + parser.Sunrise + " ";
            lblSunAction.Text += AppDictionary.getValue("FormWeatherForcast.Sunset") + " " + parser.Sunset;
            // TomorrowDate entries 0 to 3 fill, in order, the tomorrow, after-tomorrow, Tomorrow2
            // and Tomorrow3 columns, each with low, high, text and icon.
            if (strUnit.Equals("C"))
            {
                //lblTomorrowLow
                lblTomorrowLow.Text = parser.TomorrowDate[0].LowC + lblUnit.Text;
                lblTomorrowHigh.Text = parser.TomorrowDate[0].HighC + lblUnit.Text;
                lblTomorrowDesc.Text = parser.TomorrowDate[0].Text;
                getWeatherIcon(parser.TomorrowDate[0].Code, aDateTime[0], imgTomorrow);
                //lblAfterTomorrowLow            
                lblAfterTomorrowLow.Text = parser.TomorrowDate[1].LowC + lblUnit.Text;
                lblAfterTomorrowHigh.Text = parser.TomorrowDate[1].HighC + lblUnit.Text;
                lblAfterTomorrowDesc.Text = parser.TomorrowDate[1].Text;
                getWeatherIcon(parser.TomorrowDate[1].Code, aDateTime[0], imgAfterTomorrow);
                lblTomorrowLow2.Text = parser.TomorrowDate[2].LowC + lblUnit.Text;
                lblTomorrowHigh2.Text = parser.TomorrowDate[2].HighC + lblUnit.Text;
                lblTomorrowDesc2.Text = parser.TomorrowDate[2].Text;
                getWeatherIcon(parser.TomorrowDate[2].Code, aDateTime[0], imgTomorrow2);
                lblTomorrowLow3.Text = parser.TomorrowDate[3].LowC + lblUnit.Text;
                lblTomorrowHigh3.Text = parser.TomorrowDate[3].HighC + lblUnit.Text;
                lblTomorrowDesc3.Text = parser.TomorrowDate[3].Text;
                getWeatherIcon(parser.TomorrowDate[3].Code, aDateTime[0], imgTomorrow3);
            }
            else
            {
                //lblTomorrowLow
                lblTomorrowLow.Text = parser.TomorrowDate[0].Low + lblUnit.Text;
                lblTomorrowHigh.Text = parser.TomorrowDate[0].High + lblUnit.Text;
                lblTomorrowDesc.Text = parser.TomorrowDate[0].Text;
                getWeatherIcon(parser.TomorrowDate[0].Code, aDateTime[0], imgTomorrow);
                //lblAfterTomorrowLow            
                lblAfterTomorrowLow.Text = parser.TomorrowDate[1].Low + lblUnit.Text;
                lblAfterTomorrowHigh.Text = parser.TomorrowDate[1].High + lblUnit.Text;
                lblAfterTomorrowDesc.Text = parser.TomorrowDate[1].Text;
                getWeatherIcon(parser.TomorrowDate[1].Code, aDateTime[0], imgAfterTomorrow);
                lblTomorrowLow2.Text = parser.TomorrowDate[2].Low + lblUnit.Text;
                lblTomorrowHigh2.Text = parser.TomorrowDate[2].High + lblUnit.Text;
                lblTomorrowDesc2.Text = parser.TomorrowDate[2].Text;
                getWeatherIcon(parser.TomorrowDate[2].Code, aDateTime[0], imgTomorrow2);
                lblTomorrowLow3.Text = parser.TomorrowDate[3].Low + lblUnit.Text;
                lblTomorrowHigh3.Text = parser.TomorrowDate[3].High + lblUnit.Text;
                lblTomorrowDesc3.Text = parser.TomorrowDate[3].Text;
                getWeatherIcon(parser.TomorrowDate[3].Code, aDateTime[0], imgTomorrow3);
            }
        }
        private void getWeatherIcon(String strWeatherCode, String strTime, Label lbl)
        {
            try
            {
                // Weather.translateIcon maps the forecast code and the hour to a resource name;
                // Convert.ToInt16 turns an hour such as "08" into 8.
                String strKeyValue = Weather.translateIcon(strWeatherCode, Convert.ToInt16(strTime));
                // ResourceManager.GetObject returns null for an unknown name, which clears the
                // image. Any exception is swallowed and leaves the previous image in place.
                lbl.Image = (Bitmap)Properties.Resources.ResourceManager.GetObject(strKeyValue);
            }
            catch (Exception)
            {
            }
        }

        private void FormWeatherForcast_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears MainApp.gblnWeatherForcast whenever the form closes, however it was closed.
            MainApp.gblnWeatherForcast = false;
        }

        #endregion //Form Events

        /// <summary>
        /// Đóng dialog.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Khởi tạo vùng.
        /// </summary>
        public void initLocation()
        {
            // A filled country list means the locations are already loaded, so later calls do
            // nothing.
            if (cboCountry.Items.Count > 0)
            {
                return;
            }
            // If this is called from outside timerInit_Tick, the enabled timer calls it again on
            // its next tick. That retries the load when no countries were added, and the tick then
            // stops the timer.
            timerInit.Enabled = true;
            //1.VALIDATE
            if (!AppUtil.IsAvailableNetworkActive())
            {
                // Without a network the list stays empty, so a later call tries again.
                MessageBox.Show(AppDictionary.getValue("FormEventList.msg0003"));
                return;
            }
            //END VALIDATE
            this.Invoke((MethodInvoker)(delegate
            {
                // The request and parsing run inside Invoke on the UI thread, so the form does not
                // respond until the reply has been read.
                try
                {
                    String strURL = AppUtil.getServerUrl("Location", "http://where.yahooapis.com") + "/v1/countries?appid=YOUR_YAHOO_APP_ID";

                    WebRequest oReq = System.Net.WebRequest.Create(strURL);
                    IWebProxy proxy = WebRequest.GetSystemWebProxy();
                    if (proxy != null)
                    {
                        oReq.Proxy = proxy;
                    }
                    System.IO.Stream ReceiveStream = oReq.GetResponse().GetResponseStream();
                    StreamReader StreamRead = new StreamReader(ReceiveStream);
                    StringBuilder sbContent = new StringBuilder();
                    string strText = "";
                    while (strText != null)
                    {
                        strText = StreamRead.ReadLine();
                        if (strText != null)
                        {
                            sbContent.Append(strText);
                        }
                    }
                    StreamRead.Close();
                    String strContent = sbContent.ToString();
                    int iPos = 0;
                    List<WeatherLocation> lstCountries = new List<WeatherLocation>();
                    WeatherLocation country;
                    while (iPos < strContent.Length)
                    {
                        country = new WeatherLocation();
                        // Each pass reads the next woeid, then the first name after that woeid's
                        // closing tag, and moves iPos to the end of that name.
                        // "<woeid>1</woeid><name>A</name>" gives Woeid "1" and Name "A". The loop
                        // stops when no further <woeid> appears.
                        int iPosStart = strContent.IndexOf("<woeid>", iPos);
                        if (iPosStart < 0)
                        {
                            break;
                        }
                        country.Woeid = getValue(strContent, iPosStart, "<woeid>", "</woeid>");
                        iPos = strContent.IndexOf("</woeid>", iPos);
                        country.Name = getValue(strContent, iPos, "<name>", "</name>");
                        //next
                        iPos = strContent.IndexOf("</name>", iPos);
                        lstCountries.Add(country);
                    }
                    // Sorted by name with string.CompareTo, which compares by the current culture.
                    lstCountries.Sort((x, y) => x.Name.CompareTo(y.Name));
                    //Select default
                    String strCountry = AppUtil.getIniValue("Weather", "Country");
                    // With no saved country the fixed woeid is used. If no entry matches, index 0
                    // is selected.
                    if (strCountry == "")
                    {
                        strCountry = "23424984";
                    }
                    //Update UI
                    cboCountry.BeginUpdate();
                    cboCountry.Items.Clear();
                    int iDefault = 0;
                    for (int i = 0; i < lstCountries.Count; i++)
                    {
                        cboCountry.Items.Add(lstCountries[i]);
                        if (strCountry != "" && lstCountries[i].Woeid.Equals(strCountry))
                        {
                            iDefault = i;
                        }
                    }
                    cboCountry.EndUpdate();
                    // Stored before SelectedIndex is set, because setting it raises
                    // cboCountry_SelectedIndexChanged, which compares against this value and then
                    // starts the region load.
                    miDefaultCountryId = iDefault;
                    cboCountry.SelectedIndex = iDefault;
                }
                catch (Exception)
                {
                    // Errors are swallowed with no message. A failure before the list is filled
                    // leaves it empty, so a later initLocation call fetches again.
                    cboCountry.EndUpdate();
                }
            }));
        }

        private String getValue(String strContent, int fromIndex, String strStart, String strEnd)
        {
            // Returns the text between the first strStart at or after fromIndex and the next
            // strEnd. For "<woeid>12</woeid>" from 0 with "<woeid>", the start 0 becomes 7, strEnd
            // is found at 9, and "12" is returned.
            fromIndex = strContent.IndexOf(strStart, fromIndex);
            fromIndex += strStart.Length;
            if (fromIndex < 0)
            {
                return "";
            }
            int iEnd = strContent.IndexOf(strEnd, fromIndex);
            if (iEnd > 0)
            {
                return strContent.Substring(fromIndex, iEnd - fromIndex);
            }
            return strContent.Substring(fromIndex + 1);
        }
        /// <summary>
        /// Ghi thông tin vị trí
        /// </summary>
        /// <param name="strText"></param>
        public void setLocationText(String strText)
        {
            // Sets the location heading directly; the next viewWeather replaces it with the
            // selected region's name.
            lblProvince.Text = strText;
        }
        private void cboProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For an unactivated copy, once the first region load has finished and stored
            // mstrLocation, leaving the saved region snaps back to miDefaultProId with a message.
            // timerProvince_Tick empties mstrLocation before refilling, so its own selection
            // changes pass.
            if (this.cboProvince.SelectedIndex != miDefaultProId
                && !Security.isActivated()
                && !mstrLocation.Equals("")
                && mblnLoaded)
            {
                cboProvince.SelectedIndex = miDefaultProId;
                MessageBox.Show(AppDictionary.getValue("notactivated2"));
            }
        }

        private void timerInit_Tick(object sender, EventArgs e)
        {
            // Runs initLocation once from the first tick, then stops the timer.
            initLocation();
            timerInit.Enabled = false;
        }

        private void cboCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same guard as for regions, checked against miDefaultCountryId.
            if (this.cboCountry.SelectedIndex != miDefaultCountryId
                && !Security.isActivated()
                && !mstrLocation.Equals("")
                && mblnLoaded)
            {
                // Setting the index back raises this handler again with the default index; that
                // call passes the guard and reloads that country's regions.
                cboCountry.SelectedIndex = miDefaultCountryId;
                MessageBox.Show(AppDictionary.getValue("notactivated2"));
                return;
            }
            // The region list is emptied at once and refetched on the next timerProvince tick,
            // outside this event.
            this.cboProvince.Items.Clear();
            timerProvince.Enabled = true;
        }
        /// <summary>
        /// Xử lý xong tỉnh thành phố.
        /// </summary>
        private void timerProvince_Tick(object sender, EventArgs e)
        {
            try
            {
                //1.VALIDATE
                if (!AppUtil.IsAvailableNetworkActive())
                {
                    MessageBox.Show(AppDictionary.getValue("FormEventList.msg0003"));
                    return;
                }
                //END VALIDATE
                this.Invoke((MethodInvoker)(delegate
                {
                    try
                    {
                        // Regions are requested by the selected country's name, placed in the URL
                        // path as it stands.
                        WeatherLocation loc = (WeatherLocation)cboCountry.SelectedItem;
                        //Gui yeu cau den Yahoo Weather
                        String strURL = AppUtil.getServerUrl("Location", "http://where.yahooapis.com") + "/v1/states/" + loc.Name + "?appid=YOUR_YAHOO_APP_ID";

                        WebRequest oReq = System.Net.WebRequest.Create(strURL);
                        IWebProxy proxy = WebRequest.GetSystemWebProxy();
                        if (proxy != null)
                        {
                            oReq.Proxy = proxy;
                        }
                        System.IO.Stream ReceiveStream = oReq.GetResponse().GetResponseStream();
                        StreamReader StreamRead = new StreamReader(ReceiveStream);
                        StringBuilder sbContent = new StringBuilder();
                        string strText = "";
                        while (strText != null)
                        {
                            strText = StreamRead.ReadLine();
                            if (strText != null)
                            {
                                sbContent.Append(strText);
                            }
                        }
                        StreamRead.Close();
                        String strContent = sbContent.ToString();
                        //parse
                        int iPos = 0;
                        List<WeatherLocation> lstProvinces = new List<WeatherLocation>();
                        WeatherLocation pro;
                        // Parsed the same way as the country list in initLocation.
                        while (iPos < strContent.Length)
                        {
                            pro = new WeatherLocation();
                            int iPosStart = strContent.IndexOf("<woeid>", iPos);
                            if (iPosStart < 0)
                            {
                                break;
                            }
                            pro.Woeid = getValue(strContent, iPosStart, "<woeid>", "</woeid>");
                            iPos = strContent.IndexOf("</woeid>", iPos);
                            // The entry with woeid 2347727 is always named "Hà Nội", whatever name
                            // the reply gives.
                            if (!pro.Woeid.Equals("2347727"))
                            {
                                pro.Name = getValue(strContent, iPos, "<name>", "</name>");
                            }
                            else
                            {
                                pro.Name = "Hà Nội";
                            }
                            //next
                            iPos = strContent.IndexOf("</name>", iPos);
                            lstProvinces.Add(pro);
                        }
                        // Sorted by name with string.CompareTo, which compares by the current
                        // culture.
                        lstProvinces.Sort((x, y) => x.Name.CompareTo(y.Name));
                        //Select default
                        String strLocation = AppUtil.getIniValue("Weather", "Location");
                        // With no saved location, woeid 2347727 is the default.
                        if (strLocation == "")
                        {
                            strLocation = "2347727";
                        }
                        //Update UI
                        cboProvince.BeginUpdate();
                        cboProvince.Items.Clear();
                        int iDefault = 0;
                        // Both are reset before items are added, so
                        // cboProvince_SelectedIndexChanged lets the selection below through.
                        // miDefaultProId stays -1 when no entry matches the default.
                        miDefaultProId = -1;
                        mstrLocation = "";
                        for (int i = 0; i < lstProvinces.Count; i++)
                        {
                            // Each entry is wrapped in a Province, which btnView_Click and
                            // viewWeather read back from SelectedItem.
                            cboProvince.Items.Add(new Province(lstProvinces[i].Name, lstProvinces[i].Woeid));
                            if (strLocation != "" && lstProvinces[i].Woeid.Equals(strLocation))
                            {
                                iDefault = i;
                                miDefaultProId = iDefault;
                            }
                        }
                        cboProvince.EndUpdate();
                        // Index 0 is selected when nothing matched, even though miDefaultProId is
                        // then -1.
                        cboProvince.SelectedIndex = iDefault;
                        // Weather loads by itself only when the saved location matched an entry;
                        // otherwise it waits for btnView.
                        if (miDefaultProId >= 0)
                        {
                            viewWeather();
                        }
                        // Set only after the list is filled and any weather is shown; from here on
                        // the activation guards apply.
                        mstrLocation = strLocation;
                        mblnLoaded = true;
                    }
                    catch (Exception)
                    {
                        // Failures are ignored with no message, and the region list may stay
                        // empty.
                        cboProvince.EndUpdate();
                    }

                }));
            }
            finally
            {
                // Stops the timer after one attempt, whether it succeeded, failed or found no
                // network.
                timerProvince.Enabled = false;
            }
        }

    }
}
