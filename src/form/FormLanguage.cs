/*
 * Lets the user pick one of four interface languages and stores the choice. The application
 * language is written to the ini file, and the dictionary is reloaded when it differs. The
 * quotation language is filled in only when none is saved yet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DesktopCalendar.bean;
using DesktopCalendar.Properties;

namespace DesktopCalendar.form
{
    public partial class FormLanguage : Form
    {
        public FormLanguage()
        {
            InitializeComponent();
        }

        private void FormLanguage_Load(object sender, EventArgs e)
        {
            this.Icon = Resources.icon;
            
            LangItem item=new LangItem();
            item.Code = "en";
            item.Name = "English";
            cboLanguage.Items.Add(item);

            item = new LangItem();
            item.Code = "jp";
            item.Name = "日本語";
            cboLanguage.Items.Add(item);

            item = new LangItem();
            item.Code = "vi";
            item.Name = "Tiếng Việt";
            cboLanguage.Items.Add(item);

            item = new LangItem();
            item.Code = "cn";
            item.Name = "中文";
            cboLanguage.Items.Add(item);

            // English is preselected, so SelectedIndex is never −1 when OK is clicked.
            cboLanguage.SelectedIndex = 0;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            LangItem item = (LangItem)cboLanguage.Items[cboLanguage.SelectedIndex];

            string hasValue = AppUtil.getIniValue("Language", "application");
            if (!item.Code.Equals(hasValue))
            {
                AppUtil.setIniValue("Language", "application", item.Code);
                AppDictionary.init(item.Code);
            }

            // When both settings change, AppDictionary.init runs twice with the same code.
            hasValue = AppUtil.getIniValue("Language", "quotation");
            if (hasValue.Equals(""))
            {
                AppUtil.setIniValue("Language", "quotation", item.Code);
                AppDictionary.init(item.Code);
            }

            Close();
        }
    }
}
