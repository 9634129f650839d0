using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Drawing.Imaging;
using System.Collections;
using System.Runtime.InteropServices;
using DesktopCalendar;
using DesktopCalendar.db;

namespace WindowMain
{
	/// <summary>
	/// Hidden resident form. Its timer watches for the pointer over the taskbar clock, and a
	/// separate thread rotates the desktop wallpaper.
	/// </summary>
	public class FormHost : System.Windows.Forms.Form
	{
		#region #宣告變數 
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerPopup;

		private static readonly string TrayWndClassName = "Shell_TrayWnd";
		private static readonly string TrayNotifyWndClassName = "TrayNotifyWnd";
		[DllImport("User32.dll")]
		public static extern int MessageBox(int h, string m, string c, int type);
		[DllImport("User32.dll")]
		public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
		[DllImport("User32.dll")]
		public static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, string windowTitle);


		#endregion

		#region #取得和設定變數 
		private static DateTime mdtNextChangeDTPImage;

		#endregion

		#region #當物件銷毀時 
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
			// Environment.Exit ends the process (with every thread still running) once this form
			// goes away. A finalizer runs while the process is already ending, and an Exit there
			// waits for that end.
			if (disposing) { Environment.Exit(1); }
		}
		#endregion

		#region #元件初始化，本段程式由系統自動產生 
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerPopup = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timerPopup
			// 
			this.timerPopup.Enabled = true;
			this.timerPopup.Interval = 600;
			this.timerPopup.Tick += new System.EventHandler(this.timerPopup_Tick);
			// 
			// FormHost
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(28, 0);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FormHost";
			this.Opacity = 0.8;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "DesktopCalendar";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormHost_FormClosed);
			this.Load += new System.EventHandler(this.frmHost_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region #視窗函數 
		public FormHost()
		{
			InitializeComponent();
		}

		private void frmHost_Load(object sender, System.EventArgs e)
		{
			// Moves the host far off-screen so it never shows, while it stays alive to own the
			// timer and marshal calls onto the UI thread.
			this.Top = 10000;
			this.Left = 10000;
			BackColor = Color.Black;
			//設定視窗的透明化屬性
			this.TransparencyKey = this.BackColor;
			this.FormBorderStyle = FormBorderStyle.None;

			#region #變換桌面 

			//設定時間
			mdtNextChangeDTPImage = DateTime.Now;
			string strTime = AppUtil.getIniValue("Advance","Time");
			int intMinutes = 0;
			// A Time setting that is not an integer reads as 0 here (changeDesktopWallpaper then
			// changes nothing until it is one).
			Int32.TryParse(strTime, out intMinutes);
			// The interval is at least 5 minutes. For example, a stored 2 gives the first change 5
			// minutes after load.
			if (intMinutes < 5) { intMinutes = 5; }
			mdtNextChangeDTPImage = mdtNextChangeDTPImage.AddMinutes(intMinutes);
			Thread thr = new Thread(new ThreadStart(this.timeEventRun));
			thr.IsBackground = true;
			thr.Start();

			#endregion

			try
			{
				//載入行事曆記錄 
				MainApp.gEventList = DesktopCalendar.Event.loadAllDateEvent();
				if (MainApp.gEventList == null)
				{
					MainApp.gEventList = new ArrayList();
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("DC0001: Load event with error: " + ex.Message);
			}
		}
		/// <summary>
		/// 定時執行動作
		/// </summary>
		private void timeEventRun()
		{
			// Polls every 30 seconds, so a change can happen up to 30 seconds after it is due.
			while (true)
			{
				if (DateTime.Now > mdtNextChangeDTPImage)
				{
					try
					{
						changeDesktopWallpaper();
					}
					catch (Exception )
					{
						string strTime = AppUtil.getIniValue("Advance", "Time");
						// After a failed change, the next attempt is 5 minutes after the previous
						// due time.
						mdtNextChangeDTPImage = mdtNextChangeDTPImage.AddMinutes(5);
					}
				}

				Thread.Sleep(30000);
			}
		}

		/// <summary>
		/// 換桌布
		/// </summary>
		public static void changeDesktopWallpaper()
		{
			string strValue = AppUtil.getIniValue("Advance", "ChangeScreen");
			// Returning here leaves the due time unchanged, so every 30-second poll checks the
			// setting again.
			if (strValue.Equals("0")) { return; }
			strValue = AppUtil.getIniValue("Advance", "Time");
			int intMinutes = 0;
			if (!Int32.TryParse(strValue, out intMinutes)) { return; }
			if (intMinutes < 5) { intMinutes = 5; AppUtil.setIniValue("Advance", "Time", "5"); }
			ApParamDao lobjDao = new ApParamDao();
			//讀取路徑 
			strValue = lobjDao.getParam("Advance", "ImagePath");
			if (!Directory.Exists(strValue)) { return; }
			//讀取檔名 
			string lstrFile = lobjDao.getParam("Advance", "ImageFile");
			//讀取檔案庫 
			string[] lstrFiles = Directory.GetFiles(strValue);
			//檢查有無檔案存在
			if (lstrFiles.Length < 1) { return; }
			int nintPos = 0;
			//尋找檔名 
			for (int i = 0; !lstrFile.Equals("") && i < lstrFiles.Length; i++)
			{
				string strFileName = System.IO.Path.GetFileName(lstrFiles[i]).ToLower();
				if (strFileName.EndsWith(".bmp") || strFileName.EndsWith(".gif") || strFileName.EndsWith(".jpg"))
				{
					if (String.Compare(strFileName, lstrFile, StringComparison.OrdinalIgnoreCase) == 0)
					{
						nintPos++;
						break;
					}
				}
				nintPos++;
			}
			int lintPos = -1;
			// Only .bmp, .gif and .jpg files count. Other files in the folder are skipped; at or past
			// the end, the search goes on from the first file.
			for (int i = nintPos; i < nintPos + lstrFiles.Length; i++)
			{
				string strFileName = System.IO.Path.GetFileName(lstrFiles[i % lstrFiles.Length]).ToLower();
				if (strFileName.EndsWith(".bmp") || strFileName.EndsWith(".gif") || strFileName.EndsWith(".jpg"))
				{
					lintPos = i % lstrFiles.Length;
					break;
				}
			}

			// -1 means the folder holds no picture. Nothing is saved and the due time does not
			// move.
			if (lintPos != -1)
			{
				lobjDao.updateParam("Advance", "ImageFile", System.IO.Path.GetFileName(lstrFiles[lintPos]));
				// Counts from the previous due time, not from now.
				mdtNextChangeDTPImage = mdtNextChangeDTPImage.AddMinutes(intMinutes);

				// 作業系統的版本號碼
				OperatingSystem osVersion = Environment.OSVersion;
				//檢查Windows XP
				if ((osVersion.Platform == PlatformID.Win32NT) && (osVersion.Version.Major == 5) && (osVersion.Version.Minor != 0))
				{
					string str = lstrFiles[lintPos];
					// 將圖檔從Jpg轉換成Bmp
					Image img = Image.FromFile(str);
					str = AppUtil.strAppPath + @"images\bg.bmp";
					// Xp設計為使用bmp,故需轉換
					img.Save(str, ImageFormat.Bmp);
					img.Dispose();
					// Set Wallpaper
					DesktopCalendar.Win32.SetWallpaper(str);
				}
				else
				{
					DesktopCalendar.Win32.SetWallpaper(lstrFiles[lintPos]);
				}
				
			}

		}
		#endregion

		#region #事件函數 
		/// <summary>
		/// 常駐視窗關閉時，不需執行任何動作，直接由系統程序終結
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormHost_FormClosed(object sender, FormClosedEventArgs e)
		{
			Environment.Exit(1);
		}
		#endregion

		public System.Windows.Forms.Timer getTimerPopup()
		{
			return timerPopup;
		}

		private void timerPopup_Tick(object sender, EventArgs e)
		{
			try
			{
				if (MainApp.gblnPopupCalendar)
				{
					if (AppUtil.isMousePointerAtWindowsClock())
					{
						IntPtr trayWnd = DesktopCalendar.Win32.FindWindow(TrayWndClassName, string.Empty);
						if (trayWnd == IntPtr.Zero) { return; }
						// Get the taskbar tray icons window by enumerating child windows
						DesktopCalendar.Win32.EnumChildCallback trayNotifyProc = new DesktopCalendar.Win32.EnumChildCallback(DesktopCalendar.Win32.EnumChildProc);
						// This will be passed by reference into the EnumChildProc method:
						IntPtr notifyWindow = IntPtr.Zero;
						DesktopCalendar.Win32.EnumChildWindows(trayWnd, trayNotifyProc, ref notifyWindow);
						// This timer ticks on the UI thread, so this sleep freezes the UI for one
						// second.
						if (notifyWindow == IntPtr.Zero)
						{
							// Sleep for a sec then try again as the tray may be initializing:
							System.Threading.Thread.Sleep(1000);
							return;
						}
						// Determine the offset of the taskbar window from the edge of the screen:
						DesktopCalendar.Win32.RECT notifyRect;
						if (!DesktopCalendar.Win32.GetWindowRect(notifyWindow, out notifyRect)) { return; }

						MainApp.TASKBAR_HEIGHT = notifyRect.Bottom - notifyRect.Top;

						if (Cursor.Position.X > notifyRect.Left && Cursor.Position.Y > notifyRect.Top && Cursor.Position.X < notifyRect.Right)
						{
							if (Cursor.Position.Y < notifyRect.Bottom)
							{
								// State 2 builds today's calendar, sets state 0 and then shows it, so that the thread that Load starts sees state 0 from its first turn.
								// State 1 only moves the show-down time 300 ms ahead.
								MethodInvoker action = delegate
								{
									if (Program.frmPopup == null)
									{
										Program.frmPopup = new FormPopup();
										// The window is made first, so that Load (whose thread Invokes on it) comes after the form knows its thread.
										IntPtr handle = Program.frmPopup.Handle;
									}
									Program.frmPopup.setTaskBarHeight(notifyRect.Bottom - notifyRect.Top);
									if (Program.frmPopup.getPopupState() == FormPopup.SHOW_SLEEP)
									{
										Program.frmPopup.initCalendar(DateTime.Now);
										Program.frmPopup.setPopupState(FormPopup.SHOW_UP);
										Program.frmPopup.Show();
									}
									else if (Program.frmPopup.getPopupState() == FormPopup.SHOW_DOWN)
									{
										Program.frmPopup.setShowDownTime(DateTime.Now.AddMilliseconds(300));
									}
								};
								this.Invoke(action);
							}
						}
					}
				}

			}
			catch (Exception)
			{ 

			}

		}
	}
}
