/*
 * Draws a borderless month calendar of 42 date cells, with solar and lunar day numbers,
 * week-of-year numbers, weekday headers, a month title and a text area for today's event or a
 * quotation. The constructor creates and positions every label once. initCalendar fills the labels
 * for the month of a given date, records star positions for festival days in arlSpecialIcon, and
 * ends with drawForm, which paints everything onto one bitmap and pushes it with SetBitmap. A
 * background thread started on Load calls initCalendar through Invoke whenever the day changes.
 * Arrow clicks, the mouse wheel and middle clicks change mdtDisplayDate and rebuild the grid,
 * while mouse movement shows the arrows and festival tooltips.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DesktopCalendar;
using DesktopCalendar.bean;
using DesktopCalendar.db;
using DesktopCalendar.util;
using LunarDLL;
using DesktopCalendar.Properties;

namespace WindowMain
{
	public class FormMain : PerPixelAlphaForm
	{
		const int ZIP_HEIGHT = 220;
		/// <summary>
		/// initCalendar sets the height to NORMAL_HEIGHT + 60 = 280 when the event/quotation area
		/// shows, and to 235 when it is hidden.
		/// </summary>
		const int NORMAL_HEIGHT = 220;
		/// <summary>
		/// The "dd/MM/yyyy" string of the day timeRun last built. It starts empty, so the first
		/// poll always builds the grid.
		/// </summary>
		private string mstrCurDate = "";
		private float fFontSize = 13.5f;
		private string mstrFontName = "Tahoma";

		#region Calendar var
		/// <summary>
		/// DayInWeekCtl holds the seven weekday headers. DateCtl holds 42 cells, where cell i sits
		/// in row i / 7 and column i % 7. WeekIdxCtl holds one week-number label per row.
		/// </summary>
		DayLabel[] DayInWeekCtl;
		DateLabel[] DateCtl;
		GlowLabel[] WeekIdxCtl;
		GlowLabel lblMonth;
		GlowLabel lblIdiom;

		FormTooltip tooltipDate;
		/// <summary>
		/// Index into DateCtl of the cell whose tooltip is open, or -1 for none, so hovering over
		/// the same star does not reopen it.
		/// </summary>
		int miCurTooltipDate = -1;

		Font mfntDateFont;


		/// <summary>
		/// Until setLoaded(true) is called, OnMove does not save the window position.
		/// </summary>
		private bool mblnLoaded = false;
		private IContainer components;
		private Panel pnlDay;
		private DayLabel WeekCtl;
		private Panel pnlDates;
		private Panel pnlWeek;
		private Label lblPrevious;
		private Label lblNext;

		/// <summary>
		/// Month being viewed; navigation offsets it and initCalendar overwrites it with the date
		/// it is given.
		/// </summary>
		private DateTime mdtDisplayDate = DateTime.Now;
		/// <summary>
		/// Rebuilt on each initCalendar call; read by drawForm to paint stars and by
		/// viewDateTooltip for hit testing.
		/// </summary>
		private ArrayList arlSpecialIcon;
		#endregion

		public FormMain()
		{
			InitializeComponent();
			
			// Must exist before updateDayOfWeekHeader, which loops over its Length.
			DayInWeekCtl = new DayLabel[7];
			int iMarginY = 0;

			// Horizontal pitch between columns; 67 holds the vertical pitch between rows.
			int iDayMarginX = 41;
			#region Day
			updateDayOfWeekHeader();
			#endregion
			// end day in week label

			#region solar
			DateCtl = new DateLabel[42];
			iMarginY = 25;	
			int iWeek =0;
			WeekIdxCtl = new GlowLabel[6];
			// Row 0's week label is made here, and each later row's label is made when the loop
			// below crosses a multiple of 7.
			WeekIdxCtl[iWeek] = new GlowLabel(this);		
			WeekIdxCtl[iWeek].ForeColor = Color.White;
			WeekIdxCtl[iWeek].Font = new Font(mstrFontName, fFontSize, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			WeekIdxCtl[iWeek].Location = new Point(0, pnlWeek.Top);
		
			WeekIdxCtl[iWeek].Size = new Size(40,20);
			WeekIdxCtl[iWeek].Alignment = ContentAlignment.TopCenter;			
			WeekIdxCtl[iWeek].TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			mfntDateFont = new Font("Arial", 14.5f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			// Example for i = 15: iWeek was raised at i = 7 and i = 14, so the row is 2 and the
			// column is 1. That gives x = 40 + 41*1 - 8 = 73 and y = 63 - 7 + 25*2 = 106.
			for(int i = 0; i < DateCtl.Length; i++)
			{
				if(i>0 && i%7 == 0)
				{
					iWeek ++;
					WeekIdxCtl[iWeek] = new GlowLabel(this);
					WeekIdxCtl[iWeek].ForeColor = Color.White;
					// Later rows share row 0's Font object.
					WeekIdxCtl[iWeek].Font = WeekIdxCtl[0].Font;
					WeekIdxCtl[iWeek].Location = new Point(0, pnlWeek.Top + iMarginY * iWeek);
					WeekIdxCtl[iWeek].Size = new Size(40,20);
					WeekIdxCtl[iWeek].Alignment = ContentAlignment.TopCenter;			
					WeekIdxCtl[iWeek].TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;	
				}
				DateCtl[i] = new DateLabel();
				DateLabel date = DateCtl[i];
				date.setSolarFont(mfntDateFont);
				date.Size = new Size(45,25);
				date.ForeColor = Color.White;
				date.Glowable = false;
				date.setTextRenderingHint(System.Drawing.Text.TextRenderingHint.AntiAliasGridFit);
				date.Location = new Point(pnlDates.Left + iDayMarginX*(i%7)-8, pnlDates.Top - 7 + iMarginY*iWeek );
			}	
			#endregion

			// initControl must run before updateFont, which assigns fonts to lblMonth and
			// lblIdiom.
			initControl();

			updateFont();
 		}

		/// <summary>
		/// The thread is a background thread, so it does not keep the process alive. Its first pass
		/// builds the calendar.
		/// </summary>
		private void FormMain_Load(object sender, EventArgs e)
		{
			MouseMove +=	OnMouseMove;
			MouseLeave +=	OnMouseLeave;
			Thread thrdTime = new Thread(new ThreadStart(this.timeRun));
			thrdTime.IsBackground = true;
			thrdTime.Start();
		}

		/// <summary>
		/// If Display/UseDefaultFont is empty or "1", the built-in fonts stay. Otherwise each
		/// stored font string is parsed with FontConverter and applied where the result is not
		/// null. Any exception ends the method, and fonts already applied stay in place.
		/// </summary>
		public void updateFont()
		{
			try
			{
				ApParamDao dao = new ApParamDao();
				string strIsUtilizeDefaultFont = dao.getParam("Display","UseDefaultFont");
				
				if (strIsUtilizeDefaultFont.Equals("") || strIsUtilizeDefaultFont.Equals("1")) {
					return;
				}
				//Initializes a new instance of the FontConverter class.
				System.Drawing.FontConverter fontconvert = new System.Drawing.FontConverter();
				mfntDateFont = (Font) fontconvert.ConvertFromInvariantString(dao.getParam("Cal_Month","NormalDayFont"));
				Font fntLunarDate = (Font) fontconvert.ConvertFromInvariantString(dao.getParam("Cal_Month","LunarDayFont"));
				for(int i = 0; i < DateCtl.Length; i++)
				{
					if (mfntDateFont != null) 
						DateCtl[i].setSolarFont(mfntDateFont);
					if (fntLunarDate != null) 
						DateCtl[i].setLunarFont(fntLunarDate);
				}
				
				// fntWeek is reused for each of the later title, week-number and idiom fonts.
				Font fntWeek = (Font) fontconvert.ConvertFromInvariantString(dao.getParam("Cal_Month","TitleDayFont"));
				if (fntWeek != null)
					foreach (DayLabel cl in DayInWeekCtl)
						cl.setFont(fntWeek);
				
				fntWeek = (Font) fontconvert.ConvertFromInvariantString(dao.getParam("Cal_Month","TitleMonthFont"));
				if (fntWeek != null)
					lblMonth.Font = fntWeek;
				
				fntWeek = (Font) fontconvert.ConvertFromInvariantString(dao.getParam("Cal_Month","Week"));
				if (fntWeek != null)
					foreach (GlowLabel hi in WeekIdxCtl)
						hi.Font = fntWeek;
				
				fntWeek = (Font) fontconvert.ConvertFromInvariantString(dao.getParam("Cal_Month","Idiom"));
				if (fntWeek != null)
					lblIdiom.Font= fntWeek;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Creates the seven headers on the first call, then on every call positions them and sets
		/// their text. With Sunday first, column i uses dictionary key day(i+1). Otherwise column i
		/// uses day(i+2), and the last column wraps to day1. For example, column 5 gets day7
		/// because 7 &lt;= 7, and column 6 gets day1 because 8 &gt; 7.
		/// </summary>
		public void updateDayOfWeekHeader()
		{
			int iDayMarginX = 41;
			Font fntWeek = new Font("Tahoma", 11.5f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			for (int i = 0; i < DayInWeekCtl.Length; i++)
			{
				if (DayInWeekCtl[i] == null) 
				{
					DayInWeekCtl[i] = new DayLabel();					
					DayInWeekCtl[i].setFont(fntWeek);
				}
				DayInWeekCtl[i].BackColor = Color.Transparent;
				// pnlDay.Left is -13, so column 0 lands at x = 29 and each later column is 41
				// pixels further right.
				DayInWeekCtl[i].Location = new Point(pnlDay.Left + 42 + iDayMarginX * i, pnlDay.Top + 7);
				DayInWeekCtl[i].Margin = new Padding(5);
				DayInWeekCtl[i].ForeColor = Color.White;
				if (MainApp.gblnFirstDayIsSun)
				{
					DayInWeekCtl[i].setDayVNText(AppDictionary.getValue("day.VN.day" + (i + 1)));
					DayInWeekCtl[i].setDayENText("");
				} else 
				{
					if (i+2 <= DayInWeekCtl.Length)
					{
						DayInWeekCtl[i].setDayVNText(AppDictionary.getValue("day.VN.day" + (i + 2)));
						DayInWeekCtl[i].setDayENText("");
					} else 
					{
						DayInWeekCtl[i].setDayVNText(AppDictionary.getValue("day.VN.day1"));
						DayInWeekCtl[i].setDayENText("");
					}
				}

				DayInWeekCtl[i].Size = new Size(38,39);
				pnlDay.Controls.Add(this.DayInWeekCtl[i]);
			}
		}

		/// <summary>
		/// The month title is centred across the form width minus 18 pixels on each side, so it
		/// depends on this.Width at construction time.
		/// </summary>
		private void initControl()
		{
			lblMonth = new GlowLabel(this);
			lblMonth.Glowable = false;
			lblMonth.Alignment = ContentAlignment.TopCenter;
			lblMonth.ForeColor = Color.White;
			lblMonth.Location = new Point(18, 7);
			lblMonth.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			lblMonth.Size =new Size(this.Width - 2 * lblMonth.Left, 23);
			lblMonth.Font = new Font("Tahoma", 15, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			lblMonth.Text = "Month";

			#region lblIdiom
			lblIdiom  = new GlowLabel(this);
			lblIdiom.Glowable = false;
			lblIdiom.Font = new Font("Tahoma",11, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			// Sits at y = 205 with a height of 60, which is the strip added when the form grows to
			// 280.
			lblIdiom.Location = new Point(5,205);
			lblIdiom.Size = new Size(315, 60);
			lblIdiom.Text ="Danh ngôn cuộc sống";
			lblIdiom.Alignment = ContentAlignment.TopCenter;
			lblIdiom.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			#endregion


		}

		private void initControlText()
		{
			WeekCtl.setDayVNText("");
			WeekCtl.setDayENText("");
		}

		/// <summary>
		/// Shows the month of dtNow. It sets the idiom area and the form height, fills the title
		/// and week numbers, then fills the cells from day 1 to cell 41 and the leading cells
		/// backwards. It then colours the headers and redraws. Cells are reused, so each field that
		/// varies is reset or set again here.
		/// </summary>
		public void initCalendar(DateTime dtNow)
		{
			mdtDisplayDate = dtNow;
			initControlText();
			EventHis eventHis = null;
			arlSpecialIcon = new ArrayList();
			LunarDLL.LunarDate lunarDate = DateUtil.getLunarDate();

			FakeDate fakeDate = lunarDate.getLunarDate(ref dtNow);
			#region show idiom
			// The text area is hidden and the form shrinks when the shown date is not today, when
			// neither events nor quotations are enabled, or when frmCalDay is visible. Owner, if
			// any, is kept at the same height.
			if ((DateTime.Today != dtNow) || (!MainApp.gblnShowQuotation && !MainApp.gblnShowEvent) || (Program.frmCalDay != null && Program.frmCalDay.Visible))
			{
				lblIdiom.Text = "";
				this.Height = 220 + 15;
				if (Owner != null) Owner.Height = this.Height;
			} else
			{
				fakeDate = lunarDate.getLunarDate(ref dtNow);
				lblIdiom.Text = "";

				#region get event on sys
				string tmpIdiom = "";
	
				if (MainApp.gblnShowEvent && dtNow == DateTime.Today) 
				{
					lblIdiom.ForeColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color","Cal_Month.Idiom"));
					eventHis = AppUtil.GetEventHis(dtNow, fakeDate, MainApp.gHisEventList);
					
					if (eventHis != null)
					{
						tmpIdiom = eventHis.Event;
					}
				}
				#endregion

				lblIdiom.Text = tmpIdiom;
				// This Graphics is used only to measure wrapped lines at the label's width and
				// font, and it is disposed after the quotation is chosen.
				Graphics g = this.CreateGraphics();
				// The event text and the quotation together are kept to at most 4 wrapped lines.
				// An event of 4 or more lines gets no quotation.
				string[] lines = StringUtil.getLines(tmpIdiom, g, lblIdiom.Font, lblIdiom.Width);
				if (lines.Length < 4 && MainApp.gblnShowQuotation)
				{
					if (tmpIdiom.Length > 0) lblIdiom.Text += Environment.NewLine;
					string strGetIdiom = AppUtil.getIdiom();
					string[] linesIdiom = StringUtil.getLines(strGetIdiom, g, lblIdiom.Font, lblIdiom.Width);
					// Keeps drawing random quotations until one fits in the lines the event
					// leaves; after 100 draws with none fitting, no quotation is shown.
					int intDraws = 1;
					while (linesIdiom.Length + lines.Length > 4 && intDraws++ < 100)
					{
						strGetIdiom = AppUtil.getIdiom();
						linesIdiom = StringUtil.getLines(strGetIdiom, g, lblIdiom.Font, lblIdiom.Width);
					}
					if (linesIdiom.Length + lines.Length <= 4) lblIdiom.Text += strGetIdiom;
				}
				g.Dispose();
				if (eventHis != null)
				{
					// An event colour equal to Red by ARGB is kept. Any other event colour, or no
					// event, uses the configured idiom colour.
					Color clrEvent = eventHis.Color;
					if (clrEvent.ToArgb() == Color.Red.ToArgb()) lblIdiom.ForeColor = Color.Red;
					else lblIdiom.ForeColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color","Cal_Month.Idiom"));
				}
				else lblIdiom.ForeColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color","Cal_Month.Idiom"));
				
				// Height and Owner height are set only when they differ from 280.
				if ( this.Height != NORMAL_HEIGHT + 60)
				{
					this.Height = NORMAL_HEIGHT + 60;
					if (Owner != null) Owner.Height = this.Height;
				}
			}
			#endregion

			string mm = dtNow.ToString("MM");
			// For example, "03" parses to 3, which selects dictionary key lblMonth.EN.full_month3.
			int intMonth = int.Parse(mm);

			lblMonth.Text = AppDictionary.getValue("lblMonth.EN.full_month" + intMonth) + " - " + dtNow.ToString("yyyy");
			lblMonth.ForeColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "TitleMonthColor"));


			Color OtherMonthColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color","OtherMonthColor"));
			Color LunarDayColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color","LunearDayColor"));
			Color TodayColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color","CurDayColor"));
				
			DateTime dtDateOfMonth = new DateTime(dtNow.Year, dtNow.Month, 1);
			CultureInfo cultureInfo = null;
			// The culture decides the week-number rule. en-US counts weeks from Sunday with the
			// first-day rule, and fr-FR counts from Monday with the first-four-day rule.
			if (MainApp.gblnFirstDayIsSun)
			{
				cultureInfo = new CultureInfo  ("en-US");
			} else
			{
				cultureInfo = new CultureInfo  ("fr-FR");
			}
			
			System.Globalization.Calendar calendarWeek = cultureInfo.Calendar;
			int iCurWeek = calendarWeek.GetWeekOfYear(dtDateOfMonth, cultureInfo.DateTimeFormat.CalendarWeekRule, cultureInfo.DateTimeFormat.FirstDayOfWeek);

			Color acolorWeek = AppUtil.stringToColor2(AppUtil.getIniValue("Color","Cal_Month.Week"));
			// Each row's number is the week of that row's date, seven days on from the row above.
			for (int i = 0; i < WeekIdxCtl.Length; i++)
			{
				WeekIdxCtl[i].Text = Convert.ToString(iCurWeek);
				WeekIdxCtl[i].ForeColor = acolorWeek;
				iCurWeek = calendarWeek.GetWeekOfYear(dtDateOfMonth.AddDays(7 * (i + 1)), cultureInfo.DateTimeFormat.CalendarWeekRule, cultureInfo.DateTimeFormat.FirstDayOfWeek);
			}

			// Column of day 1. With Sunday first it is the DayOfWeek value, where Sunday is 0.
			// With Monday first it is one less, and Sunday wraps to 6. For example, a month
			// starting on Wednesday gets column 3 with Sunday first and column 2 with Monday
			// first.
			int iMonArrLen = (int)dtDateOfMonth.DayOfWeek;
			if (!MainApp.gblnFirstDayIsSun)
			{
				iMonArrLen = iMonArrLen - 1;
				if (iMonArrLen < 0) iMonArrLen = 6;
			}
			acolorWeek = AppUtil.stringToColor2(AppUtil.getIniValue("Color","NormalDayColor"));
			Color sunColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color","SunDayColor"));
			// Cell i shows day 1 plus (i - iMonArrLen) days, so cells after the month's end show
			// the next month. The break stops the loop at 42 cells.
			for ( int i = iMonArrLen; i < 60; i++)
			{
				if (i >= DateCtl.Length) break;
				DateTime dtTarget  = dtDateOfMonth.AddDays(i-iMonArrLen);
				fakeDate = lunarDate.getLunarDate(ref dtTarget);

				eventHis = AppUtil.GetEventHis(dtTarget, fakeDate, MainApp.gHisEventList);
				// Cleared first because cells keep the values from the previous month.
				DateCtl[i].SpecialDay = false;
				DateCtl[i].DayDesc = "";
				
				if (eventHis != null && eventHis.Festival)
				{
					// The star goes 24 pixels right of the cell's top-left corner. The cell index
					// is kept so the tooltip can find the description.
					arlSpecialIcon.Add(new SpecialIconLocation(DateCtl[i].getTop(), DateCtl[i].getLeft() + 24, i));
					DateCtl[i].SpecialDay = true;
					DateCtl[i].DayDesc = eventHis.Event;
				} else if (eventHis != null && !eventHis.Festival && !eventHis.Event.Equals(""))
				{
					DateCtl[i].DayDesc = eventHis.Event;
				}

				fakeDate = lunarDate.getLunarDate(ref dtTarget);
				string strDay = dtTarget.ToString ("dd");			
				string strMon = dtTarget.ToString("MM");
				DateCtl[i].setSolarDateText(strDay);
				// Lunar text is shown as "day/month" on the first cell of the month and on lunar
				// day 1, and as the day alone elsewhere. For example, "15/7" is followed by "16".
				if (MainApp.gblnDisplayLunar)
				{ 
					if (fakeDate.fdDay != 1)
					{
						if (i == iMonArrLen) 
						{
							DateCtl[i].setLunarDateText(fakeDate.fdDay + "/" + fakeDate.fdMonth);
						}
						else
						{
							DateCtl[i].setLunarDateText( Convert.ToString(fakeDate.fdDay));
						}
					} else
					{
						DateCtl[i].setLunarDateText(fakeDate.fdDay + "/" + fakeDate.fdMonth);
					}
				} else
				{
					DateCtl[i].setLunarDateText("");
				}
				
				// Both strings are two-digit months, so this matches only cells in the shown
				// month. Next-month cells get OtherMonthColor.
				if (strMon.EndsWith(mm)) 
				{
					// Today's solar number gets TodayColor and Sundays get sunColor. Lunar day 1
					// takes sunColor as its lunar colour.
					if (dtTarget != DateTime.Today) 
					{
						if (dtTarget.DayOfWeek != DayOfWeek.Sunday)
						{
							DateCtl[i].setSolarColor(acolorWeek);
							if (fakeDate.fdDay != 1)
							{
								DateCtl[i].setLunarColor(LunarDayColor);
							} else
							{
								DateCtl[i].setLunarColor(sunColor);
							}
						} else 
						{
							DateCtl[i].setSolarColor(sunColor);
							DateCtl[i].setLunarColor(sunColor);
						}
					} else {
						DateCtl[i].setSolarColor(TodayColor);
						if (fakeDate.fdDay != 1)
						{
							DateCtl[i].setLunarColor(LunarDayColor);
						} else
						{
							DateCtl[i].setLunarColor(sunColor);
						}
					}
				} else
				{
					DateCtl[i].setSolarColor(OtherMonthColor);
					DateCtl[i].setLunarColor(OtherMonthColor);
				}
			}
			// Fills the cells before day 1 with the previous month, walking backwards. For
			// example, with iMonArrLen = 3, cell 2 is day 1 minus one day and cell 0 is day 1
			// minus three days.
			for (int i = iMonArrLen -1; i >= 0; i--)
			{
				DateTime dtTarget = dtDateOfMonth.AddDays(i-iMonArrLen);
				FakeDate tmpfakeDate = lunarDate.getLunarDate(ref dtTarget);
				eventHis = AppUtil.GetEventHis(dtTarget, tmpfakeDate, MainApp.gHisEventList);
				if (eventHis != null && eventHis.Festival)
				{
					arlSpecialIcon.Add(new SpecialIconLocation(DateCtl[i].Top, DateCtl[i].Left + 24, i));
					DateCtl[i].SpecialDay = true;
					DateCtl[i].DayDesc = eventHis.Event;
				}
				string strDay = dtTarget.ToString ("dd");
				tmpfakeDate = lunarDate.getLunarDate(ref dtTarget);

				DateCtl[i].setSolarColor(OtherMonthColor);
				DateCtl[i].setLunarColor(OtherMonthColor);
				DateCtl[i].setSolarDateText(strDay);
				if (MainApp.gblnDisplayLunar)
				{
					if (tmpfakeDate.fdDay != 1)
					{
						DateCtl[i].setLunarDateText(Convert.ToString(tmpfakeDate.fdDay));
					} else
					{
						DateCtl[i].setLunarDateText(tmpfakeDate.fdDay + "/" + tmpfakeDate.fdMonth);
					}
				} else
				{
					DateCtl[i].setLunarDateText("");
				}
				DateCtl[i].setSolarColor(OtherMonthColor);
			}

			acolorWeek = AppUtil.stringToColor2(AppUtil.getIniValue("Color","TitleDayColor"));
			// The Sunday header is column 0 when Sunday is first and column 6 otherwise, which
			// matches the header order set by updateDayOfWeekHeader.
			if (MainApp.gblnFirstDayIsSun)
			{
				DayInWeekCtl[0].setColor(sunColor);
				for (int i = 1; i < DayInWeekCtl.Length; i++)
				{
					DayInWeekCtl[i].setColor(acolorWeek);
				}
			} else
			{
				DayInWeekCtl[6].setColor(sunColor);
				for (int i = 0; i < DayInWeekCtl.Length -1; i++)
				{
					DayInWeekCtl[i].setColor(acolorWeek);
				}
			}
			drawForm();
		}

		/// <summary>
		/// Polls once a second and rebuilds only when the day string changes. mstrCurDate starts
		/// empty, so the first pass always builds the grid. The loop ends when the form is closed. Every rebuild
		/// resets mdtDisplayDate to today, even if the user had browsed to another month.
		/// </summary>
		private void timeRun()
		{
			while (!this.IsDisposed) 
			{
				DateTime curTime = DateTime.Today;
				if (mstrCurDate == curTime.ToString("dd/MM/yyyy"))
				{
					Thread.Sleep(1000);
					continue;
				}
				mstrCurDate = curTime.ToString("dd/MM/yyyy");
				// Invoke runs initCalendar on the UI thread and waits for it to finish before the
				// next check.
				this.Invoke((MethodInvoker)delegate	{ initCalendar(curTime);});
			}
		}

		#region draw form
		private bool mblnMouseEnter = false;
		/// <summary>
		/// The navigation arrows are painted only while the mouse is over the form.
		/// </summary>
		private void drawChangeDateArrow(Graphics g)
		{
			if (mblnMouseEnter)
			{
				Bitmap bmpLeft = DesktopCalendar.Properties.Resources.left_arrow;
				Bitmap bmpRight = DesktopCalendar.Properties.Resources.right_arrow;
				g.DrawImage(bmpLeft, lblPrevious.Left, lblPrevious.Top);
				g.DrawImage(bmpRight, lblNext.Left, lblNext.Top);
			}
		}

		/// <summary>
		/// Painting order sets the layering, so stars come last and sit on top of the date text.
		/// The alpha given to SetBitmap is Opacity scaled to a byte: 1.0 gives 255 and 0.5 gives
		/// 127.
		/// </summary>
		public void drawForm()
		{
			Graphics g = initGraphics();

			drawHeader(g);
			drawChangeDateArrow(g);
			lblMonth.OnPaint(g);
			lblIdiom.OnPaint(g);
			foreach (DayLabel w in DayInWeekCtl) w.OnPaint(g);
			foreach (GlowLabel wi in WeekIdxCtl) wi.OnPaint(g);
			foreach (DateLabel d in DateCtl)
			{
				d.OnPaint(g);	
			}
			if (arlSpecialIcon != null && arlSpecialIcon.Count > 0)
			{
				Bitmap bmpIcon = DesktopCalendar.Properties.Resources.star;
				// The star resource is scaled to 8x8 on every redraw.
				bmpIcon = new Bitmap(bmpIcon, 8, 8);
				for (int i = 0; i < arlSpecialIcon.Count; i++)
				{
					SpecialIconLocation iconLocation = (SpecialIconLocation)arlSpecialIcon[i];
					g.DrawImage(bmpIcon, iconLocation.Left, iconLocation.Top);
				}
			}
			
			this.SetBitmap(faceBitmap, (byte)(255 * Opacity));
		}
		#endregion

		#region public getter and setter

		public void setLoaded(bool value)
		{
			mblnLoaded = value;
		}

		public bool isLoaded()
		{
			return mblnLoaded;
		}
		
		#endregion

		#region ultility
		// Mouse handler
		public void processMouseEnter(MouseEventArgs e) 
		{
			viewDateTooltip(e);
			if (mblnMouseEnter) return;
			mblnMouseEnter = true;
			drawForm();
		}

		/// <summary>
		/// A positive Delta moves forward 12 months, and any other value moves back 12 months.
		/// </summary>
		private void FormMain_MouseWheel(object sender, MouseEventArgs e)
		{
			if (e.Delta > 0) 
			{
				mdtDisplayDate = mdtDisplayDate.AddMonths(12);
				initCalendar(mdtDisplayDate);
			} else
			{
				mdtDisplayDate = mdtDisplayDate.AddMonths(-12);
				initCalendar(mdtDisplayDate);
			}
		}

		/// <summary>
		/// A hit is x strictly between cell left + 10 and left + 40 and y strictly between top and
		/// top + 18, on a cell whose description is longer than one character. When no star is hit
		/// the index resets to -1, so the same tooltip can open again later.
		/// </summary>
		private void viewDateTooltip(MouseEventArgs e)
		{
			if (arlSpecialIcon == null) return;
			int x = e.X;
			int y = e.Y;
			for (int i = 0; i < arlSpecialIcon.Count; i++)
			{
				SpecialIconLocation iconLocation = (SpecialIconLocation)arlSpecialIcon[i];
				DateLabel date = DateCtl[iconLocation.DateIndex];
				if (date.getLeft() + 10 < x && x < date.getLeft() + 40 &&
					date.getTop() < y && y < date.getTop() + 18 &&
					date.DayDesc.Length > 1)
				{
					if (miCurTooltipDate == iconLocation.DateIndex) return;
					miCurTooltipDate = iconLocation.DateIndex;
					
					// An open tooltip is closed and replaced, so only one is shown at a time.
					if (tooltipDate != null && tooltipDate.Visible) 
					{
						tooltipDate.Close();
						tooltipDate = null;
					}

					if (tooltipDate == null) 
					{
						tooltipDate = new FormTooltip();
					}
					MethodInvoker del = delegate
						{	
							Graphics g = Graphics.FromImage(this.faceBitmap);
							string tmpFullText = date.DayDesc;
							SizeF textSized = g.MeasureString(tmpFullText, this.tooltipDate.Font);
							this.tooltipDate.Height = (int) textSized.Height;
							// The tooltip is centred on x = cell left + 15 in screen coordinates
							// and placed 20 pixels below the cell's top, with a width of the
							// measured text plus 5.
							this.tooltipDate.showTooltip(tmpFullText, 
								new Point((int)(Left + date.Left + 15 - textSized.Width / 2), Top + date.Top + 20), 
								(int)textSized.Width + 5,
								1500, ContentAlignment.TopCenter);
						};
								 
					this.Invoke(del);
					
					return;
				}
			}
			miCurTooltipDate = -1;

		}

		public void processMouseLeave(System.EventArgs e) 
		{
			mblnMouseEnter = false;
			drawForm();
		}	
		/// <summary>
		/// Returns true only when the click landed on one of the two arrow areas.
		/// </summary>
		public override bool onMouseClick(MouseEventArgs e)
		{
			return processMouseClick(e);
		}
		public bool processMouseClick(MouseEventArgs e) 
		{
			// The bounds are strict. The previous arrow at (7, 12) with size 6x10 accepts x from 8
			// to 12 and y from 13 to 21.
			if (e.X > lblPrevious.Left && e.Y > lblPrevious.Top &&
				e.X < lblPrevious.Left + lblPrevious.Width && e.Y < lblPrevious.Top + lblPrevious.Height)
			{
				lblPrevious_Click(null, null);
				return true;
			}
			if (e.X > lblNext.Left && e.Y > lblNext.Top &&
				e.X < lblNext.Left + lblNext.Width && e.Y < lblNext.Top + lblNext.Height)
			{
				lblNext_Click(null, null);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Each move after loading writes Main.Left and Main.Top to the ini file.
		/// </summary>
		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
			if (!mblnLoaded) return;
			AppUtil.setIniValue("Location","Main.Left", Convert.ToString(this.Left));
			AppUtil.setIniValue("Location","Main.Top", Convert.ToString(this.Top));
		}

		/// <summary>
		/// AddMonths clamps the day to the target month's length, so 31 March goes to 28 or 29
		/// February.
		/// </summary>
		public void lblPrevious_Click(object sender, EventArgs e)
		{
			mdtDisplayDate = mdtDisplayDate.AddMonths(-1);
			initCalendar(mdtDisplayDate);
		}

		public void lblNext_Click(object sender, EventArgs e)
		{
			mdtDisplayDate = mdtDisplayDate.AddMonths(1);
			initCalendar(mdtDisplayDate);
		}

		#endregion

		void OnMouseMove(object sender, MouseEventArgs e)
		{
			Control c = sender as Control;
			if (c != null) 
			{
				processMouseEnter(e);
			}
		}

		void OnMouseLeave(object sender, EventArgs e)
		{
			processMouseLeave(e);
		}

		/// <summary>
		/// A middle click returns to today; initCalendar also resets mdtDisplayDate.
		/// </summary>
		protected void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Middle) 
				initCalendar(DateTime.Today);
			
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Panel positions are the origins the constructor measures headers, week numbers and cells
		/// from.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.pnlDay = new System.Windows.Forms.Panel();
			this.WeekCtl = new DesktopCalendar.DayLabel();
			this.pnlDates = new System.Windows.Forms.Panel();
			this.pnlWeek = new System.Windows.Forms.Panel();
			this.lblPrevious = new System.Windows.Forms.Label();
			this.lblNext = new System.Windows.Forms.Label();
			this.pnlDay.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlDay
			// 
			this.pnlDay.Controls.Add(this.WeekCtl);
			this.pnlDay.Location = new System.Drawing.Point(-13, 32);
			this.pnlDay.Name = "pnlDay";
			this.pnlDay.Size = new System.Drawing.Size(323, 42);
			this.pnlDay.TabIndex = 5;
			// 
			// WeekCtl
			// 
			this.WeekCtl.BackColor = System.Drawing.Color.Transparent;
			this.WeekCtl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.WeekCtl.Location = new System.Drawing.Point(3, 2);
			this.WeekCtl.Margin = new System.Windows.Forms.Padding(5);
			this.WeekCtl.Name = "WeekCtl";
			this.WeekCtl.Size = new System.Drawing.Size(43, 37);
			this.WeekCtl.TabIndex = 12;
			// 
			// pnlDates
			// 
			this.pnlDates.Location = new System.Drawing.Point(40, 63);
			this.pnlDates.Name = "pnlDates";
			this.pnlDates.Size = new System.Drawing.Size(286, 149);
			this.pnlDates.TabIndex = 6;
			// 
			// pnlWeek
			// 
			this.pnlWeek.Location = new System.Drawing.Point(-1, 56);
			this.pnlWeek.Name = "pnlWeek";
			this.pnlWeek.Size = new System.Drawing.Size(35, 153);
			this.pnlWeek.TabIndex = 7;
			// 
			// lblPrevious
			// 
			this.lblPrevious.Location = new System.Drawing.Point(7, 12);
			this.lblPrevious.Size = new System.Drawing.Size(6, 10);
			
			this.lblNext.Location = new System.Drawing.Point(305, 12);
			this.lblNext.Size = new System.Drawing.Size(6, 10);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 23F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.BackColor = System.Drawing.SystemColors.Highlight;
			this.ClientSize = new System.Drawing.Size(324, 288);
			this.ControlBox = false;
			this.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "FormMain";
			this.ShowInTaskbar = false;
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseWheel);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.pnlDay.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// Holds the drawing point of a festival star and the DateCtl index it belongs to.
	/// </summary>
	public class SpecialIconLocation
	{
		//Constructor
		public SpecialIconLocation(int top, int left, int index)
		{
			this.Top = top;
			this.Left = left;
			this.DateIndex = index;
		}
		public int Top;
		public int Left;
		public int DateIndex;
	}
}
