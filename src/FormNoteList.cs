using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DesktopCalendar.bean;
using DesktopCalendar.db;
using WindowMain;

namespace DesktopCalendar
{
    /// <summary>
    /// The note list on the desktop: the first line of every live note under a title, with a "+"
    /// button for a new note. Double-clicking a line opens that note.
    /// </summary>
    public class FormNoteList : PerPixelAlphaForm
    {
        private bool mblnLoaded = false;
        private ArrayList marlNote = new ArrayList();
        /// <summary>
        /// The painted note lines, each with its note's ID in lstNoteId at the same index.
        /// </summary>
        private List<GlowLabel> lstLabelControl = new List<GlowLabel>();
        private List<int> lstNoteId = new List<int>();
        private int miMouseEnteringNote = -1;
        private GlowLabel lblTitle;
        private Font fntNote = new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));

        public FormNoteList()
        {
            InitializeComponent();
            loadNote();
        }

        private void FormNoteList_Load(object sender, EventArgs e)
        {
            MouseMove += new MouseEventHandler(this.OnMouseMove);
            MouseLeave += new EventHandler(this.OnMouseLeave);
            updateLanguage();
            updateFont();
            drawForm();
            mblnLoaded = true;
        }

        /// <summary>
        /// The notes as read from the database (the tray lists them from here).
        /// </summary>
        public ArrayList getNoteList()
        {
            return marlNote;
        }

        private void loadNote()
        {
            try
            {
                marlNote = new NoteDao().getNotes();
            }
            catch (Exception)
            {
                marlNote = new ArrayList();
            }
        }

        public void reloadNote()
        {
            loadNote();
            drawForm();
        }

        /// <summary>
        /// Brings the note forward when it is open, otherwise opens it.
        /// </summary>
        public void clickNote(int noteId)
        {
            foreach (FormNote frm in FormNote.garlNoteForm)
            {
                if (frm.Note != null && frm.Note.ID == noteId)
                {
                    frm.Activate();
                    return;
                }
            }
            // Read again: a closed note's colour, font and bounds are written without a reload.
            loadNote();
            foreach (Note note in marlNote)
            {
                if (note.ID == noteId)
                {
                    FormNote.makeNewNote(note);
                    return;
                }
            }
        }

        /// <summary>
        /// The note list has no font rows of its own, so it takes the event list's title and
        /// content fonts.
        /// </summary>
        public void updateFont()
        {
            try
            {
                ApParamDao apParam = new ApParamDao();
                string strUseDefaultFont = apParam.getParam("Display", "UseDefaultFont");
                if (strUseDefaultFont.Equals("") || strUseDefaultFont.Equals("1")) return;

                FontConverter fc = new FontConverter();
                Font fnt = (Font)fc.ConvertFromInvariantString(apParam.getParam("Event", "Title"));
                if (fnt != null) lblTitle.Font = fnt;
                fnt = (Font)fc.ConvertFromInvariantString(apParam.getParam("Event", "Content"));
                if (fnt != null) fntNote = fnt;
            }
            catch (Exception)
            {
            }
        }

        public void updateLanguage()
        {
            lblTitle.Text = AppDictionary.getValue("FormNoteList.Title");
            drawForm();
        }

        /// <summary>
        /// Paints the header, the "+" button and one line per note (Status "0" and blank notes are
        /// left out), sets the height to fit and pushes the face with SetBitmap. Nothing is drawn
        /// before the window has a handle; Load draws it first.
        /// </summary>
        public void drawForm()
        {
            if (!IsHandleCreated)
            {
                return;
            }
            Graphics g = initGraphics();
            drawHeader(g);
            g.DrawImage(Properties.Resources.plus, this.Width - 25, 10);
            lblTitle.OnPaint(g);

            Color clrNote = AppUtil.stringToColor2(AppUtil.getIniValue("Color", "NoteList.Content"));
            float f = g.MeasureString("   ...", fntNote).Width;
            int iy = 38;
            lstLabelControl.Clear();
            lstNoteId.Clear();
            foreach (Note note in marlNote)
            {
                if (note.Status == "0" || note.Content.Trim().Equals(""))
                {
                    continue;
                }
                GlowLabel ctlLabel = newNoteLabel(clrNote, iy);
                // First line only, cut to the width with "..." when it is longer or more follows.
                string strFirst = note.Content.Trim().Split('\n')[0].TrimEnd('\r');
                string[] arrLine = StringUtil.getLines(strFirst, g, fntNote, ctlLabel.Width - f - 10);
                ctlLabel.Text = arrLine[0];
                if (arrLine.Length > 1 || note.Content.Trim().IndexOf('\n') > -1)
                {
                    ctlLabel.Text += "...";
                }
                if (lstLabelControl.Count == miMouseEnteringNote)
                {
                    ctlLabel.Font = new Font(fntNote, fntNote.Style | FontStyle.Underline);
                }
                ctlLabel.OnPaint(g);
                iy += (int)ctlLabel.getNeededHeight() + 2;
                lstLabelControl.Add(ctlLabel);
                lstNoteId.Add(note.ID);
            }
            if (lstLabelControl.Count == 0)
            {
                GlowLabel ctlLabel = newNoteLabel(clrNote, iy);
                ctlLabel.Text = AppDictionary.getValue("FormNoteList.NoNote");
                ctlLabel.OnPaint(g);
                iy += (int)ctlLabel.getNeededHeight();
            }
            g.Dispose();
            iy += 15;
            if (this.Height != iy)
            {
                // A new height needs a face of that height, so draw once more.
                this.Height = iy;
                if (this.Height == iy)
                {
                    drawForm();
                    return;
                }
            }
            SetBitmap(faceBitmap, (byte)(255 * Opacity));
        }

        private GlowLabel newNoteLabel(Color clrNote, int iy)
        {
            GlowLabel ctlLabel = new GlowLabel(this);
            ctlLabel.Font = fntNote;
            ctlLabel.ForeColor = clrNote;
            ctlLabel.Location = new Point(15, iy);
            ctlLabel.Size = new Size(this.Width - 30, 15);
            ctlLabel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            return ctlLabel;
        }

        /// <summary>
        /// The index of the note line under the point, or -1.
        /// </summary>
        private int getNoteIndexAt(int x, int y)
        {
            for (int i = 0; i < lstLabelControl.Count; i++)
            {
                GlowLabel ctlLabel = lstLabelControl[i];
                if (ctlLabel.Left < x && x < ctlLabel.Left + ctlLabel.Width
                    && ctlLabel.Top < y && y < ctlLabel.Top + ctlLabel.getNeededHeight())
                {
                    return i;
                }
            }
            return -1;
        }

        #region event handlers
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            processMouseEnter(e);
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            processMouseLeave(e);
        }

        /// <summary>
        /// The line under the mouse is underlined.
        /// </summary>
        public void processMouseEnter(MouseEventArgs e)
        {
            int i = getNoteIndexAt(e.X, e.Y);
            if (i != miMouseEnteringNote)
            {
                miMouseEnteringNote = i;
                drawForm();
            }
        }

        public void processMouseLeave(EventArgs e)
        {
            if (miMouseEnteringNote != -1)
            {
                miMouseEnteringNote = -1;
                drawForm();
            }
        }

        /// <summary>
        /// The "+" button makes a new note. Any other click is not taken, so the window can be
        /// dragged.
        /// </summary>
        public bool processMouseClick(MouseEventArgs e)
        {
            if ((this.Width - 25 < e.X && e.X < this.Width - 5) && (10 < e.Y && e.Y < 30))
            {
                FormNote.makeNewNote(null);
                return true;
            }
            return false;
        }

        public void processMouseDoubleClick(MouseEventArgs e)
        {
            int i = getNoteIndexAt(e.X, e.Y);
            if (i > -1)
            {
                clickNote(lstNoteId[i]);
            }
        }

        public override bool onMouseClick(MouseEventArgs e)
        {
            return processMouseClick(e);
        }

        public override void onMouseDoubleClick(MouseEventArgs e)
        {
            processMouseDoubleClick(e);
        }
        #endregion event handlers

        #region save location
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            try
            {
                if (mblnLoaded)
                {
                    AppUtil.setIniValue("Location", "HostNoteList.Left", Convert.ToString(Left));
                    AppUtil.setIniValue("Location", "HostNoteList.Top", Convert.ToString(Top));
                }
            }
            catch { }
        }
        #endregion save location

        private void InitializeComponent()
        {
            this.lblTitle = new DesktopCalendar.GlowLabel(this);
            this.SuspendLayout();
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Size = new System.Drawing.Size(180, 23);
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 14, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Outlinable = true;
            this.lblTitle.OutLineWidth = 2;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(250, 80);
            this.ControlBox = false;
            this.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNoteList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormNoteList_Load);
            this.ResumeLayout(false);
        }
    }
}
