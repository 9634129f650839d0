/*
 * Collects the four entries, posts them with the CPU id, MAC address, app id and version, and
 * turns the server's reply into a message. The Register button runs register() and shows whatever
 * text comes back, or a fixed dictionary message if anything in it throws. It then asks Security
 * whether the app is now activated and closes only then, so a refused or failed attempt leaves the
 * dialog open with its entries for another try.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace DesktopCalendar
{
    /// <summary>
    /// Registration dialog. The details are posted with this machine's id to the registration
    /// server ([Server] Reg in config.ini). Only a server that accepts them sends back the licence
    /// line, which is stored as the first line of the licence file Security reads.
    /// </summary>
    public class FormReg : Form
    {
        private Label lblName;
        private Label lblEmail;
        private Label lblPhone;
        private Label lblCode;
        private TextBox txtName;
        private TextBox txtEmail;
        private TextBox txtPhone;
        private TextBox txtCode;
        private Button btnRegister;
        private Button btnCancel;

        public FormReg()
        {
            InitializeComponent();
            FormUtil.updateCaption(this);
        }

        private void FormReg_Load(object sender, EventArgs e)
        {
            Icon = Properties.Resources.icon;
            this.Text = MainApp.AppName;
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            string strMessage;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Network, URL or file errors thrown inside register() all end in the catch below.
                strMessage = register();
            }
            catch (Exception)
            {
                strMessage = AppDictionary.getValue("FormEventList.msg0003");
            }
            Cursor.Current = Cursors.Default;
            MessageBox.Show(this, strMessage, MainApp.AppName);
            // Checked after the message box, so it reflects the licence file register() has just
            // written.
            if (Security.isActivated())
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sends name, e-mail, phone and code with the machine id and returns the text to show.
        /// The reply is "Result=1;License=&lt;line&gt;" or "Result=0;Message=&lt;reason&gt;".
        /// </summary>
        internal string register()
        {
            NameValueCollection values = new NameValueCollection();
            // Every entry is trimmed; the phone number is sent under the key isdn.
            values.Add("name", txtName.Text.Trim());
            values.Add("email", txtEmail.Text.Trim());
            values.Add("isdn", txtPhone.Text.Trim());
            values.Add("code", txtCode.Text.Trim());
            values.Add("cpuid", AppUtil.getCPUId());
            values.Add("mac", AppUtil.getMACAddress());
            values.Add("appid", MainApp.AppId);
            values.Add("version", MainApp.Version);

            string strReply;
            using (WebClient client = new WebClient())
            {
                // The base URL comes from config with a fallback, and the script path is appended
                // to it.
                string strUrl = AppUtil.getServerUrl("Reg", "http://www.calendar-sync.example") + "/regapp/register.php";
                strReply = Encoding.UTF8.GetString(client.UploadValues(strUrl, "POST", values));
            }
            // Anything but Result 1, including a reply without it, counts as a refusal.
            if (!AppUtil.getParam(strReply, "Result=").Equals("1"))
            {
                return AppUtil.getParam(strReply, "Message=");
            }
            // Overwrites the whole file with just the licence line, in code page 1252.
            File.WriteAllText(AppUtil.strUserAppPath + "\\license.cer", AppUtil.getParam(strReply, "License="), Encoding.GetEncoding(1252));
            return AppDictionary.getValue("FormReg.msg0001");
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblEmail = new Label();
            this.lblPhone = new Label();
            this.lblCode = new Label();
            this.txtName = new TextBox();
            this.txtEmail = new TextBox();
            this.txtPhone = new TextBox();
            this.txtCode = new TextBox();
            this.btnRegister = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            Label[] labels = { lblName, lblEmail, lblPhone, lblCode };
            TextBox[] boxes = { txtName, txtEmail, txtPhone, txtCode };
            string[] names = { "Name", "Email", "Phone", "Code" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(10, 15 + i * 30);
                labels[i].Name = "lbl" + names[i];
                labels[i].Size = new Size(100, 20);
                labels[i].Text = names[i];
                boxes[i].Location = new Point(115, 12 + i * 30);
                boxes[i].Name = "txt" + names[i];
                boxes[i].Size = new Size(230, 21);
                boxes[i].TabIndex = i;
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new Point(115, 135);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new Size(100, 28);
            this.btnRegister.TabIndex = 4;
            this.btnRegister.Text = "Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(245, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FormReg
            // 
            this.AcceptButton = this.btnRegister;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(360, 175);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReg";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FormReg";
            this.Load += new EventHandler(this.FormReg_Load);
            this.ResumeLayout(false);
        }
    }
}
