/*
 * Shows a settings window in which a list on the left picks one of eight option pages. All the
 * pages are stacked at the same place, and only the chosen page is visible. Load builds the list
 * captions, lays out the pages and fills arlPanel in list order. Setting the first selection then
 * shows the general page. Apply reads each page in a fixed sequence, writes changed values to the
 * ini file through AppUtil, and pushes them to the other windows held by WindowMain.Program.
 * Closing the window clears MainApp.gblnProperties.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DesktopCalendar.Properties;
using DesktopCalendar;
using DesktopCalendar.panel;

namespace DesktopCalendar
{
	public class FormProperties : System.Windows.Forms.Form
	{
		#region Variable
        private System.Windows.Forms.Panel panelButton;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ListBox lstProperties;
        private PanelCalType panelCalType;
        private PanelGeneral panelGeneral;
        private PanelWeather pnlWeather;
        private PanelAbout pnlAbout;
        private PanelCustomizeCal panelCustomizeCal;
        private DesktopCalendar.panel.PanelData panelData;
        private DesktopCalendar.panel.PanelLanguage pnlLanguage;
        private DesktopCalendar.panel.PanelFont panelFont;
        /// <summary>
        /// Holds the pages in the same order as the list captions, so entry i is the page for list
        /// item i. It stays null until Load fills it.
        /// </summary>
        private ArrayList arlPanel;

		private System.ComponentModel.IContainer components;
		#endregion
		#region Constructors and Destructor
		public FormProperties()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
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
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProperties));
            this.panelButton = new System.Windows.Forms.Panel();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lstProperties = new System.Windows.Forms.ListBox();
            this.panelFont = new DesktopCalendar.panel.PanelFont();
            this.pnlLanguage = new DesktopCalendar.panel.PanelLanguage();
            this.panelData = new DesktopCalendar.panel.PanelData();
            this.panelCustomizeCal = new DesktopCalendar.PanelCustomizeCal();
            this.pnlAbout = new DesktopCalendar.PanelAbout();
            this.pnlWeather = new DesktopCalendar.PanelWeather();
            this.panelGeneral = new DesktopCalendar.PanelGeneral();
            this.panelCalType = new DesktopCalendar.PanelCalType();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.btnApply);
            this.panelButton.Controls.Add(this.btnUpdate);
            this.panelButton.Controls.Add(this.btnClose);
            this.panelButton.Location = new System.Drawing.Point(191, 389);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(526, 46);
            this.panelButton.TabIndex = 2;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(261, 8);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 30);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(165, 8);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 30);
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Visible = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(191, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(63, 30);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lstProperties
            // 
            this.lstProperties.FormattingEnabled = true;
            this.lstProperties.Location = new System.Drawing.Point(3, 6);
            this.lstProperties.Name = "lstProperties";
            this.lstProperties.Size = new System.Drawing.Size(185, 472);
            this.lstProperties.TabIndex = 3;
            this.lstProperties.SelectedIndexChanged += new System.EventHandler(this.lstProperties_SelectedIndexChanged);
            // 
            // panelFont
            // 
            this.panelFont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFont.Location = new System.Drawing.Point(723, -69);
            this.panelFont.Name = "panelFont";
            this.panelFont.Size = new System.Drawing.Size(647, 598);
            this.panelFont.TabIndex = 11;
            // 
            // pnlLanguage
            // 
            this.pnlLanguage.Location = new System.Drawing.Point(534, 441);
            this.pnlLanguage.Name = "pnlLanguage";
            this.pnlLanguage.Size = new System.Drawing.Size(63, 45);
            this.pnlLanguage.TabIndex = 10;
            // 
            // panelData
            // 
            this.panelData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelData.Location = new System.Drawing.Point(198, 356);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(32, 33);
            this.panelData.TabIndex = 9;
            // 
            // panelCustomizeCal
            // 
            this.panelCustomizeCal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCustomizeCal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelCustomizeCal.Location = new System.Drawing.Point(207, -51);
            this.panelCustomizeCal.Name = "panelCustomizeCal";
            this.panelCustomizeCal.Size = new System.Drawing.Size(625, 414);
            this.panelCustomizeCal.TabIndex = 8;
            // 
            // pnlAbout
            // 
            this.pnlAbout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAbout.Location = new System.Drawing.Point(207, -47);
            this.pnlAbout.Name = "pnlAbout";
            this.pnlAbout.Size = new System.Drawing.Size(613, 382);
            this.pnlAbout.TabIndex = 7;
            // 
            // pnlWeather
            // 
            this.pnlWeather.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWeather.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlWeather.Location = new System.Drawing.Point(248, 12);
            this.pnlWeather.Name = "pnlWeather";
            this.pnlWeather.Size = new System.Drawing.Size(584, 352);
            this.pnlWeather.TabIndex = 6;
            this.pnlWeather.Tag = "weather";
            // 
            // panelGeneral
            // 
            this.panelGeneral.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelGeneral.Location = new System.Drawing.Point(193, 12);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(475, 311);
            this.panelGeneral.TabIndex = 5;
            // 
            // panelCalType
            // 
            this.panelCalType.BackColor = System.Drawing.SystemColors.Control;
            this.panelCalType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCalType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelCalType.Location = new System.Drawing.Point(376, 9);
            this.panelCalType.Name = "panelCalType";
            this.panelCalType.Size = new System.Drawing.Size(477, 310);
            this.panelCalType.TabIndex = 4;
            // 
            // FormProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 485);
            this.Controls.Add(this.panelFont);
            this.Controls.Add(this.pnlLanguage);
            this.Controls.Add(this.panelData);
            this.Controls.Add(this.panelCustomizeCal);
            this.Controls.Add(this.pnlAbout);
            this.Controls.Add(this.pnlWeather);
            this.Controls.Add(this.panelGeneral);
            this.Controls.Add(this.panelCalType);
            this.Controls.Add(this.lstProperties);
            this.Controls.Add(this.panelButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormProperties_FormClosed);
            this.Load += new System.EventHandler(this.FormProperties_Load);
            this.panelButton.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private void FormProperties_Load(object sender, EventArgs e)
        {
            // Replaces the designer icon with the one from the project resources.
            this.Icon = DesktopCalendar.Properties.Resources.icon;

            string tempValue = AppDictionary.getValue("Form.Properties");
            // When the dictionary gives empty text for the title key, a fixed English title is
            // used instead.
            if (tempValue != "")
            {
                this.Text = "CalendarDC® " + tempValue;
            }
            else
            {
                this.Text = "CalendarDC® Properties";
            }
            btnClose.Text = AppDictionary.getValue("Properties.btnClose");
            btnUpdate.Text = AppDictionary.getValue("Properties.btnUpdate");
            btnApply.Text = AppDictionary.getValue("Properties.btnApply");

            //创建下面的listBox
            lstProperties.MultiColumn = false;
            // BeginUpdate and EndUpdate stop the list from redrawing while the eight captions are
            // added.
            lstProperties.BeginUpdate();
            // The caption order here must match both the arlPanel order and the fixed indexes 0 to
            // 7 used in updateLanguage.
            lstProperties.Items.Add(AppDictionary.getValue("Properties.General"));
            lstProperties.Items.Add(AppDictionary.getValue("Properties.CalType"));
            lstProperties.Items.Add(AppDictionary.getValue("Properties.Weather"));
            lstProperties.Items.Add(AppDictionary.getValue("Properties.CustomizeColor"));
            lstProperties.Items.Add(AppDictionary.getValue("Properties.CustomizeFont"));
            lstProperties.Items.Add(AppDictionary.getValue("Properties.Data"));
            lstProperties.Items.Add(AppDictionary.getValue("Properties.Language"));
            lstProperties.Items.Add(AppDictionary.getValue("Properties.About"));

            lstProperties.EndUpdate();

            //说明面板
            panelGeneral.Location = new Point(193, 8);
            // With the designer sizes the width is 788 - 185 - 3 - 10 = 590 and the height reaches
            // down to the buttons, which sit at the bottom of the window. Every other page copies
            // this location and size, so all pages overlap exactly.
            panelButton.Top = this.ClientSize.Height - panelButton.Height;
            panelGeneral.Size = new Size(this.ClientSize.Width - lstProperties.Width - lstProperties.Left - 10, panelButton.Top - panelGeneral.Top);
            panelGeneral.BorderStyle = BorderStyle.FixedSingle;

            // Each page copies the general page's location and size, so that switching pages only
            // changes visibility.
            panelCalType.Location = panelGeneral.Location;
            panelCalType.Size = panelGeneral.Size;
            panelCalType.Visible = false;

            // The main window may not exist yet. Its opacity is a fraction, so 0.75 becomes 75 for
            // the page.
            if (WindowMain.Program.frmMain != null)
            {
                panelCalType.setTranparent(Convert.ToInt16(WindowMain.Program.frmMain.BGOpacity * 100));
            }

            // Convert.ToInt16 throws a FormatException if the stored CalendarType text is not a
            // number.
            int iCalendarType = Convert.ToInt16(AppUtil.getIniValue("CalendarType", "Type"));
            panelCalType.setCalendarType(iCalendarType);

            if (WindowMain.Program.frmMain != null)
                panelCalType.setBackGroundColor(WindowMain.Program.frmMain.BGColor);
            // Tells the page whether lunar dates are currently shown.
            panelCalType.setCalViewType(MainApp.gblnDisplayLunar);

            //天气
            pnlWeather.Visible = false;
            pnlWeather.Location = panelGeneral.Location;
            pnlWeather.Size = panelGeneral.Size;

            //语言
            pnlLanguage.Location = panelGeneral.Location;
            pnlLanguage.Size = panelGeneral.Size;
            pnlLanguage.Visible = false;

            pnlAbout.Visible = false;
            pnlAbout.Location = panelGeneral.Location;
            pnlAbout.Size = panelGeneral.Size;

            panelCustomizeCal.Visible = false;
            panelCustomizeCal.Location = panelGeneral.Location;
            panelCustomizeCal.Size = panelGeneral.Size;

            panelFont.Visible = false;
            panelFont.Location = panelGeneral.Location;
            panelFont.Size = panelGeneral.Size;

            panelData.Visible = false;
            panelData.Location = panelGeneral.Location;
            panelData.Size = panelGeneral.Size;

            // The pages are added in list order: general, type, weather, color, font, data,
            // language, about.
            arlPanel = new ArrayList();
            arlPanel.Add(panelGeneral);
            arlPanel.Add(panelCalType);
            arlPanel.Add(pnlWeather);
            arlPanel.Add(panelCustomizeCal);
            arlPanel.Add(panelFont);
            arlPanel.Add(panelData);
            arlPanel.Add(pnlLanguage);
            arlPanel.Add(pnlAbout);

            // Setting the index raises SelectedIndexChanged, which shows the general page and
            // hides the rest. It must therefore come after arlPanel is built.
            lstProperties.SelectedIndex = 0;
            // Moves the button strip from the bottom edge of the window to 10 pixels below the
            // page's bottom.
            panelButton.Top = panelGeneral.Top + panelGeneral.Height + 10;
        }
        /// <summary>
        /// Re-reads every caption after a language change. The list items are overwritten in place,
        /// so the current selection is kept. This needs the eight items added in Load, because
        /// setting a missing index throws ArgumentOutOfRangeException.
        /// </summary>
        public void updateLanguage()
        {
            string tempValue = AppDictionary.getValue("Form.Properties");
            if (tempValue != "")
            {
                this.Text = "CalendarDC® " + tempValue;
            }
            else
            {
                this.Text = "CalendarDC® Properties";
            }
            btnClose.Text = AppDictionary.getValue("Properties.btnClose");
            btnUpdate.Text = AppDictionary.getValue("Properties.btnUpdate");
            btnApply.Text = AppDictionary.getValue("Properties.btnApply");

            //创建下面的listBox
            lstProperties.Items[0] = AppDictionary.getValue("Properties.General");
            lstProperties.Items[1] = AppDictionary.getValue("Properties.CalType");
            lstProperties.Items[2] = AppDictionary.getValue("Properties.Weather");
            lstProperties.Items[3] = AppDictionary.getValue("Properties.CustomizeColor");
            lstProperties.Items[4] = AppDictionary.getValue("Properties.CustomizeFont");
            lstProperties.Items[5] = AppDictionary.getValue("Properties.Data");
            lstProperties.Items[6] = AppDictionary.getValue("Properties.Language");
            lstProperties.Items[7] = AppDictionary.getValue("Properties.About");
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which clears the open-window flag.
            this.Close();
        }

        /// <summary>
        /// The shown page is arlPanel[selected index], so arlPanel must stay in the same order as the
        /// list items. Every other page is hidden, and the weather page also gets initLocation()
        /// each time it is shown.
        /// </summary>
        private void lstProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when no item is selected, for example with an index of -1.
            if (lstProperties.SelectedItem == null)
                return;
            int iIndex = lstProperties.SelectedIndex;

            for (int i = 0; i < arlPanel.Count; i++)
            {
                if (i == iIndex)
                {
                    ((UserControl)arlPanel[i]).Visible = true;
                    // The weather page gets initLocation each time it becomes the visible page,
                    // not only the first time.
                    if (arlPanel[i] is PanelWeather)
                    {
                        ((PanelWeather)arlPanel[i]).initLocation();
                    }
                }
                else
                {
                    ((UserControl)arlPanel[i]).Visible = false;
                }
            }
        }

        /// <summary>
        /// Applies the pages in this order: general checks and startup entry, background color,
        /// opacity, calendar type, weather, colors and fonts, language. Then it refreshes the texts
        /// of every window and confirms.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // If the general page is invalid, the whole apply stops before any setting is written.
            if (!panelGeneral.checkValid())
            {
                return;
            }
            // Administrators change the all-users startup entry, and other users change their own
            // entry. Errors while adding are shown in a message box.
            if (panelGeneral.getStartWithWindows())
            {
                try
                {
                    if (AppUtil.IsUserAdministrator())
                    {
                        AppUtil.AddApplicationToAllUserStartup();
                    }
                    else
                    {
                        AppUtil.AddApplicationToCurrentUserStartup();
                    }
                }
                catch (Exception e1)
                {
                    MessageBox.Show(e1.Message);
                }
            }
            else
            {
                // Any exception while removing the entry is discarded, and the apply continues.
                try
                {
                    if (AppUtil.IsUserAdministrator())
                    {
                        AppUtil.RemoveApplicationFromAllUserStartup();
                    }
                    else
                    {
                        AppUtil.RemoveApplicationFromCurrentUserStartup();
                    }
                }
                catch
                {
                }
            }

            panelGeneral.update();
            //-----修改CALENDAR的背景-------------------
            Color newColor = panelCalType.getBackGroundColor();
            // The color is stored as its ARGB integer in decimal text and compared as text. Opaque
            // white gives ToArgb() = -1, stored as "-1".
            string oldColorStr = AppUtil.getIniValue("Color", "TransColor");

            if (oldColorStr != Convert.ToString(newColor.ToArgb()))
            {
                // Choosing Transparent gives black backgrounds and stores "0". Transparent's
                // ToArgb is 16777215, which never equals "0", so this branch runs again on each
                // apply while Transparent is chosen.
                if (newColor != Color.Transparent)
                {
                    // These five windows are used here without a null check, unlike in Load.
                    WindowMain.Program.frmMain.BGColor = newColor;
                    WindowMain.Program.frmCalDay.BGColor = newColor;
                    WindowMain.Program.frmEventScreen.BGColor = newColor;
                    WindowMain.Program.frmNoteList.BGColor = newColor;
                    WindowMain.Program.frmWeather.BGColor = newColor;
                    AppUtil.setIniValue("Color", "TransColor", Convert.ToString(newColor.ToArgb()));
                }
                else
                {
                    WindowMain.Program.frmMain.BGColor = Color.Black;
                    WindowMain.Program.frmCalDay.BGColor = Color.Black;
                    WindowMain.Program.frmEventScreen.BGColor = Color.Black;
                    WindowMain.Program.frmNoteList.BGColor = Color.Black;
                    WindowMain.Program.frmWeather.BGColor = Color.Black;
                    AppUtil.setIniValue("Color", "TransColor", "0");
                }
            }

            //-----修改透明度-------------------
            double newTransparent = (panelCalType.getTranparent() + 0f) / 100f;
            // The page gives a percent, which is turned into a fraction: 75 becomes 0.75.
            // Convert.ToString formats the double with the current culture, and the stored text is
            // compared in that form.
            string oldTransparent = AppUtil.getIniValue("Display", "Transparent");
            if (oldTransparent != Convert.ToString(newTransparent))
            {
                // Only the main window is checked for null before the five windows are updated.
                // The ini value is written either way.
                if (WindowMain.Program.frmMain != null)
                {
                    WindowMain.Program.frmMain.BGOpacity = newTransparent;
                    WindowMain.Program.frmCalDay.BGOpacity = newTransparent;
                    WindowMain.Program.frmEventScreen.BGOpacity = newTransparent;
                    WindowMain.Program.frmNoteList.BGOpacity = newTransparent;
                    WindowMain.Program.frmWeather.BGOpacity = newTransparent;
                }
                AppUtil.setIniValue("Display", "Transparent", Convert.ToString(newTransparent));
            }


            //-----修改日历类型-------------------
            int typeValue = panelCalType.getCalendarType();
            string oldTypeValue = AppUtil.getIniValue("CalendarType", "Type");

            // Window layering is only changed when the calendar type differs from the stored
            // value.
            if (oldTypeValue != Convert.ToString(typeValue))
            {
                switch (typeValue)
                {
                    // Normal mode turns off TopMost and makes the host window a child of frmSystem
                    // through the Win32 SetParent call.
                    case MainApp.CAL_NORMAL:
                        WindowMain.Program.frmMain.TopMost = false;
                        WindowMain.Program.frmCalDay.TopMost = false;
                        WindowMain.Program.frmEventScreen.TopMost = false;
                        WindowMain.Program.frmNoteList.TopMost = false;
                        WindowMain.Program.frmWeather.TopMost = false;
                        Win32.SetParent(WindowMain.Program.frmHost.Handle, WindowMain.Program.frmSystem.Handle);
                        break;
                    // The always-on-screen mode also clears TopMost on the countdown window if it
                    // exists, then pushes the windows to the bottom through FormUtil.
                    case MainApp.CAL_ALWAYS_SCREEN:
                        WindowMain.Program.frmMain.TopMost = false;
                        WindowMain.Program.frmCalDay.TopMost = false;
                        WindowMain.Program.frmEventScreen.TopMost = false;
                        WindowMain.Program.frmNoteList.TopMost = false;
                        WindowMain.Program.frmWeather.TopMost = false;
                        if (WindowMain.Program.frmCountDown != null)            //倒记时
                        {
                            WindowMain.Program.frmCountDown.TopMost = false;
                        }
                        FormUtil.setFormBottomMost();
                        break;

                    // Top-most mode also sets TopMost on frmHost, which the other two modes leave
                    // alone.
                    case MainApp.CAL_TOP_MOST:
                        WindowMain.Program.frmHost.TopMost = true;
                        WindowMain.Program.frmMain.TopMost = true;
                        WindowMain.Program.frmCalDay.TopMost = true;
                        WindowMain.Program.frmEventScreen.TopMost = true;
                        WindowMain.Program.frmNoteList.TopMost = true;
                        WindowMain.Program.frmWeather.TopMost = true;
                        break;
                    // Any other type value changes no window, but it is still written to the ini
                    // file below.
                    default:
                        break;
                }
                AppUtil.setIniValue("CalendarType", "Type", Convert.ToString(typeValue));
            }
            panelCalType.update();

            //-----天气-------------------
            bool hasChanged = true;
            pnlWeather.update();

            // Both change flags are taken before the update calls on these pages below.
            bool isPCValueChanged = panelCustomizeCal.isValueChanged();
            bool isFontValueChanged = panelFont.isValueChanged();
            hasChanged = hasChanged || isPCValueChanged || isFontValueChanged;
            panelCustomizeCal.update();
            panelFont.update();
            // The main window is used without a null check here, while the other four windows are
            // checked first.
            if (isFontValueChanged)
            {
                WindowMain.Program.frmMain.updateFont();
                if (WindowMain.Program.frmEventScreen != null)
                {
                    WindowMain.Program.frmEventScreen.updateFont();
                }
                if (WindowMain.Program.frmNoteList != null)
                {
                    WindowMain.Program.frmNoteList.updateFont();
                }
                if (WindowMain.Program.frmWeather != null)
                {
                    WindowMain.Program.frmWeather.updateFont();
                }
                if (WindowMain.Program.frmCalDay != null)
                {
                    WindowMain.Program.frmCalDay.updateFont();
                }
            }

            // changeLanguage returns whether the new language needs a restart. That result decides
            // whether the second message box is shown.
            bool needRestart = pnlLanguage.changeLanguage();
            // hasChanged already starts as true, so the refresh block below runs on every apply
            // that gets this far.
            hasChanged = hasChanged || needRestart;
            //---------------------语言改变-----------------
            if (hasChanged)
            {
                // Relabels the system window and every page except the font page, recolors the day
                // view, and rebuilds the calendars for today.
                WindowMain.Program.frmSystem.updateLanguage();
                pnlAbout.updateLanguage();
                pnlWeather.updateLanguage();
                pnlLanguage.updateLanguage();
                panelGeneral.updateLanguage();
                panelCalType.updateLanguage();
                panelCustomizeCal.updateLanguage();
                panelData.updateLanguage();

                WindowMain.Program.frmCalDay.setCalColor();
                WindowMain.Program.frmCalDay.initCalendar(System.DateTime.Today);
                WindowMain.Program.frmMain.updateDayOfWeekHeader();
                WindowMain.Program.frmMain.initCalendar(System.DateTime.Today);
                // The weather window color is read back from the ini text rather than taken from
                // the weather page.
                Color newTempColor = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "Weather.Color"));
                WindowMain.Program.frmWeather.setColor(newTempColor);                //weather窗体

                WindowMain.Program.frmEventScreen.drawForm();
                WindowMain.Program.frmEventScreen.updateLanguage();

                WindowMain.Program.frmNoteList.drawForm();
                WindowMain.Program.frmNoteList.updateLanguage();
                // Relabels this window too, including the list captions, through the same method
                // used after a language switch.
                this.updateLanguage();
                if (WindowMain.Program.frmCountDown != null)            //倒记时
                {
                    WindowMain.Program.frmCountDown.updateLanguage();
                }
            }
            //------------------------------------------
            MessageBox.Show(this, AppDictionary.getValue("Properties.Infor001"), "CalendarDC®", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The restart notice comes after the general confirmation, so the user sees two
            // message boxes.
            if (needRestart)
            {
                MessageBox.Show(this, AppDictionary.getValue("Properties.Infor002"), "CalendarDC®", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Runs the full apply and then closes. The window closes even if the apply stopped
            // early because of invalid input.
            this.btnApply_Click(sender, e);
            this.Close();
        }

        private void FormProperties_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs however the window is closed, including by the Close button or by Update.
            MainApp.gblnProperties = false;
        }
	}
}
