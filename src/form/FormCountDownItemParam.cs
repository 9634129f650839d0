/*
 * Edits a CountDownItem's position, outline width, color, opacity and font in a modal dialog. Load
 * fills the font lists, clones the item as a backup, and then copies the item's values into the
 * controls. While preview is checked, which is the default, each control's change handler writes
 * straight into the live item. OK applies every value if preview is off, and Cancel restores the
 * item from the clone. Because Load clones the item, CountDownItem must be set before the form
 * loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DesktopCalendar.bean;

namespace DesktopCalendar.form
{
    public class FormCountDownItemParam : Form
    {
        /// <summary>
        /// The setter stores the caller's reference, so preview edits and OK change the caller's
        /// object directly.
        /// </summary>
        private CountDownItem mCountDownParam = null;
        /// <summary>
        /// Filled in Load and read only by Rollback, on Cancel or when preview is turned off.
        /// </summary>
        private CountDownItem mCountDownParamBackup = null;
        private string mstrParamName = "";

        private bool mblnPreviewable = true;

        private IContainer components = null;
        private Label lblLeft;
        private Label lblTop;
        private NumericUpDown nudLeft;
        private NumericUpDown nudTop;
        private Label lblOpacity;
        private Label lblWidth;
        private NumericUpDown nudWidth;
        private CheckBox chkPreview;
        private Button btnColor;
        private GroupBox bgControl;
        private Button btnOK;
        private Button btnCancel;
        private TrackBar tbOpacity;
        private Label lblOutLineColor;
        private Label lblFont;
        private ComboBox cboFontName;
        private NumericUpDown nudFontSize;
        private ComboBox cboFontStyle;
        private ToolTip toolTipForm;
        private ColorDialog dlgColor;

        public bool Previewable
        {
            get { return mblnPreviewable; }
            set { mblnPreviewable = value; }
        }
        internal CountDownItem CountDownItem
        {
            set { this.mCountDownParam = value; }
            get { return this.mCountDownParam; }
        }
        public string ParamName
        {
            get { return mstrParamName; }
            set { mstrParamName = value; }
        }

        public FormCountDownItemParam()
        {
            InitializeComponent();
        }

        private void FormCountDownItemParam_Load(object sender, EventArgs e)
        {
            FormUtil.updateCaption(bgControl, "FormCountDownItemParam");
            FormUtil.updateCaption(this);
            // ParamName feeds the title lookup, so it has to be set before the form loads to
            // appear there.
            this.Text = AppDictionary.getValue("FormCountDownItemParam.Title", mstrParamName);
            
            cboFontName.BeginUpdate();
            foreach (FontFamily fontFamily in FontFamily.Families)
            {
                cboFontName.Items.Add(fontFamily.Name);
            }
            cboFontName.EndUpdate();

            cboFontStyle.BeginUpdate();
            // The item order must match the index switches below and the cast in Load: 0 Regular,
            // 1 Bold, 2 Italic, 3 Bold & italic.
            cboFontStyle.Items.Add("Regular");
            cboFontStyle.Items.Add("Bold");
            cboFontStyle.Items.Add("Italic");
            cboFontStyle.Items.Add("Bold & italic");
            cboFontStyle.EndUpdate();

            // Taken before the controls are filled: with preview on, their change handlers write
            // the whole font size and the opacity snapped to 5 into the item, which Cancel undoes.
            mCountDownParamBackup = mCountDownParam.Clone();
            if (mCountDownParam != null)
            {
                // Values must fit the ranges set in InitializeComponent: left 0–800, top 0–300 and
                // width 0–10.
                nudLeft.Value = mCountDownParam.Left;
                nudTop.Value = mCountDownParam.Top;

                nudWidth.Value = mCountDownParam.OutLineSize;

                cboFontName.Text = mCountDownParam.ItemFont.Name;
                // The cast drops any fraction, so 12.5 becomes 12, and the result must lie between
                // 8 and 300.
                nudFontSize.Value = (int)mCountDownParam.ItemFont.Size;
                // FontStyle values 0–3 match the list order, but a font that also carries
                // underline or strikeout gives an index past the four items.
                cboFontStyle.SelectedIndex = (int)mCountDownParam.ItemFont.Style;

                tbOpacity.Value = mCountDownParam.OutLineOpacity;
                lblOutLineColor.BackColor = mCountDownParam.OutLineColor;
            }
        }

        private void tbOpacity_ValueChanged(object sender, EventArgs e)
        {
            // For the 0–255 range, mod is 0–4, so the value is rounded down to a multiple of 5:
            // 123 becomes 120. That assignment raises this handler again, which then finds mod 0
            // and leaves the value alone.
            int mod = tbOpacity.Value % 5;
            if (mod < 5)
            {
                tbOpacity.Value -= mod;
            }
            else
            {
                tbOpacity.Value += (5 - mod);
            }

            // The tooltip shows the value after snapping.
            toolTipForm.SetToolTip(tbOpacity, tbOpacity.Value.ToString());

            if (chkPreview.Checked && mCountDownParam != null)
            {
                mCountDownParam.OutLineOpacity = tbOpacity.Value;
            }
        }
        private void chkPreview_CheckedChanged(object sender, EventArgs e)
        {
            // Turning preview on pushes every control value at once, and turning it off restores
            // the state saved in Load.
            if (chkPreview.Checked)
            {
                applyParamValue();
            }
            else
            {
                mCountDownParam.Rollback(mCountDownParamBackup);
            }
        }
        /// <summary>
        /// Writes every control into the item in one pass. It is used when preview is switched on,
        /// and at OK when preview is off.
        /// </summary>
        private void applyParamValue()
        {
            mCountDownParam.Top = (int)nudTop.Value;
            mCountDownParam.Left = (int)nudLeft.Value;
                        
            mCountDownParam.OutLineOpacity = tbOpacity.Value;
            mCountDownParam.OutLineSize = (int)nudWidth.Value;
            mCountDownParam.OutLineColor = lblOutLineColor.BackColor;

            // Stays Regular when nothing is selected, because an index of -1 falls to the default
            // case.
            FontStyle fontStyle = FontStyle.Regular;
            switch (cboFontStyle.SelectedIndex)
            {
                case 0: fontStyle = FontStyle.Regular;
                    break;
                case 1: fontStyle = FontStyle.Bold;
                    break;
                case 2: fontStyle = FontStyle.Italic;
                    break;
                case 3: fontStyle = FontStyle.Bold | FontStyle.Italic;
                    break;
                default: break;
            }

            // Builds the font in pixel units from the selected name, the whole size and the chosen
            // style.
            mCountDownParam.ItemFont = new Font(cboFontName.SelectedItem.ToString(), (float)nudFontSize.Value, fontStyle, GraphicsUnit.Pixel, (byte)0);
        }
        private void nudWidth_ValueChanged(object sender, EventArgs e)
        {
            if (chkPreview.Checked && mCountDownParam != null)
            {
                mCountDownParam.OutLineSize = (int)nudWidth.Value;
            }
        }

        

        /// <summary>
        /// This runs for the button and for Esc, since the button is the form's CancelButton. The
        /// button's DialogResult then closes the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            mCountDownParam.Rollback(mCountDownParamBackup);
        }

        private void nudTop_ValueChanged(object sender, EventArgs e)
        {
            if (chkPreview.Checked && mCountDownParam != null)
            {
                mCountDownParam.Top = (int)nudTop.Value;
            }
        }

        private void nudLeft_ValueChanged(object sender, EventArgs e)
        {
            if (chkPreview.Checked && mCountDownParam != null)
            {
                mCountDownParam.Left = (int)nudLeft.Value;
            }
        }

        private void nudFontSize_ValueChanged(object sender, EventArgs e)
        {
            if (chkPreview.Checked && mCountDownParam != null)
            {
                Font oldFont = mCountDownParam.ItemFont;
                // Keeps the current name and style and changes only the size.
                mCountDownParam.ItemFont = new Font(oldFont.Name, (float)nudFontSize.Value, oldFont.Style, GraphicsUnit.Pixel, (byte)0);
            }
        }

        private void cboFontStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (chkPreview.Checked && mCountDownParam != null)
            {
                FontStyle fontStyle = FontStyle.Regular;
                switch (cboFontStyle.SelectedIndex)
                {
                    case 0:
                        fontStyle = FontStyle.Regular;
                        break;
                    case 1:
                        fontStyle = FontStyle.Bold;
                        break;
                    case 2:
                        fontStyle = FontStyle.Italic;
                        break;
                    case 3:
                        fontStyle = FontStyle.Bold | FontStyle.Italic;
                        break;
                    default: break;
                }
                Font oldFont = mCountDownParam.ItemFont;

                // Takes the size from the control rather than from the old font.
                mCountDownParam.ItemFont = new Font(oldFont.Name, (float)nudFontSize.Value, fontStyle, GraphicsUnit.Pixel, (byte)0);
            }
        }

        private void cboFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (chkPreview.Checked && mCountDownParam != null)
            {
                Font oldFont = mCountDownParam.ItemFont;

                // Keeps the old font's size and style and swaps only the family.
                mCountDownParam.ItemFont = new Font(cboFontName.SelectedItem.ToString(), oldFont.Size, oldFont.Style, GraphicsUnit.Pixel, (byte)0);
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // The swatch label's BackColor holds the chosen color. The dialog opens on it, and a
            // cancelled dialog leaves it unchanged.
            dlgColor.AllowFullOpen = true;
            dlgColor.AnyColor = true;
            dlgColor.SolidColorOnly = true;
            dlgColor.Color = lblOutLineColor.BackColor;

            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                lblOutLineColor.BackColor = dlgColor.Color;
                if (chkPreview.Checked && mCountDownParam != null)
                {
                    mCountDownParam.OutLineColor = lblOutLineColor.BackColor;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Ends the modal loop first: Mono leaves the owner disabled when a dialog is only disposed.
            DialogResult = DialogResult.OK;
            // With preview on, the item already holds every edit, so only disposal remains.
            if(chkPreview.Checked)
            {
                this.Dispose();
            }
            else
            {
                applyParamValue();
                this.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the ranges that Load's values must fit, font size 8–300 and opacity 0–255 in ticks
        /// of 5. It also leaves preview checked but hidden and makes Cancel the Esc target.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCountDownItemParam));
            this.lblLeft = new Label();
            this.lblTop = new Label();
            this.nudLeft = new NumericUpDown();
            this.nudTop = new NumericUpDown();
            this.lblOpacity = new Label();
            this.lblWidth = new Label();
            this.nudWidth = new NumericUpDown();
            this.chkPreview = new CheckBox();
            this.btnColor = new Button();
            this.bgControl = new GroupBox();
            this.cboFontStyle = new ComboBox();
            this.nudFontSize = new NumericUpDown();
            this.cboFontName = new ComboBox();
            this.lblFont = new Label();
            this.lblOutLineColor = new Label();
            this.tbOpacity = new TrackBar();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.toolTipForm = new ToolTip(this.components);
            this.dlgColor = new ColorDialog();
            ((ISupportInitialize)(this.nudLeft)).BeginInit();
            ((ISupportInitialize)(this.nudTop)).BeginInit();
            ((ISupportInitialize)(this.nudWidth)).BeginInit();
            this.bgControl.SuspendLayout();
            ((ISupportInitialize)(this.nudFontSize)).BeginInit();
            ((ISupportInitialize)(this.tbOpacity)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLeft
            // 
            this.lblLeft.Location = new Point(12, 23);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new Size(61, 13);
            this.lblLeft.TabIndex = 0;
            this.lblLeft.Text = "label1";
            // 
            // lblTop
            // 
            this.lblTop.Location = new Point(12, 56);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new Size(60, 13);
            this.lblTop.TabIndex = 1;
            this.lblTop.Text = "label2";
            // 
            // nudLeft
            // 
            this.nudLeft.Location = new Point(84, 21);
            this.nudLeft.Maximum = new decimal(new int[] { 800, 0, 0, 0 });
            this.nudLeft.Name = "nudLeft";
            this.nudLeft.Size = new Size(45, 21);
            this.nudLeft.TabIndex = 2;
            this.nudLeft.ValueChanged += new EventHandler(this.nudLeft_ValueChanged);
            // 
            // nudTop
            // 
            this.nudTop.Location = new Point(84, 51);
            this.nudTop.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudTop.Name = "nudTop";
            this.nudTop.Size = new Size(44, 21);
            this.nudTop.TabIndex = 3;
            this.nudTop.ValueChanged += new EventHandler(this.nudTop_ValueChanged);
            // 
            // lblOpacity
            // 
            this.lblOpacity.Location = new Point(12, 160);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new Size(65, 13);
            this.lblOpacity.TabIndex = 4;
            this.lblOpacity.Text = "label3";
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new Point(12, 91);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new Size(64, 13);
            this.lblWidth.TabIndex = 5;
            this.lblWidth.Text = "label4";
            // 
            // nudWidth
            // 
            this.nudWidth.Location = new Point(85, 87);
            this.nudWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new Size(42, 21);
            this.nudWidth.TabIndex = 6;
            this.nudWidth.ValueChanged += new EventHandler(this.nudWidth_ValueChanged);
            // 
            // chkPreview
            // 
            this.chkPreview.Checked = true;
            this.chkPreview.CheckState = CheckState.Checked;
            this.chkPreview.Location = new Point(15, 201);
            this.chkPreview.Name = "chkPreview";
            this.chkPreview.Size = new Size(116, 17);
            this.chkPreview.TabIndex = 7;
            this.chkPreview.Text = "checkBox1";
            this.chkPreview.UseVisualStyleBackColor = true;
            this.chkPreview.Visible = false;
            this.chkPreview.CheckedChanged += new EventHandler(this.chkPreview_CheckedChanged);
            // 
            // btnColor
            // 
            this.btnColor.Location = new Point(236, 21);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new Size(64, 27);
            this.btnColor.TabIndex = 8;
            this.btnColor.Text = "button1";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new EventHandler(this.btnColor_Click);
            // 
            // bgControl
            // 
            this.bgControl.Controls.Add(this.cboFontStyle);
            this.bgControl.Controls.Add(this.nudFontSize);
            this.bgControl.Controls.Add(this.cboFontName);
            this.bgControl.Controls.Add(this.lblFont);
            this.bgControl.Controls.Add(this.lblOutLineColor);
            this.bgControl.Controls.Add(this.tbOpacity);
            this.bgControl.Controls.Add(this.chkPreview);
            this.bgControl.Controls.Add(this.btnColor);
            this.bgControl.Controls.Add(this.lblLeft);
            this.bgControl.Controls.Add(this.lblTop);
            this.bgControl.Controls.Add(this.nudWidth);
            this.bgControl.Controls.Add(this.nudLeft);
            this.bgControl.Controls.Add(this.lblWidth);
            this.bgControl.Controls.Add(this.nudTop);
            this.bgControl.Controls.Add(this.lblOpacity);
            this.bgControl.Location = new Point(8, 5);
            this.bgControl.Name = "bgControl";
            this.bgControl.Size = new Size(369, 205);
            this.bgControl.TabIndex = 9;
            this.bgControl.TabStop = false;
            // 
            // cboFontStyle
            // 
            this.cboFontStyle.FormattingEnabled = true;
            this.cboFontStyle.Location = new Point(252, 123);
            this.cboFontStyle.Name = "cboFontStyle";
            this.cboFontStyle.Size = new Size(96, 21);
            this.cboFontStyle.TabIndex = 14;
            this.cboFontStyle.SelectedIndexChanged += new EventHandler(this.cboFontStyle_SelectedIndexChanged);
            // 
            // nudFontSize
            // 
            this.nudFontSize.Location = new Point(210, 123);
            this.nudFontSize.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudFontSize.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
            this.nudFontSize.Name = "nudFontSize";
            this.nudFontSize.Size = new Size(36, 21);
            this.nudFontSize.TabIndex = 13;
            this.nudFontSize.Value = new decimal(new int[] { 8, 0, 0, 0 });
            this.nudFontSize.ValueChanged += new EventHandler(this.nudFontSize_ValueChanged);
            // 
            // cboFontName
            // 
            this.cboFontName.FormattingEnabled = true;
            this.cboFontName.Location = new Point(84, 123);
            this.cboFontName.Name = "cboFontName";
            this.cboFontName.Size = new Size(121, 21);
            this.cboFontName.TabIndex = 12;
            this.cboFontName.SelectedIndexChanged += new EventHandler(this.cboFontName_SelectedIndexChanged);
            // 
            // lblFont
            // 
            this.lblFont.Location = new Point(12, 127);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new Size(61, 13);
            this.lblFont.TabIndex = 11;
            this.lblFont.Text = "label1";
            // 
            // lblOutLineColor
            // 
            this.lblOutLineColor.BackColor = SystemColors.ButtonHighlight;
            this.lblOutLineColor.BorderStyle = BorderStyle.FixedSingle;
            this.lblOutLineColor.Location = new Point(237, 62);
            this.lblOutLineColor.Name = "lblOutLineColor";
            this.lblOutLineColor.Size = new Size(62, 41);
            this.lblOutLineColor.TabIndex = 10;
            // 
            // tbOpacity
            // 
            this.tbOpacity.Location = new Point(75, 156);
            this.tbOpacity.Maximum = 255;
            this.tbOpacity.Name = "tbOpacity";
            this.tbOpacity.Size = new Size(280, 45);
            this.tbOpacity.SmallChange = 5;
            this.tbOpacity.TabIndex = 9;
            this.tbOpacity.TickFrequency = 5;
            this.tbOpacity.ValueChanged += new EventHandler(this.tbOpacity_ValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(126, 224);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(63, 29);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "button2";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(196, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(63, 29);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "button3";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FormCountDownItemParam
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(385, 265);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.bgControl);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCountDownItemParam";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.Load += new EventHandler(this.FormCountDownItemParam_Load);
            ((ISupportInitialize)(this.nudLeft)).EndInit();
            ((ISupportInitialize)(this.nudTop)).EndInit();
            ((ISupportInitialize)(this.nudWidth)).EndInit();
            this.bgControl.ResumeLayout(false);
            this.bgControl.PerformLayout();
            ((ISupportInitialize)(this.nudFontSize)).EndInit();
            ((ISupportInitialize)(this.tbOpacity)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
