/*
 * Draws a month calendar as a six-week grid of 42 date cells, each showing a solar day and a lunar
 * day. On load, initControl builds and places the cells, and then showDate fills them for today's
 * month. Cells from the first of the month onward get that month and the days after it, and cells
 * before it get the previous month's last days. Colors mark Sundays, today and days outside the
 * month. showDate also records in miDate the cell that holds the shown date, and the Paint handler
 * draws every cell itself, framing that one cell in a white box with a red rounded border.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DesktopCalendar.panel
{
    public partial class PanelCalDesign : UserControl
    {
        string mstrCurDate = "";
        float fFontSize = 13.5f;
        string mstrFontName = "Tahoma";
        DayLabel[] DayInWeekCtl;
        /// <summary>
        /// The 42 cells are indexed row by row. initControl does not add them to Controls, so they
        /// appear only because the Paint handler draws them.
        /// </summary>
        DateLabel[] DateCtl;

        int miCurTooltipDate = -1;
        DateTime mdtDisplayDate = DateTime.Now;
        GlowLabel lblMonth = null;
        GlowLabel lblYear = null;
        GlowLabel lblIdiom = null;
        FormTooltip tooltipDate = null;
        bool mblnLoaded = false;
        System.Collections.ArrayList arlSpecialIcon;

        public PanelCalDesign()
        {
            InitializeComponent();
        }

        private void PanelCalDesign_Load(object sender, EventArgs e)
        {
            // initControl must run first, because showDate writes into the DateCtl cells that it
            // creates.
            initControl();
            showDate(DateTime.Today);
        }

        private void initControl()
        {
            Font f = new Font("Tahoma", 12, FontStyle.Regular, GraphicsUnit.Pixel, 0);

            // Six rows of 7 cover any month: with at most 6 leading cells and 31 days, the last
            // day lands by cell 36.
            DateCtl = new DateLabel[42];
            int h = 28;
            int irow = 0;
            for (int i = 0; i < DateCtl.Length; i++)
            {
                // A new row starts every 7 cells, and cells sit 50 px apart in a row. Cell 15 is
                // in row 2, column 1, at (10 + 50 * 1, 10 + 28 * 2) = (60, 66).
                if (i > 0 && i % 7 == 0)
                {
                    irow++;
                }

                DateCtl[i] = new DateLabel();
                DateLabel date = DateCtl[i];
                date.Size = new System.Drawing.Size(45, 25);
                date.ForeColor = Color.White;
                date.setSolarFont(f);
                date.setTextRenderingHint(TextRenderingHint.ClearTypeGridFit);
                date.Glowable = false;
                date.Location = new Point(10 + 50 * (i % 7), 10 + h * irow);
            }
        }

        private void showDate(DateTime dtDate)
        {
            if (lblMonth != null)
            {
                // The dictionary text is a template whose %month% becomes the two-digit month and
                // four-digit year.
                lblMonth.Text = AppDictionary.getValue("Utility.LabelMonth").Replace("%month%", dtDate.ToString("MM/yyyy"));
            }

            int iMonth = dtDate.Month;
            int iYear = dtDate.Year;
            DateTime firstDateOfMonth = new DateTime(iYear, iMonth, 1);
            LunarDLL.LunarDate ld = util.DateUtil.getLunarDate();

            String strSearchMonth = dtDate.ToString("MM");

            System.Globalization.CultureInfo culture = null;
            if (MainApp.gblnFirstDayIsSun)
            {
                culture = new System.Globalization.CultureInfo("en-US");
            }
            else
            {
                culture = new System.Globalization.CultureInfo("fr-FR");
            }
            System.Globalization.Calendar calendar = culture.Calendar;
            int WeekNum = calendar.GetWeekOfYear(firstDateOfMonth, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);

            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so this is the column of day 1. When
            // weeks start on Monday, each day moves one column left and Sunday wraps to 6. A month
            // starting on Friday (5) uses column 5 with Sunday first and column 4 with Monday
            // first.
            int iSelDayOfWeek = (int)firstDateOfMonth.DayOfWeek;
            if (!MainApp.gblnFirstDayIsSun)
            {
                iSelDayOfWeek--;
                if (iSelDayOfWeek < 0)
                {
                    iSelDayOfWeek = 6;
                }
            }


            Color colorTitle = Color.Black;
            Color colorSunday = Color.Red;
            Color colorGray = Color.LightGray;
            Color colorLunarTitle = Color.Blue;
            Color colorSel = Color.Blue;
            // Fills from day 1 to the last cell, and the break at DateCtl.Length stops the loop
            // before 60. With day 1 in column 4, cell 41 is 37 days later, falls in the next month
            // and is gray.
            for (int i = iSelDayOfWeek; i < 60; i++)
            {
                if (i >= DateCtl.Length)
                {
                    break;
                }
                DateTime datNext = firstDateOfMonth.AddDays(i - iSelDayOfWeek);
                string str = datNext.ToString("dd");
                string strMonth = datNext.ToString("MM");

                DateTime datLunar = datNext;
                LunarDLL.FakeDate fake = ld.getLunarDate(ref datLunar);
                DateCtl[i].setSolarDateText(str);

                DateCtl[i].SolarMonth = datNext.Month;
                DateCtl[i].SolarYear = datNext.Year;

                // Lunar text is only the day, except on lunar day 1 and in the day-1 cell, which
                // add the lunar month as day/month.
                if (fake.fdDay != 1)
                {
                    if (i == iSelDayOfWeek)
                    {
                        DateCtl[i].setLunarDateText(fake.fdDay + "/" + fake.fdMonth);
                    }
                    else
                    {
                        DateCtl[i].setLunarDateText(Convert.ToString(fake.fdDay));
                    }
                }
                else
                {
                    DateCtl[i].setLunarDateText(fake.fdDay + "/" + fake.fdMonth);
                }

                // Both strings are two-digit months, so this holds only for cells in the shown
                // month, since 42 cells never reach that month in another year.
                if (strMonth.EndsWith(strSearchMonth))
                {
                    // datNext is at midnight like DateTime.Today, so Equals compares the calendar
                    // day. The today color takes precedence over the Sunday color.
                    if (!datNext.Equals(DateTime.Today))
                    {
                        if (datNext.DayOfWeek != DayOfWeek.Sunday)
                        {
                            DateCtl[i].setSolarColor(colorTitle);
                            DateCtl[i].setLunarColor(colorLunarTitle);
                        }
                        else
                        {
                            DateCtl[i].setSolarColor(colorSunday);
                            DateCtl[i].setLunarColor(colorSunday);
                        }
                    }
                    else
                    {
                        DateCtl[i].setSolarColor(colorSel);
                        DateCtl[i].setLunarColor(colorSel);
                    }
                    // datNext is always at midnight, so only a dtDate with no time of day matches.
                    // Otherwise miDate keeps its earlier value.
                    if (datNext.Equals(dtDate))
                    {
                        miDate = i;
                    }
                }
                else
                {
                    DateCtl[i].setSolarColor(colorGray);
                    DateCtl[i].setLunarColor(colorGray);
                }
            }

            // Walks back from the cell before day 1 to cell 0, giving each cell a previous-month
            // day in gray. When day 1 is in column 0, nothing runs. Here the lunar month shows
            // only on lunar day 1.
            for (int i = iSelDayOfWeek - 1; i >= 0; i--)
            {
                DateTime datNext = firstDateOfMonth.AddDays(i - iSelDayOfWeek);
                string str = datNext.ToString("dd");

                DateTime datLunar = datNext;
                LunarDLL.FakeDate fake = ld.getLunarDate(ref datLunar);

                DateCtl[i].setSolarColor(colorGray);
                DateCtl[i].setLunarColor(colorGray);
                DateCtl[i].setSolarDateText(str);

                DateCtl[i].SolarMonth = datNext.Month;
                DateCtl[i].SolarYear = datNext.Year;

                if (fake.fdDay != 1)
                {
                    DateCtl[i].setLunarDateText(Convert.ToString(fake.fdDay));
                }
                else
                {
                    DateCtl[i].setLunarDateText(fake.fdDay + "/" + fake.fdMonth);
                }
                DateCtl[i].setSolarColor(colorGray);
            }
        }

        /// <summary>
        /// Replaces faceBitmap with the blank resource scaled to the panel's current size and
        /// returns a Graphics that draws on it. The caller owns that Graphics.
        /// </summary>
        private Graphics initGraphics()
        {
            faceBitmap = Properties.Resources.blank;
            faceBitmap = new Bitmap(faceBitmap, this.Width, this.Height);
            Graphics g = Graphics.FromImage(faceBitmap);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            return g;
        }

        public Bitmap faceBitmap;

        /// <summary>
        /// This is the index in DateCtl of the cell that Paint draws as selected. It stays 0 until
        /// showDate finds the shown date.
        /// </summary>
        private int miDate = 0;
        private void PanelCalDesign_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            for (int i = 0; i < DateCtl.Length; i++)
            {
                DateLabel date = DateCtl[i];
                if (i == miDate)
                {
                    this.drawSelectedDate(g, date);
                }
                else
                {
                    date.OnPaint(g);
                }
            }
        }

        /// <summary>
        /// Draws the white fill first, then the red rounded outline, and then the cell text on top
        /// so neither covers it. For a cell at 60, 66 sized 45 by 25, the fill is 54 by 29 at 59,
        /// 65 and the outline is 52 by 30 at 60, 61 with radius 5.
        /// </summary>
        private void drawSelectedDate(Graphics g, DateLabel date)
        {
            SolidBrush brush = new SolidBrush(Color.White);

            Rectangle rcDate = new Rectangle(date.getLeft(), date.getTop() - 5, date.getWidth() + 7, date.getHeight() + 5);

            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.FillRectangle(brush, new Rectangle(date.getLeft() - 1, date.getTop() - 1, date.getWidth() + 9, date.getHeight() + 4));
            FormUtility.DrawRoundRect(g, Pens.Red, date.getLeft(), date.getTop() - 5, date.getWidth() + 7, date.getHeight() + 5, (float)5);
            date.OnPaint(g);
            brush.Dispose();
        }
    }
}
