/*
 * Lets the user pick the country, province and temperature unit for the weather display and saves
 * them to the [Weather] section of the settings file. Countries are fetched on demand by
 * initLocation, and selecting a country fetches its provinces through the same getLocations
 * request and text scan. update compares each selection with what is saved, writes only the
 * differences and, if anything changed, refreshes the weather window on a background thread.
 * Network failures are caught by the callers, so the page shows empty lists instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DesktopCalendar.bean;
using WindowMain;

namespace DesktopCalendar
{
    /// <summary>
    /// The weather page: country, province and unit, saved to [Weather] Country, Location and
    /// Unit. The lists come from the location service as in FormWeatherForcast.
    /// </summary>
    public class PanelWeather : UserControl
    {
        private GroupBox grbLocation;
        private Label lblCountry;
        private ComboBox cboCountry;
        private Label lblProvince;
        private ComboBox cboProvince;
        private Label lblUnit;
        private ComboBox cboUnit;

        public PanelWeather()
        {
            InitializeComponent();
            cboUnit.Items.Add("C");
            cboUnit.Items.Add("F");
            string strUnit = AppUtil.getIniValue("Weather", "Unit");
            // Any saved value other than "C", including an empty one, selects "F".
            cboUnit.SelectedItem = strUnit.Equals("C") ? "C" : "F";
            updateLanguage();
        }

        public void updateLanguage()
        {
            grbLocation.Text = AppDictionary.getValue("PanelWeather.grbLocation");
            lblCountry.Text = AppDictionary.getValue("PanelWeather.lblCountry");
            lblProvince.Text = AppDictionary.getValue("PanelWeather.lblProvince");
            lblUnit.Text = AppDictionary.getValue("PanelWeather.lblUnit");
        }

        /// <summary>
        /// Fills the countries once and selects the saved one (Vietnam when none is saved); the
        /// selection then fills the provinces. A failed request leaves the list empty, so the
        /// next showing of the page asks again.
        /// </summary>
        public void initLocation()
        {
            // The list is kept once filled, so later calls send no further request.
            if (cboCountry.Items.Count > 0)
            {
                return;
            }
            try
            {
                List<WeatherLocation> lstCountries = getLocations("/v1/countries");
                string strCountry = AppUtil.getIniValue("Weather", "Country");
                if (strCountry == "")
                {
                    strCountry = "23424984";
                }
                int iDefault = 0;
                for (int i = 0; i < lstCountries.Count; i++)
                {
                    cboCountry.Items.Add(lstCountries[i]);
                    // If the saved id is not in the reply, iDefault stays 0 and the first country
                    // in name order is selected.
                    if (lstCountries[i].Woeid.Equals(strCountry))
                    {
                        iDefault = i;
                    }
                }
                if (cboCountry.Items.Count > 0)
                {
                    // SelectedIndex moves from -1 to iDefault, which raises
                    // cboCountry_SelectedIndexChanged and so loads the provinces.
                    cboCountry.SelectedIndex = iDefault;
                }
            }
            catch (Exception)
            {
            }
        }

        private void cboCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The province list is cleared before the request, so a failed request leaves it empty
            // and update then keeps the saved location.
            cboProvince.Items.Clear();
            WeatherLocation country = (WeatherLocation)cboCountry.SelectedItem;
            if (country == null)
            {
                return;
            }
            try
            {
                // Provinces are requested by the country's name, not its id; the id of the chosen
                // province is what gets saved.
                List<WeatherLocation> lstProvinces = getLocations("/v1/states/" + country.Name);
                string strLocation = AppUtil.getIniValue("Weather", "Location");
                if (strLocation == "")
                {
                    strLocation = "2347727";
                }
                int iDefault = 0;
                for (int i = 0; i < lstProvinces.Count; i++)
                {
                    // As in FormWeatherForcast, this one id is named "Hà Nội" whatever the reply says.
                    if (lstProvinces[i].Woeid.Equals("2347727"))
                    {
                        // The rename happens after getLocations has sorted, so this entry keeps
                        // the position its reply name gave it.
                        lstProvinces[i].Name = "Hà Nội";
                    }
                    cboProvince.Items.Add(new Province(lstProvinces[i].Name, lstProvinces[i].Woeid));
                    if (lstProvinces[i].Woeid.Equals(strLocation))
                    {
                        iDefault = i;
                    }
                }
                if (cboProvince.Items.Count > 0)
                {
                    cboProvince.SelectedIndex = iDefault;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads "&lt;woeid&gt;..&lt;/woeid&gt; .. &lt;name&gt;..&lt;/name&gt;" pairs from the
        /// location service, sorted by name.
        /// </summary>
        private List<WeatherLocation> getLocations(string strPath)
        {
            WebRequest oReq = WebRequest.Create(AppUtil.getServerUrl("Location", "http://where.yahooapis.com") + strPath + "?appid=YOUR_YAHOO_APP_ID");
            // The request gives up after 10000 ms; a timeout or any other exception goes to the
            // caller, which catches it.
            oReq.Timeout = 10000;
            string strContent;
            using (WebResponse oRes = oReq.GetResponse())
            using (StreamReader reader = new StreamReader(oRes.GetResponseStream(), Encoding.UTF8))
            {
                strContent = reader.ReadToEnd();
            }
            List<WeatherLocation> lst = new List<WeatherLocation>();
            // Each "<woeid>" occurrence starts one entry; its name is the first "<name>" element
            // after that position, and the search for the next entry resumes one character further
            // on.
            int iPos = strContent.IndexOf("<woeid>");
            while (iPos > -1)
            {
                WeatherLocation loc = new WeatherLocation();
                loc.Woeid = getValue(strContent, iPos, "<woeid>", "</woeid>");
                loc.Name = getValue(strContent, iPos, "<name>", "</name>");
                lst.Add(loc);
                iPos = strContent.IndexOf("<woeid>", iPos + 1);
            }
            // Sorted with string.CompareTo, so the order follows the current culture's comparison
            // rules.
            lst.Sort((x, y) => x.Name.CompareTo(y.Name));
            return lst;
        }

        private string getValue(string strContent, int fromIndex, string strStart, string strEnd)
        {
            // Example: for "<woeid>12</woeid><name>A</name>" and fromIndex 0, iStart = 0 + 7 = 7,
            // the end tag is found at 9, and the result is the 2 characters "12".
            int iStart = strContent.IndexOf(strStart, fromIndex) + strStart.Length;
            return strContent.Substring(iStart, strContent.IndexOf(strEnd, iStart) - iStart);
        }

        /// <summary>
        /// Saves what changed and, when the place or unit changed, has the weather window show
        /// the new place and fetch again.
        /// </summary>
        public void update()
        {
            bool blnChanged = false;
            WeatherLocation country = (WeatherLocation)cboCountry.SelectedItem;
            // Each value is written only when it differs from the saved one; an empty list leaves
            // its key untouched.
            if (country != null && !country.Woeid.Equals(AppUtil.getIniValue("Weather", "Country")))
            {
                AppUtil.setIniValue("Weather", "Country", country.Woeid);
                blnChanged = true;
            }
            Province pro = (Province)cboProvince.SelectedItem;
            if (pro != null && !pro.id.Equals(AppUtil.getIniValue("Weather", "Location")))
            {
                AppUtil.setIniValue("Weather", "Location", pro.id);
                blnChanged = true;
            }
            string strUnit = (string)cboUnit.SelectedItem;
            if (strUnit != null && !strUnit.Equals(AppUtil.getIniValue("Weather", "Unit")))
            {
                AppUtil.setIniValue("Weather", "Unit", strUnit);
                blnChanged = true;
            }
            FormWeather frmWeather = WindowMain.Program.frmWeather;
            // The refresh runs on a background thread, so a slow viewWeather does not block the
            // page and the thread does not keep the process alive at exit; an exception inside it
            // ends the thread without reaching the page.
            if (blnChanged && frmWeather != null && frmWeather.IsHandleCreated)
            {
                new Thread(delegate()
                {
                    try
                    {
                        frmWeather.viewWeather();
                    }
                    catch (Exception)
                    {
                    }
                }) { IsBackground = true }.Start();
            }
        }

        private void InitializeComponent()
        {
            this.grbLocation = new System.Windows.Forms.GroupBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.cboCountry = new System.Windows.Forms.ComboBox();
            this.lblProvince = new System.Windows.Forms.Label();
            this.cboProvince = new System.Windows.Forms.ComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.cboUnit = new System.Windows.Forms.ComboBox();
            this.grbLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbLocation
            // 
            this.grbLocation.Controls.Add(this.lblCountry);
            this.grbLocation.Controls.Add(this.cboCountry);
            this.grbLocation.Controls.Add(this.lblProvince);
            this.grbLocation.Controls.Add(this.cboProvince);
            this.grbLocation.Controls.Add(this.lblUnit);
            this.grbLocation.Controls.Add(this.cboUnit);
            this.grbLocation.Location = new System.Drawing.Point(6, 11);
            this.grbLocation.Name = "grbLocation";
            this.grbLocation.Size = new System.Drawing.Size(525, 140);
            this.grbLocation.TabStop = false;
            // 
            // lblCountry
            // 
            this.lblCountry.Location = new System.Drawing.Point(12, 30);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(120, 18);
            this.lblCountry.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboCountry
            // 
            this.cboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCountry.Location = new System.Drawing.Point(138, 27);
            this.cboCountry.Name = "cboCountry";
            this.cboCountry.Size = new System.Drawing.Size(284, 21);
            this.cboCountry.SelectedIndexChanged += new System.EventHandler(this.cboCountry_SelectedIndexChanged);
            // 
            // lblProvince
            // 
            this.lblProvince.Location = new System.Drawing.Point(12, 64);
            this.lblProvince.Name = "lblProvince";
            this.lblProvince.Size = new System.Drawing.Size(120, 18);
            this.lblProvince.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboProvince
            // 
            this.cboProvince.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProvince.Location = new System.Drawing.Point(138, 61);
            this.cboProvince.Name = "cboProvince";
            this.cboProvince.Size = new System.Drawing.Size(284, 21);
            // 
            // lblUnit
            // 
            this.lblUnit.Location = new System.Drawing.Point(12, 98);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(120, 18);
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.Location = new System.Drawing.Point(138, 95);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(80, 21);
            // 
            // PanelWeather
            // 
            this.Controls.Add(this.grbLocation);
            this.Name = "PanelWeather";
            this.Size = new System.Drawing.Size(540, 300);
            this.grbLocation.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
