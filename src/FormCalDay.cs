/*
 * Renders a desktop day page on a per-pixel-alpha window. It shows the solar day, weekday, month
 * and year, the lunar day with its cycle names, and an event or a quotation. Labels are never real
 * controls: each draw paints the border, the arrow images and every GlowLabel onto one bitmap,
 * which SetBitmap pushes to the window. On load, a background thread polls the clock and, on each
 * new day, marshals initCalendar onto the UI thread; initCalendar fills texts, colours and fonts,
 * then calls drawForm. Hovering reveals previous/next arrows whose rectangles, hit-tested in
 * processMouseClick, step the shown date one day.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DesktopCalendar.Properties;
using LunarDLL;
using System.Threading;
using System.ComponentModel;
using DesktopCalendar.db;
using DesktopCalendar.bean;
using DesktopCalendar.util;

namespace DesktopCalendar
{
	/// <summary>
	/// FormCalDay displayes a day calendar: DateTime, day in week, Lunary date and some kind of effects (sepecial days or a famous quotation)
	/// </summary>
	public class FormCalDay : WindowMain.PerPixelAlphaForm
	{
		/// <summary>
		/// Client width of the form, and the width of every full-width label.
		/// </summary>
		private const int SIZE_WIDTH = 260;
		private GlowLabel lblCurDay;
		private GlowLabel lblLunarDay;
		/// <summary>
		/// Neither label is added to Controls; they only hold the arrow rectangles and draw
		/// positions, and lblPrevious.Visible doubles as the shown/hidden flag for both arrows.
		/// </summary>
		private System.Windows.Forms.Label lblPrevious;
		private System.Windows.Forms.Label lblNext;
		
		/// <summary>
		/// OnMove writes the window position to the ini file only while this is true.
		/// </summary>
		private bool mblnLoaded = false;
		/// <summary>
		/// Last day string seen by the polling thread; it starts empty so the first poll always
		/// triggers a redraw.
		/// </summary>
		private string mstrCurDate = "";
		/// <summary>
		/// Date currently displayed; the arrow handlers step from it rather than from today.
		/// </summary>
		private DateTime mdtDisplayDate;
		private Thread thrdTime;
		
		private IContainer components;
		private GlowLabel lblMonth;
		private GlowLabel lblIdiom;
		private GlowLabel lblYear;
		private GlowLabel lblDay;
		private GlowLabel lblLunarMonth;
		private GlowLabel lblLunarHour;
		private GlowLabel lblLunarMonthDesc;
		private GlowLabel lblLunarDayDesc;
		private GlowLabel lblLunarYear;
	
		/// <summary>
		/// InitializeComponent creates the other labels first, and setCalColor must run after
		/// lblCurDay and lblLunarDay exist because it colours them.
		/// </summary>
		public FormCalDay()
		{
			InitializeComponent();
			
			lblPrevious = new System.Windows.Forms.Label();
			lblNext = new System.Windows.Forms.Label();
			
			lblPrevious.Location = new System.Drawing.Point(60, 75);
			lblPrevious.Size = new System.Drawing.Size(6, 10);
			lblPrevious.Visible = false;
			
			lblNext.Location = new System.Drawing.Point(198, 75);
			lblNext.Size = new System.Drawing.Size(6, 10);
			
			lblCurDay = new GlowLabel(this);
			lblCurDay.Text = "16";
			lblCurDay.Alignment = ContentAlignment.TopCenter;
			lblCurDay.Font = new Font("Segoe UI", 62F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			lblCurDay.Location = new System.Drawing.Point(2, 35);
			lblCurDay.Size = new System.Drawing.Size(SIZE_WIDTH, 46);
			lblCurDay.TextRenderingHint = TextRenderingHint.AntiAlias;
			
			lblLunarDay = new GlowLabel(this);
			lblLunarDay.Font = new Font("Segoe UI", 45F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			lblLunarDay.Location = new System.Drawing.Point(2, 172);
			lblLunarDay.Size = new System.Drawing.Size(127, 42);
			lblLunarDay.Text = "24";
			lblLunarDay.Alignment = ContentAlignment.TopCenter;
			lblLunarDay.TextRenderingHint = TextRenderingHint.AntiAlias;
			
			setCalColor();
		}
		
		/// <summary>
		/// The thread is marked background so it does not keep the process alive after the window
		/// closes.
		/// </summary>
		void FormCalDay_Load(object sender, EventArgs e)
		{		
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(OnMouseMove);
	        this.MouseLeave += new System.EventHandler(OnMouseLeave);
	        
			thrdTime = new Thread(new ThreadStart(timeRun));
			thrdTime.IsBackground = true;
			thrdTime.Start();
		}
		
		/// <summary>
		/// Returns without change when Display/UseDefaultFont is empty or "1". Otherwise each
		/// Cal_Day key is parsed as an invariant font string. MonthYear goes to lblYear, which
		/// shows both month and year. HourDayMonthYear is shared by the four lunar description
		/// labels.
		/// </summary>
		public void updateFont() {
			ApParamDao dao = new ApParamDao();
			
			string useDefaultFont = dao.getParam("Display", "UseDefaultFont");
			if (useDefaultFont.Equals("") || useDefaultFont.Equals("1"))
				return;
			
			System.Drawing.FontConverter fc = new System.Drawing.FontConverter();
			Font font = (Font)fc.ConvertFromInvariantString(dao.getParam("Cal_Day", "MonthYear"));
			if (font != null)
				this.lblYear.Font = font;
			
			font = (Font)fc.ConvertFromInvariantString(dao.getParam("Cal_Day", "SolarDay"));
			if (font != null)
				this.lblCurDay.Font = font;
			font = (Font)fc.ConvertFromInvariantString(dao.getParam("Cal_Day", "DayInWeek"));
			if (font != null)
				this.lblDay.Font = font;
			font = (Font)fc.ConvertFromInvariantString(dao.getParam("Cal_Day", "Idiom"));
			if (font != null)
				this.lblIdiom.Font = font;
			font = (Font)fc.ConvertFromInvariantString(dao.getParam("Cal_Day", "LunarDay"));
			if (font != null)
				this.lblLunarDay.Font = font;
			font = (Font)fc.ConvertFromInvariantString(dao.getParam("Cal_Day", "LunarMonth"));
			if (font != null)
				this.lblLunarMonth.Font = font;
			font = (Font)fc.ConvertFromInvariantString(dao.getParam("Cal_Day", "HourDayMonthYear"));
			if (font != null)
			{
				this.lblLunarHour.Font = font;
				this.lblLunarDayDesc.Font = font;
				this.lblLunarMonthDesc.Font = font;
				this.lblLunarYear.Font = font;
			}
		}
		
		/// <summary>
		/// The solar-day and lunar-day colours set here are later replaced by initCalendar, which
		/// picks festival, Sunday or new-moon colours.
		/// </summary>
		public void setCalColor()
		{
			lblMonth.ForeColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.Month"));
			lblYear.ForeColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.Year"));
			lblCurDay.ForeColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.SolarDay"));
			Color color = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.Idiom"));
			lblIdiom.ForeColor = color;
			color = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.DayDesc"));
			lblDay.ForeColor = color;
			color = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.LunarDay"));
			lblLunarDay.ForeColor = color;
			
			color = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.LunarMonth"));
			lblLunarMonth.ForeColor = color;
			color = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.HourDayMonthYear"));
			lblLunarHour.ForeColor = color;
			lblLunarDayDesc.ForeColor = color;
			lblLunarMonthDesc.ForeColor = color;
			lblLunarYear.ForeColor = color;
		}
		
		/// <summary>
		/// The thread's body.
		/// </summary>
		void timeRun()
		{
			DateTime now;
			MethodInvoker method = null;
			// Polls once a second and redraws only when the date string changes, which happens
			// once per day; ends when the form is closed.
			while (!this.IsDisposed)
			{
				now = DateTime.Now;
				if (mstrCurDate == now.ToString("dd/MM/yyyy"))
				{
					Thread.Sleep(1000);
					continue;
				}

				mstrCurDate = now.ToString("dd/MM/yyyy");
				// initCalendar resets the display date, so a day picked with the arrows is dropped at
				// the next day change.
				if (method == null)
				{
					method = delegate
						{
							initCalendar(DateTime.Now);
						};
				}

				// Invoke blocks until initCalendar has finished on the UI thread. The delegate is
				// built once and reused, and it reads DateTime.Now again when it runs.
				this.Invoke(method);
			}
		}
		
		/// <summary>
		/// The method draws form's components: date time in solar and lunar format, day in week, idiom.
		/// </summary>
		public void initCalendar(DateTime dtNow)
		{
			// Stored first so the arrow handlers step from whatever date was last shown.
			mdtDisplayDate = dtNow;
			EventHis eventHis = null;
			string idiom = "";
			
			LunarDLL.LunarDate lunarDate = DateUtil.getLunarDate();
			lblIdiom.ForeColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.Idiom"));
			lblIdiom.Text = "";
			if (MainApp.gblnShowEvent)
			{
				// getLunarDate takes its argument by ref, so a copy is passed to keep dtNow
				// unchanged.
				DateTime lunarSource = dtNow;
				LunarDLL.FakeDate fd = lunarDate.getLunarDate(ref lunarSource);
				// Looks up an event for the solar date and its lunar date in the global list; null
				// means no event, so idiom stays empty.
				eventHis = AppUtil.GetEventHis(dtNow, fd, MainApp.gHisEventList);
				if (eventHis != null)
					idiom = eventHis.Event;
			}
			
			bool blnFestival = false;//mean festival or not
			if (idiom.Length > 0)
			{
				lblIdiom.Text = idiom;
				Graphics g = this.CreateGraphics();
				// Splits the text into the lines it would wrap to at the label's width, measured
				// with this Graphics.
				string[] lines = StringUtil.getLines(idiom, g, lblIdiom.Font, lblIdiom.Width);
				// An event that fits in fewer than 3 lines gets a quotation added below it, and
				// quotations are redrawn until the two together fit in 5 lines; after 100 draws
				// with none fitting, no quotation is shown.
				if (lines.Length < 3)
				{
					// Example: a 2-line event with a 4-line quotation makes 6 lines and triggers a
					// redraw; a 3-line quotation makes 5 and is kept. If none fits, only the
					// trailing newline remains.
					lblIdiom.Text += Environment.NewLine;
					string str = AppUtil.getIdiom();
					string[] linesIdiom = StringUtil.getLines(str, g, lblIdiom.Font, lblIdiom.Width);
					int intDraws = 1;
					while(linesIdiom.Length + lines.Length > 5 && intDraws++ < 100)
					{
						str = AppUtil.getIdiom();
						linesIdiom = StringUtil.getLines(str, g, lblIdiom.Font, lblIdiom.Width);
					}
					
					if (linesIdiom.Length + lines.Length <= 5) lblIdiom.Text += str;
				}
				
				g.Dispose();
				//if this is a event
				if (eventHis != null && eventHis.Festival)
				{
					blnFestival = true;
					// blnFestival also makes the solar day use the SpecialDay colour further down.
					lblIdiom.ForeColor = Color.Red;
				}
			}
			else if (MainApp.gblnShowQuotation)
			{
				string str = AppUtil.getIdiom();
				
				Graphics g = this.CreateGraphics();
				string[] lines = StringUtil.getLines(str, g, lblIdiom.Font, lblIdiom.Width);
				// A quotation shown on its own is redrawn until it fits in 4 lines; after 100
				// draws with none fitting, no quotation is shown.
				int intDraws = 1;
				while(lines.Length > 4 && intDraws++ < 100)
				{
					str = AppUtil.getIdiom();
					lines = StringUtil.getLines(str, g, lblIdiom.Font, lblIdiom.Width);
				}
				
				g.Dispose();
				lblIdiom.Text = lines.Length > 4 ? "" : str;
			}
			
			// With neither event nor quotation shown, the day number grows to 95px to fill the
			// empty area.
			if (!MainApp.gblnShowEvent && !MainApp.gblnShowQuotation)
			{
				lblCurDay.Font = new Font("Segoe UI", 95F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			}
			else
			{
				lblCurDay.Font = new Font("Segoe UI", 62F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			}
			// Fonts chosen on the Font page (when not the default ones) take the place of these.
			updateFont();
			
			UInt16 year = Convert.ToUInt16(dtNow.ToString("yyyy"));
			string month = dtNow.ToString("MM");
			int intMonth = Int32.Parse(month);
			// Month keys run 1 to 12, so March 2024 reads the value for "lblMonth.EN.full_month3"
			// followed by " - 2024".
			lblYear.Text = AppDictionary.getValue("lblMonth.EN.full_month" + intMonth) + " - " + year;
			string day = dtNow.ToString("dd");
			int intDay = Convert.ToInt32(day);
			lblCurDay.Text = Convert.ToString(intDay);
			
			int intDayOfWeek = (int) dtNow.DayOfWeek;
			// DayOfWeek counts Sunday as 0, so adding 1 maps Sunday to dayfull1 and Saturday to
			// dayfull7.
			lblDay.Text = AppDictionary.getValue("day.VN.dayfull" + (intDayOfWeek + 1));
			
			// GetAllLunarInfo takes doubles by ref, so the solar parts are converted first.
			double dd = Convert.ToDouble(day);
			double mm = Convert.ToDouble(month);
			double yy = Convert.ToDouble(year);
			double timeZone = MainApp.TIME_ZONE;

			// The result carries the lunar day, month and year in fdLunarDate and the cycle names
			// for hour, day, month and year.
			AllLunarInfo lunaInfo = lunarDate.GetAllLunarInfo(ref dd, ref mm, ref yy, ref timeZone);
			lblLunarMonth.Text = AppDictionary.getValue("lblMonth.EN.full_month" + lunaInfo.fdLunarDate.fdMonth) + "  (" + AppDictionary.getValue("Lunar") + ")";
			LunarDLL.FontConverter fontConverter = new LunarDLL.FontConverterClass();//to chuc lunar object
			
			string lang = AppUtil.getIniValue("Language", "application");
			// "vi" takes the cycle names from the library; every other language takes the Han names.
			if (lang.Equals("vi"))//viet=vi
			{
				lblLunarHour.Text = AppDictionary.getValue("Hour") + ": " + fontConverter.VNI2UNI(ref lunaInfo.sHourCanChi);
				lblLunarDayDesc.Text = AppDictionary.getValue("Date") + ": " + fontConverter.VNI2UNI(ref lunaInfo.sDayCanChi);
				lblLunarMonthDesc.Text = AppDictionary.getValue("Month") + ": " + fontConverter.VNI2UNI(ref lunaInfo.sMonthCanChi);
				lblLunarYear.Text = AppDictionary.getValue("Year") + ": " + fontConverter.VNI2UNI(ref lunaInfo.sYearCanChi);
			}
			else
			{
				// Only the hour name is derived from the Julian day of the solar date. The day,
				// month and year names are computed from the lunar date, with index 0 for day, 1
				// for month and 2 for year.
				int jd = VietCalendar.jdFromDate((int)dd, (int)mm, (int)yy);
				lblLunarHour.Text = AppDictionary.getValue("Hour") + ": " + DesktopCalendar.util.LunarDate.getHour0CANCHIHan(jd);
				DesktopCalendar.util.LunarDate lunarDateC =new DesktopCalendar.util.LunarDate();
				string[] arrayCanChi =lunarDateC.getCanChiHan((int)lunaInfo.fdLunarDate.fdDay,(int)lunaInfo.fdLunarDate.fdMonth,(int)lunaInfo.fdLunarDate.fdYear);
				lblLunarDayDesc.Text =  AppDictionary.getValue("Date")+": "+arrayCanChi[0];
				lblLunarMonthDesc.Text =AppDictionary.getValue("Month")+": "+arrayCanChi[1];
				lblLunarYear.Text =AppDictionary.getValue("Year") + ": "+arrayCanChi[2];
			}
			
			lblLunarDay.Text = Convert.ToString(lunaInfo.fdLunarDate.fdDay);
			
			Color colorSun = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "SunDayColor"));
			Color solarColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.SolarDay"));
			Color lunarDayColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.LunarDay"));

			// Precedence is festival, then Sunday, then normal, so a Sunday festival takes the
			// SpecialDay colour.
			if (blnFestival)//festival
			{
				Color spcDayColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Cal_Day.SpecialDay"));
				lblCurDay.ForeColor = spcDayColor;
			}
			else if (intDayOfWeek == 0)//sunday
			{
				lblCurDay.ForeColor = colorSun;
			}
			else
				lblCurDay.ForeColor = solarColor;
			
			// The first day of a lunar month borrows the Sunday colour.
			if (lunaInfo.fdLunarDate.fdDay == 1)//first day of the lunar month
			{
				lblLunarDay.ForeColor = colorSun;
			}
			else
				lblLunarDay.ForeColor = lunarDayColor;

			drawForm();
		}
		
		/// <summary>
		/// Replaces the whole text, event included, with one quotation and skips the line-count
		/// check that initCalendar applies.
		/// </summary>
		void lblIdiom_Click(object sender, EventArgs e)
		{
			lblIdiom.Text = AppUtil.getIdiom();
		}
		
		/// <summary>
		/// This method draws form: two arrow buttons, a frame containing, axis, horizontal, vertical and font line.
		/// </summary>
		public void drawForm()
		{
			// Paint order is border, arrows or blank, lunar separator lines, then labels, with
			// lblCurDay last so it lies on top. The lunar lines and labels are drawn only when
			// gblnDisplayLunar is set.
			Graphics gpc = initGraphics();
			
			drawMyBorder(gpc);
			
			if (lblPrevious.Visible)
			{
				Bitmap bmpLeft = Resources.left_arrow;
				Bitmap bmpRight = Resources.right_arrow;
				gpc.DrawImage(bmpLeft, lblPrevious.Left, lblPrevious.Top);
				gpc.DrawImage(bmpRight, lblNext.Left, lblNext.Top);
			}
			else
			{
				Bitmap bmpBlank = Resources.blank;
				gpc.DrawImage(bmpBlank, lblPrevious.Left, lblPrevious.Top);
				gpc.DrawImage(bmpBlank, lblNext.Left, lblNext.Top);
			}
			
			if (MainApp.gblnDisplayLunar)
			{
				Bitmap line = Resources.line;
				gpc.DrawImage(line, 43, 170);
				line = Resources.vline;
				gpc.DrawImage(line, 131, 178);
			}
	
			lblDay.OnPaint(gpc);
			lblYear.OnPaint(gpc);
			lblIdiom.OnPaint(gpc);
			if (MainApp.gblnDisplayLunar)
			{
				lblLunarHour.OnPaint(gpc);
				lblLunarMonth.OnPaint(gpc);
				lblLunarYear.OnPaint(gpc);
				lblLunarDayDesc.OnPaint(gpc);
				lblLunarMonthDesc.OnPaint(gpc);
				lblLunarDay.OnPaint(gpc);
			}
			lblCurDay.OnPaint(gpc);
			
			
			// Form.Opacity runs from 0 to 1, so it is scaled to a byte alpha; 1.0 gives 255.
			SetBitmap(faceBitmap,  (byte) (255 * Opacity));
		}
		
		/// <summary>
		/// The border and fill share one colour whose alpha comes from BGOpacity; for example, 0.8
		/// gives 204. An exception while reading it, or a result above 255, leaves 200. The outline
		/// is full height when lunar data shows, 95px shorter when only the event or quotation
		/// shows, and additionally inset 20px on the left when neither shows.
		/// </summary>
		public void drawMyBorder(Graphics gpc)
		{
			Color color = this.BGColor;
			int alpha = 200;
			try
			{
				alpha = (int) (255 * this.BGOpacity);
			}
			catch{}
			
			if (alpha > 255)
				alpha = 200;
			color = Color.FromArgb(alpha, (int)color.R, (int)color.G, (int)color.B);
			Color colorDrawBorder = color;
			Pen penBorder = new Pen(colorDrawBorder, 2), penFill = new Pen(color);
			if (MainApp.gblnDisplayLunar)
				FormUtil.DrawRoundedFillRect(gpc, penBorder, penFill, 0, 0, this.Width -5, this.Height - 5, 5);
			else if (MainApp.gblnShowEvent || MainApp.gblnShowQuotation)
			{
				FormUtil.DrawRoundedFillRect(gpc, penBorder, penFill, 0, 0, this.Width -5, this.Height - 95, 5);
			}
			else
			{
				FormUtil.DrawRoundedFillRect(gpc, penBorder, penFill, 20, 0, this.Width - 25, this.Height - 95, 5);
			}
			penBorder.Dispose();
			penFill.Dispose();
		}
		
		/// <summary>
		/// OnMove saves the position only after this is set to true.
		/// </summary>
		public void setLoaded(bool value) {
			this.mblnLoaded = value;
		}
		
		public bool isLoaded() {
			return mblnLoaded;
		}
		
		void OnMouseMove(object sender, MouseEventArgs e)
        {
            processMouseEnter(e);
        }
		
        void OnMouseLeave(object sender, EventArgs e)
        {
            processMouseLeave(e);
        }
		
		public override bool onMouseClick(MouseEventArgs e)
        {
            return processMouseClick(e);
        }
		
		/// <summary>
		/// Runs on every mouse move; the early return redraws only on the first move that reveals
		/// the arrows.
		/// </summary>
		public void processMouseEnter(EventArgs e)
        {
            if (lblPrevious.Visible)
                return;

            lblPrevious.Visible = true;

            drawForm();
        }
		
		public void processMouseLeave(EventArgs e)
        {
            lblPrevious.Visible = false;
            drawForm();
        }

        /// <summary>
        /// Both bounds are exclusive. lblPrevious at (60,75) with size 6x10 accepts x 61 to 65 and
        /// y 76 to 84. The result is true only when one arrow handled the click.
        /// </summary>
        public bool processMouseClick(MouseEventArgs e)
        {
            if (e.X > lblPrevious.Left && e.Y > lblPrevious.Top && e.X < (lblPrevious.Left + lblPrevious.Width) && e.Y < (lblPrevious.Top + lblPrevious.Height))
            {
            	lblPrevious_Click(null, null);
            	return true;
            }
            if (e.X > lblNext.Left && e.Y > lblNext.Top && e.X < (lblNext.Left + lblNext.Width) && e.Y < (lblNext.Top + lblNext.Height))
            {
                lblNext_Click(null, null);
                return true;
            }
            
            return false;
        }
		
		public void lblPrevious_Click(object sender, EventArgs e)
		{
			mdtDisplayDate = mdtDisplayDate.AddDays(-1);
			initCalendar(mdtDisplayDate);
		}
		
		public void lblNext_Click(object sender, EventArgs e)
		{
			mdtDisplayDate = mdtDisplayDate.AddDays(1);
			initCalendar(mdtDisplayDate);
		}
		
		/// <summary>
		/// Saves Left and Top under the Location section as strings.
		/// </summary>
		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
        	if (mblnLoaded)
			{
				AppUtil.setIniValue("Location", "MainBlock.Left", Convert.ToString(this.Left));
        		AppUtil.setIniValue("Location", "MainBlock.Top", Convert.ToString(this.Top));
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Creates the nine labels not built in the constructor, with fixed pixel positions. The
		/// four lunar description labels share lblLunarYear's left edge, so they must be laid out
		/// after it.
		/// </summary>
		void InitializeComponent()
		{
			// 
			// FormCalDay
			// 
			this.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			
			this.ClientSize = new Size(SIZE_WIDTH, 261);

			this.lblLunarYear = new GlowLabel(this);
			this.lblLunarDayDesc = new GlowLabel(this);
			this.lblLunarMonthDesc = new GlowLabel(this);
			this.lblLunarHour = new GlowLabel(this);
			this.lblLunarMonth = new GlowLabel(this);
			this.lblDay = new GlowLabel(this);
			this.lblYear = new GlowLabel(this);
			this.lblIdiom = new GlowLabel(this);
			this.lblMonth = new GlowLabel(this);
			this.SuspendLayout();
			// 
			// lblLunarYear
			// 
			this.lblLunarYear.Location = new Point(145, 234);
			this.lblLunarYear.Glowable = false;
			this.lblLunarYear.Size = new System.Drawing.Size(140, 18);
			this.lblLunarYear.Text = "Năm: Giáp Ngọ";
			this.lblLunarYear.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			// 
			// lblLunarDayDesc
			// 
			this.lblLunarDayDesc.Location = new Point(lblLunarYear.Left, 195);
			this.lblLunarDayDesc.Glowable = false;
			this.lblLunarDayDesc.Size = new System.Drawing.Size(140, 18);
			this.lblLunarDayDesc.Text = "Ngày: Tân Mão";
			this.lblLunarDayDesc.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			// 
			// lblLunarMonthDesc
			// 
			this.lblLunarMonthDesc.Location = new Point(lblLunarYear.Left, 216);
			this.lblLunarMonthDesc.Glowable = false;
			this.lblLunarMonthDesc.Size = new System.Drawing.Size(140, 18);
			this.lblLunarMonthDesc.Text = "Tháng: Giáp Tuất";
			this.lblLunarMonthDesc.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			// 
			// lblLunarHour
			// 
			this.lblLunarHour.Location = new Point(lblLunarYear.Left, 175);
			this.lblLunarHour.Glowable = false;
			this.lblLunarHour.Size = new System.Drawing.Size(140, 18);
			this.lblLunarHour.Text = "Giờ: Mậu tý";
			this.lblLunarHour.TextRenderingHint = TextRenderingHint.AntiAlias;
			// 
			// lblLunarMonth
			// 
			this.lblLunarMonth.Location = new Point(2, 234);
			this.lblLunarMonth.Glowable = false;
			this.lblLunarMonth.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			this.lblLunarMonth.Size = new System.Drawing.Size(127, 25);
			this.lblLunarMonth.Text = "Tháng 9 (ÂL)";
			this.lblLunarMonth.Alignment = ContentAlignment.TopCenter;
			this.lblLunarMonth.TextRenderingHint = TextRenderingHint.AntiAlias;
			// 
			// lblDay
			// 
			this.lblDay.Location = new Point(2, 30);
			this.lblDay.Glowable = false;
			this.lblDay.Size = new System.Drawing.Size(SIZE_WIDTH, 25);
			this.lblDay.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			this.lblDay.Text = "Chủ Nhật";
			this.lblDay.Alignment = ContentAlignment.TopCenter;
			this.lblDay.TextRenderingHint = TextRenderingHint.AntiAlias;
			// 
			// lblYear
			// 
			this.lblYear.Location = new Point(2, 9);
			this.lblYear.Glowable = false;
			this.lblYear.Size = new System.Drawing.Size(SIZE_WIDTH, 46);
			this.lblYear.Font = new Font("Tahoma", 14F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			this.lblYear.Text = "2014";
			this.lblYear.Alignment = ContentAlignment.TopCenter;
			this.lblYear.TextRenderingHint = TextRenderingHint.AntiAlias;
			// 
			// lblIdiom
			// 
			this.lblIdiom.Location = new Point(2, 112);
			this.lblIdiom.Glowable = false;
			this.lblIdiom.Size = new System.Drawing.Size(SIZE_WIDTH, 46);
			this.lblIdiom.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.lblIdiom.Text = "Danh ngôn";
			this.lblIdiom.SpaceAfterLine = -2;
			this.lblIdiom.Alignment = ContentAlignment.TopCenter;
			this.lblIdiom.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			// 
			// lblMonth
			// 
			this.lblMonth.Location = new Point(2, 30);
			this.lblMonth.Font = new Font("Tahoma", 14F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			this.lblMonth.Glowable = false;
			this.lblMonth.Size = new System.Drawing.Size(SIZE_WIDTH, 46);
			this.lblMonth.Text = "11";
			this.lblMonth.Alignment = ContentAlignment.TopCenter;
			this.lblMonth.TextRenderingHint = TextRenderingHint.AntiAlias;
			// 
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormCalDay";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormCalDay_Load);
			
			this.ResumeLayout(false);
		}
	}
}
