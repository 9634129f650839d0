/*
 * Shows a borderless, per-pixel-alpha desktop widget that counts down to an event stored in one
 * static CountDown record. On load the form restores its saved position from the INI file, creates
 * the glow labels, loads the record through CountDownDao and paints once; a record ID of -1 opens
 * the settings form straight away. A one-second timer recomputes the remaining days, hours,
 * minutes and seconds plus the event-date text, then calls drawForm. drawForm re-applies the
 * record's layout and styling through initItemParam, paints everything into a fresh bitmap and
 * hands it to SetBitmap. Clicks are matched by coordinates in onMouseClick, and moving or closing
 * the form writes to the INI file.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using DesktopCalendar.util;
using DesktopCalendar.db;
using DesktopCalendar.form;
using DesktopCalendar.bean;
using System.IO;
using WindowMain;

namespace DesktopCalendar
{
	/// <summary>
	/// The whole visible face is one bitmap built in drawForm, so the labels below are only painted
	/// into it and never receive input themselves.
	/// </summary>
	public class FormCountDown : PerPixelAlphaForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerTime;
		private System.Windows.Forms.ContextMenuStrip menuSetting;
		private System.Windows.Forms.ToolStripMenuItem mnuSetting;
		/// <summary>
		/// These labels are created in the Load handler, not in InitializeComponent, so
		/// updateLanguage, initItemParam and drawForm need Load to have run first.
		/// </summary>
		private GlowLabel lblTitle;
		private GlowLabel lblDay;
		private GlowLabel lblHour;
		private GlowLabel lblMinute;
		private GlowLabel lblSecond;
		private GlowLabel lblDayTitle;
		private GlowLabel lblHourTitle;
		private GlowLabel lblMinuteTitle;
		private GlowLabel lblSecondTitle;
		private GlowLabel lblEvent;
		private GlowLabel lblImage;
		private GlowLabel lblTime;
		private GlowLabel lblSetting;
        private GlowLabel lblClose;
        
        /// <summary>
        /// Holds the frame currently being composed; initGraphics disposes the previous frame and
        /// replaces it on every redraw, and drawForm passes it to SetBitmap when painting is done.
        /// </summary>
        private Bitmap faceBitmap;

		/// <summary>
		/// Overwritten from mCountDown.DateTimeEvent at the start of every tick, so the value set
		/// during Load only lasts until the first tick.
		/// </summary>
		private DateTime mdtEventTime = DateTime.Today;
		/// <summary>
		/// Stays false until Load has restored the position, so OnMove does not write the restored
		/// location back, or any position set during setup.
		/// </summary>
		private Boolean mblnLoaded = false;
		/// <summary>
		/// True while the pointer is over the form; drawForm paints the close and setting buttons
		/// only while it is set.
		/// </summary>
		private Boolean mblnMouseEnter = false;
        
        /// <summary>
        /// Shared by every instance and by the static GetCountDown and SetCountDown, so a record
        /// replaced through SetCountDown shows up on the next drawForm.
        /// </summary>
        private static CountDown mCountDown    = new CountDown();
		
		/// <summary>
		/// Disposing the container also disposes the timer created with it, which stops further
		/// ticks and redraws.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Component Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCountDown));
            this.timerTime = new System.Windows.Forms.Timer(this.components);
            this.menuSetting = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerTime
            // 
            this.timerTime.Enabled = true;
            this.timerTime.Interval = 1000;
            this.timerTime.Tick += new System.EventHandler(this.timerTime_Tick);
            // 
            // menuSetting
            // 
            this.menuSetting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSetting});
            this.menuSetting.Name = "menuSetting";
            this.menuSetting.Size = new System.Drawing.Size(153, 48);
            // 
            // mnuSetting
            // 
            this.mnuSetting.Name = "mnuSetting";
            this.mnuSetting.Size = new System.Drawing.Size(152, 22);
            this.mnuSetting.Text = "Setting";
            this.mnuSetting.Click += new System.EventHandler(this.mnuSetting_Click);
            // 
            // FormCountDown
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Red;
            this.ClientSize = new System.Drawing.Size(300, 208);
            this.ControlBox = false;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCountDown";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormCountDown_Load);
            this.MouseEnter += new System.EventHandler(this.FormCountDown_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.FormCountDown_MouseLeave);
            this.menuSetting.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Builds only the designer parts (timer, menu, form properties); the labels and the record
		/// are set up in the Load handler.
		/// </summary>
		public FormCountDown()
		{
			InitializeComponent();
		}

		private void FormCountDown_Load(object sender, System.EventArgs e)
		{
			// Both start at 0; they are only used if both INI values convert.
			int intSavedLeft = 0;
			int intSavedTop = 0;
			try
			{
				// Convert.ToInt32 returns 0 for a null string and throws for non-numeric text; a
				// throw is swallowed below, so the location assignment is skipped and the form
				// keeps its default position.
				String line = AppUtil.getIniValue("Location","CountDown.Left");
				intSavedLeft = Convert.ToInt32(line);
				line = AppUtil.getIniValue("Location","CountDown.Top");
				intSavedTop = Convert.ToInt32(line);
				this.Location = new System.Drawing.Point(intSavedLeft, intSavedTop);
			}
			catch(Exception ex)
			{

			}

            // Menu text comes from the localized dictionary; updateLanguage repeats this lookup
            // when the language changes.
            mnuSetting.Text = AppDictionary.getValue("FormCountDown.mnuSetting");

            //--Init text
            lblTitle= new GlowLabel(this);
            lblDay = new GlowLabel(this);
            lblHour = new GlowLabel(this);
            lblMinute = new GlowLabel(this);
            lblSecond = new GlowLabel(this);
            lblDayTitle = new GlowLabel(this);
            lblHourTitle = new GlowLabel(this);
            lblMinuteTitle = new GlowLabel(this);
            lblSecondTitle = new GlowLabel(this);
            lblEvent = new GlowLabel(this);
            lblImage = new GlowLabel(this);
            lblTime = new GlowLabel(this);
            lblSetting = new GlowLabel(this);
            lblClose = new GlowLabel(this);
            // At this point the width is the designer size of 300, since the form has no border;
            // initItemParam later resizes the full-width labels to the computed ClientSize.
            int intWidth = this.Width;

            lblTitle.Font = new System.Drawing.Font("Tahoma", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            lblTitle.Text = AppDictionary.getValue("FormCountDown.Title");
            lblTitle.Glowable = true;
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new System.Drawing.Point(0, 10);
            lblTitle.Size = new System.Drawing.Size(intWidth, 200);
            lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            lblTitle.Alignment = ContentAlignment.TopCenter;

            //==Day, Hour, Minute, Second
            int intTop = 70;
            int intTitleTop = intTop + 52;
            lblDay.Font = new System.Drawing.Font("Arial", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            lblDay.ForeColor = Color.Red;
            lblDay.Location = new System.Drawing.Point(25, intTop);
            lblDay.Size = new System.Drawing.Size(70, 80);
            // Placeholder digits shown only until the first timer tick writes the real remaining
            // time.
            lblDay.Text = "00";
            lblDay.Value = "00";
            lblDay.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            lblDay.Alignment = ContentAlignment.TopCenter;

            lblDayTitle.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            lblDayTitle.ForeColor = Color.White;
            lblDayTitle.Location = new System.Drawing.Point(lblDay.Left, intTitleTop);
            lblDayTitle.Size = new System.Drawing.Size(70, 80);
            lblDayTitle.Text = AppDictionary.getValue("Date");
            lblDayTitle.Value = "00";
            lblDayTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            lblDayTitle.Alignment = ContentAlignment.TopCenter;

            lblHour.Font = lblDay.Font;
            lblHour.ForeColor = Color.Red;
            lblHour.Location = new System.Drawing.Point(105, intTop);
            lblHour.Size = new System.Drawing.Size(50, 20);
            lblHour.Text = "0";
            lblHour.Value = "0";
            lblHour.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            lblHour.Alignment = ContentAlignment.TopCenter;

            lblHourTitle.Font = lblDayTitle.Font;
            lblHourTitle.ForeColor = Color.White;
            lblHourTitle.Location = new System.Drawing.Point(lblHour.Left, intTitleTop);
            lblHourTitle.Size = new System.Drawing.Size(50, 20);
            lblHourTitle.Text = AppDictionary.getValue("Hour");
            lblHourTitle.Value = "00";
            lblHourTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            lblHourTitle.Alignment = ContentAlignment.TopCenter;

            lblMinute.Font = lblDay.Font;
            lblMinute.ForeColor = Color.Red;
            lblMinute.Location = new System.Drawing.Point(165, intTop);
            lblMinute.Size = new System.Drawing.Size(50, 20);
            lblMinute.Text = "0";
            lblMinute.Value = "0";
            lblMinute.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            lblMinute.Alignment = ContentAlignment.TopCenter;

            lblMinuteTitle.Font = lblDayTitle.Font;
            lblMinuteTitle.ForeColor = Color.White;
            lblMinuteTitle.Location = new System.Drawing.Point(lblMinute.Left, intTitleTop);
            lblMinuteTitle.Size = new System.Drawing.Size(50, 20);
            lblMinuteTitle.Text = AppDictionary.getValue("Minute");
            lblMinuteTitle.Value = "00";
            lblMinuteTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            lblMinuteTitle.Alignment = ContentAlignment.TopCenter;

            lblSecond.Font = lblDay.Font;
            lblSecond.ForeColor = Color.Red;
            lblSecond.Location = new System.Drawing.Point(225, intTop);
            lblSecond.Size = new System.Drawing.Size(50, 20);
            lblSecond.Text = "00";
            lblSecond.Value = "00";
            lblSecond.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            lblSecond.Alignment = ContentAlignment.TopCenter;

            lblSecondTitle.Font = lblDayTitle.Font;
            lblSecondTitle.ForeColor = Color.White;
            lblSecondTitle.Location = new System.Drawing.Point(lblSecond.Left, intTitleTop);
            lblSecondTitle.Size = new System.Drawing.Size(50, 20);
            lblSecondTitle.Text = AppDictionary.getValue("Second");
            lblSecondTitle.Value = lblSecondTitle.Text;
            lblSecondTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            lblSecondTitle.Alignment = ContentAlignment.TopCenter;

            lblEvent.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            lblEvent.ForeColor = Color.White;
            lblEvent.Location = new System.Drawing.Point(0, 170);
            lblEvent.Size = new System.Drawing.Size(intWidth, 65);
            lblEvent.Text = "DESKTOPCALENDAR";
            lblEvent.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            lblEvent.Alignment = ContentAlignment.TopLeft;

            lblImage .Location = new System.Drawing.Point(13, 0);
            lblImage.Size = new System.Drawing.Size(372, 120);
            lblImage.Alignment = ContentAlignment.MiddleCenter;

            lblTime.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            lblTime.ForeColor = Color.Red;
            lblTime.Location = new System.Drawing.Point(0, 150);
            lblTime.Size = new System.Drawing.Size(intWidth, 28);
            lblTime.Text = "";
            lblTime.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            lblTime.Alignment = ContentAlignment.TopLeft;

            lblClose.Font = new System.Drawing.Font("Tahoma", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            lblClose.ForeColor = Color.White;
            // Placed 25 px from the right edge of the starting width; drawForm moves it to 30 px
            // from the current ClientSize edge before painting it.
            lblClose.Location = new System.Drawing.Point(intWidth-25, 5);
            lblClose.Size = new System.Drawing.Size(12, 15);
            lblClose.Text = "×";
            lblClose.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            //==Caculator event time for runtime
            mdtEventTime = new DateTime(2015,9,12);
            
            // Set after the INI location has been applied, so from here on each move is saved by
            // OnMove.
            mblnLoaded = true;
            CountDownDao countDownDao = new CountDownDao();
            // Replaces the static placeholder record with the one loaded from the database; every
            // later drawing step reads from it.
            mCountDown = countDownDao.getCountDown();
            // Without activation any custom background image path is cleared, so drawForm falls
            // back to the plain rounded background or the subject image.
            if(!Security.isActivated()&&!mCountDown.ImagePath.Equals(""))
                mCountDown.ImagePath = "";

            // First paint happens before the first timer tick, so the digit labels still show
            // their placeholders here.
            drawForm();

            //--Monito working when first install program
            if(mCountDown.ID==-1)
            {
                // An ID of -1 opens the settings form right away; it is called directly with null
                // sender and arguments.
                mnuSetting_Click(null,null);
            }
        }
        /// <summary>
        /// Only updates label texts and does not repaint; the new words appear at the next
        /// drawForm, which the timer triggers within a second.
        /// </summary>
        public void updateLanguage()
        {
            mnuSetting.Text = AppDictionary.getValue("FormCountDown.mnuSetting");
            lblTitle.Text = AppDictionary.getValue("FormCountDown.Title");
            lblDayTitle.Text = AppDictionary.getValue("Date");
            lblHourTitle.Text = AppDictionary.getValue("Hour");
            lblMinuteTitle.Text = AppDictionary.getValue("Minute");
            lblSecondTitle.Text =  AppDictionary.getValue("Second");
        }
        /// <summary>
        /// Runs at the start of every drawForm, so edits to the record's fonts, positions, outlines
        /// and colours take effect on the next redraw without reloading the form.
        /// </summary>
        public void initItemParam()
        {
          
            lblDay.Font = mCountDown.TimeSpanParam.ItemFont;
            lblHour.Font = lblDay.Font;
            lblMinute.Font = lblDay.Font;
            lblSecond.Font = lblDay.Font;

            lblDayTitle.Font = lblHourTitle.Font = lblMinuteTitle.Font = lblSecondTitle.Font = mCountDown.HMSParam.ItemFont;
            lblTime.Font = mCountDown.EventTimeParam.ItemFont;
            lblEvent.Font = mCountDown.EventParam.ItemFont;

            Graphics g = this.CreateGraphics();
            // The day box is measured with three digits and the other boxes with two, so day
            // counts up to 999 fit their box.
            SizeF textSizeF = g.MeasureString("000",lblDay.Font);

            // Adds 10 px of padding in each direction; for example, if "000" measures 54 x 35, the
            // day label becomes 64 x 45.
            lblDay.Size = new System.Drawing.Size(10 + (int)textSizeF.Width, 10 + (int)textSizeF.Height);
            lblDay.Location = new System.Drawing.Point(mCountDown.TimeSpanParam.Left, mCountDown.TimeSpanParam.Top);

            textSizeF = g.MeasureString("00", lblDay.Font);
            lblHour.Size = new System.Drawing.Size(10 + (int)textSizeF.Width, 10 + (int)textSizeF.Height);
            // Hours, minutes and seconds are chained to the right of the day box with 10 px gaps,
            // all on the day box's top line.
            lblHour.Location = new System.Drawing.Point(lblDay.Left+lblDay.Size.Width + 10, lblDay.Top);

            lblMinute.Size = lblHour.Size;
            lblMinute.Location = new System.Drawing.Point(lblHour.Left + lblHour.Size.Width + 10, lblDay.Top);

            lblSecond.Size = lblHour.Size;
            lblSecond.Location = new System.Drawing.Point(lblMinute.Left + lblMinute.Size.Width + 10, lblDay.Top);

            lblDayTitle.Size = lblDay.Size;
            // The title row is anchored at its own HMSParam position, and each title takes the
            // width of the digit box above it, so titles line up with the digits when both Left
            // values are equal.
            lblDayTitle.Location = new System.Drawing.Point(mCountDown.HMSParam.Left, mCountDown.HMSParam.Top);

            lblHourTitle.Size = lblHour.Size;
            lblHourTitle.Location = new System.Drawing.Point(lblDayTitle.Left+lblDayTitle.Width + 10, lblDayTitle.Top);

            lblMinuteTitle.Size = lblMinute.Size;
            lblMinuteTitle.Location = new System.Drawing.Point(lblHourTitle.Left + lblHourTitle.Width + 10, lblDayTitle.Top);

            lblSecondTitle.Size = lblSecond.Size;
            lblSecondTitle.Location = new System.Drawing.Point(lblMinuteTitle.Left + lblMinuteTitle.Width + 10, lblDayTitle.Top);

            // Mirrors the day box's left margin on the right and adds the three 10 px gaps; for
            // example, Left 20, day width 64 and hour width 46 give 40 + 64 + 138 + 30 = 272,
            // which is the seconds box's right edge (252) plus the 20 px margin. Height is left
            // unchanged.
            this.ClientSize = new System.Drawing.Size(2*lblDay.Left+lblDay.Width + 3*lblHour.Width+30, this.Height);

            textSizeF = g.MeasureString("0", lblTime.Font);
            lblTime.Location = new System.Drawing.Point(mCountDown.EventTimeParam.Left, mCountDown.EventTimeParam.Top);
            // Event-time and event-name labels span the full new width and are one measured line
            // tall.
            lblTime.Size = new System.Drawing.Size(this.ClientSize.Width, (int)textSizeF.Height);

            textSizeF = g.MeasureString("0", lblEvent.Font);
            lblEvent.Location = new System.Drawing.Point(mCountDown.EventParam.Left, mCountDown.EventParam.Top);
            lblEvent.Size = new System.Drawing.Size(this.ClientSize.Width, (int)textSizeF.Height);

            lblTitle.Size = new System.Drawing.Size(this.ClientSize.Width, lblTitle.Height);
            // The Graphics comes from CreateGraphics and is used only for measuring, so it is
            // disposed once sizing is done.
            g.Dispose();

            //==Init outline, shadow
            if (mCountDown.TimeSpanParam.OutLineSize > 0 && mCountDown.TimeSpanParam.OutLineOpacity > 0)
            {
                lblDay.Outlinable = true;
                lblDay.OutLineWidth = mCountDown.TimeSpanParam.OutLineSize;
                lblDay.OutLineOpacity = mCountDown.TimeSpanParam.OutLineOpacity;
                lblDay.OutLineColor = mCountDown.TimeSpanParam.OutLineColor;
            }
            else
                lblDay.Outlinable = false;
            lblHour.Outlinable = lblDay.Outlinable;
            lblHour.OutLineWidth = lblDay.OutLineWidth;
            lblHour.OutLineOpacity = lblDay.OutLineOpacity;
            lblHour.OutLineColor = lblDay.OutLineColor;

            lblMinute.Outlinable = lblDay.Outlinable;
            lblMinute.OutLineWidth = lblDay.OutLineWidth;
            lblMinute.OutLineOpacity = lblDay.OutLineOpacity;
            lblMinute.OutLineColor = lblDay.OutLineColor;

            lblSecond.Outlinable = lblDay.Outlinable;
            lblSecond.OutLineWidth = lblDay.OutLineWidth;
            lblSecond.OutLineOpacity = lblDay.OutLineOpacity;
            lblSecond.OutLineColor = lblDay.OutLineColor;

            //==Init outline, shadow
            if (mCountDown.HMSParam.OutLineSize > 0 && mCountDown.HMSParam.OutLineOpacity > 0)
            {
                lblDayTitle.Outlinable = true;
                lblDayTitle.OutLineWidth    =  mCountDown.HMSParam.OutLineSize;
                lblDayTitle.OutLineOpacity  = mCountDown.HMSParam.OutLineOpacity;
                lblDayTitle.OutLineColor    = mCountDown.HMSParam.OutLineColor;

                lblHourTitle.Outlinable = lblDayTitle.Outlinable;
                lblHourTitle.OutLineWidth = lblDayTitle.OutLineWidth;
                lblHourTitle.OutLineOpacity = lblDayTitle.OutLineOpacity;
                lblHourTitle.OutLineColor = lblDayTitle.OutLineColor;

                lblMinuteTitle.OutLineWidth = lblDayTitle.OutLineWidth;
                lblMinuteTitle.Outlinable = lblDayTitle.Outlinable;
                lblMinuteTitle.OutLineOpacity = lblDayTitle.OutLineOpacity;
                lblMinuteTitle.OutLineColor = lblDayTitle.OutLineColor;

                lblSecondTitle.OutLineWidth = lblDayTitle.OutLineWidth;
                lblSecondTitle.Outlinable = lblDayTitle.Outlinable;
                lblSecondTitle.OutLineOpacity = lblDayTitle.OutLineOpacity;
                lblSecondTitle.OutLineColor = lblDayTitle.OutLineColor;
            }
            else
            {
                lblDayTitle.Outlinable = false;
                lblHourTitle.Outlinable = lblDayTitle.Outlinable;
                lblMinuteTitle.Outlinable = lblDayTitle.Outlinable;
                lblSecondTitle.Outlinable = lblDayTitle.Outlinable;
            }

            //==Init outline, shadow
            if (mCountDown.EventTimeParam.OutLineSize > 0 && mCountDown.EventTimeParam.OutLineOpacity > 0)
            {
                lblTime.Outlinable = true;
                lblTime.OutLineWidth = mCountDown.EventTimeParam.OutLineSize;
                lblTime.OutLineOpacity = mCountDown.EventTimeParam.OutLineOpacity;
                lblTime.OutLineColor = mCountDown.EventTimeParam.OutLineColor;
            }
            else
                lblTime.Outlinable = false;

            //==Init outline, shadow
            if (mCountDown.EventParam.OutLineSize > 0 && mCountDown.EventParam.OutLineOpacity > 0)
            {
                lblEvent.Outlinable = true;
                lblEvent.OutLineWidth = mCountDown.EventParam.OutLineSize;
                lblEvent.OutLineOpacity = mCountDown.EventParam.OutLineOpacity;
                lblEvent.OutLineColor = mCountDown.EventParam.OutLineColor;
            }
            else
                lblEvent.Outlinable = false;

            //==Init colors
            Color color = Color.FromArgb(mCountDown.TimeSpanColor);
            lblDay.ForeColor = color;
            lblHour.ForeColor = color;
            lblMinute.ForeColor = color;
            lblSecond.ForeColor = color;

            color = Color.FromArgb(mCountDown.HMSColor);
            lblDayTitle.ForeColor = color;
            lblHourTitle.ForeColor = color;
            lblMinuteTitle.ForeColor = color;
            lblSecondTitle.ForeColor = color;
        }
        /// <summary>
        /// Paint order matters: background first, then the digit boxes, then the labels on top,
        /// then the buttons and event text; SetBitmap runs last so the finished frame is shown in
        /// one step.
        /// </summary>
        public void drawForm()
        {
            initItemParam();
            // Returns a Graphics on a freshly created faceBitmap; it is disposed just before
            // SetBitmap so every drawing is finished first.
            Graphics g = initGraphics();

            //==Draw background
            int intOpacity = (int)(mCountDown.Opacity * 255);
            int intFormOpacity = (int)(mCountDown.TimeSpanOpacity * 255);
            if (intOpacity > 2)
            {
                if (intOpacity > 255)
                    intOpacity = 200;

                // A custom image is used only if the path is set and the file exists; otherwise
                // subject 0 gets a plain rounded background and other subjects get a bundled
                // picture.
                if (mCountDown.ImagePath == "" || !File.Exists(mCountDown.ImagePath))
                {
                    if (mCountDown.SubjectId == 0)
                    {
                        Color outColor = Color.FromArgb(mCountDown.BackColor);
                        outColor = Color.FromArgb(intOpacity, (int)outColor.R, (int)outColor.G, (int)outColor.B);

                        Color drawColor = Color.White;
                        drawColor = Color.FromArgb(intOpacity, (int)drawColor.R, (int)drawColor.G, (int)drawColor.B);
                        // Passes a 2 px white pen and a pen in the stored back colour, both at the
                        // background alpha, and insets the shape by 5 px from the bitmap edges.
                        FormUtil.DrawRoundedFillRect(g, new Pen(drawColor, 2), new Pen(outColor), 0, 0, this.Width - 5, this.Height - 5, 5);
                    }
                    else//==Event countdown
                    {
                        // Subject ids 1 to 5 map to bundled pictures through getBitmapEvent; the
                        // picture is faded to the record's opacity and stretched to the form size.
                        Image imgEvent = getBitmapEvent(mCountDown.SubjectId);
                        Image img = ImageUtil.ChangeImageOpacity(imgEvent, mCountDown.Opacity);
                        // Each intermediate image is disposed once it has been drawn, since a new
                        // one is built on every tick.
                        Bitmap bitmapImg = new Bitmap(img, this.Width, this.Height);
                        g.DrawImage(bitmapImg, new Point(0, 0));
                        imgEvent.Dispose();
                        img.Dispose();
                        bitmapImg.Dispose();
                    }
                }
                else
                {
                    // The same fade-and-stretch steps as the subject picture, but the image is
                    // read from the user's file.
                    Image imgFile = Image.FromFile(mCountDown.ImagePath);
                    Image img = ImageUtil.ChangeImageOpacity(imgFile, mCountDown.Opacity);
                    Bitmap bitmapImg = new Bitmap(img, this.Width, this.Height);

                    g.DrawImage(bitmapImg, new Point(0, 0));
                    // Disposing the image read from the file releases the file.
                    imgFile.Dispose();
                    img.Dispose();
                    bitmapImg.Dispose();
                }
            }

            //==Draw rectangle areas
            if (intFormOpacity > 2)
            {
                if (intFormOpacity > 255)
                    intFormOpacity = 200;

                Color colorBackground = Color.FromArgb(mCountDown.BGSpanTimeColor);
                colorBackground = Color.FromArgb(intFormOpacity, (int)colorBackground.R, (int)colorBackground.G, (int)colorBackground.B);
                Pen pen = new Pen(colorBackground, 2);

                // The box height comes from a one-digit line height of the digit font, so all four
                // boxes are the same height.
                SizeF textSizeF = g.MeasureString("0", lblDay.Font);
                drawRecForDay(g, lblDay, pen, textSizeF.Height);
                drawRecForDay(g, lblHour, pen, textSizeF.Height);
                drawRecForDay(g, lblMinute, pen, textSizeF.Height);
                drawRecForDay(g, lblSecond, pen, textSizeF.Height);
            }

            //==Draw title
            if (mCountDown.TitleVisible)
                lblTitle.OnPaint(g);

            //==Draw day, hour, minute second
            lblDay.OnPaint(g);
            lblHour.OnPaint(g);
            lblMinute.OnPaint(g);
            lblSecond.OnPaint(g);

            //==Draw day, hour, minute second title
            lblDayTitle.OnPaint(g);
            lblHourTitle.OnPaint(g);
            lblMinuteTitle.OnPaint(g);
            lblSecondTitle.OnPaint(g);

            //==Draw setting button
            if (mblnMouseEnter && (intOpacity > 2))
            {
                if (((mCountDown.ImagePath != "") && File.Exists(mCountDown.ImagePath)) 
                    || mCountDown.SubjectId == 0)
                {
                    // Repositioned on every draw because initItemParam may have changed
                    // ClientSize.
                    lblClose.Location = new System.Drawing.Point(this.ClientSize.Width - 30, lblClose.Top);
                    lblClose.OnPaint(g);
                    Bitmap bmpSetting = DesktopCalendar.Properties.Resources.setting;
                    Bitmap bitmap = new Bitmap(bmpSetting, lblClose.Height, lblClose.Height);
                    // The setting icon is a square as tall as the close label, drawn 15 px to its
                    // left and 4 px lower; onMouseClick tests the matching area.
                    g.DrawImage(bitmap, new Point(lblClose.Left - 15, lblClose.Top + 4));
                    bmpSetting.Dispose();
                    bitmap.Dispose();
                }
            }

            //==Draw event time (example 01/01/2007)

            Color colorEvent = Color.FromArgb(mCountDown.EventTimeColor);
            // Event time and event name are painted on every redraw whatever the background
            // settings.
            lblTime.ForeColor = colorEvent;
            lblTime.OnPaint(g);

            //==Draw event value name, title
            colorEvent = Color.FromArgb(mCountDown.EventColor);
            lblEvent.ForeColor = colorEvent;
            lblEvent.OnPaint(g);

            g.Dispose();
            // Form.Opacity, a fraction between 0 and 1, is scaled to a byte; 1.0 gives 255.
            SetBitmap(faceBitmap, (byte)(255 * Opacity));
        }

        /// <summary>
        /// Maps subject ids 1 to 5 to bundled pictures; any other id returns null.
        /// </summary>
        private Bitmap getBitmapEvent(int subjectId)
        {
            Bitmap bitmap = null;
            switch (subjectId)
            {
                case 1:
                    bitmap = DesktopCalendar.Properties.Resources.countdown_birthday;
                    break;
                case 2:
                    bitmap = DesktopCalendar.Properties.Resources.countdown_christmas;
                    break;
                case 3:
                    bitmap = DesktopCalendar.Properties.Resources.countdown_valentine;
                    break;
                case 4:
                    bitmap = DesktopCalendar.Properties.Resources.countdown_newyear;
                    break;
                case 5:
                    bitmap = DesktopCalendar.Properties.Resources.countdown_tet;
                    break;
            }
            return bitmap;
        }
        /// <summary>
        /// The box spans the label's width and starts 10 px above its top; for example, a character
        /// height of 35 gives a box 55 px tall.
        /// </summary>
        private void drawRecForDay(Graphics g,GlowLabel lbl,Pen pen,float charHeight)
        {
            int intPadding = 10;
            FormUtil.DrawRoundedFillRect(g, pen, lbl.Left, lbl.Top - intPadding, lbl.Width, charHeight + 2 * intPadding, 4);
        }
        /// <summary>
        /// Disposes the previous frame, loads the blank resource (or countdown_bg if that throws),
        /// scales it to the form size and returns a HighQuality Graphics on the copy. The caller
        /// must dispose that Graphics.
        /// </summary>
        private Graphics initGraphics()
        {
            if (faceBitmap != null)
                faceBitmap.Dispose();
            try
            {
                faceBitmap = DesktopCalendar.Properties.Resources.blank;
            }
            catch (Exception ex)
            {
                faceBitmap = DesktopCalendar.Properties.Resources.countdown_bg;
            }
            Bitmap bmpResource = faceBitmap;
            faceBitmap = new Bitmap(bmpResource, this.Width, this.Height);
            bmpResource.Dispose();
            Graphics g = Graphics.FromImage(faceBitmap);
            g.SmoothingMode = SmoothingMode.HighQuality;
            return g;
        }
		/// <summary>
		/// Returns true when the click was handled here; the close area is checked before the
		/// setting area.
		/// </summary>
		public override Boolean onMouseClick(System.Windows.Forms.MouseEventArgs e)
		{
            if (isClickButton(e,lblClose))
            {
                lblClose_Click(null, null);
                return true;
            }
            int x = e.X;
            int y = e.Y;
            // Open bounds from 15 to 2 px left of the close label and from 2 px below its top to 2
            // px below its bottom; for example, with close Left 242 and Height 15, x must lie
            // strictly between 227 and 240.
            if (lblClose.Left - 12 - 3 < x && x < lblClose.Left - 2 && 
                lblClose.Top + 2 < y && y < lblClose.Top +lblClose.Height + 2)
            {
                FormCountDownSetting.ShowForm(this);
                return true;
            }
            return false;
		}
        /// <summary>
        /// Inclusive bounds on all four sides of the label's rectangle.
        /// </summary>
        private Boolean isClickButton(MouseEventArgs e, GlowLabel lbl)
        {
            int x = e.X;
            int y = e.Y;
            if (lbl.Left <= x && x <= lbl.Left + lbl.Width && lbl.Top <= y && y <= lbl.Top + lbl.Height)
                return true;
            return false;
        }
		private void lblClose_Click(object sender, System.EventArgs e)
		{
            // Closing is ignored while the settings form is open.
            if (FormCountDownSetting.isVisible())
                return;

            MainApp.gblnCountDown = false;
			// Writes 0 to the Display/CountDown INI value and clears the global flag before the
			// form is disposed.
			AppUtil.setIniValue("Display","CountDown","0");
			this.Dispose();
		}

		/// <summary>
		/// Saves the position on every move once loading is done; a failed write is swallowed so
		/// moving never raises an error.
		/// </summary>
		protected override void OnMove(System.EventArgs e)
		{
			base.OnMove(e);
			try
			{
				if(mblnLoaded)
				{
					AppUtil.setIniValue("Location","CountDown.Left",Convert.ToString(this.Left));
					AppUtil.setIniValue("Location","CountDown.Top",Convert.ToString(this.Top));
				}
			}
			catch(Exception ex)
			{
			}
		}
		/// <summary>
		/// Runs every 1000 ms; the record's event time is read again each tick, so a change made
		/// through SetCountDown takes effect within a second.
		/// </summary>
		private void timerTime_Tick(object sender, System.EventArgs e)
		{
			this.Invoke(new MethodInvoker( delegate()
			{
				try
				{
                    mdtEventTime = mCountDown.DateTimeEvent;

					//--Draw area time and value event
					DateTime currentTime = DateTime.Now;
					// The span is split into its components; for an event 2 days, 3 h, 4 min and 5
					// s away the labels read 2, 3, 4 and 5. Once the event has passed, the
					// components turn negative.
					TimeSpan timeSpan = mdtEventTime - currentTime;
					
                    lblDay.Text = Convert.ToString(timeSpan.Days);
                    lblHour.Text = Convert.ToString(timeSpan.Hours);
                    lblMinute.Text = Convert.ToString(timeSpan.Minutes);
                    lblSecond.Text = Convert.ToString(timeSpan.Seconds);
                    // Picks the shortest display: a time of exactly midnight shows the date alone,
                    // a whole hour such as 14:00:00 shows the date followed by 14, and any other
                    // time shows hours and minutes; seconds are never shown.
                    string timeDis = mdtEventTime.ToString("dd/MM/yyyy HH:mm:ss");
                    if (timeDis.EndsWith("00:00:00"))
                    {
                        lblTime.Text = mdtEventTime.ToString("dd/MM/yyyy");
                    }
                   
                    else if (timeDis.EndsWith("00:00"))
                    {
                        lblTime.Text = mdtEventTime.ToString("dd/MM/yyyy HH");
                    }
                    else 
                    {
                        lblTime.Text = mdtEventTime.ToString("dd/MM/yyyy HH:mm");
                    }
				
                    // Any exception while updating or drawing is swallowed, so the previous frame
                    // stays on screen until a later tick succeeds.
                    lblEvent.Text = mCountDown.Content;
                    drawForm();
				}
				catch(Exception ex)
				{

				}
			}
			));
		}
		/// <summary>
		/// The guard avoids repeated redraws while the pointer stays over the form.
		/// </summary>
		private void FormCountDown_MouseEnter(object sender, System.EventArgs e)
		{
            //--Prevent mouse over bitmap
            if (mblnMouseEnter)
                return;

            mblnMouseEnter = true;
            drawForm();
		}
		private void FormCountDown_MouseLeave(object sender, System.EventArgs e)
		{
            // Clearing the flag and redrawing removes the close and setting buttons from the
            // frame.
            mblnMouseEnter = false;
            drawForm();
		}

		/// <summary>
		/// Also called directly from Load with null arguments when the record is new.
		/// </summary>
		private void mnuSetting_Click(object sender, System.EventArgs e)
		{
			FormCountDownSetting.ShowForm(this);
		}
        /// <summary>
        /// Loads the record from the database only when the held one has no TimeSpanParam;
        /// otherwise returns the shared instance, which the form itself reads from.
        /// </summary>
        public static CountDown GetCountDown()
        {
            if (mCountDown.TimeSpanParam == null)
            {
                CountDownDao countdownDao = new CountDownDao();
                mCountDown = countdownDao.getCountDown();
            }
            return mCountDown;
        }
        /// <summary>
        /// Replaces the shared record without reloading or repainting; the next timer tick redraws
        /// with it.
        /// </summary>
        public static void SetCountDown(CountDown countdown)
        {
            mCountDown = countdown;
        }
	}
}
