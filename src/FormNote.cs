/*
 * Shows one sticky note as a borderless window whose RichTextBox text, colors, font and bounds are
 * saved through NoteDao, with ini keys under "Location" holding the position for notes not yet
 * stored. makeNewNote builds each note with a FormNoteShadow owner, and a hidden shared
 * FormNotePreview owns every shadow, so the ownership runs preview, shadow, note, then the pin.
 * The static garlNoteForm list holds the open notes for placement and CloseAllNoteForm, and
 * closeForm empties it and disposes the preview after the last note. A one-second timer hides the
 * header buttons, writes changed bounds and calls update() when TextChanged has set mblnChanged
 * after setLoaded(true). Dragging and edge resizing go through OnMouseDown, setMouseCursor,
 * resizeForm and assignNoteSize, and Tab or Shift+Tab on a selection is split between
 * PreviewKeyDown and KeyUp.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using WindowMain;
using DesktopCalendar.db;
using DesktopCalendar.bean;
using DesktopCalendar.form;
using System.Runtime.InteropServices;

namespace DesktopCalendar
{	
    /// <summary>
    /// A sticky note window.
    /// </summary>
    public class FormNote : Form
    {
        /// <summary>
        /// Field order follows the Win32 PARAFORMAT2 layout; setLineFormat fills only cbSize,
        /// dwMask, dyLineSpacing and bLineSpacingRule, and the control reads other members only
        /// when their dwMask bits are set.
        /// </summary>
        struct PARAFORMAT
        {
            // Size of this structure
            public int cbSize;

            // Indicates which other members are valid
            public uint dwMask;

            // Numbering type of the paragraph
            public short wNumbering;

            // Reserved
            public short wReserved;

            // Indentation of the paragraph's first line, in twips
            public int dxStartIndent;

            // Right indentation, in twips
            public int dxRightIndent;

            // Indentation of the second and later lines relative to the first line, in twips (1440 twips = 1 inch)
            public int dxOffset;

            // Paragraph alignment
            public ushort wAlignment;

            // Number of tab stops
            public short cTabCount;

            // Up to 32 tabstop
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public int[] rgxTabs;

            /* Without this definition, there may be compatibility errors
               such as memory overwritten, some members' values mistaken */
            public int dySpaceBefore;
            public int dySpaceAfter;
            public int dyLineSpacing;                          
            public short sStyle;                               
            public byte bLineSpacingRule;
            public byte bOutlineLevel;                         
            public short wShadingWeight;                       
            public short wShadingStyle;                        
            public short wNumberingStart;                      
            public short wNumberingStyle;                      
            public short wNumberingTab;                        
            public short wBorderSpace;                         
            public short wBorderWidth;                         
            public short wBorders;                             
        }

        // Use these constants to set PARAFORMAT
        private const int PFM_SPACEBEFORE = 0x00000040;
        private const int PFM_SPACEAFTER = 0x00000080;
        /// <summary>
        /// dwMask bit that tells the control to read dyLineSpacing and bLineSpacingRule;
        /// setLineFormat sets it alone.
        /// </summary>
        private const int PFM_LINESPACING = 0x00000100;
        private const int SCF_SELECTION = 0x0001;             // Apply to the selected text
        private const int EM_SETPARAFORMAT = 0x0447;          // Sets the paragraph format of the rich text box

        // Sends the paragraph format message to the RichTextBox
        [DllImport("user32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, ref PARAFORMAT lParam);

        // Declare controls
        private System.Windows.Forms.ToolTip tooltipButton;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.Label lblSetting;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.ContextMenuStrip menuTool;
        private System.Windows.Forms.ToolStripMenuItem mnuFont;
        private System.Windows.Forms.ToolStripMenuItem mnuBackColor;
        private System.Windows.Forms.Label lblDelete;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.Panel panelBackGround;
        private System.Windows.Forms.RichTextBox txtContent;
        private System.Windows.Forms.ToolTip toolTipText;
        private System.Windows.Forms.ContextMenuStrip menuSharing;
        private System.Windows.Forms.ToolStripMenuItem mnuFacebook;
        private System.Windows.Forms.ToolStripMenuItem mnuTweeter;
        private System.Windows.Forms.ToolStripMenuItem mnuOpacity;
        private System.Windows.Forms.ToolStripMenuItem mnuTopMost;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuNote;
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Stays false until makeNewNote calls setLoaded(true) after Show, so text set by the Note
        /// setter and moves made during Load are neither tracked as edits nor written to the ini.
        /// </summary>
        private bool mblnLoaded;
        private Note mNote;
        /// <summary>
        /// -1 means no edge; 0 to 5 are the left, bottom-left, bottom, bottom-right, right and top
        /// edges chosen by setMouseCursor and read by resizeForm.
        /// </summary>
        private int miResizeType = -1;
        /// <summary>
        /// True only between a left press on a resize edge and the next mouse up, and while it is
        /// true MouseMove resizes instead of updating the cursor.
        /// </summary>
        private bool mblnLeftClick = false;
        /// <summary>
        /// Holds whether Ctrl was down at the last KeyDown and is cleared on KeyUp; LinkClicked
        /// opens a link only while it is true.
        /// </summary>
        private bool mblnCtlDown = false;
        /// <summary>
        /// Set by PreviewKeyDown after it rewrote the text, and read and cleared by KeyUp, which
        /// then fixes the selection.
        /// </summary>
        private bool mblnTabKeyPreview = false;
        private bool mblnShiftTabKeyPreview = false;
        /// <summary>
        /// Selection saved before PreviewKeyDown replaces the text, because assigning Text loses
        /// the selection.
        /// </summary>
        private int miSelectionStart;
        private int miSelectionLength;

        /// <summary>
        /// True while the pointer is outside the header, so the timer may hide the header buttons.
        /// </summary>
        private bool mblnLeavePanelHeader = true;

        /// <summary>
        /// Marks an edit not yet saved; TextChanged sets it, and update() and updateNote() clear
        /// it.
        /// </summary>
        private bool mblnChanged = false;

        /// <summary>
        /// Read once in the constructor; when true, a note with a PublicNoteId other than -1 is
        /// marked through dao.update on close or delete rather than removed with dao.delete.
        /// </summary>
        private bool mblnActivated = false;

        /// <summary>
        /// The word last shown in the link hint, so the tooltip is not shown again while the
        /// pointer stays on the same word.
        /// </summary>
        private string mstrLastLink = "";

		// The notes for calendar days
		public static ArrayList garlNoteForm = new ArrayList();
        /// <summary>
        /// Shared owner of every shadow form; the first makeNewNote creates it and closeForm
        /// disposes it and sets it back to null once garlNoteForm is empty.
        /// </summary>
        private static FormNotePreview frmNotePreview = null;
        FormPin frmPin;
        /// <summary>
        /// Set through FormShadow by makeNewNote, then kept 5 px outside the note on every side by
        /// OnMove and FormNote_Resize.
        /// </summary>
        FormNoteShadow frmShadow;
        public FormNote()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Activation is checked only here, so a change later on does not reach forms already
            // open.
            if( Security.isActivated())
            {
                mblnActivated = true;
            }
        }

        internal Note Note
        {
            get
            {
                return mNote;
            }
            // Copies the stored text, colors and font into the controls; makeNewNote assigns it
            // before Show, while mblnLoaded is still false, so this text does not mark an edit.
            set
            {
                mNote = value;
                txtContent.Text = mNote.Content;
                // A failure converting the stored colors or font is swallowed, so the note still
                // opens with its text and keeps whatever was assigned before the failure.
                try
                {
                    txtContent.ForeColor = Color.FromArgb(mNote.ForeColor);
                    txtContent.BackColor = Color.FromArgb(mNote.BackColor);
                    panelBackGround.BackColor = txtContent.BackColor;
                    txtContent.Font = mNote.Font;
                }
                catch (Exception)
                {
                }
            }
        }

        public FormNoteShadow FormShadow
        {
            get
            {
                return frmShadow;
            }
            set
            {
                frmShadow = value;
            }
        }

        /// <summary>
        /// A stored note gets its saved bounds back; a new note is placed from the ini position and
        /// the other open forms.
        /// </summary>
        private void FormNote_Load(object sender, EventArgs e)
        {
            if (mNote != null)
            {
                Location = new Point(mNote.Left, mNote.Top);
                this.Size = new Size(mNote.Width, mNote.Height);
            }
            else
            {
                try
                {
                    // Determine the form's position
                    int iTop = 0;
                    int iLeft = 0;
                    // This form joins garlNoteForm only at the end of Load, so Count here is the
                    // number of other open notes.
                    if (garlNoteForm.Count == 0)
                    {
                        iTop = Convert.ToInt32(AppUtil.getIniValue("Location", "Note.Top"));
                        iLeft = Convert.ToInt32(AppUtil.getIniValue("Location", "Note.Left"));
                    }
                    else if (garlNoteForm.Count == 1)
                    {
                        iTop = Convert.ToInt32(AppUtil.getIniValue("Location", "Note.Top"));
                        // Places the second note beside the first: with ini Left 100 and a first
                        // note 225 wide, iLeft is 100 + 225 + 40 = 365.
                        iLeft = Convert.ToInt32(AppUtil.getIniValue("Location", "Note.Left")) + ((FormNote)garlNoteForm[0]).Width + 40;
                    }
                    else
                    {
                        // Count - 2 is the form before the most recently loaded one: with notes A,
                        // B and C open, the new note sits 40 px right of and below B.
                        iLeft = ((FormNote)garlNoteForm[garlNoteForm.Count - 2]).Location.X + 40;
                        iTop = ((FormNote)garlNoteForm[garlNoteForm.Count - 2]).Location.Y + 40;
                    }
                    // If the window position is out of the current display window or the screen, writes the initial position again.
                    Rectangle workingRectangle = Screen.PrimaryScreen.WorkingArea;
                    // Only the right and bottom limits of the primary working area are tested;
                    // past them the note goes near the centre, less 0 to 99 px, so on a 1920-wide
                    // area iLeft falls between 861 and 960.
                    if (iLeft > workingRectangle.Width - 30 || iTop > workingRectangle.Height - 50)
                    {
                        Random rand = new Random();
                        iLeft = workingRectangle.Width / 2 - rand.Next(0, 100);
                        iTop = workingRectangle.Height / 2 - rand.Next(0, 100);
                        AppUtil.setIniValue("Location", "Note.Top", (iTop - rand.Next(0, 100)));
                        AppUtil.setIniValue("Location", "Note.Left", iLeft - rand.Next(0, 100));
                    }
                    // The chosen position goes back to the ini, so the next note's placement reads
                    // it.
                    AppUtil.setIniValue("Location", "Note.Top", iTop);
                    AppUtil.setIniValue("Location", "Note.Left", iLeft);
                    Location = new Point(iLeft, iTop);
                }
                catch (Exception)
                {
                }
            }

            // Shows the pin above the form
            frmPin = new FormPin();          
            // Centres the pin horizontally and 17 px above the top edge, the same formula
            // setPinLocation uses.
            frmPin.LocLeft = Location.X + Width / 2;
            frmPin.LocTop = Location.Y - 17;            
            frmPin.FormParent = this;            
            // Show(this) makes this note the pin's owner.
            frmPin.Show(this);            

            // Sets the control
            tooltipButton.SetToolTip(lblDelete, AppDictionary.getValue("FormNote.btnDelete"));
            tooltipButton.SetToolTip(lblClose, AppDictionary.getValue("FormNote.btnClose"));
            tooltipButton.SetToolTip(this.lblSetting, AppDictionary.getValue("FormNote.btnSetting"));
            mnuFont.Text = AppDictionary.getValue("FormNote.mnuFont");
            mnuBackColor.Text = AppDictionary.getValue("FormNote.mnuBackColor");
            mnuTopMost.Text = AppDictionary.getValue("FormNote.mnuTopMost");
            mnuNote.Text = AppDictionary.getValue("FormNote.mnuNote");
            mnuOpacity.Text = AppDictionary.getValue("FormNote.mnuOpacity");

            // Add the current form to the garlNoteForm
            garlNoteForm.Add(this);
            // Gives the text box the panel colour; for a new note this replaces the gray set in
            // InitializeComponent.
            txtContent.BackColor = panelBackGround.BackColor;
            ActiveControl = txtContent;
        }

        /// <summary>
        /// Walks from the end because each close calls closeForm, which removes that form from
        /// garlNoteForm; each note goes through the same path as its close label, so empty notes
        /// are removed and others saved.
        /// </summary>
        public static void CloseAllNoteForm()
        {
            for (int i = garlNoteForm.Count - 1; i > -1; i--)
            {
                ((FormNote)garlNoteForm[i]).lblClose_Click(null, null);
            }
        }
        /// <summary>
        /// Ctrl+V or Shift+Insert with an image on the clipboard is marked handled so the image is
        /// kept out of the note, while text pastes pass through.
        /// </summary>
        private void txtContent_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                mblnCtlDown = e.Control == true;
                bool blnCtrlV = e.Control && e.KeyCode == Keys.V;
                bool blnShiftInsert = e.Modifiers == Keys.Shift && e.KeyCode == Keys.Insert;
                if (blnCtrlV || blnShiftInsert)
                {
                    if (Clipboard.ContainsImage())
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A link opens only when Ctrl was down at the last KeyDown; Process.Start passes the link
        /// text to the shell.
        /// </summary>
        private void txtContent_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            if (mblnCtlDown)
            {
                Process.Start(e.LinkText);
            }
        }
        /// <summary>
        /// Finishes the indent work PreviewKeyDown began: after Tab, a selection that started at 4
        /// with length 10 becomes start 5 and length 11.
        /// </summary>
        private void txtContent_KeyUp(object sender, KeyEventArgs e)
        {
            mblnCtlDown = false;
            if (mblnTabKeyPreview)
            {
                txtContent.SelectionStart = miSelectionStart + 1;
                txtContent.SelectionLength = miSelectionLength + 1;
                mblnTabKeyPreview = false;
            }
            if (mblnShiftTabKeyPreview)
            {
                // Removes one more tab at the saved start, either the one just after it or,
                // failing that, the one just before it, then moves the start back one (to 0 when
                // it was 1 or less) and shortens a non-empty length by one, for example start 3,
                // length 5 becomes 2, 4.
                string strFirstText = txtContent.Text.Substring(0, miSelectionStart);
                string strSecondText = txtContent.Text.Substring(miSelectionStart);
                if (strSecondText.StartsWith("\t"))
                {
                    strSecondText = strSecondText.Substring(1);
                }
                else if (strFirstText.EndsWith("\t"))
                {
                    strFirstText = txtContent.Text.Substring(0, miSelectionStart - 1);
                }
                txtContent.Text = strFirstText + strSecondText;
                if (miSelectionStart > 1)
                {
                    txtContent.SelectionStart = miSelectionStart - 1;
                }
                else
                {
                    txtContent.SelectionStart = 0;
                }
                if (miSelectionLength >= 1)
                {
                    txtContent.SelectionLength = miSelectionLength - 1;
                }
                mblnShiftTabKeyPreview = false;
            }
        }

        /// <summary>
        /// Marks the note hidden, then either removes an empty stored note or saves a non-empty
        /// one, and always closes the form; an empty note with no record saves nothing.
        /// </summary>
        public void lblClose_Click(object sender, System.EventArgs e)
        {
            if (mNote != null)
            {
                mNote.Show = false;
            }
            if (txtContent.Text.Trim().Equals("") && mNote != null)
            {
                NoteDao dao = new NoteDao();
                mNote.Sync = "0";
                // Activated notes with a PublicNoteId are written with Sync "0" instead of being
                // deleted.
                if(  mblnActivated && mNote.PublicNoteId != -1)
                {
                    dao.update(mNote);
                }
                else
                {
                    dao.delete(mNote);
                }
                                
                Program.frmNoteList.reloadNote();
            }            
            else if (!txtContent.Text.Trim().Equals(""))
            {
                // An edit typed since the last timer tick is saved before the form goes.
                update();
            }
            closeForm();
        }

        /// <summary>
        /// Edits made before setLoaded(true) are ignored, so only the user's typing sets
        /// mblnChanged.
        /// </summary>
        private void txtContent_TextChanged(object sender, EventArgs e)
        {
            if (!mblnLoaded)
            {
                return;
            }
            mblnChanged = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);        	
        	// A press on an edge only starts resize mode, and MouseMove then does the resizing; a
        	// press elsewhere starts a window move.
        	if(e.Button == MouseButtons.Left)
        	{
        		setMouseCursor(e);
        		if(miResizeType >= 0)
                {
                	mblnLeftClick = true;
                	return;
                }
                
                miResizeType = -1;
            	
            	if (this.DisplayRectangle.Contains(e.Location))
                {                    
                    // Releasing capture and sending a non-client button press on the caption lets
                    // the system move the borderless form as it would for a title-bar drag;
                    // assignNoteSize then copies the bounds into mNote.
                    Win32.ReleaseCapture();
                    Win32.SendMessage(Handle, WindowsMessage.WM_NCLBUTTONDOWN, WindowsMessage.HTCAPTION, 0);
                    assignNoteSize();
                }
        	}
        }

        /// <summary>
        /// Ends resize mode and writes the note with its current bounds; updateNote does nothing
        /// when there is no note yet.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            mblnLeftClick = false;
            updateNote();
            
            base.OnMouseUp(e);
        }

        /// <summary>
        /// panelHeader sits at (0,0), so its mouse coordinates equal the form's and are passed
        /// straight on; a top-edge type set by panelHeader_MouseMove is kept.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (miResizeType != 5)
            {
                miResizeType = -1;
            }
            OnMouseDown(e);
        }
        private void lblClose_MouseHover(object sender, System.EventArgs e)
        {
            lblClose.ForeColor = Color.Red;
        }

        /// <summary>
        /// makeNewNote calls this after Show; from then on TextChanged marks edits and OnMove
        /// writes the position.
        /// </summary>
        public void setLoaded(bool value)
        {
            mblnLoaded = value;
        }

        public bool isLoaded()
        {
            return mblnLoaded;
        }

        /// <summary>
        /// While loaded, every move writes Top and Left to the ini and moves the pin; the shadow
        /// follows 5 px up and to the left either way, and any failure is swallowed.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            try
            {
                if (mblnLoaded)
                {
                    AppUtil.setIniValue("Location", "Note.Top", Convert.ToString(Top));
                    AppUtil.setIniValue("Location", "Note.Left", Convert.ToString(Left));
                    setPinLocation();
                }
                if (frmShadow != null)
                {
                    frmShadow.Location = new System.Drawing.Point(Left - 5, Top - 5);
                }
                
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves a pending edit: a note with ID -1 is inserted with all its fields and its ID
        /// stored in the ini, while a stored note gets only status, Sync and content through
        /// updateContent.
        /// </summary>
        private void update()
        {
            if (!mblnChanged)
            {
                return;
            }
            // A form opened without a note gets one here on its first edit.
            if (mNote == null)
            {
                mNote = new Note();
            }
            NoteDao dao = new NoteDao();
            if (mNote.ID == -1)
            {
                mNote.Content = txtContent.Text;
                mNote.Font = txtContent.Font;
                mNote.ForeColor = txtContent.ForeColor.ToArgb();
                mNote.BackColor = txtContent.BackColor.ToArgb();
                mNote.Status = "1";
                mNote.Sync = "0";
                mNote.Top = Location.Y;
                mNote.Left = Location.X;
                mNote.Width = Width;
                mNote.Height = Height;
                mNote.Position = 1;
                mNote.Show = true;
                dao.insert(mNote);
                AppUtil.setIniValue("FormNoteList", "DisplayFromNote", mNote.ID);
            }
            else
            {
                mNote.Status = "1";
                mNote.Sync = "0";
                mNote.Content = txtContent.Text;
                dao.updateContent(mNote);
            }
            try
            {
                // The title is the first 30 characters; a shorter text makes Substring throw, so
                // "Buy milk" falls through to the catch and becomes the title whole.
                if (!txtContent.Text.Trim().Equals(""))
                {
                    this.Text = txtContent.Text.Substring(0, 30);
                }
            }
            catch (Exception)
            {
                try
                {
                    this.Text = txtContent.Text.Trim();
                }
                catch (Exception)
                {
                }
            }
            // The note list is reloaded before the flag is cleared, so it shows the saved text.
            Program.frmNoteList.reloadNote();
            mblnChanged = false;
        }

        /// <summary>
        /// This writes the fields already held in mNote, including bounds stored by assignNoteSize,
        /// with the current text, so a pending edit is saved before mblnChanged is cleared.
        /// </summary>
        public void updateNote()
        {
            // With no note there is no record to write, and mblnChanged stays as it was.
            if (mNote == null)
            {
                return;
            }
            NoteDao dao = new NoteDao();
            mNote.Sync = "0";
            mNote.Content = txtContent.Text;
            dao.update(mNote);
            mblnChanged = false;
        }
        /// <summary>
        /// Runs every 1000 ms on the form's thread; Invoke runs each delegate there and waits for
        /// it.
        /// </summary>
        private void timerUpdate_Tick(object sender, System.EventArgs e)
        {
            // The buttons hide only when the pointer has left the header and is not on a button,
            // because entering a button label raises the header's MouseLeave.
            if (mblnLeavePanelHeader && !mblnMouseEnterButton)
            {
                lblSetting.Visible = false;
                lblDelete.Visible = false;
                lblClose.Visible = false;
            }
            // Geometry is saved only while no text edit is pending. The edit is saved by update()
            // below, and the new bounds on a later tick.
            if(mblnChanged == false && mNote != null && mNote.ID != -1)
            {
                // After a drag of 20 px with no edit pending, mNote.Left no longer equals Left, so
                // the bounds are copied and the record is written.
                if (mNote.Left == Left && mNote.Top == Top
                    && mNote.Width == Width && mNote.Height == Height) 
                {
                }
                else
                {
                    MethodInvoker mi = delegate
                    {
                        assignNoteSize();
                        updateNote();
                    };
                    Invoke(mi);
                }
            }
            if (mblnChanged == false)
            {
                return;
            }
            try
            {
                MethodInvoker mi = delegate
                {
                    update();
                };
                this.Invoke(mi);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// With width 225 and height 170, the text box becomes 225 - 5 - 5 = 215 wide and 170 - 26
        /// - 10 = 134 high, lblClose moves to 198 and lblDelete to 171.
        /// </summary>
        private void FormNote_Resize(object sender, System.EventArgs e)
        {        	
        	panelBackGround.Width = Width;
        	panelBackGround.Height = Height - panelBackGround.Top;
        	txtContent.Width = Width - txtContent.Left - txtContent.Left;
        	txtContent.Height = Height - panelBackGround.Top - 10;
        	panelHeader.Width = Width;
            lblClose.Left = Width - lblClose.Width;
            lblDelete.Left = lblClose.Left - lblDelete.Width;
            // Load can resize a stored note before the pin exists, which the null check in
            // setPinLocation covers.
            setPinLocation();
            if (frmShadow != null)
            {
                frmShadow.Size = new Size(Width + 10, Height + 10);
            }
        }

        private void setPinLocation()
        {
            // The pin is moved only while its ParentMoveFollowable is false.
            if (frmPin != null && !frmPin.ParentMoveFollowable)
            {
                frmPin.Location = new System.Drawing.Point(Width / 2 + Left, Top - 17);
            }
        }
        
        /// <summary>
        /// With no note the form just closes; only a stored note (ID above -1) is marked or deleted
        /// and its form closed, and any error is shown in a message box.
        /// </summary>
        private void lblDelete_Click(object sender, System.EventArgs e)
        {
            try
            {                

                if (mNote == null)
                {
                    closeForm();
                    return;
                }
                if (mNote.ID > -1)
                {                    
                    NoteDao dao = new NoteDao();
                    if (mblnActivated && mNote.PublicNoteId != -1)
                    {
                        mNote.Status = "0";
                        mNote.Sync = "0";
                        dao.update(mNote);
                    }
                    else
                    {
                        dao.delete(mNote);
                    }
                    Program.frmNoteList.reloadNote();
                    closeForm();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void closeForm()
        {
        	// Removing first makes Count reflect the notes still open when deciding whether to
        	// drop the preview.
        	garlNoteForm.Remove(this);
			Dispose();
            frmShadow.Dispose();
			if (garlNoteForm.Count == 0)
			{				
				// Setting the field to null makes the next makeNewNote create a new preview.
				frmNotePreview.Dispose();
				frmNotePreview = null;
			}
        }
        
        /// <summary>
        /// During a resize drag each move resizes; otherwise it only picks the edge and cursor, and
        /// any error is swallowed.
        /// </summary>
        private void FormNote_MouseMove(object sender, MouseEventArgs e)
        {
            try {
				if(mblnLeftClick)
				{
					resizeForm(e);
				}
				else
				{
					setMouseCursor(e);
				}
			}catch(Exception){}
        }
        
        /// <summary>
        /// e.X and e.Y are relative to the control that raised the event; the bottom cases add
        /// panelBackGround.Top (26) to turn panel coordinates into a form height, so a pointer at
        /// panel y 150 gives height 176.
        /// </summary>
        private void resizeForm(MouseEventArgs e)
        {
        	int iX = e.X;
        	int iY = e.Y;
        	switch (miResizeType)
            {
                // Left border resize
                case 0:
                    // Left-edge resize moves the form by e.X and shrinks it by the same amount, so
                    // e.X = -10 moves it 10 px left and makes it 10 px wider.
                    Location = new Point(Location.X + e.X, Location.Y);
                    Size = new Size(Width - iX, Height);
                    break;
                // Bottom left border resize
                case 1:
                    Location = new Point(Location.X + e.X, Location.Y);
                    Size = new Size(Width + panelBackGround.Left - iX, panelBackGround.Top + panelBackGround.Left + iY);
                    break;
                // Bottom border resize
                case 2:
                    Location = new Point(Location.X, Location.Y);
                    Size = new Size(Width, panelBackGround.Top + panelBackGround.Left + iY);
                    break;
                // Bottom right border resize
                case 3:
                    Size = new Size(iX + panelBackGround.Left, panelBackGround.Top + panelBackGround.Left + iY);
                    break;
                // Right border resize
                case 4:
                    Size = new Size(iX + panelBackGround.Left, Height);
                    break;
                // Top border resize
                case 5:
                    // Top-edge resize moves the top by e.Y and takes the same amount off the
                    // height.
                    Location = new Point(Location.X, Location.Y + e.Y);
                    Size = new Size(Width, Height - e.Y);
                	break;

            }
            // Bounds are held in mNote, or in the ini for a note with no record, and written later
            // by mouse up or the timer.
            assignNoteSize();	
        }

        /// <summary>
        /// For a stored note only mNote is updated and nothing is written here; without one, the
        /// position goes to the ini for the next new note.
        /// </summary>
        private void assignNoteSize()
        {
            if (mNote != null && mNote.ID != -1)
            {
                mNote.Left = Location.X;
                mNote.Top = Location.Y;
                mNote.Width = Width;
                mNote.Height = Height; 
            }
            else
            {
                // Used to save the last position when user open first ( when has no note yet )
                AppUtil.setIniValue("Location", "Note.Top", Convert.ToString(Location.Y));
                AppUtil.setIniValue("Location", "Note.Left", Convert.ToString(Location.X));
            }
        }
        /// <summary>
        /// Each band is 5 px wide, and the bottom tests use panelBackGround.Height because bottom
        /// events come from that panel; the checks run in order, so (2, 2) gives type 0 (left)
        /// rather than 5 (top).
        /// </summary>
        private void setMouseCursor(MouseEventArgs e)
        {
            int iX = e.X;
            int iY = e.Y;
            if (iX < 5 && iY < panelBackGround.Height - 5)
            {
                // Left border resize
                miResizeType = 0;
                Cursor.Current = Cursors.SizeWE;
            }
            else if (iX <= 5 && iY >= panelBackGround.Height - 5)
            {
                // Bottom left border resize
                miResizeType = 1;
                Cursor.Current = Cursors.SizeNESW;
            }
            else if (iX > 5 && iX <= Width - 5 && iY >= panelBackGround.Height - 5)
            {
                // Bottom border resize
                miResizeType = 2;
                Cursor.Current = Cursors.SizeNS;
            }
            else if (iX > Width - 5 && iY > panelBackGround.Height - 5)
            {
                // Bottom right border resize
                miResizeType = 3;
                Cursor.Current = Cursors.SizeNWSE;
            }            
            else if(iX > Width - 5 && iY < panelBackGround.Height - 5)
            {
                // Right border resize
                miResizeType = 4;
                Cursor.Current = Cursors.SizeWE;     
            }
            else if (iY >= 0 && iY < 5)
            {
                // Top border resize
                miResizeType = 5;
                Cursor.Current = Cursors.SizeNS;
            }
            else
            {
                // No cursor is set for -1, so the current cursor stays.
                miResizeType = -1;
            }
        }

        /// <summary>
        /// Clears the edge before OnMouseUp saves the note.
        /// </summary>
        private void panelHeader_MouseUp(object sender, MouseEventArgs e)
        {
            miResizeType = -1;
            OnMouseUp(e);
        }

        /// <summary>
        /// Ignored while the menu is open; with the form at (100, 200) the menu opens at screen
        /// point (100 + 3 + 23, 200 + 3 + 11) = (126, 214), right of the settings label at its
        /// middle.
        /// </summary>
        private void lblSetting_Click(object sender, System.EventArgs e)
        {
            if (menuTool.Visible)
            {
                return;
            }
            menuTool.Show(Left + lblSetting.Left + lblSetting.Width, Top + lblSetting.Top + lblSetting.Height / 2);
        }

        /// <summary>
        /// Any result other than Cancel applies the font and colour to the box and to mNote, and
        /// updateNote writes them when a note exists; the dialog is disposed either way.
        /// </summary>
        private void mnuFont_Click(object sender, System.EventArgs e)
        {
            FontDialog dlgFont = new FontDialog();
            dlgFont.Font = txtContent.Font;
            dlgFont.Color = txtContent.ForeColor;
            dlgFont.ShowColor = true;
            
            if(dlgFont.ShowDialog() != DialogResult.Cancel)
            {
                txtContent.Font = dlgFont.Font;
                txtContent.ForeColor = dlgFont.Color;
                if (mNote != null)
                {
                    mNote.ForeColor = dlgFont.Color.ToArgb();
                    mNote.Font = dlgFont.Font;
                }
                updateNote();
            }
            dlgFont.Dispose();
        }

        /// <summary>
        /// Selects all the text before sending EM_SETPARAFORMAT, so every paragraph gets the
        /// spacing, and the whole text is left selected.
        /// </summary>
        private void setLineFormat(byte rule, int space)
        {
            PARAFORMAT p;
            p = new PARAFORMAT();
            // Marshal.SizeOf gives the marshalled size, which includes the 32-int tab array.
            p.cbSize = Marshal.SizeOf(p);
            p.dwMask = PFM_LINESPACING;
            // Distance between lines
            p.dyLineSpacing = space;
            // The meaning of dyLineSpacing depends on the line spacing rule
            // (see bLineSpacingRule of PARAFORMAT2 in MSDN)

            p.bLineSpacingRule = rule;
            // Apply the settings
            txtContent.SelectAll();
            SendMessage(new HandleRef(txtContent, txtContent.Handle), EM_SETPARAFORMAT, SCF_SELECTION, ref p);
        }
        
        /// <summary>
        /// The colour goes to the box and panel at once, but is written only for a stored note; an
        /// unsaved note picks it up from txtContent.BackColor when update() inserts it.
        /// </summary>
        private void mnuBackColor_Click(object sender, System.EventArgs e)
        {
        	// Sets the dialog box
        	ColorDialog dlgColor = new ColorDialog();
        	dlgColor.AllowFullOpen = true;
        	dlgColor.AnyColor = true;
        	dlgColor.SolidColorOnly = true;
            dlgColor.Color = txtContent.BackColor;
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
            	Color color = dlgColor.Color;
            	txtContent.BackColor = color;
            	panelBackGround.BackColor = color;
                if (mNote != null && mNote.ID != -1)
                {
                    mNote.BackColor = color.ToArgb();
                    updateNote();
                }
            }
            dlgColor.Dispose();
        }
        
        /// <summary>
        /// Shows all three buttons and clears the leave flag, so the timer keeps them visible.
        /// </summary>
        private void panelHeader_MouseEnter(object sender, System.EventArgs e)
        {
            lblSetting.Visible = true;
            lblDelete.Visible = true;
            lblClose.Visible = true;
            mblnLeavePanelHeader = false;        
        }

        private void panelHeader_MouseHover(object sender, EventArgs e)
        {
            lblSetting.Visible = true;
        }

        /// <summary>
        /// The timer hides the buttons on its next tick unless the pointer is on one of them.
        /// </summary>
        private void panelHeader_MouseLeave(object sender, System.EventArgs e)
        {
            mblnLeavePanelHeader = true;
        }
        /// <summary>
        /// True while the pointer is on a header button, so the timer does not hide the buttons.
        /// </summary>
        private bool mblnMouseEnterButton = false;
		private void lblSetting_MouseEnter(object sender, EventArgs e)
		{
		    mblnMouseEnterButton = true;   
		}
		
		private void lblSetting_MouseLeave(object sender, EventArgs e)
		{
		    mblnMouseEnterButton = false;
		}
		private void lblDelete_MouseEnter(object sender, EventArgs e)
		{
			mblnMouseEnterButton = true;   
		}
		
		private void lblDelete_MouseLeave(object sender, EventArgs e)
		{
		    mblnMouseEnterButton = false;
		}
		private void lblClose_MouseEnter(object sender, EventArgs e)
		{
			mblnMouseEnterButton = true; 
		}
		
		private void lblClose_MouseLeave(object sender, EventArgs e)
		{
		    mblnMouseEnterButton = false;
		}        
		/// <summary>
		/// These handlers forward to the header handlers, so this panel acts like the header.
		/// </summary>
		private void panelSpin_MouseEnter(object sender, EventArgs e)
		{
		    panelHeader_MouseEnter(sender, e);
		}
		
		private void panelSpin_MouseLeave(object sender, EventArgs e)
		{
		    panelHeader_MouseLeave(sender, e);
		}
		
		private void panelSpin_MouseDown(object sender, MouseEventArgs e)
		{
		    panelHeader_MouseDown(sender, e);
		}
		
		/// <summary>
		/// panelBackGround handlers pass their own panel-relative coordinates on, which the
		/// bottom-edge tests in setMouseCursor and resizeForm expect.
		/// </summary>
		private void panelBackGround_MouseMove(object sender, MouseEventArgs e)
		{
		    FormNote_MouseMove(sender, e);
		}
		
		private void panelBackGround_MouseDown(object sender, MouseEventArgs e)
		{
		    OnMouseDown(e);
		}
		
		private void panelBackGround_MouseUp(object sender, MouseEventArgs e)
		{
		    OnMouseUp(e);
		}

        /// <summary>
        /// The hand cursor over the text is taken to mean a link; the word under the pointer is
        /// wrapped to 300 px, shown 65 px below the pointer for 2000 ms, and not shown again until
        /// the pointer leaves it.
        /// </summary>
        private void txtContent_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                Cursor currentCursor = Cursor.Current;
                // Check if user try to open a link               
                // If is link show the hint
                if (currentCursor == Cursors.Hand)
                {
                    if (txtContent.Text == "")
                    {
                        return;
                    }                    
                    string strLink = GetWord(txtContent.Text, txtContent.GetCharIndexFromPosition(e.Location));                    
                    if (mstrLastLink == strLink)
                    {
                        return;
                    }
                    mstrLastLink = strLink;
                    Point contentLocation = txtContent.Location;
                    Graphics formGraph = CreateGraphics();
                    string[] aryLines = StringUtil.getLines(mstrLastLink, formGraph, this.Font, 300);                    
                    
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    if (aryLines.Length > 0)
                    {
                        sb.Append(aryLines[0]);
                    }
                    for (int i = 1; i < aryLines.Length; i++)
                    {
                        sb.Append(Environment.NewLine);
                        sb.Append(aryLines[i]);
                    }

                    toolTipText.Show(AppDictionary.getValue("FormNote.txtContent.TooltipHint", sb.ToString()),
                        this, contentLocation.X + e.X, contentLocation.Y + e.Y + 65, 2000);
                }
                else
                {
                    mstrLastLink = "";
                }
            }
            catch (Exception)
            {
            }
        }
        // Gets a word by position
        public static string GetWord(string input, int position)
        {
            char currentCharacter = input[position];
            int start = 0;
            int end = input.Length;
            // Finds first space before current word index
            for (int i = position; i > 0; i--)
            {
                char character = input[i];
                if (character == ' ' || character == '\n')
                {
                    start = i;
                    break;
                }
            }
            // Finds first space after current word index
            for (int i = position; i < input.Length; i++)
            {
                char character = input[i];
                if (character == ' ' || character == '\n')
                {
                    end = i;
                    break;
                }
            }
            return input.Substring(start, end - start).Replace("\n", "");
        }

        /// <summary>
        /// With CheckOnClick, Checked already holds the new state when Click runs.
        /// </summary>
        private void mnuOpacity_Click(object sender, EventArgs e)
        {
            if (mnuOpacity.Checked)
            {
                Opacity = 0.9;
            }
            else
            {
                Opacity = 1;
            }
        }

        /// <summary>
        /// The shadow gets the same TopMost state as the note, so it stays beneath it.
        /// </summary>
        private void mnuTopMost_Click(object sender, EventArgs e)
        {
            if (mnuTopMost.Checked)
            {
                if (frmShadow != null)
                {
                    frmShadow.TopMost = true;
                }
                TopMost = true;
            }
            else
            {
                if (frmShadow != null)
                {
                    frmShadow.TopMost = false;
                }
                TopMost = false;
            }
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message message, System.Windows.Forms.Keys keys)
        {
            switch (keys)
            {
                // Ctrl+N raises the ini counter and opens a blank note: "" becomes 1, "7" becomes
                // 8 and a value that does not parse becomes 101; returning true keeps the key from
                // going further.
                case Keys.Control | Keys.N:
                    {
                        int iNoteNum = 0;
                        string strNoteNum;
                        strNoteNum = AppUtil.getIniValue("NoteList", "NoteNum");
                        if (strNoteNum.Equals(""))
                        {
                            strNoteNum = "0";
                        }
                        if (!int.TryParse(strNoteNum, out iNoteNum))
                        {
                            strNoteNum = "100";
                            iNoteNum = 100;
                        }
                        iNoteNum++;
                        AppUtil.setIniValue("NoteList", "NoteNum", Convert.ToString(iNoteNum));
                        FormNote.makeNewNote(null);
                    }
                    break;

                default:
                    return base.ProcessCmdKey(ref message, keys);
            }
            return true;
        }

        /// <summary>
        /// Note, shadow and preview are shown in this order so that the shadow owns the note and
        /// the hidden preview owns the shadow.
        /// </summary>
        public static void makeNewNote(Note note)
        {
            FormNoteShadow frmNoteShadow = new FormNoteShadow();
            FormNote frm = new FormNote();
            // The note is assigned before Show, so Load uses its stored bounds.
            if (note != null)
            {
                frm.Note = note;
            }
            frm.FormShadow = frmNoteShadow;           
            // Show raises Load, which places the form, before setLoaded(true), so moves made
            // during Load are not written to the ini.
            frm.Show(frmNoteShadow);            
            frm.setLoaded(true);
            frmNoteShadow.Location = new Point(frm.Location.X - 5, frm.Location.Y - 5);
            frm.Show();
            if (frmNotePreview == null)
            {
                // Created once with Opacity 0 and owned by Program.frmSystem, so every shadow
                // shares one hidden owner.
                frmNotePreview = new FormNotePreview();
                frmNotePreview.Opacity = 0;
                // Opacity has no effect without a compositor (X11), so the form is also kept off screen.
                frmNotePreview.StartPosition = FormStartPosition.Manual;
                frmNotePreview.Location = new Point(-10000, -10000);
                frmNotePreview.Show(Program.frmSystem);
            }
            frmNoteShadow.Show(frmNotePreview);
            frmNoteShadow.Activate();
            if (note != null)
            {
                // Marks the in-memory note shown; nothing is written here.
                note.Show = true;
            }
        }

        /// <summary>
        /// Disposes the shadow when the note closes by some path other than closeForm.
        /// </summary>
        private void FormNote_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (frmShadow != null)
            {
                frmShadow.Dispose();
            }

        }

        private void mnuNote_Click(object sender, EventArgs e)
        {
            try
            {
                makeNewNote(null);
            }
            catch (Exception)
            {                
            }
        }

        /// <summary>
        /// When Focus fails, the form is focused first and the text box asked again.
        /// </summary>
        private void txtContent_MouseHover(object sender, EventArgs e)
        {
            if (!txtContent.Focus())
            {
                this.Focus();
                txtContent.Focus();
            }
        }

        /// <summary>
        /// The top 5 px of the header select top-edge resize before the shared move handler runs.
        /// </summary>
        private void panelHeader_MouseMove(object sender, MouseEventArgs e)
        {
            int iY = e.Y;
            if (iY >= 0 && iY < 5)
            {
                // Top border resize
                miResizeType = 5;
                Cursor.Current = Cursors.SizeNS;
            }
            FormNote_MouseMove(sender, e);
        }

        // Tab behavior for selected lines (add and remove tabs)
        private void txtContent_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            System.Windows.Forms.RichTextBox tb = sender as System.Windows.Forms.RichTextBox;

            // Shift not pressed and Tab => Add tabs
            if (!e.Shift && e.KeyCode == Keys.Tab)
            {
                // Nothing to do here if no text is selected
                string strSelectedText = tb.Text.Substring(tb.SelectionStart, tb.SelectionLength);
                if (strSelectedText != "")
                {
                    mblnTabKeyPreview = true;
                    // Position where the selection starts
                    int iSelectionStart = tb.SelectionStart;
                    miSelectionStart = iSelectionStart;
                    miSelectionLength = tb.SelectionLength;
                    // The text before the selection
                    string strOldTextStart = tb.Text.Substring(0, tb.SelectionStart);
                    // The text after the selection
                    string strOldTextEnd = tb.Text.Substring(tb.SelectionStart + tb.SelectionLength);

                    // The new text for the selection
                    string[] arySplitText = strSelectedText.Split(new string[] { "\n", "\r\n" }, StringSplitOptions.None);

                    System.Text.StringBuilder sb = new System.Text.StringBuilder(strOldTextStart);
                    for (int i = 0; i < arySplitText.Length; i++)
                    {
                        // A selection ending in a line break leaves an empty last entry; the break
                        // was added after the line before it.
                        if (i == arySplitText.Length - 1 && arySplitText[i] == "") break;
                        if (i > 0)
                        {
                            sb.Append("\t" + arySplitText[i]);
                        }
                        else
                        {
                            sb.Append(arySplitText[i]);
                        }
                        if (i != arySplitText.Length - 1)
                        {
                            sb.Append(Environment.NewLine);
                        }
                        else if (strSelectedText.EndsWith(Environment.NewLine) || strSelectedText.EndsWith("\n"))
                        {
                            sb.Append(Environment.NewLine);
                        }
                    }
                    sb.Append(strOldTextEnd);

                    // Add the text and reset the selection
                    tb.Text = sb.ToString();
                    tb.SelectionStart = iSelectionStart; 
                    // IsInputKey lets the Tab reach the box rather than move focus.
                    e.IsInputKey = true;
                }
            }
            // Shift and tab => Remove tabs
            else if (e.Shift && e.KeyCode == Keys.Tab)
            {
                // Nothing to do here if no text is selected
                string strSelectedText = tb.Text.Substring(tb.SelectionStart, tb.SelectionLength);
                if (strSelectedText != "")
                {
                    // Reset here so it is true after the loop only if some line lost a tab, which
                    // KeyUp then reads.
                    mblnShiftTabKeyPreview = false;
                    // Position where the selection starts
                    int iSelectionStart = tb.SelectionStart;
                    miSelectionStart = iSelectionStart;
                    miSelectionLength = tb.SelectionLength;
                    // The text before the selection
                    string strOldTextStart = tb.Text.Substring(0, tb.SelectionStart);
                    // The text after the selection
                    string strOldTextEnd = tb.Text.Substring(tb.SelectionStart + tb.SelectionLength);

                    string[] arySplitText = strSelectedText.Split(new string[] { "\n", "\r\n" }, StringSplitOptions.None);
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(strOldTextStart);
                    for (int i = 0; i < arySplitText.Length; i++)
                    {
                        if (i == arySplitText.Length - 1 && arySplitText[i] == "") break;
                        if (arySplitText[i].StartsWith("\t"))
                        {
                            sb.Append(arySplitText[i].Substring(1));
                            mblnShiftTabKeyPreview = true;
                        }
                        else
                        {
                            sb.Append(arySplitText[i]);
                        }
                        if (i != arySplitText.Length - 1)
                        {
                            sb.Append(Environment.NewLine);
                        }
                        else if (strSelectedText.EndsWith(Environment.NewLine) || strSelectedText.EndsWith("\n"))
                        {
                            sb.Append(Environment.NewLine);
                        }
                    }

                    sb.Append(strOldTextEnd);

                    // Add the text and reset the selection
                    if (mblnShiftTabKeyPreview)
                    {
                        tb.Text = sb.ToString();
                        tb.SelectionStart = iSelectionStart; 
                        e.IsInputKey = true;

                        // stop the beep which would occur if there are no tabs to remove and we do not set e.IsInputKey = true
                    }


                }
            }
        }

        /// <summary>
        /// Disposes the designer components, which include the timer and tooltips, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the controls: the timer starts enabled at 1000 ms, the form is borderless,
        /// hidden from the taskbar and at least 225 by 170, and the text box accepts Tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNote));
            this.tooltipButton = new System.Windows.Forms.ToolTip(this.components);
            this.lblDelete = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.lblSetting = new System.Windows.Forms.Label();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.menuTool = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBackColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpacity = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNote = new System.Windows.Forms.ToolStripMenuItem();
            this.panelBackGround = new System.Windows.Forms.Panel();
            this.txtContent = new System.Windows.Forms.RichTextBox();
            this.toolTipText = new System.Windows.Forms.ToolTip(this.components);
            this.menuSharing = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFacebook = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTweeter = new System.Windows.Forms.ToolStripMenuItem();
            this.panelHeader.SuspendLayout();
            this.menuTool.SuspendLayout();
            this.panelBackGround.SuspendLayout();
            this.menuSharing.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDelete
            // 
            this.lblDelete.Image = ((System.Drawing.Image)(resources.GetObject("lblDelete.Image")));
            this.lblDelete.Location = new System.Drawing.Point(167, 5);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new System.Drawing.Size(27, 18);
            this.lblDelete.TabIndex = 5;
            this.tooltipButton.SetToolTip(this.lblDelete, "Remove");
            this.lblDelete.Visible = false;
            this.lblDelete.Click += new System.EventHandler(this.lblDelete_Click);
            this.lblDelete.MouseEnter += new System.EventHandler(this.lblDelete_MouseEnter);
            this.lblDelete.MouseLeave += new System.EventHandler(this.lblDelete_MouseLeave);
            // 
            // lblClose
            // 
            this.lblClose.BackColor = System.Drawing.Color.Transparent;
            this.lblClose.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClose.ForeColor = System.Drawing.Color.White;
            this.lblClose.Location = new System.Drawing.Point(195, 0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(27, 25);
            this.lblClose.TabIndex = 4;
            this.lblClose.Text = "×";
            this.tooltipButton.SetToolTip(this.lblClose, "Close");
            this.lblClose.Visible = false;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            this.lblClose.MouseEnter += new System.EventHandler(this.lblClose_MouseEnter);
            this.lblClose.MouseLeave += new System.EventHandler(this.lblClose_MouseLeave);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Interval = 1000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // lblSetting
            // 
            this.lblSetting.Image = ((System.Drawing.Image)(resources.GetObject("lblSetting.Image")));
            this.lblSetting.Location = new System.Drawing.Point(3, 3);
            this.lblSetting.Name = "lblSetting";
            this.lblSetting.Size = new System.Drawing.Size(23, 22);
            this.lblSetting.TabIndex = 2;
            this.lblSetting.Visible = false;
            this.lblSetting.Click += new System.EventHandler(this.lblSetting_Click);
            this.lblSetting.MouseEnter += new System.EventHandler(this.lblSetting_MouseEnter);
            this.lblSetting.MouseLeave += new System.EventHandler(this.lblSetting_MouseLeave);
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(94)))), ((int)(((byte)(98)))));
            this.panelHeader.Controls.Add(this.lblDelete);
            this.panelHeader.Controls.Add(this.lblClose);
            this.panelHeader.Controls.Add(this.lblSetting);
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(225, 28);
            this.panelHeader.TabIndex = 0;
            this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
            this.panelHeader.MouseEnter += new System.EventHandler(this.panelHeader_MouseEnter);
            this.panelHeader.MouseLeave += new System.EventHandler(this.panelHeader_MouseLeave);
            this.panelHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseMove);
            this.panelHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseUp);
            // 
            // menuTool
            // 
            this.menuTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFont,
            this.mnuBackColor,
            this.toolStripSeparator1,
            this.mnuOpacity,
            this.mnuTopMost,
            this.toolStripSeparator2,
            this.mnuNote});
            this.menuTool.Name = "menuTool";
            this.menuTool.Size = new System.Drawing.Size(198, 206);
            // 
            // mnuFont
            // 
            this.mnuFont.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuFont.Image = ((System.Drawing.Image)(resources.GetObject("mnuFont.Image")));
            this.mnuFont.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuFont.Name = "mnuFont";
            this.mnuFont.Size = new System.Drawing.Size(197, 38);
            this.mnuFont.Text = "Font chữ";
            this.mnuFont.Click += new System.EventHandler(this.mnuFont_Click);
            // 
            // mnuBackColor
            // 
            this.mnuBackColor.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuBackColor.Image = global::DesktopCalendar.Properties.Resources.color;
            this.mnuBackColor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuBackColor.Name = "mnuBackColor";
            this.mnuBackColor.Size = new System.Drawing.Size(197, 38);
            this.mnuBackColor.Text = "Màu nền";
            this.mnuBackColor.Click += new System.EventHandler(this.mnuBackColor_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(194, 6);
            // 
            // mnuOpacity
            // 
            this.mnuOpacity.CheckOnClick = true;
            this.mnuOpacity.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuOpacity.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuOpacity.Name = "mnuOpacity";
            this.mnuOpacity.Size = new System.Drawing.Size(197, 38);
            this.mnuOpacity.Text = "Trong suốt";
            this.mnuOpacity.Click += new System.EventHandler(this.mnuOpacity_Click);
            // 
            // mnuTopMost
            // 
            this.mnuTopMost.CheckOnClick = true;
            this.mnuTopMost.Name = "mnuTopMost";
            this.mnuTopMost.Size = new System.Drawing.Size(197, 38);
            this.mnuTopMost.Text = "Luôn hiện trên cùng";
            this.mnuTopMost.Click += new System.EventHandler(this.mnuTopMost_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(194, 6);
            // 
            // mnuNote
            // 
            this.mnuNote.Name = "mnuNote";
            this.mnuNote.Size = new System.Drawing.Size(197, 38);
            this.mnuNote.Text = "Thêm ghi chú";
            this.mnuNote.Click += new System.EventHandler(this.mnuNote_Click);
            // 
            // panelBackGround
            // 
            this.panelBackGround.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panelBackGround.Controls.Add(this.txtContent);
            this.panelBackGround.Location = new System.Drawing.Point(0, 26);
            this.panelBackGround.Name = "panelBackGround";
            this.panelBackGround.Size = new System.Drawing.Size(223, 122);
            this.panelBackGround.TabIndex = 3;
            this.panelBackGround.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBackGround_MouseDown);
            this.panelBackGround.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBackGround_MouseMove);
            this.panelBackGround.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBackGround_MouseUp);
            // 
            // txtContent
            // 
            this.txtContent.AcceptsTab = true;
            this.txtContent.BackColor = System.Drawing.Color.Gray;
            this.txtContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtContent.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtContent.Location = new System.Drawing.Point(5, 2);
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(203, 108);
            this.txtContent.TabIndex = 2;
            this.txtContent.Text = "";
            this.txtContent.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtContent_LinkClicked);
            this.txtContent.TextChanged += new System.EventHandler(this.txtContent_TextChanged);
            this.txtContent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtContent_KeyDown);
            this.txtContent.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtContent_KeyUp);
            this.txtContent.MouseHover += new System.EventHandler(this.txtContent_MouseHover);
            this.txtContent.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtContent_MouseMove);
            this.txtContent.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtContent_PreviewKeyDown);
            // 
            // menuSharing
            // 
            this.menuSharing.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFacebook,
            this.mnuTweeter});
            this.menuSharing.Name = "menuSharing";
            this.menuSharing.Size = new System.Drawing.Size(143, 80);
            // 
            // mnuFacebook
            // 
            this.mnuFacebook.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuFacebook.Image = global::DesktopCalendar.Properties.Resources.facebook;
            this.mnuFacebook.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuFacebook.Name = "mnuFacebook";
            this.mnuFacebook.Size = new System.Drawing.Size(142, 38);
            this.mnuFacebook.Text = "Facebook";
            // 
            // mnuTweeter
            // 
            this.mnuTweeter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuTweeter.Image = global::DesktopCalendar.Properties.Resources.twitter;
            this.mnuTweeter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuTweeter.Name = "mnuTweeter";
            this.mnuTweeter.Size = new System.Drawing.Size(142, 38);
            this.mnuTweeter.Text = "Tweeter";
            // 
            // FormNote
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(225, 170);
            this.ControlBox = false;
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panelBackGround);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(3000, 3000);
            this.MinimumSize = new System.Drawing.Size(225, 170);
            this.Name = "FormNote";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormNote_FormClosed);
            this.Load += new System.EventHandler(this.FormNote_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormNote_MouseMove);
            this.Resize += new System.EventHandler(this.FormNote_Resize);
            this.panelHeader.ResumeLayout(false);
            this.menuTool.ResumeLayout(false);
            this.panelBackGround.ResumeLayout(false);
            this.menuSharing.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

}
