/*
 * Shows one month as a grid of solar dates with lunar day numbers and week numbers, plus a text
 * panel describing one chosen day, and converts a date typed in the picker between solar and
 * lunar. On load the form builds 42 date cells, six week-number labels and three description
 * labels, which the Paint handlers of pnlDates and pnlDateDesc draw by calling their OnPaint
 * methods. showDate fills every cell for the month of a date and calls showDateDetail, which fills
 * the description from a localized template. The query button, the month arrows and clicks in the
 * grid all go through these methods and then refresh the panels. mdtCurDate is the date the arrows
 * step from, and miDate with mdlLastDate decides where the red selection frame goes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

using LunarDLL;
using DesktopCalendar.bean;
using DesktopCalendar.util;

namespace DesktopCalendar
{
    public partial class FormUtility : Form
    {
        /// <summary>
        /// 42 cells, six rows of seven, indexed row by row; the cell for day d of the shown month
        /// sits at index iFirstDayIdx + d - 1, as set by showDate.
        /// </summary>
        private DateLabel[] DateCtl;
        /// <summary>
        /// One week-number label per grid row, six in all, placed on the left of the row.
        /// </summary>
        private GlowLabel[] WeekIdxCtl;
        /// <summary>
        /// This is the index in DateCtl of the cell framed as selected. It stays 0 until showDate
        /// matches a cell or a cell is clicked.
        /// </summary>
        private int miDate; 
        /// <summary>
        /// Date the month arrows step from; it is set by the query button, by a click on a cell and
        /// by the arrows themselves.
        /// </summary>
        private DateTime mdtCurDate;
        private GlowLabel lblDateDesc;
        private GlowLabel lblHisEvent;
        private GlowLabel lblHisTitle;
        /// <summary>
        /// Cell that carried the selection frame last; drawSelectedDate paints over its frame with
        /// white before framing a new cell.
        /// </summary>
        private DateLabel mdlLastDate;

        public FormUtility()
        {
            // Builds the designer controls; their placeholder texts are replaced in
            // FormUtility_Load.
            InitializeComponent();
        }

        private void FormUtility_Load(object sender, EventArgs e)
        {
            Icon = Properties.Resources.icon;
            this.Text = "CalendarDC® - " + AppDictionary.getValue("Utility");

           // The description label covers the top 117 pixels of pnlDateDesc, and the history title
           // and event labels start lower, at 180 and 200.
           lblDateDesc = new GlowLabel(this);
           lblDateDesc.Location = new Point(0, 0);
           lblDateDesc.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
           lblDateDesc.Width = this.pnlDateDesc.Width;
           lblDateDesc.Height = 117;
            lblDateDesc.Alignment = ContentAlignment.TopCenter;
            lblDateDesc.ForeColor = Color.Black;
            lblDateDesc.SpaceAfterLine = 2;
            lblHisTitle = new GlowLabel(this);
            lblHisTitle.Location = new Point(0, 180);
            lblHisTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            lblHisTitle.Width = this.pnlDateDesc.Width;
            lblHisTitle.Height = pnlDateDesc.Width - lblDateDesc.Height;
            lblHisTitle.Alignment = ContentAlignment.TopLeft;
            lblHisTitle.ForeColor = Color.Black;
            lblHisTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblHisTitle.SpaceAfterLine = 2;
            lblHisEvent = new GlowLabel(this);
            lblHisEvent.Location = new Point(10, 200);
            lblHisEvent.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            lblHisEvent.Width = this.pnlDateDesc.Width;
            lblHisEvent.Height = pnlDateDesc.Width - lblDateDesc.Height - 10;
            lblHisEvent.Alignment = ContentAlignment.TopLeft;
            lblHisEvent.ForeColor = Color.Black;
            lblHisEvent.SpaceAfterLine = 2;

            this.btnClose.Text = AppDictionary.getValue("Utility.Close");
            this.lblDate.Text = AppDictionary.getValue("Utility.LabelDate");
            this.lblNote.Text = AppDictionary.getValue("Utility.lblNote");
            // CustomFormat only takes effect once Format is Custom, so both lines are needed for
            // the dd/MM/yyyy display.
            this.dtpDate.CustomFormat = "dd/MM/yyyy"; 
            this.dtpDate.Format = DateTimePickerFormat.Custom;
            this.bgTool.Text = AppDictionary.getValue("Utility.Tool");
            this.radLunar2Solar.Text = AppDictionary.getValue("Utility.radLunar2Solar");
            this.radSolar2Lunar.Text = AppDictionary.getValue("Utility.radSolar2Lunar");
            this.btnQuery.Text = AppDictionary.getValue("Utility.Query");
            this.ttpPreMonth.SetToolTip(this.lblPreMonth, AppDictionary.getValue("Utility.TooltipPreMonth"));
            this.ttpNextMonth.SetToolTip(this.lblNextMonth, AppDictionary.getValue("Utility.TooltipNextMonth"));
            this.ttpDate.SetToolTip(this.dtpDate, AppDictionary.getValue("Utility.DateTooltip"));
            // With CancelButton set, pressing Escape acts like a click on btnClose and closes the
            // form.
            this.CancelButton = this.btnClose;
            this.pnlWeekDay.SuspendLayout();
            Font fWeek = new Font("Tahoma", (float)8.25, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // Corner header over the week-number column, 50 pixels wide, matching the width of the
            // WeekIdxCtl labels below it.
            Label lblWeek = new Label();
            lblWeek.Text = AppDictionary.getValue("day.VN.week");
            lblWeek.Font = fWeek;
            lblWeek.Size = new Size(50, 17);
            lblWeek.Location = new Point(0, 9);
            lblWeek.TextAlign = ContentAlignment.TopCenter;
            lblWeek.ForeColor = Color.Blue;
            pnlWeekDay.Controls.Add(lblWeek);

            Label[] lblDay = new Label[7];
            for (int i = 0; i < lblDay.Length; i++)
            {
               
                lblDay[i] = new Label();
                // With Sunday first, column i shows day key i+1; with Monday first, columns 0 to 5
                // show keys 2 to 7 and column 6 wraps to key 1. For example, column 6 gets
                // "day.VN.day1" in the Monday-first layout.
                if (MainApp.gblnFirstDayIsSun)
                    lblDay[i].Text = AppDictionary.getValue("day.VN.day" + (i+1));
                else
                {
                    if (i + 2 <= lblDay.Length)
                        lblDay[i].Text = AppDictionary.getValue("day.VN.day" + (i + 2));
                    else
                        lblDay[i].Text = AppDictionary.getValue("day.VN.day1");
                }
                lblDay[i].Font = fWeek;
                lblDay[i].Size = new Size(50, 17);
                // Columns are 50 pixels wide after the 50-pixel header, so column 6 starts at x =
                // 50 + 300 = 350.
                lblDay[i].Location = new Point(lblWeek.Width + 50 * i, 9);
                lblDay[i].TextAlign = ContentAlignment.TopCenter;
                // Only the Sunday column is red: column 0 when Sunday is first, column 6 when
                // Monday is first.
                if ((MainApp.gblnFirstDayIsSun && i == 0) || (!MainApp.gblnFirstDayIsSun && i == lblDay.Length -1))
                    lblDay[i].ForeColor = Color.Red;
                else
                    lblDay[i].ForeColor = Color.Black;
                pnlWeekDay.Controls.Add(lblDay[i]);
            }

            this.pnlWeekDay.ResumeLayout(false);

            Font mFontSolarText = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((((byte)(0)))));
            // Six rows of seven cells are always enough for a month: at most six leading days plus
            // 31 days make 37.
            DateCtl = new DateLabel[42];
            int padding = 28;
            int index = 0;
            WeekIdxCtl = new GlowLabel[6];
            // The first week label sits 10 pixels under the weekday header; pnlWeekDay is 33
            // pixels high, so its top is 43. Each later row is 28 pixels lower.
            WeekIdxCtl[index] = new GlowLabel(this) { 
				ForeColor = Color.White,
				Font = mFontSolarText,
				TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit,
				Location = new Point(0, pnlWeekDay.Height + 10),
				Size = new Size(50, 20),
				Alignment = ContentAlignment.TopCenter
			};
            int iPadding = 50;
            for (int i = 0; i < DateCtl.Length; i++)
            {
                // A new row starts at every multiple of seven past zero, so index reaches 5 at i =
                // 35 and all six WeekIdxCtl entries get created.
                if (i > 0 && i % 7 == 0)
                {
                    ++index;
                    WeekIdxCtl[index] = new GlowLabel(this)
                    {
                        ForeColor = Color.White,
                        Font = mFontSolarText,
                        TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit,
                        Location = new Point(0, WeekIdxCtl[0].Top + padding * index),
                        Size = new Size(50, 20),
                        Alignment = ContentAlignment.TopCenter
                    };
                }
                DateCtl[i] = new DateLabel();

                DateLabel dl = DateCtl[i];
                dl.Size = new Size(45, 25);
                dl.ForeColor = Color.White;
                dl.setSolarFont(mFontSolarText);
                dl.setTextRenderingHint(System.Drawing.Text.TextRenderingHint.ClearTypeGridFit);
                dl.Glowable = false;
                // Cell position from its column and row; for example, i = 9 is row 1, column 2,
                // giving x = 50 + 100 + 8 = 158 and y = 43 + 28 = 71. The last row lands at y =
                // 183, and with a 25-pixel height it ends inside the 219-pixel pnlDates.
                dl.Location = new Point(WeekIdxCtl[0].Width + iPadding * (i % 7) + 8, WeekIdxCtl[0].Top + padding * index);
            }
            // Starts in solar-to-lunar mode on today's month, with today as the anchor for the
            // arrows.
            radSolar2Lunar.Checked = true;
            this.dtpDate.Value = DateTime.Today;
            this.mdtCurDate = DateTime.Today;
            showDate(DateTime.Today);

            
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // In solar-to-lunar mode the picker value is the date to show.
            if (radSolar2Lunar.Checked)
            {
                mdtCurDate = this.dtpDate.Value;
                showDate(this.dtpDate.Value);
                
            }
            else
            {
                // In lunar-to-solar mode the picker's day, month and year are read as a lunar date
                // and converted; the DateTime constructor throws if the returned fields do not
                // form a valid solar date.
                LunarDLL.LunarDate ld = DesktopCalendar.util.DateUtil.getLunarDate();
                LunarDLL.FakeDate fd = ld.getSolarDate(this.dtpDate.Value);
                DateTime dt =  new DateTime((int)fd.fdYear, (int)fd.fdMonth, (int)fd.fdDay);
                mdtCurDate = dt;
                showDate(dt);
            }
            // The grid and the description are drawn only in Paint handlers, so their group box is
            // refreshed (Mono's Refresh repaints only the direct children) for new values to appear.
            bgTool.Refresh();
        }
        /// <summary>
        /// Fills every cell, week label and the month caption for the month containing dtDate, and
        /// the description text for dtDate itself. The panels are not repainted here; callers
        /// refresh them afterwards.
        /// </summary>
        private void showDate(DateTime dtDate)
        {
            // The caption template's %month% token is replaced with the month as MM/yyyy.
            lblMonth.Text = AppDictionary.getValue("Utility.LabelMonth").Replace("%month%",dtDate.ToString("MM/yyyy"));
            int iMonth = dtDate.Month;
            int iYear = dtDate.Year;
            // Every cell date is counted from the first of the month, whatever day of dtDate was
            // passed.
            DateTime dtWeek = new DateTime(iYear, iMonth, 1);

            // The description is built for the exact date, not the first of the month.
            showDateDetail(dtDate); 
            LunarDLL.LunarDate ld = DesktopCalendar.util.DateUtil.getLunarDate();
            string sMonth = dtDate.ToString("MM");
            CultureInfo ci = null;
            // These two cultures give the week numbering a Sunday-first or a Monday-first layout,
            // to match the weekday header built in FormUtility_Load.
            if (MainApp.gblnFirstDayIsSun)
                ci = new CultureInfo("en-US");
            else
                ci = new CultureInfo("fr-FR");
            System.Globalization.Calendar calendar = ci.Calendar;
            // Week numbering follows the culture: en-US uses FirstDay with Sunday, and fr-FR uses
            // FirstFourDayWeek with Monday. Each of the six row labels is the week of that row's
            // date, seven days on from the row above.
            int weekNumber = calendar.GetWeekOfYear(dtWeek,
                ci.DateTimeFormat.CalendarWeekRule,
                ci.DateTimeFormat.FirstDayOfWeek);
            // Row j gets the week of the first of the month plus 7*j days; the value for the next
            // row is computed at the end of each pass.
            for (int j = 0; j < this.WeekIdxCtl.Length; j++)
            {
                WeekIdxCtl[j].Text = Convert.ToString(weekNumber);
                WeekIdxCtl[j].ForeColor = Color.Blue;
                weekNumber = calendar.GetWeekOfYear(dtWeek.AddDays(7 * (j + 1)), ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
            }
            // Column of the first of the month: DayOfWeek counts Sunday as 0, so with Monday first
            // it is moved back one, and Sunday wraps to 6. For example, a month starting on
            // Wednesday (3) begins in column 3 with Sunday first and in column 2 with Monday
            // first.
            int iFirstDayIdx = (int)dtWeek.DayOfWeek;
            if (!MainApp.gblnFirstDayIsSun)
            {
                iFirstDayIdx --;
                if (iFirstDayIdx < 0)
                    iFirstDayIdx = 6;
            }
            Color cBlack = Color.Black;
            Color cRed = Color.Red;
            Color cDacmau = Color.LightGray;
            Color cXanhnhat = Color.Blue;
            Color cXanhdam = Color.Blue;
            // Fills from the first of the month to the last cell; the 60 bound is never reached
            // because the loop breaks at 42, so the cells after the month end hold the start of
            // the next month.
            for (int i = iFirstDayIdx; i < 60; i++)
            {
                if (i >= this.DateCtl.Length)
                    break;
                // Cell i holds the date i - iFirstDayIdx days after the first of the month.
                DateTime dt = dtWeek.AddDays(i - iFirstDayIdx);
                string sDay = dt.ToString("dd");
                string sMoth = dt.ToString("MM");

                LunarDLL.FakeDate fd = ld.getLunarDate(dt);
                DateCtl[i].setSolarDateText(sDay);
                DateCtl[i].SolarMonth = dt.Month;
                DateCtl[i].SolarYear = dt.Year;
                // The lunar text shows day/month on the first day of a lunar month and on the cell
                // of the solar first; other cells show only the lunar day.
                if (fd.fdDay != 1)
                {
                    if (i == iFirstDayIdx)
                        DateCtl[i].setLunarDateText(string.Concat(fd.fdDay, "/", fd.fdMonth)); 
                    else
                        DateCtl[i].setLunarDateText(Convert.ToString(fd.fdDay)); 
                }
                else
                {
                    DateCtl[i].setLunarDateText(string.Concat(fd.fdDay, "/", fd.fdMonth));
                    
                }
                // Both strings are two-digit months, so this tests whether the cell belongs to the
                // shown month; cells of the next month fall to the gray branch.
                if (sMoth.EndsWith(sMonth))
                {
                    // Today takes precedence over the Sunday color; red is chosen by the actual
                    // day of the week, not by the column.
                    if (!dt.Equals(DateTime.Today))
                    {
                        if (dt.DayOfWeek != DayOfWeek.Sunday)
                        {
                            DateCtl[i].setSolarColor(cBlack);
                            DateCtl[i].setLunarColor(cXanhnhat);
                        }
                        else
                        {
                            DateCtl[i].setSolarColor(cRed);
                            DateCtl[i].setLunarColor(cRed); 
                        }
                    }
                    else
                    {
                        // cXanhnhat and cXanhdam both hold Color.Blue, so today differs from other
                        // weekdays only in its solar digits.
                        DateCtl[i].setSolarColor(cXanhdam);
                        DateCtl[i].setLunarColor(cXanhdam);
                    }
                    // Equality compares the full DateTime, time of day included. If no cell
                    // matches, miDate keeps the index it had before.
                    if (dt.Equals(dtDate))
                    {
                        miDate = i;
                    }
                }
                else
                {
                    DateCtl[i].setSolarColor(cDacmau);
                    DateCtl[i].setLunarColor(cDacmau);
                }
                
            }

            // Fills the leading cells backward with the end of the previous month, all in gray;
            // with a month starting in column 0 this loop does not run.
            for (int i = iFirstDayIdx - 1; i >= 0; i--)
            {
                DateTime dt = dtWeek.AddDays(i - iFirstDayIdx);
                string sDay = dt.ToString("dd");

                LunarDLL.FakeDate fd = ld.getLunarDate(dt);
                DateCtl[i].setSolarColor(cDacmau);
                DateCtl[i].setLunarColor(cDacmau);
                DateCtl[i].setSolarDateText(sDay);
                DateCtl[i].SolarMonth = dt.Month;
                DateCtl[i].SolarYear = dt.Year; 
                if (fd.fdDay != 1)
                    DateCtl[i].setLunarDateText(Convert.ToString(fd.fdDay));
                else
                    DateCtl[i].setLunarDateText(string.Concat(fd.fdDay , "/" , fd.fdMonth));
                DateCtl[i].setSolarColor(cDacmau) ;
            }
        }
        /// <summary>
        /// Builds the description text for one solar date and the matching historical event,
        /// storing them in the three description labels; pnlDateDesc must be repainted for them to
        /// show.
        /// </summary>
        private void showDateDetail(DateTime dtDate)
        { 
            int iDay = dtDate.Day;
            int iMonth = dtDate.Month;
            int iYear = dtDate.Year;

            LunarDLL.LunarDate ld = DesktopCalendar.util.DateUtil.getLunarDate();
            LunarDLL.FontConverter fc = new FontConverterClass();
            // GetAllLunarInfo takes the day, month and year separately along with
            // MainApp.TIME_ZONE and returns the lunar date, the day, month and year names, the
            // solar term and the lunar month length used below.
            LunarDLL.AllLunarInfo li = ld.GetAllLunarInfo(iDay, iMonth, iYear, MainApp.TIME_ZONE);
            // The template comes from the dictionary and its %...% tokens are replaced one by one;
            // tokens that a language branch does not handle stay in the text.
            string sInfo = AppDictionary.getValue("Utility.DateDesc");
            sInfo = sInfo.Replace("%solardate%", string.Concat(iDay, "/", iMonth, "/", iYear));
            sInfo = sInfo.Replace("%lunardate%", string.Concat(li.fdLunarDate.fdDay, "/", li.fdLunarDate.fdMonth, "/", li.fdLunarDate.fdYear));
            string sLang = AppUtil.getIniValue("Language", "application");
            // Full day names are keyed 1 to 7 with Sunday as 1, since DayOfWeek counts Sunday as
            // 0.
            sInfo = sInfo.Replace("%DayOfWeek%", AppDictionary.getValue("day.VN.dayfull" + (((int)dtDate.DayOfWeek)+1)));
            DesktopCalendar.util.LunarDate ldate = new DesktopCalendar.util.LunarDate();
            // The language setting is read from the application ini file; only "vi" and "cn" get
            // the lunar names, hours and terms, other values leave those tokens as they are.
            if (sLang.Equals("vi"))
            {
                // The library returns these names in VNI encoding, and each is turned into Unicode
                // before it goes into the text.
                sInfo = sInfo.Replace("%lunarday%", fc.VNI2UNI(ref li.sDayCanChi));
                sInfo = sInfo.Replace("%lunarmonth%", fc.VNI2UNI(ref li.sMonthCanChi));
                sInfo = sInfo.Replace("%lunaryear%", fc.VNI2UNI(ref li.sYearCanChi));
                if (DesktopCalendar.util.LunarDate.isHoangdao((int)li.fdLunarDate.fdMonth, fc.VNI2UNI(ref li.sDayCanChi)))
                    sInfo = sInfo.Replace("%king_date%", "\nNgày Hoàng Đạo (Tốt)");
                else
                    sInfo = sInfo.Replace("%king_date%", "\nNgày Hắc Đạo");
                // The lunar hour name is derived from the Julian day number of the solar date.
                int jdate = DesktopCalendar.util.VietCalendar.jdFromDate(iDay, iMonth, iYear);
                sInfo = sInfo.Replace("%lunarhour%", DesktopCalendar.util.LunarDate.getHour0CANCHI(jdate));
                sInfo = sInfo.Replace("%tiet%", fc.VNI2UNI(ref li.sTietKhi));
                DateTime dt = dtDate;
                string gioHoangDao = ld.getGioHoangDao(ref dt);
                // The last two characters of the library's hour list are removed before it is
                // converted and inserted.
                gioHoangDao = gioHoangDao.Substring(0, gioHoangDao.Length - 2);


                sInfo = sInfo.Replace("%kinghour%", fc.VNI2UNI(ref gioHoangDao));
                // A 30-day lunar month is marked Đ and any other length T.
                if (li.dMonthLenght == 30)
                    sInfo = sInfo.Replace("%month_full%", "Đ");
                else
                    sInfo = sInfo.Replace("%month_full%", "T");
                sInfo = sInfo.Replace("%menh_ngay%", ldate.GetLunarDateMeaning(fc.VNI2UNI(ref li.sDayCanChi)));
                string[] gxh = ldate.getGioXuatHanh((int)li.fdLunarDate.fdDay, (int)li.fdLunarDate.fdMonth);
                string sGxh = "";
                // The starting hours are joined with ", " after each one, and the trailing
                // separator is cut off afterwards.
                for (int i = 0; i < gxh.Length; i++)
                    sGxh = string.Concat(sGxh, gxh[i], ", ");
                sGxh = sGxh.Substring(0, sGxh.Length - 2);
                sInfo = sInfo.Replace("%starting_hour%", sGxh);
            }
            else
                if (sLang.Equals("cn"))
                {
                    // The cn branch takes day, month and year names from getCanChiHan, indexed 0,
                    // 1 and 2, instead of the VNI strings.
                    string[] cChi = ldate.getCanChiHan((int)li.fdLunarDate.fdDay, (int)li.fdLunarDate.fdMonth, (int)li.fdLunarDate.fdYear);
                    sInfo = sInfo.Replace("%lunarday%", cChi[0]);
                    sInfo = sInfo.Replace("%lunarmonth%", cChi[1]);
                    sInfo = sInfo.Replace("%lunaryear%", cChi[2]); 
                    int jdate = DesktopCalendar.util.VietCalendar.jdFromDate(iDay, iMonth, iYear);
                    sInfo = sInfo.Replace("%lunarhour%", DesktopCalendar.util.LunarDate.getHour0CANCHIHan(jdate));
                    sInfo = sInfo.Replace("%tiet%", ldate.getTietKhiHan(li.sTietKhi));
                    DateTime dt = dtDate;
                    string gioHoangDao = ld.getGioHoangDao(ref dt);
                    gioHoangDao = gioHoangDao.Substring(0, gioHoangDao.Length - 2);
                    gioHoangDao = fc.VNI2UNI(ref gioHoangDao);
                    // Each name in CHI is replaced by the entry at the same index in CHI_HAN, so
                    // the two arrays are expected to line up.
                    for (int i = 0; i < DesktopCalendar.util.LunarDate.CHI.Length; i++)
                        gioHoangDao = gioHoangDao.Replace(DesktopCalendar.util.LunarDate.CHI[i], DesktopCalendar.util.LunarDate.CHI_HAN[i]);
                    sInfo = sInfo.Replace("%kinghour%", gioHoangDao);
                }
            // The template holds a literal backslash-n for line breaks, and it becomes
            // Environment.NewLine here.
            sInfo = sInfo.Replace("\\n", Environment.NewLine);
            this.lblDateDesc.Text = sInfo;
            LunarDLL.FakeDate lDate = ld.getLunarDate(dtDate);


            // The historical event is looked up from both the solar date and its lunar date in the
            // shared event list; a null result or an empty Event clears both the title and the
            // event text.
            EventHis eh = AppUtil.GetEventHis(dtDate, lDate, MainApp.gHisEventList);
            if (eh != null && eh.Event != "")
            {
                this.lblHisEvent.Text = eh.Event;
                this.lblHisTitle.Text = AppDictionary.getValue("Utility.HisEvent");
            }
            else
            {
                this.lblHisEvent.Text = "";
                this.lblHisTitle.Text = "";
            }


        }
        private string getLunarEclipse(DateTime date)
        {
            int first_in_day = date.Day;
            int first_in_month = date.Month + 1;
            int first_in_year = date.Year;
            int times = 2;
            int first_hour = 0;
            int first_minute = 0;
            for (int i = 1; i<times; i++ )
            {
                first_hour = first_hour + 7;
                first_minute = first_minute + 43;

                first_in_day = 10 + first_in_day;

                if(first_in_day > 31 && (first_in_month==1 || first_in_month==3 || first_in_month==5 || first_in_month==7 || first_in_month==8 || first_in_month==10))
                {
                    first_in_day = first_in_day - 31;
                    first_in_month = first_in_month + 1;
                }
                else if(first_in_day > 30 && (first_in_month==4 || first_in_month==6 || first_in_month==9 || first_in_month == 11))
                {
                    first_in_day = first_in_day - 30;
                    first_in_month = first_in_month + 1;
                }

                if(first_in_year%4==0 && first_in_month>2 || first_in_year%4==1)
                {
                    first_in_day = first_in_day + 1;
                }

                first_in_year = first_in_year + 18;

                if(first_in_year%4==0 && first_in_month<=2)
                {
                    first_in_day = first_in_day + 1;
                }

                if(first_in_year%4==0 && first_in_day > 29 && first_in_month == 2)
                {
                    first_in_day = first_in_day - 29;
                    first_in_month = first_in_month++;
                }
                else if(first_in_year%4!=0 && first_in_day >= 28 && first_in_month == 2)
                {
                    first_in_day = first_in_day - 28;
                    first_in_month++;
                }

                if(first_in_day > 31 && first_in_month == 12)
                {
                    first_in_day = first_in_day - 31;
                    first_in_month = 1;
                    first_in_year++;
                }

                if(first_minute > 60)
                {
                    first_minute = first_minute - 60;
                    first_hour ++;
                }

                if(first_hour > 24)
                {
                    first_hour = first_hour - 24;
                    first_in_day++;
                }
            }
            return "";
        }


        /// <summary>
        /// Draws the week labels and all 42 cells on pnlDates; the cell at miDate goes through
        /// drawSelectedDate instead of a plain paint and becomes mdlLastDate.
        /// </summary>
        private void pnlDates_Paint(object sender, PaintEventArgs e)
        {
            Graphics mOldG = e.Graphics;
             
            int i;
            for (i = 0; i < WeekIdxCtl.Length; i++)
            {
                WeekIdxCtl[i].OnPaint(mOldG);
            }
            {
                {
                    int ctl;
                    for (ctl = 0; ctl < DateCtl.Length; ctl++)
                    {
                        DateLabel dl = DateCtl[ctl];
                        if (ctl == miDate)
                        {
                            drawSelectedDate(mOldG, dl);
                            mdlLastDate = dl;
                        }
                        else
                            dl.OnPaint(mOldG);
                    }
                }
            }
        }
        /// <summary>
        /// Paints the previous selection white over a rectangle that covers its frame, repaints
        /// that cell plain, then clears the new cell and frames it. For a 45x25 cell at (158, 71)
        /// the frame is drawn at (158, 66) with size 52x30, and the later erase area (156, 64,
        /// 56x33) covers it.
        /// </summary>
        private void drawSelectedDate(Graphics g, DateLabel date)
        {
            // These quality settings stay on the Graphics passed in, so later drawing in the same
            // paint uses them too.
            g.InterpolationMode =
             System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            g.PixelOffsetMode =
                System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.SmoothingMode =
                System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            if (mdlLastDate != null)
            {
                g.FillRectangle(Brushes.White, new Rectangle(mdlLastDate.getLeft() - 2, 
                    mdlLastDate.getTop() - 7, mdlLastDate.getWidth() + 11, mdlLastDate.getHeight() + 8));
                mdlLastDate.OnPaint(g);
            }

            g.FillRectangle(Brushes.White, new Rectangle(date.getLeft()-1,
                     date.getTop() -1, date.getWidth() + 9, date.getHeight() + 4));
            DrawRoundRect(g, Pens.Red, date.getLeft(), date.getTop() - 5,
                    date.getWidth() + 7, date.getHeight() + 5, 5);
            date.OnPaint(g);
        }
        /// <summary>
        /// Traces a rounded rectangle clockwise from the top-left, with corner arcs of diameter 2 *
        /// radius, and strokes it with the given pen. The path is disposed after drawing; the pen
        /// is not.
        /// </summary>
        public static void DrawRoundRect(Graphics g, Pen p, float X, float Y, float width, float height, float radius)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(X + radius, Y, X + width - (radius * 2), Y);
            gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
            gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
            gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            g.DrawPath(p, gp);
            gp.Dispose();
        }

        private void lblNextMonth_Click(object sender, EventArgs e)
        {
            // AddMonths clamps the day to the length of the new month, so 31 January moves to the
            // last day of February and later steps keep that smaller day.
            mdtCurDate = mdtCurDate.AddMonths(1);
            showDate(mdtCurDate);
            bgTool.Refresh();
        }

        private void lblPreMonth_Click(object sender, EventArgs e)
        {
            mdtCurDate = mdtCurDate.AddMonths(-1);
            showDate(mdtCurDate);
            bgTool.Refresh();
        }

        /// <summary>
        /// Draws the three description labels with the panel's Graphics; their texts are set by
        /// showDateDetail.
        /// </summary>
        private void pnlDateDesc_Paint(object sender, PaintEventArgs e)
        {
            this.lblDateDesc.OnPaint(e.Graphics);
            this.lblHisTitle.OnPaint(e.Graphics);
            this.lblHisEvent.OnPaint(e.Graphics);
        }

        private void pnlDates_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                int x = e.X;
                int y = e.Y;
                foreach (DateLabel dl in DateCtl)
                {
                    // Hit test on the cell rectangle: the left and top edges count, the right edge
                    // does not, and the bottom edge does.
                    if ((x >= dl.getLeft() && x < dl.getLeft()+ dl.getWidth()) &&
                        (y >= dl.getTop() && y <= dl.getTop() + dl.getHeight()))

                    {
                        // The date is rebuilt from the cell's stored year and month and its
                        // two-digit day text, so a gray cell from a neighbouring month gives that
                        // month's date while the grid stays on the current month.
                        this.mdtCurDate = new DateTime(dl.SolarYear, dl.SolarMonth, (int)Convert.ToInt16(dl.getSolarDateText()));

                        // This frame is drawn straight onto the panel; miDate keeps the cell so
                        // that the next repaint of pnlDates frames it again.
                        Graphics g = pnlDates.CreateGraphics();
                        this.drawSelectedDate(g, dl);
                        g.Dispose();
                        // Updated after drawing, since drawSelectedDate uses the previous value to
                        // remove the old frame.
                        this.mdlLastDate = dl;
                        this.miDate = Array.IndexOf(DateCtl, dl);

                        // Only the description changes on a click; the grid is not rebuilt.
                        this.showDateDetail(this.mdtCurDate);
                        pnlDateDesc.Refresh();
                        return;
                    }
                }
            }
            catch (Exception x) {
                // Any exception during the click is shown in a message box instead of escaping the
                // event handler.
                MessageBox.Show(this, x.Message, "CalendarDC®", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormUtility_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The flag is cleared on every close, whether by btnClose, by Escape through
            // CancelButton or by the window frame.
            MainApp.gblnUtility = false;
        }
    }
}
