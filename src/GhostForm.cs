/*
 * Makes a half-transparent blue, round-cornered window that lies over a child calendar form and
 * takes its mouse input. Setting ChildForm moves the child to this window's corner and sizes this
 * window to the child. Clicks, moves and leaves are then passed to the child's process methods,
 * chosen by its concrete type. A left click the child does not handle drags this window when
 * Moveable is set, and OnMove brings the child along. On Load, FormType picks which saved Location
 * keys in the ini file place the window, and the rounded region is rebuilt on every resize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using WindowMain;
using DesktopCalendar.form;

namespace DesktopCalendar
{
	public class GhostForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Compared by exact, case-sensitive match in GhostForm_Load; a value matching no branch
		/// leaves the designer's CenterScreen start position.
		/// </summary>
		private string mstrFormType = "";
		private System.Windows.Forms.Form frmChild;
		private Boolean mblnMovable;

		#region Properties 
		public string FormType
		{
			get
			{
				return mstrFormType;
			}
			set
			{
				mstrFormType = value;
			}
		}
		public System.Windows.Forms.Form ChildForm
		{
			get
			{
				return frmChild;
			}

			// The child is moved to the ghost's current Left/Top, so the ghost should be placed
			// first; the ghost then takes the child's client width and a height 15 pixels taller
			// than the child's client height. Setting null only clears the field.
			set
			{
				frmChild = value;

				if (frmChild != null)
				{
					frmChild.Left = this.Left;
					frmChild.Top = this.Top;
					this.Width = frmChild.ClientSize.Width;
					this.Height = frmChild.ClientSize.Height + 15;
					this.FormBorderStyle = FormBorderStyle.None;
				}
			}
		}
		public Boolean Moveable
		{
			get
			{
				return mblnMovable;
			}

			set
			{
				mblnMovable = value;
			}
		}

		#endregion

		public GhostForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.BackColor = Color.Blue;
			Opacity = .5;
			this.MouseMove += new MouseEventHandler(OnMouseMove);
			this.MouseLeave += new System.EventHandler(OnMouseLeave);

			// The region is inset one pixel on each side, with 7x7 corner ellipses; for example, a
			// 124x100 window gets a region from (1,1) to (123,99). It uses the size at
			// construction, and GhostForm_Resize rebuilds it after each size change.
			IntPtr hRgn = Win32.CreateRoundRectRgn(1, 1, this.Width - 1, this.Height - 1, 7, 7);
			this.Region = System.Drawing.Region.FromHrgn(hRgn);
			APIWin.DeleteObject(hRgn);
		}

		#region #元件初始化，本段程式由系統自動產生 
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// GhostForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(124, 100);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "GhostForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.GhostForm_Load);
			this.Resize += new System.EventHandler(this.GhostForm_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		#region #當物件銷毀時 
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region #事件函數 
		private void GhostForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A setting that is not a number, or lies outside the Int16 range, throws in
				// Convert.ToInt16; the catch below swallows it, so the window keeps its earlier
				// position.
				if (mstrFormType.Equals("month_cal"))
				{
					int x = Convert.ToInt16(AppUtil.getIniValue("Location", "Main.Left"));
					int y = Convert.ToInt16(AppUtil.getIniValue("Location", "Main.Top"));
					this.Location = new System.Drawing.Point(x, y);
				}
				else if (mstrFormType.Equals("day_cal"))
				{
					int x = Convert.ToInt16(AppUtil.getIniValue("Location", "MainBlock.Left"));
					int y = Convert.ToInt16(AppUtil.getIniValue("Location", "MainBlock.Top"));
					this.Location = new System.Drawing.Point(x, y);
				}
				else if (mstrFormType.Equals("weather"))
				{
					int x = Convert.ToInt16(AppUtil.getIniValue("Location", "Weather.Left"));
					int y = Convert.ToInt16(AppUtil.getIniValue("Location", "Weather.Top"));
					this.Location = new System.Drawing.Point(x, y);
				}
				else if (mstrFormType.Equals("event_list"))
				{
					int x = Convert.ToInt16(AppUtil.getIniValue("Location", "ScreenEvent.Left"));
					int y = Convert.ToInt16(AppUtil.getIniValue("Location", "ScreenEvent.Top"));
					this.Location = new System.Drawing.Point(x, y);
				}
				else if (mstrFormType.Equals("note_list"))
				{
					int x = Convert.ToInt16(AppUtil.getIniValue("Location", "HostNoteList.Left"));
					int y = Convert.ToInt16(AppUtil.getIniValue("Location", "HostNoteList.Top"));
					this.Location = new System.Drawing.Point(x, y);
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region rgn 覆寫參考函數 
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown (e);

			if(e.Button == MouseButtons.Left)
			{
				// e.Location is in client coordinates, so only presses inside the client area are
				// handled.
				if (this.DisplayRectangle.Contains(e.Location) )
				{
					Boolean lblnRtn = false;
					if (frmChild != null)
					{
						if (frmChild is FormMain)
						{
							lblnRtn = ((FormMain)frmChild).processMouseClick(e);
						}
						else if (frmChild is FormCalDay)
						{
							lblnRtn = ((FormCalDay)frmChild).processMouseClick(e);
						}
						else if (frmChild is FormScreenEvent)
						{
							lblnRtn = ((FormScreenEvent)frmChild).processMouseClick(e);
						}
						else if (frmChild is FormNoteList)
						{
							lblnRtn = ((FormNoteList)frmChild).processMouseClick(e);
						}
						else if (frmChild is FormWeather)
						{
							lblnRtn = ((FormWeather)frmChild).processMouseClick(e);
						}
					}
					// A child that reports the click as handled stops both the drag and the
					// double-click forwarding.
					if(lblnRtn) { return; }

					if(mblnMovable)
					{
						// Releasing the capture and sending a caption press hands the drag to
						// Windows, which moves the ghost as if its title bar were grabbed.
						Win32.ReleaseCapture();
						Win32.SendMessage(this.Handle, WindowsMessage.WM_NCLBUTTONDOWN, WindowsMessage.HTCAPTION, 0);
					}
					
					// Reached only when the child did not handle the click; only note lists and
					// screen events receive double clicks.
					if (e.Clicks == 2)
					{
						if (frmChild is FormNoteList)
						{
							((FormNoteList)frmChild).processMouseDoubleClick(e);
						}
						else if (frmChild is FormScreenEvent)
						{
							((FormScreenEvent)frmChild).processMouseDoubleClick(e);
						}
					}
				}
			}
		}

		#endregion

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			// A null frmChild fails every is test, so nothing is forwarded; FormWeather receives
			// no move or leave calls here.
			Control parent = sender as Control;
			if(parent != null)
			{
				if (frmChild is FormMain)
				{
					((FormMain)frmChild).processMouseEnter(e);
				}
				else if (frmChild is FormCalDay)
				{
					((FormCalDay)frmChild).processMouseEnter(e);
				}
				else if (frmChild is FormScreenEvent)
				{
					((FormScreenEvent)frmChild).processMouseEnter(e);
				}
				else if (frmChild is FormNoteList)
				{
					((FormNoteList)frmChild).processMouseEnter(e);
				}
			}
		}

		private void OnMouseLeave(object sender, EventArgs e)
		{
			if (frmChild != null)
			{
				if (frmChild is FormMain)
				{
					((FormMain)frmChild).processMouseLeave(e);
				}
				else if (frmChild is FormCalDay)
				{
					((FormCalDay)frmChild).processMouseLeave(e);
				}
				else if (frmChild is FormScreenEvent)
				{
					((FormScreenEvent)frmChild).processMouseLeave(e);
				}
				else if (frmChild is FormNoteList)
				{
					((FormNoteList)frmChild).processMouseLeave(e);
				}
			}
		}

		protected override void OnMove(System.EventArgs e)
		{
			base.OnMove(e);

			// The child follows only while Moveable; otherwise moving the ghost leaves the child
			// where it was.
			if(mblnMovable && frmChild != null)
			{
				frmChild.Location = new Point(this.Left, this.Top);
			}
		}

		private void GhostForm_Resize(object sender, System.EventArgs e)
		{
			IntPtr hRgn = Win32.CreateRoundRectRgn(1, 1, this.Width - 1, this.Height - 1, 7, 7);
			this.Region = System.Drawing.Region.FromHrgn(hRgn);
			APIWin.DeleteObject(hRgn);
		}
	}

}
