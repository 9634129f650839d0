/*
 * Encrypts text line by line in a two-pane form. Translate splits the left box on line breaks,
 * drops blank lines, runs each line through CryptorEngine.Encrypt, and writes the results one per
 * line to the right box. Ctrl+A selects all text in whichever box has focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DesktopCalendar.util;

namespace DesktopCalendar.form
{
    public class FormEncryptingTool : Form
    {
        private IContainer components = null;
        private TextBox txtSource;
        private TextBox txtResult;
        private Button btnTranslate;

        public FormEncryptingTool()
        {
            InitializeComponent();
        }

        private void btnTranslate_Click(object sender, EventArgs e)
        {
            // Both CRLF and LF break lines, and empty entries are removed. For example,
            // "a\r\n\r\nb" yields two lines, and the output ends with a trailing newline.
            string[] lines = this.txtSource.Text.Split(new string[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < lines.Length; i++)
            {
                builder.Append(CryptorEngine.Encrypt(lines[i], true));
                builder.Append(Environment.NewLine);
            }

            this.txtResult.Text = builder.ToString();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Masks the modifier bits out of WParam, leaving only the key code.
            Keys keyCode = (Keys)(msg.WParam.ToInt32() & (int)Keys.KeyCode);

            // ModifierKeys must equal Control alone, so Ctrl+Shift+A is not caught and goes on to
            // the base handling.
            if (msg.Msg == 256 && keyCode == Keys.A && ModifierKeys == Keys.Control && this.txtResult.Focused)
            {
                this.txtResult.SelectAll();
                return true; // true to tell the 
                       // framework
                       // not to further process, false
                       // to let control receive it.
            }
            else if (msg.Msg == 256 && keyCode == Keys.A && ModifierKeys == Keys.Control && this.txtSource.Focused)
            {
                this.txtSource.SelectAll();
                return true; // true to tell the 
                       // framework
                       // not to further process, false
                       // to let control receive it.
            }

            // Every other key goes through normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void FormEncryptingTool_MouseWheel(object sender, MouseEventArgs e)
        {
            this.txtResult.Text += "hello" + Environment.NewLine;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtSource = new TextBox();
            this.txtResult = new TextBox();
            this.btnTranslate = new Button();
            this.SuspendLayout();
            // 
            // txtSource
            // 
            this.txtSource.Location = new Point(12, 12);
            this.txtSource.MaxLength = 0;
            this.txtSource.Multiline = true;
            this.txtSource.Name = "txtSource";
            this.txtSource.ScrollBars = ScrollBars.Both;
            this.txtSource.Size = new Size(496, 578);
            this.txtSource.TabIndex = 0;
            // 
            // txtResult
            // 
            this.txtResult.Location = new Point(635, 12);
            this.txtResult.MaxLength = 0;
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ScrollBars = ScrollBars.Both;
            this.txtResult.Size = new Size(496, 578);
            this.txtResult.TabIndex = 1;
            // 
            // btnTranslate
            // 
            this.btnTranslate.Location = new Point(535, 314);
            this.btnTranslate.Name = "btnTranslate";
            this.btnTranslate.Size = new Size(72, 33);
            this.btnTranslate.TabIndex = 2;
            this.btnTranslate.Text = "Translate";
            this.btnTranslate.UseVisualStyleBackColor = true;
            this.btnTranslate.Click += new EventHandler(this.btnTranslate_Click);
            // 
            // FormEncryptingTool
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1143, 606);
            this.Controls.Add(this.btnTranslate);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.txtSource);
            this.Name = "FormEncryptingTool";
            this.Text = "Encryptor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
