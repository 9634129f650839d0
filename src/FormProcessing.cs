/*
 * Shows a borderless, rounded, always-on-top window that plays an animated image while a
 * background worker runs a short timed loop. The first paint starts the animation, and each frame
 * change invalidates the form so the next paint draws the current frame. Closing asks the worker
 * to cancel, and disposal stops the animation and frees the image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DesktopCalendar{
	public class FormProcessing : Form {

		private Bitmap animatedImage = DesktopCalendar.Properties.Resources.processing;

		private bool currentlyAnimating;

		private IContainer components;

		private BackgroundWorker bgwProcessing;
		
		public FormProcessing(){
			InitializeComponent();
			
			bgwProcessing.WorkerReportsProgress = true;
			bgwProcessing.WorkerSupportsCancellation = true;
		}
		
		private void FormProcessing_Load(object sender, EventArgs e){
			// Rounds the corners with 35-pixel ellipses; the Region is built from the handle,
			// which is then deleted.
			IntPtr hRgn = Win32.CreateRoundRectRgn(0, 0, Width, Height, 35, 35);
			Region= Region.FromHrgn(hRgn);
			WindowMain.APIWin.DeleteObject(hRgn);
			if (!bgwProcessing.IsBusy)
        	{
				bgwProcessing.RunWorkerAsync();
			}
			
			try{
				StartPosition = FormStartPosition.Manual;
				// int.TryParse leaves 0 when the saved value is missing or not a number, so a bad
				// entry puts that coordinate at 0 instead of reaching the catch.
				int x=0; int.TryParse(AppUtil.getIniValue("Location","Processing.X"), out x);
				int y=0; int.TryParse(AppUtil.getIniValue("Location","Processing.Y"), out y);
				Location = new Point(x,y);
			}catch(Exception){
				StartPosition = FormStartPosition.CenterScreen;
			}
			TransparencyKey = BackColor;
		}
		
		public void AnimateImage(){
			// The flag keeps each repaint from registering the frame handler again.
			if (!this.currentlyAnimating){
				ImageAnimator.Animate(animatedImage, new EventHandler(this.OnFrameChanged));
				this.currentlyAnimating = true;
			}
		}

		private void OnFrameChanged(object o, EventArgs e){
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e){
			AnimateImage();
			Graphics graphics = e.Graphics;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			ImageAnimator.UpdateFrames();
			graphics.DrawImage(animatedImage, new Point(20, 20));
		}

		private void FormProcessing_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.bgwProcessing.WorkerSupportsCancellation == true)
			{
				this.bgwProcessing.CancelAsync();
			}
		}
		
		private void bgwProcessing_DoWork(object sender, DoWorkEventArgs e)
		{
			// Get the BackgroundWorker that raised this event.
			BackgroundWorker worker = sender as BackgroundWorker;
			int i = 0;
			// i steps by two, so the loop runs five times and reports 0, 20, 40, 60 and 80 about
			// 100 ms apart, checking for cancellation before each step.
			for(i = 0; i < 10; i ++,i ++){
				if (worker.CancellationPending == true){
					e.Cancel = true;
					return;
				}else {
					System.Threading.Thread.Sleep(100);
					worker.ReportProgress(i *10);
				}
			}
			
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing){
			if (disposing && components != null){
				components.Dispose();
			}
			if (disposing){
				// Stops frame-change callbacks before the image they animate is disposed.
				ImageAnimator.StopAnimate(animatedImage, new EventHandler(this.OnFrameChanged));
				animatedImage.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		private void InitializeComponent(){
			this.bgwProcessing = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();
			// 
			// bgwProcessing
			// 
			this.bgwProcessing.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwProcessing_DoWork);
			// 
			// FormProcessing
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(172, 169);
			this.ControlBox = false;
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormProcessing";
			this.Opacity = 0.92D;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProcessing_FormClosing);
			this.Load += new System.EventHandler(this.FormProcessing_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
