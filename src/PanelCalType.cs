/*
 * Settings panel for background color, opacity, window mode, first weekday, lunar view, and
 * quotation and event toggles. The constructor localizes captions, fills the color list and seeds
 * the weekday and toggle controls from MainApp globals. The host pushes stored color, opacity,
 * mode and lunar values in through the set methods and reads them back through the get methods.
 * update saves only the weekday, lunar, quotation and event choices to MainApp globals and to the
 * Display section via AppUtil.setIniValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopCalendar
{
    public partial class PanelCalType : UserControl
    {
        public PanelCalType()
        {
            InitializeComponent();

            updateLanguage();
            // Setup the trackbar for transparent
            trbTransparent.SmallChange = 10;
            trbTransparent.LargeChange = 10;

            // Set up the items to choose color
            cboBackColor.Items.Add(new ComboBoxItem("Black", Color.Black, Color.Black));
            cboBackColor.Items.Add(new ComboBoxItem("Red", Color.Red, Color.Red));
            cboBackColor.Items.Add(new ComboBoxItem("Green", Color.Green, Color.Green));

            // The standard values repeat Black, Red and Green, so those colors are listed twice,
            // and setBackGroundColor selects the earlier entry.
            ColorConverter colors = new System.Drawing.ColorConverter();
            foreach (object c in colors.GetStandardValues())
            {
                Color color = (Color)c;
                cboBackColor.Items.Add(new ComboBoxItem(color.Name, color, color));
            }

            // Exactly one of the two weekday radios ends up checked.
            if (MainApp.gblnFirstDayIsSun) { radSun.Checked = true; }
            else { radMon.Checked = true; }

            chkQuotation.Checked = MainApp.gblnShowQuotation;
            chkEvent.Checked     = MainApp.gblnShowEvent;
        }

        public void updateLanguage()
        {
            lblBackColor.Text = AppDictionary.getValue("Properties.CalType.BackGroundColor");
            lblOpacity.Text   = AppDictionary.getValue("Properties.CalType.Opacity");

            grbType.Text                = AppDictionary.getValue("Properties.CalType.CalType");
            radNormal.Text          = AppDictionary.getValue("Properties.CalType.CalType.radNormal");
            radAlwaysScreen.Text    = AppDictionary.getValue("Properties.CalType.CalType.radAlwaysScreen");
            radTopMost.Text         = AppDictionary.getValue("Properties.CalType.CalType.radTopMost");

            grbWeekType.Text    = AppDictionary.getValue("Properties.CalType.WeekType.grbWeekType");
            radMon.Text         = AppDictionary.getValue("Properties.CalType.WeekType.Monday");
            radSun.Text         = AppDictionary.getValue("Properties.CalType.WeekType.Sunday");

            gbCalType.Text  = AppDictionary.getValue("Properties.CalType.gbCalType");
            chkCalType.Text = AppDictionary.getValue("Properties.CalType.chkCalType");
            chkQuotation.Text = AppDictionary.getValue("Properties.CalType.chkQuotation");
            chkEvent.Text = AppDictionary.getValue("Properties.CalType.chkEvent");
        }

        private void trbTransparent_Scroll(object sender, EventArgs e)
        {
            tooltipTrackBar.SetToolTip(trbTransparent, trbTransparent.Value.ToString());   
        }

        public Color getBackGroundColor()
        {            
            return lblSelectedColor.BackColor;
        }

        public void setBackGroundColor(Color clr)
        {
            // The swatch takes the color even when no list entry matches. Entries are compared by
            // ARGB because Color equality also compares the known-color name, so
            // Color.FromArgb(255, 255, 0, 0) would not equal Color.Red. Setting SelectedItem
            // raises SelectedIndexChanged, which rewrites the swatch with the same ARGB.
            lblSelectedColor.BackColor = clr;

            try
            {
                foreach (object o in cboBackColor.Items)
                {
                    ComboBoxItem item = (ComboBoxItem)o;
                    Color value = (Color)item.Value;
                    if (value.A == clr.A && value.R == clr.R && value.G == clr.G && value.B == clr.B)
                    {
                        cboBackColor.SelectedItem = o;
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// After the rounding in trbTransparent_ValueChanged this is a multiple of 10 within 0 to
        /// 100.
        /// </summary>
        public int getTranparent()
        {
            return Convert.ToInt32(trbTransparent.Value.ToString());
        }

        public void setTranparent(int value)
        {
            // An out-of-range value falls back to 5, which trbTransparent_ValueChanged then rounds
            // up to 10.
            if (value < trbTransparent.Minimum || value > trbTransparent.Maximum)
            {
                trbTransparent.Value = 5;
            }
            else
            {
                trbTransparent.Value = value;
            }
        }

        public int getCalendarType()
        {
            // The first checked radio wins, and -1 means none is checked.
            if (radNormal.Checked) { return MainApp.CAL_NORMAL; }
            else if (radAlwaysScreen.Checked) { return MainApp.CAL_ALWAYS_SCREEN; }
            else if (radTopMost.Checked) { return MainApp.CAL_TOP_MOST; }
            else { return -1; }
        }

        public void setCalViewType(bool blnLunarCal)
        {
            chkCalType.Checked = blnLunarCal;
        }

        public bool isLunarCalView()
        {
            return chkCalType.Checked;
        }

        public void setCalendarType(int iType)
        {
            // Unknown values leave the radios as they were.
            switch (iType)
            {
                case MainApp.CAL_NORMAL:
                    radNormal.Checked = true;
                    break;
                case MainApp.CAL_ALWAYS_SCREEN:
                    radAlwaysScreen.Checked = true;
                    break;
                case MainApp.CAL_TOP_MOST:
                    radTopMost.Checked = true;
                    break;
            }
        }

        public void update()
        {
            // Flags are stored as the strings "1" and "0".
            if (radSun.Checked)
            {
                AppUtil.setIniValue("Display", "FirstDayIsSunday", "1");
                MainApp.gblnFirstDayIsSun = true;
            }
            else
            {
                AppUtil.setIniValue("Display", "FirstDayIsSunday", "0");
                MainApp.gblnFirstDayIsSun = false;
            }
            MainApp.gblnDisplayLunar = chkCalType.Checked;
            AppUtil.setIniValue("Display", "DisplayLunar", chkCalType.Checked ? "1" : "0");

            MainApp.gblnShowQuotation = chkQuotation.Checked;
            MainApp.gblnShowEvent     = chkEvent.Checked;

            AppUtil.setIniValue("Display", "ShowQuotation", MainApp.gblnShowQuotation ? "1" : "0");
            AppUtil.setIniValue("Display", "ShowHisEvent", MainApp.gblnShowEvent ? "1" : "0");
        }

        private void cboBackColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A null selection makes the cast chain throw, and the swatch falls back to black.
                ComboBoxItem item = (ComboBoxItem)cboBackColor.SelectedItem;
                Color color = (Color)item.Value;
                lblSelectedColor.BackColor = color;
            }
            catch (Exception)
            {
                lblSelectedColor.BackColor = Color.Black;
            }
        }

        /// <summary>
        /// Snaps the value to the nearest multiple of 10, rounding halves up: 94 gives 90, 95 gives
        /// 100. Assigning Value raises this handler again, but that pass finds a remainder of 0 and
        /// leaves the value unchanged.
        /// </summary>
        private void trbTransparent_ValueChanged(object sender, EventArgs e)
        {
            /***** Get Mod *****/
            int pMod = trbTransparent.Value % 10;
            /***** Round to the nearest Multiple of 10 *****/
            if (pMod < 5) { trbTransparent.Value = trbTransparent.Value - pMod; }
            else { trbTransparent.Value = trbTransparent.Value + (10 - pMod); }
        } 
    }
}
