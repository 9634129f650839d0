/*
 * Checks two layout results: GlowLabel.getNeededHeight must grow by one line height plus the line
 * spacing for each wrapped line, and MonthControl.showDate must fill mdtCells so that the first of
 * the month falls in the column of its weekday.
 */
using System;
using System.Drawing;
using Xunit;

namespace DesktopCalendar.Tests
{
    public class GlowLabelTests
    {
        [Fact]
        public void NeededHeightGrowsWithTheWrappedLines()
        {
            // Set up like an event line of FormScreenEvent: 15 px high, 1 px after each line.
            GlowLabel lbl = new GlowLabel(null);
            lbl.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            lbl.Size = new Size(100, 15);
            lbl.SpaceAfterLine = 1;
            lbl.Text = "Meeting";
            // "Meeting" at 12 px fits the 100 px width, so this is the height needed for a single
            // line.
            float fOneLine = lbl.getNeededHeight();

            lbl.Text = "Meeting with the whole team about the plans for the next year";
            int iLines;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The wrapped lines are counted with the same StringUtil.getLines helper at the
                // label's width, measured on a 1×1 bitmap's Graphics because no control is on
                // screen.
                iLines = StringUtil.getLines(lbl.Text, g, lbl.Font, lbl.Width).Length;
            }
            Assert.True(iLines > 1);
            // The expected height is one line height per line plus SpaceAfterLine (1) between
            // lines. If one line needs h, three lines need 3h + 2. The two values are compared to
            // one decimal place.
            Assert.Equal(iLines * fOneLine + (iLines - 1), lbl.getNeededHeight(), 1);
        }

        [Theory]
        [InlineData(true, 2026, 1, 4)]   // 1 January 2026 is a Thursday: 5th column from Sunday
        [InlineData(false, 2026, 1, 3)]  // 4th column from Monday
        [InlineData(false, 2026, 2, 6)]  // 1 February 2026 is a Sunday: last column from Monday
        public void ShowDatePutsTheFirstOfTheMonthUnderItsWeekDay(bool blnFirstDayIsSun, int iYear, int iMonth, int iColumn)
        {
            // gblnFirstDayIsSun is a global static read by MonthControl, so it is saved here and
            // restored in finally for the tests that follow.
            bool blnOld = MainApp.gblnFirstDayIsSun;
            MainApp.gblnFirstDayIsSun = blnFirstDayIsSun;
            try
            {
                MonthControl ctl = new MonthControl();
                ctl.showDate(new DateTime(iYear, iMonth, 1));
                Assert.Equal(new DateTime(iYear, iMonth, 1), ctl.mdtCells[iColumn]);
                // Cell 0 is iColumn days before the first. With a Monday start and column 3, cell
                // 0 is three days earlier.
                Assert.Equal(new DateTime(iYear, iMonth, 1).AddDays(-iColumn), ctl.mdtCells[0]);
            }
            finally
            {
                MainApp.gblnFirstDayIsSun = blnOld;
            }
        }
    }
}
