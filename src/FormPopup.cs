/*
 * Shows a borderless, topmost popup with the solar and lunar date, an event or idiom line, weather
 * cached in the INI file, and an ad page in an embedded browser. The form starts just below the
 * bottom edge of the primary screen. A background loop, timeRun, started from Load, moves it
 * according to miFormState: SHOW_UP slides it up and starts viewAdv on its own thread, SHOW_DOWN
 * waits for mdtShowDownTime and then slides it back down, and SHOW_SLEEP rebuilds the calendar
 * once per day. Other code drives the popup through setPopupState, setShowDownTime and
 * setTaskBarHeight, and the loop applies UI changes through Invoke.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text;

namespace DesktopCalendar
{
    public class FormPopup : System.Windows.Forms.Form
    {
        /// <summary>
        /// Values held by miFormState; timeRun picks its step from them each pass.
        /// </summary>
        public static int SHOW_UP = 0;
        public static int SHOW_DOWN = 1;
        public static int SHOW_SLEEP = 2;
        /// <summary>
        /// Date, as dd/MM/yyyy, that initCalendar last ran for; the empty start value makes the
        /// first SHOW_SLEEP pass build the calendar.
        /// </summary>
        string mstrCurDate = "";
        /// <summary>
        /// Starts in SHOW_SLEEP, so the form stays hidden until setPopupState asks for SHOW_UP.
        /// </summary>
        int miFormState = SHOW_SLEEP;
        /// <summary>
        /// Earliest time the slide-down may begin once the form is up; timeRun sets it to one
        /// second after rising ends, and setShowDownTime can also set it.
        /// </summary>
        DateTime mdtShowDownTime;
        /// <summary>
        /// Gap in pixels left between the raised form's bottom and the screen bottom.
        /// </summary>
        int miTaskBarHeight = 40;

        /// <summary>
        /// Set before a viewAdv thread starts and cleared by viewAdv, so timeRun does not launch a
        /// second ad fetch while one runs.
        /// </summary>
        bool mblnProcessViewingAdv = false;

        /// <summary>
        /// Filled by getWeather from the INI Location key and sent as the province field of the ad
        /// request.
        /// </summary>
        string mstrProvince = "";

        /// <summary>
        /// Most recent ad thread, kept so timeRun can tell whether one was already created.
        /// </summary>
        System.Threading.Thread threadAdv;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlDate;
        private CustomLabel lblLunarDateDesc;
        private CustomLabel lblLunarDate;
        private CustomLabel lblSolarDate;
        private System.Windows.Forms.Panel pnlWeather;
        private CustomLabel lblTemperature;
        private CustomLabel lblLocation;
        private CustomLabel lblWeather;
        private System.Windows.Forms.Label lblIdiom;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.Panel pnlAd;
        private System.Windows.Forms.WebBrowser wbAd;
        private System.Windows.Forms.Label lblWeatherIcon;
        private System.Windows.Forms.ToolTip toolTipWeather;

        public FormPopup()
        {
            this.InitializeComponent();
        }

        #region Event Handling

        /// <summary>
        /// Fits the date labels to the form width and sizes the ad panel to fill the rest of the
        /// form. It then places the form below the screen and starts timeRun.
        /// </summary>
        private void FormPopup_Load(System.Object sender, System.EventArgs e)
        {

            pnlDate.Top = 0;
            pnlDate.Left = 0;
            pnlDate.Width = this.Width;

            lblSolarDate.Left = 0;
            lblSolarDate.Width = pnlDate.Width;

            lblLunarDate.Left = 0;
            lblLunarDate.Width = pnlDate.Width;

            lblLunarDateDesc.Left = 0;
            lblLunarDateDesc.Width = pnlDate.Width;

            lblIdiom.Left = 0;
            lblIdiom.Width = pnlDate.Width;
            lblIdiom.Height = 60; //phong to chieu cao

            pnlAd.Left = 1;
            // pnlAd.Left doubles as a 1 px margin: with a 316 px form the panel gets 314 px, and
            // the height leaves the same 1 px at the bottom.
            pnlAd.Width = this.Width - 2 * pnlAd.Left;
            pnlAd.Height = this.Height - pnlAd.Top - pnlAd.Left;

            //set weather icon
            SetWeatherIcon();

            Rectangle screenRect = Screen.PrimaryScreen.Bounds;
            // Y equals the screen height, so the form starts fully off screen; X keeps it 5 px
            // from the right edge (1920 wide screen, 316 wide form gives 1599).
            this.Location = new System.Drawing.Point(screenRect.Width - this.Width - 5, screenRect.Height);

            mdtShowDownTime = System.DateTime.Now;

            this.toolTipWeather.SetToolTip(this.lblWeatherIcon, AppDictionary.getValue("FormPopup.WeatherTooltip"));

            // Background thread, so the loop does not keep the process alive after the main forms
            // close.
            System.Threading.Thread threadTime = new System.Threading.Thread(new ThreadStart(this.timeRun)) { IsBackground = true };
            threadTime.Start();
        }

        /// <summary>
        /// Picks the icon from the cached weather code and the hour of the last weather update,
        /// then scales it to 52x52. Any failure, such as an empty or unparsable LastTime, leaves
        /// the current image.
        /// </summary>
        private void SetWeatherIcon()
        {
            try
            {
                string strLastTime = AppUtil.getIniValue("Weather", "LastTime");
                string strCode = AppUtil.getIniValue("Weather", "Code");
                Image img = Weather.getWeatherIcon(strCode, DateTime.Parse(strLastTime).Hour.ToString());

                this.lblWeatherIcon.Image = new Bitmap(img, 52, 52);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Fills every date label and the idiom line for dtDate, then refreshes the weather labels.
        /// timeRun calls it through Invoke once per new day.
        /// </summary>
        public void initCalendar(System.DateTime dtDate)
        {

            //initial solar date
            string sSolarDate = AppDictionary.getValue("IntCal.SolarDate");
            int weekday = (int)dtDate.DayOfWeek;
            // DayOfWeek counts Sunday as 0, so the dictionary keys run dayfull1 (Sunday) to
            // dayfull7 (Saturday).
            sSolarDate = sSolarDate.Replace("%dayofweek%", (AppDictionary.getValue("day.VN.dayfull" + Convert.ToString(weekday + 1))).ToLower());

            // Going through "dd" and a number drops the leading zero, so "05" becomes 5 in the
            // text.
            int iDate = Convert.ToInt16(dtDate.ToString("dd"));
            sSolarDate = sSolarDate.Replace("%date%", Convert.ToString(iDate));

            int iMonth = Convert.ToInt16(dtDate.ToString("MM"));
            sSolarDate = sSolarDate.Replace("%month%", Convert.ToString(iMonth));

            int iYear = Convert.ToInt16(dtDate.ToString("yyyy"));
            sSolarDate = sSolarDate.Replace("%year%", Convert.ToString(iYear));

            lblSolarDate.Text = sSolarDate;

            //initial lunar date
            LunarDLL._LunarDate lunarDateObject = AppUtil.getLunarDate();
            // The lunar library takes every part of the date and the timezone as doubles.
            LunarDLL.AllLunarInfo objAllLunarInfo = lunarDateObject.GetAllLunarInfo(System.Convert.ToDouble(iDate),
                System.Convert.ToDouble(iMonth),
                System.Convert.ToDouble(iYear),
                System.Convert.ToDouble(AppUtil.getTimezone()));

            string sLunarDate = AppDictionary.getValue("IntCal.LunarDate");
            sLunarDate = sLunarDate.Replace("%date%", Convert.ToString(objAllLunarInfo.fdLunarDate.fdDay));
            sLunarDate = sLunarDate.Replace("%month%", Convert.ToString(objAllLunarInfo.fdLunarDate.fdMonth));
            sLunarDate = sLunarDate.Replace("%year%", Convert.ToString(objAllLunarInfo.fdLunarDate.fdYear));

            lblLunarDate.Text = sLunarDate;

            string strLanguage = AppUtil.getIniValue("Language", "application");
            string strLunarDateDesc = "";
            // The text for the lunar day, month and year names depends on the application
            // language. For vi, the library's VNI-encoded strings are converted to Unicode; cn
            // computes them with getCanChiHan, which returns day, month and year in that order;
            // any other language leaves the label empty.
            if (strLanguage.Equals("vi"))
            {
                LunarDLL._FontConverter fontConverter = new LunarDLL.FontConverterClass();
                strLunarDateDesc = AppDictionary.getValue("IntCal.LunarDateDesc");
                strLunarDateDesc = strLunarDateDesc.Replace("%date%",
                    fontConverter.VNI2UNI(objAllLunarInfo.sDayCanChi));
                strLunarDateDesc = strLunarDateDesc.Replace("%month%",
                    fontConverter.VNI2UNI(objAllLunarInfo.sMonthCanChi));
                strLunarDateDesc = strLunarDateDesc.Replace("%year%",
                    fontConverter.VNI2UNI(objAllLunarInfo.sYearCanChi));
            }
            else if (strLanguage.Equals("cn"))
            {
                DesktopCalendar.util.LunarDate objLunarDate = new DesktopCalendar.util.LunarDate();
                string[] arrayCanChi = objLunarDate.getCanChiHan(Convert.ToInt32(objAllLunarInfo.fdLunarDate.fdDay),
                    Convert.ToInt32(objAllLunarInfo.fdLunarDate.fdMonth),
                    Convert.ToInt32(objAllLunarInfo.fdLunarDate.fdYear));
                strLunarDateDesc = AppDictionary.getValue("IntCal.LunarDateDesc");
                strLunarDateDesc = strLunarDateDesc.Replace("%date%", arrayCanChi[0]);
                strLunarDateDesc = strLunarDateDesc.Replace("%month%", arrayCanChi[1]);
                strLunarDateDesc = strLunarDateDesc.Replace("%year%", arrayCanChi[2]);
            }

            lblLunarDateDesc.Text = strLunarDateDesc;

            DayEvent objEvent = new DayEvent(dtDate);
            string strEvent = "";

            // Looks up a historical event by both the solar and the lunar date. A non-empty event
            // takes the idiom label, otherwise a saying from AppUtil.getIdiom is shown.
            DesktopCalendar.bean.EventHis objEventHis = AppUtil.GetEventHis(dtDate, lunarDateObject.getLunarDate(dtDate), MainApp.gHisEventList);
            if (objEventHis != null)
            {
                strEvent = objEventHis.Event;
            }

            if (!strEvent.Equals(""))
            {
                lblIdiom.Text = strEvent;
            }
            else
            {
                lblIdiom.Text = AppUtil.getIdiom();
            }

            getWeather();
        }

        /// <summary>
        /// Builds the weather labels only from values cached in the INI Weather section; no network
        /// call is made here. It also stores the province that viewAdv sends.
        /// </summary>
        private void getWeather()
        {
            lblWeather.Text = Weather.translateWeather(AppUtil.getIniValue("Weather", "Code")) + ", " + AppDictionary.getValue("Weather.Humidity") + ": ";
            lblWeather.Text = lblWeather.Text + AppUtil.getIniValue("Weather", "Humidity") + "%";

            lblTemperature.Text = AppUtil.getIniValue("Weather", "Temp") + "°C";

            mstrProvince = AppUtil.getIniValue("Weather", "Location");
            // The province name replaces the label text only when Location is set; the high and
            // low temperatures are appended in either case.
            if (!(mstrProvince.Equals("")))
            {
                lblLocation.Text = Weather.getProvince(mstrProvince);
            }

            lblLocation.Text = lblLocation.Text + " (" + AppDictionary.getValue("Weather.UpperTemperature") + ": " + AppUtil.getIniValue("Weather", "High") + "°C, " + AppDictionary.getValue("Weather.LowerTemperature") + ": " + AppUtil.getIniValue("Weather", "Low") + "°C)";

            SetWeatherIcon();
        }

        /// <summary>
        /// Runs on threadAdv. It first shows the local default page, then asks the ad service for a
        /// page and resizes the form to fit it. Every exception is swallowed, and
        /// mblnProcessViewingAdv is cleared on the no-network path and in the finally block, so
        /// timeRun can start a later fetch.
        /// </summary>
        private void viewAdv()
        {
            try
            {
                setDefaultPage();
                if (!AppUtil.IsAvailableNetworkActive())
                {
                    this.mblnProcessViewingAdv = false;
                    return;
                }

                using (WebClient cWeb = new WebClient())
                {
                    try
                    {
                        Random objRandom = new Random();
                        NameValueCollection nvc = new NameValueCollection();
                        // A random rid from 1 to 999999 goes with each request, along with
                        // province, type and language, as POSTed form fields.
                        nvc["rid"] = Convert.ToString(objRandom.Next(1, 1000000));
                        nvc["province"] = this.mstrProvince;
                        nvc["type"] = "adrequest";
                        string strLang = AppUtil.getIniValue("Language", "application");
                        nvc["lang"] = strLang;

                        //set proxy
                        System.Net.IWebProxy proxy = System.Net.WebRequest.GetSystemWebProxy();
                        if (proxy != null)
                        {
                            cWeb.Proxy = proxy;
                        }

                        byte[] responseArray = cWeb.UploadValues("https://ads.example/qcrequest/qcao/adrequest.php", "POST", nvc);
                        // The reply is plain text holding height= and link= parameters, which
                        // Event.getEventParam pulls out below.
                        string responseString = Encoding.Default.GetString(responseArray);

                        //read height
                        string strHeight = Event.getEventParam(responseString, "height=");

                        int iHeight = 1500;
                        // TryParse overwrites the 1500 in every case. When height is not an
                        // integer the method returns, the form keeps its size and the local page
                        // stays.
                        if (!(int.TryParse(strHeight, out iHeight)))
                        {
                            return;
                        }

                        // Resizing and navigation must run on the UI thread, because this method
                        // runs on threadAdv.
                        this.Invoke((MethodInvoker)(() =>
                        {
                            this.Height = iHeight;
                            // Same fill formula as in Load, so the browser grows with the new form
                            // height.
                            pnlAd.Height = this.Height - pnlAd.Top - pnlAd.Left;
                            //set url for webbrowser
                            string strLink = Event.getEventParam(responseString, "link=");
                            if (!strLink.Equals(""))
                            {
                                // An empty link leaves the default page showing.
                                wbAd.Navigate(strLink);
                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                    }
                    finally
                    {
                        this.mblnProcessViewingAdv = false;
                    }
                }
            }
            catch (Exception ex2)
            {
            }
        }

        /// <summary>
        /// Only shifts the form 70 px down; miFormState is unchanged, so timeRun still decides the
        /// next move.
        /// </summary>
        private void lblClose_Click(System.Object sender, System.EventArgs e)
        {
            this.Top = this.Top + 70;
        }

        private void lblClose_MouseEnter(object sender, EventArgs e)
        {
            lblClose.ForeColor = Color.Red;
        }

        private void lblClose_MouseLeave(object sender, EventArgs e)
        {
            lblClose.ForeColor = Color.LightSalmon;
        }

        /// <summary>
        /// Polls until the form is disposed. Each pass takes the first step that applies: rise,
        /// hold under the mouse, start the countdown, wait, hold at the clock, slide down, or sleep
        /// with a daily refresh. Each movement is one step per pass.
        /// </summary>
        private void timeRun()
        {
            while (!this.IsDisposed)
            {
                try
                {
                    DateTime dtNow = System.DateTime.Now;

                    //screen size
                    Rectangle screenRect = Screen.PrimaryScreen.Bounds;

                    //Up popup
                    if (this.miFormState == FormPopup.SHOW_UP)
                    {
                        //popup up to better position at the last time
                        if (this.Location.Y > screenRect.Height - this.Height - miTaskBarHeight)
                        {
                            //load ad when popup starts rising
                            if (!mblnProcessViewingAdv)
                            {
                                // If an earlier ad thread exists and the form is still below the
                                // screen edge, starting it again is attempted and any exception is
                                // ignored.
                                if (threadAdv != null && this.Location.Y > screenRect.Height)
                                {
                                    try
                                    {
                                        threadAdv.Start();
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    // Otherwise a new fetch begins once the top is within 5 px of
                                    // the screen bottom. The flag is set first so later passes
                                    // skip this block.
                                    if (this.Location.Y >= screenRect.Height - 5)
                                    {
                                        mblnProcessViewingAdv = true;
                                        threadAdv = new System.Threading.Thread(new ThreadStart(this.viewAdv));
                                        threadAdv.Start();
                                    }
                                }
                            }

                            this.Invoke((MethodInvoker)(() =>
                            {
                                this.Top = this.Top - 10;
                                this.TopMost = true;
                            }));
                            System.Threading.Thread.Sleep(8);
                            continue;
                        }
                    }

                    //get mouse position
                    int iMouseX = Cursor.Position.X;
                    int iMouseY = Cursor.Position.Y;

                    // While the pointer is over the form it stays where it is and is rechecked
                    // every 700 ms. This check comes before the state changes below, so hovering
                    // delays the slide-down.
                    if ((iMouseX > this.Left) && (iMouseX < this.Left + this.Width) && (iMouseY > this.Top) && (iMouseY < this.Top + this.Height))
                    {
                        System.Threading.Thread.Sleep(700);
                        continue;
                    }

                    // First pass after rising ends with the pointer outside: the slide-down is
                    // scheduled one second ahead.
                    if (this.miFormState == FormPopup.SHOW_UP)
                    {
                        this.mdtShowDownTime = System.DateTime.Now.AddSeconds(1);
                        this.miFormState = FormPopup.SHOW_DOWN;

                        //check tooltip times
                        string strTimesTooltip = AppUtil.getIniValue("Tooltip", "Times");
                        int iTimesTooltip;
                        // The weather hint is shown for 3 seconds while the INI counter is below
                        // 3, and each showing increments it. A missing or non-numeric counter
                        // shows nothing.
                        bool blnIsNumber = Int32.TryParse(strTimesTooltip, out iTimesTooltip);
                        if (blnIsNumber)
                        {
                            if (iTimesTooltip < 3)
                            {
                                this.Invoke((MethodInvoker)(() =>
                                {
                                    ToolTip obj = new ToolTip();
                                    obj.Show(AppDictionary.getValue("FormPopup.WeatherTooltip"), lblWeatherIcon, 3000);
                                    AppUtil.setIniValue("Tooltip", "Times", Convert.ToString(iTimesTooltip + 1));
                                }));
                            }
                        }
                    }

                    if (this.miFormState == FormPopup.SHOW_DOWN)
                    {
                        // Waits out the delay in 500 ms polls.
                        if (this.mdtShowDownTime > System.DateTime.Now)
                        {
                            System.Threading.Thread.Sleep(500);
                            continue;
                        }
                    }

                    //Popup down, but don't popup down if mouse pointer at Windows Clock
                    if (AppUtil.isMousePointerAtWindowsClock())
                    {
                        continue;
                    }

                    if (this.miFormState == FormPopup.SHOW_DOWN)
                    {
                        // Descends 20 px every 10 ms until the top reaches the screen height; from
                        // 792 on a 1080 px screen that takes 15 steps, ending at 1092.
                        if (this.Location.Y < screenRect.Height)
                        {
                            this.Invoke((MethodInvoker)(() =>
                            {
                                this.Top = this.Top + 20;
                            }));
                            System.Threading.Thread.Sleep(10);
                            continue;
                        }
                    }


                    // Runs once per popup cycle, on the first pass after the descent, so the next
                    // rise starts from the local page.
                    if (this.miFormState != FormPopup.SHOW_SLEEP)
                    {
                        this.setDefaultPage();
                    }

                    this.miFormState = FormPopup.SHOW_SLEEP;


                    // In sleep the loop polls every 3 seconds, so a new setPopupState call can
                    // wait up to that long. The calendar is rebuilt only when the date string
                    // changes.
                    if (this.mstrCurDate == dtNow.ToString("dd/MM/yyyy"))
                    {
                        System.Threading.Thread.Sleep(3000);
                        continue;
                    }

                    this.mstrCurDate = dtNow.ToString("dd/MM/yyyy");
                    this.Invoke((MethodInvoker)(() =>
                    {
                        this.initCalendar(dtNow);
                    }));
                }
                catch (Exception ex)
                {
                    // Errors are shown in a message box from this thread, and the loop keeps
                    // running.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }

        }

        /// <summary>
        /// Shows images/local.htm from the application folder when it exists. AppUtil.strAppPath is
        /// joined without a separator, so it needs a trailing one. Navigation goes through Invoke
        /// because both timeRun and viewAdv call this method.
        /// </summary>
        private void setDefaultPage()
        {
            try
            {
                string strDir = AppUtil.strAppPath;
                if (System.IO.File.Exists(strDir + "images/local.htm"))
                {
                    this.Invoke((MethodInvoker)(() => wbAd.Navigate(strDir + "images/local.htm")));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The value is read by timeRun on its next pass and should be one of the SHOW_ constants.
        /// </summary>
        public void setPopupState(int value)
        {
            this.miFormState = value;
        }

        public int getPopupState()
        {
            return this.miFormState;
        }

        public void setShowDownTime(DateTime dtTime)
        {
            this.mdtShowDownTime = dtTime;
        }

        public void setTaskBarHeight(int value)
        {
            this.miTaskBarHeight = value;
        }

        /// <summary>
        /// Opens the weather view through the same handler as the system form's weather menu.
        /// </summary>
        private void lblWeatherIcon_Click(object sender, EventArgs e)
        {
            WindowMain.Program.frmSystem.mnuWeather_Click(sender, e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: a 316x248 client area holding the date panel at the top, the weather
        /// panel at y 105 and the ad panel at y 158. Load later stretches these to the actual form
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPopup));
            this.pnlDate = new System.Windows.Forms.Panel();
            this.lblClose = new System.Windows.Forms.Label();
            this.lblIdiom = new System.Windows.Forms.Label();
            this.lblLunarDateDesc = new CustomLabel();
            this.lblLunarDate = new CustomLabel();
            this.lblSolarDate = new CustomLabel();
            this.pnlWeather = new System.Windows.Forms.Panel();
            this.lblWeatherIcon = new System.Windows.Forms.Label();
            this.lblLocation = new CustomLabel();
            this.lblWeather = new CustomLabel();
            this.lblTemperature = new CustomLabel();
            this.pnlAd = new System.Windows.Forms.Panel();
            this.wbAd = new System.Windows.Forms.WebBrowser();
            this.toolTipWeather = new System.Windows.Forms.ToolTip(this.components);
            this.pnlDate.SuspendLayout();
            this.pnlWeather.SuspendLayout();
            this.pnlAd.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDate
            // 
            this.pnlDate.BackColor = System.Drawing.Color.Firebrick;
            this.pnlDate.Controls.Add(this.lblClose);
            this.pnlDate.Controls.Add(this.lblIdiom);
            this.pnlDate.Controls.Add(this.lblLunarDateDesc);
            this.pnlDate.Controls.Add(this.lblLunarDate);
            this.pnlDate.Controls.Add(this.lblSolarDate);
            this.pnlDate.ForeColor = System.Drawing.Color.White;
            this.pnlDate.Location = new System.Drawing.Point(1, 2);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(315, 101);
            this.pnlDate.TabIndex = 4;
            // 
            // lblClose
            // 
            this.lblClose.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClose.ForeColor = System.Drawing.Color.LightSalmon;
            this.lblClose.Location = new System.Drawing.Point(297, 4);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(17, 17);
            this.lblClose.TabIndex = 8;
            this.lblClose.Text = "×";
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            this.lblClose.MouseEnter += new System.EventHandler(this.lblClose_MouseEnter);
            this.lblClose.MouseLeave += new System.EventHandler(this.lblClose_MouseLeave);
            // 
            // lblIdiom
            // 
            this.lblIdiom.Font = new System.Drawing.Font("Tahoma", 10.7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblIdiom.ForeColor = System.Drawing.Color.White;
            this.lblIdiom.Location = new System.Drawing.Point(5, 56);
            this.lblIdiom.Name = "lblIdiom";
            this.lblIdiom.Size = new System.Drawing.Size(305, 41);
            this.lblIdiom.TabIndex = 7;
            this.lblIdiom.Text = "Idiom";
            this.lblIdiom.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblLunarDateDesc
            // 
            this.lblLunarDateDesc.Font = this.lblIdiom.Font;
            this.lblLunarDateDesc.ForeColor = System.Drawing.Color.White;
            this.lblLunarDateDesc.Location = new System.Drawing.Point(122, 36);
            this.lblLunarDateDesc.Name = "lblLunarDateDesc";
            this.lblLunarDateDesc.Size = new System.Drawing.Size(72, 13);
            this.lblLunarDateDesc.TabIndex = 6;
            this.lblLunarDateDesc.Text = "lblLunarDateDesc";
            this.lblLunarDateDesc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblLunarDateDesc.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // lblLunarDate
            // 
            this.lblLunarDate.Font = this.lblIdiom.Font;
            this.lblLunarDate.ForeColor = System.Drawing.Color.White;
            this.lblLunarDate.Location = new System.Drawing.Point(122, 22);
            this.lblLunarDate.Name = "lblLunarDate";
            this.lblLunarDate.Size = new System.Drawing.Size(72, 13);
            this.lblLunarDate.TabIndex = 5;
            this.lblLunarDate.Text = "lblLunarDate";
            this.lblLunarDate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblLunarDate.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // lblSolarDate
            // 
            this.lblSolarDate.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSolarDate.ForeColor = System.Drawing.Color.White;
            this.lblSolarDate.Location = new System.Drawing.Point(122, 7);
            this.lblSolarDate.Name = "lblSolarDate";
            this.lblSolarDate.Size = new System.Drawing.Size(72, 13);
            this.lblSolarDate.TabIndex = 4;
            this.lblSolarDate.Text = "lblSolarDate";
            this.lblSolarDate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblSolarDate.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // pnlWeather
            // 
            this.pnlWeather.Controls.Add(this.lblWeatherIcon);
            this.pnlWeather.Controls.Add(this.lblLocation);
            this.pnlWeather.Controls.Add(this.lblWeather);
            this.pnlWeather.Controls.Add(this.lblTemperature);
            this.pnlWeather.Location = new System.Drawing.Point(0, 105);
            this.pnlWeather.Name = "pnlWeather";
            this.pnlWeather.Size = new System.Drawing.Size(316, 53);
            this.pnlWeather.TabIndex = 5;
            // 
            // lblWeatherIcon
            // 
            this.lblWeatherIcon.Location = new System.Drawing.Point(6, 6);
            this.lblWeatherIcon.Name = "lblWeatherIcon";
            this.lblWeatherIcon.Size = new System.Drawing.Size(50, 42);
            this.lblWeatherIcon.TabIndex = 4;
            this.lblWeatherIcon.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblWeatherIcon.Click += new System.EventHandler(this.lblWeatherIcon_Click);
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(65, 32);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(239, 21);
            this.lblLocation.TabIndex = 3;
            this.lblLocation.Text = "Hà Nội";
            this.lblLocation.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // lblWeather
            // 
            this.lblWeather.Location = new System.Drawing.Point(95, 11);
            this.lblWeather.Name = "lblWeather";
            this.lblWeather.Size = new System.Drawing.Size(217, 17);
            this.lblWeather.TabIndex = 2;
            this.lblWeather.Text = "Trời nắng nhẹ";
            this.lblWeather.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // lblTemperature
            // 
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTemperature.ForeColor = System.Drawing.Color.Red;
            this.lblTemperature.Location = new System.Drawing.Point(62, 11);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(28, 13);
            this.lblTemperature.TabIndex = 1;
            this.lblTemperature.Text = "30C";
            this.lblTemperature.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // pnlAd
            // 
            this.pnlAd.Controls.Add(this.wbAd);
            this.pnlAd.Location = new System.Drawing.Point(0, 158);
            this.pnlAd.Name = "pnlAd";
            this.pnlAd.Size = new System.Drawing.Size(316, 86);
            this.pnlAd.TabIndex = 6;
            // 
            // wbAd
            // 
            this.wbAd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbAd.Location = new System.Drawing.Point(0, 0);
            this.wbAd.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbAd.Name = "wbAd";
            this.wbAd.ScrollBarsEnabled = false;
            this.wbAd.Size = new System.Drawing.Size(316, 86);
            this.wbAd.TabIndex = 0;
            // 
            // FormPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(316, 248);
            this.Controls.Add(this.pnlAd);
            this.Controls.Add(this.pnlWeather);
            this.Controls.Add(this.pnlDate);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPopup";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormPopup_Load);
            this.pnlDate.ResumeLayout(false);
            this.pnlWeather.ResumeLayout(false);
            this.pnlWeather.PerformLayout();
            this.pnlAd.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
