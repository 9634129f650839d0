/*
 * Shows a borderless, taskbar-less pin window whose picture is painted through per-pixel alpha: a
 * blank bitmap is scaled to the form's size, the pin image is drawn onto it, and the result is
 * passed to SetBitmap. The caller sets LocLeft, LocTop and FormParent before the form loads,
 * because Load places the window with them. Dragging the pin with the left button starts the
 * system's title-bar move. While that move runs, OnMove drags the parent form along under the pin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WindowMain;
using DesktopCalendar;
using DesktopCalendar.Properties;

namespace DesktopCalendar.form
{
    /// <summary>注視針窗口
    /// </summary> 
    public class FormPin : PerPixelAlphaForm
    {
        /// <summary>
        /// Replaced with a new bitmap on each draw and handed to SetBitmap.
        /// </summary>
        private Bitmap faceBitmap;
        private int miLocLeft;
        private int miLocTop;
        private Form frmParent;
        /// <summary>
        /// True only while the drag in OnMouseDown is running, so OnMove moves the parent only when
        /// the pin is being dragged.
        /// </summary>
        private bool mblnParentMoveFollow;
        private IContainer components;
        
        /// <summary>為被關聯到的父窗口是否可以拖動
        /// </summary>
        public bool ParentMoveFollowable
        {
            set { this.mblnParentMoveFollow = value; }
            get { return this.mblnParentMoveFollow; }
        }

        /// <summary>機關聯的父窗口
        /// </summary>
        public Form FormParent
        {
            set { this.frmParent = value; }
            get { return this.frmParent; }
        }

        /// <summary>頂部位置
        /// </summary>
        public int LocTop
        {
            set { this.miLocTop = value; }
            get { return this.miLocTop; }
        }

        /// <summary>左部位置
        /// </summary>
        public int LocLeft
        {
            set { this.miLocLeft = value; }
            get { return this.miLocLeft; }
        }

        /// <summary>注視針窗口
        /// </summary>
        public FormPin()
        {
            InitializeComponent();
        }

        /// <summary>顯示
        /// </summary>
        private void FormPin_Load(object sender, EventArgs e)
        {
            // Uses the coordinates the caller set before showing the form.
            this.Location = new Point(miLocLeft, miLocTop);
            this.drawForm();
        }

        /// <summary>繪製窗口
        /// </summary>
        private void drawForm()
        {
            Graphics g = this.initGraphics();
            g.DrawImage(Resources.pin, 0, 0);
            g.Dispose();
            // Opacity from 0 to 1 is scaled to a byte alpha, so 1.0 gives 255 and 0.5 gives 127.
            SetBitmap(this.faceBitmap, (byte)(255 * Opacity));
        }

        /// <summary>初始化畫面
        /// </summary>
        private Graphics initGraphics()
        {
            //背景圖
            this.faceBitmap = Resources.blank;
            //調整大小
            this.faceBitmap = new Bitmap(this.faceBitmap, this.Width, this.Height);
            // The form's size at this point sets the bitmap size, so the pin image is drawn at the
            // top-left of a canvas of that size.
            Graphics graphics = Graphics.FromImage(this.faceBitmap);
            //抗鋸齒
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            return graphics;
        }

        /// <summary>按下鼠標左鍵
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                if (this.DisplayRectangle.Contains(e.Location))
                {
                    this.ParentMoveFollowable = true;
                    // Releasing capture and sending WM_NCLBUTTONDOWN with HTCAPTION makes Windows
                    // treat the press as a title-bar drag. SendMessage returns only when the drag
                    // ends, which keeps the flag set for the whole move.
                    Win32.ReleaseCapture();
                    Win32.SendMessage(this.Handle, WindowsMessage.WM_NCLBUTTONDOWN, WindowsMessage.HTCAPTION, 0);
                    this.ParentMoveFollowable = false;
                    // Gives focus back to the parent once the pin is released.
                    this.frmParent.Activate();
                }
            }

        }

        /// <summary>窗口移動
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            if (this.frmParent != null && this.ParentMoveFollowable == true)
            {
                // Centres the parent horizontally on the pin's left edge, 17 pixels below its top.
                // With a parent 200 wide and the pin at (500,100), the parent goes to (400,117).
                this.frmParent.Location = new Point(this.Left-this.frmParent.Width/2, this.Top+17);
            }
        }

        /// <summary>釋放資源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the borderless 284×109 layout that also sizes the face bitmap, and hooks Load to
        /// position and draw the pin.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(284, 109);
            this.ControlBox = false;
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormPin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.FormPin_Load);
            this.ResumeLayout(false);
        }

    }
}
