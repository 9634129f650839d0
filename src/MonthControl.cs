using System;
using System.Drawing;
using System.Windows.Forms;
using DesktopCalendar.util;

namespace DesktopCalendar
{
    /// <summary>
    /// One month of the year view (FormYearCal lays out twelve): the month title, the week-day
    /// header and six rows of seven days. Days of the months around are grey, and are left out
    /// when they fall in another year unless ShowOtherYear. Sundays are red, today is framed, and
    /// with MainApp.gblnDisplayLunar each cell also shows the lunar day.
    /// </summary>
    public class MonthControl : UserControl
    {
        private DateTime mdtMonth;
        private bool mblnAllowSelectedDate = true;
        private bool mblnShowOtherYear = false;
        // The 42 cells, row by row; cell 0 is the first column of the first row.
        internal DateTime[] mdtCells = new DateTime[42];

        public MonthControl()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
            this.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.Size = new Size(320, 183);
            showDate(DateTime.Today);
        }

        public bool AllowSelectedDate
        {
            get { return mblnAllowSelectedDate; }
            set { mblnAllowSelectedDate = value; Invalidate(); }
        }

        public bool ShowOtherYear
        {
            get { return mblnShowOtherYear; }
            set { mblnShowOtherYear = value; Invalidate(); }
        }

        /// <summary>
        /// Shows the month of dtDate. Day 1 goes in the first row under its week-day: columns
        /// start on Sunday when MainApp.gblnFirstDayIsSun, on Monday otherwise.
        /// </summary>
        public void showDate(DateTime dtDate)
        {
            mdtMonth = new DateTime(dtDate.Year, dtDate.Month, 1);
            int iFirstDayIdx = (int)mdtMonth.DayOfWeek;
            if (!MainApp.gblnFirstDayIsSun)
            {
                iFirstDayIdx = (iFirstDayIdx + 6) % 7;
            }
            for (int i = 0; i < mdtCells.Length; i++)
            {
                mdtCells[i] = mdtMonth.AddDays(i - iFirstDayIdx);
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            float fTitle = 24, fHeader = 20;
            float fCellWidth = ClientSize.Width / 7f;
            float fCellHeight = (ClientSize.Height - fTitle - fHeader) / 6f;
            StringFormat sfCenter = new StringFormat();
            sfCenter.Alignment = StringAlignment.Center;
            sfCenter.LineAlignment = StringAlignment.Center;

            using (Font fntBold = new Font(Font, FontStyle.Bold))
            using (Font fntLunar = new Font(Font.FontFamily, Font.Size * 0.7f, FontStyle.Regular, Font.Unit))
            {
                // Title and week-day header
                g.FillRectangle(Brushes.SteelBlue, 0, 0, ClientSize.Width, fTitle);
                g.DrawString(AppDictionary.getValue("lblMonth.EN.full_month" + mdtMonth.Month) + " - " + mdtMonth.Year,
                    fntBold, Brushes.White, new RectangleF(0, 0, ClientSize.Width, fTitle), sfCenter);
                for (int i = 0; i < 7; i++)
                {
                    // Key day1 is Sunday; a Monday-first header moves Sunday to the last column.
                    int iDay = MainApp.gblnFirstDayIsSun ? i + 1 : (i + 1) % 7 + 1;
                    g.DrawString(AppDictionary.getValue("day.VN.day" + iDay), fntBold, iDay == 1 ? Brushes.Red : Brushes.Black,
                        new RectangleF(i * fCellWidth, fTitle, fCellWidth, fHeader), sfCenter);
                }
                g.DrawLine(Pens.LightGray, 0, fTitle + fHeader - 1, ClientSize.Width, fTitle + fHeader - 1);

                LunarDLL.LunarDate ld = MainApp.gblnDisplayLunar ? DateUtil.getLunarDate() : null;
                for (int i = 0; i < mdtCells.Length; i++)
                {
                    DateTime dt = mdtCells[i];
                    bool blnInMonth = dt.Month == mdtMonth.Month;
                    if (!blnInMonth && dt.Year != mdtMonth.Year && !mblnShowOtherYear) continue;

                    RectangleF rect = new RectangleF((i % 7) * fCellWidth, fTitle + fHeader + (i / 7) * fCellHeight, fCellWidth, fCellHeight);
                    if (dt == DateTime.Today)
                    {
                        g.DrawRectangle(Pens.OrangeRed, rect.X + 1, rect.Y + 1, rect.Width - 3, rect.Height - 3);
                    }
                    Brush brush = !blnInMonth ? Brushes.LightGray : (dt.DayOfWeek == DayOfWeek.Sunday ? Brushes.Red : Brushes.Black);
                    if (ld == null)
                    {
                        g.DrawString(dt.Day.ToString(), Font, brush, rect, sfCenter);
                    }
                    else
                    {
                        LunarDLL.FakeDate fd = ld.getLunarDate(dt);
                        string strLunar = fd.fdDay == 1 ? fd.fdDay + "/" + fd.fdMonth : fd.fdDay.ToString();
                        g.DrawString(dt.Day.ToString(), Font, brush, new RectangleF(rect.X, rect.Y, rect.Width * 0.6f, rect.Height), sfCenter);
                        g.DrawString(strLunar, fntLunar, blnInMonth ? Brushes.Gray : Brushes.LightGray,
                            new RectangleF(rect.X + rect.Width * 0.5f, rect.Y + rect.Height * 0.35f, rect.Width * 0.5f, rect.Height * 0.65f), sfCenter);
                    }
                }
            }
            sfCenter.Dispose();
        }
    }
}
