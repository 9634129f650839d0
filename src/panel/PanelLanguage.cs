/*
 * Lets the user choose the application and quotation languages and stores them under the ini
 * file's Language section. On load, both lists get the same four languages and each selects the
 * item matching its stored code. changeLanguage writes back only what changed, and a new
 * application language reloads the dictionary and the historical event list.
 */
using System;
using System.Windows.Forms;

using DesktopCalendar.bean;
using DesktopCalendar.db;

namespace DesktopCalendar.panel
{
    public partial class PanelLanguage : UserControl
    {
        public PanelLanguage()
        {
            InitializeComponent();
        }

        private void PanelLanguage_Load(object sender, EventArgs e)
        {
            // The same LangItem object goes into both lists, so each language is one shared
            // instance.
            LangItem item = new LangItem();
            item.Code = "en";
            item.Name = "English";
            cboQuotation.Items.Add(item);
            cboApplication.Items.Add(item);
            item = new LangItem();
            item.Code = "jp";
            item.Name = "日本語";
            cboQuotation.Items.Add(item);
            cboApplication.Items.Add(item);
            item = new LangItem();
            item.Code = "vi";
            item.Name = "Tiếng Việt";
            cboQuotation.Items.Add(item);
            cboApplication.Items.Add(item);
            item = new LangItem();
            item.Code = "cn";
            item.Name = "中文";
            cboQuotation.Items.Add(item);
            cboApplication.Items.Add(item);
            string ulang = AppUtil.getIniValue("Language", "application");
            // The bound of 4 matches the four items added above. If no code matches, nothing is
            // selected and changeLanguage writes nothing for this list.
            for (int i = 0; i < 4; i++)
            {
                item = (LangItem)cboApplication.Items[i];
                if (item.Code == ulang)
                {
                    cboApplication.SelectedIndex = i;
                }
            }
            ulang = AppUtil.getIniValue("Language", "quotation");
            for (int i = 0; i < 4; i++)
            {
                item = (LangItem)cboQuotation.Items[i];
                if (item.Code == ulang)
                {
                    cboQuotation.SelectedIndex = i;
                }
            }
            updateLanguage();
        }
        /// <summary>
        /// Writes only the settings that differ from the ini file; a list with nothing selected
        /// writes nothing. It returns true if either language changed.
        /// </summary>
        public bool changeLanguage()
        {
            LangItem item = (LangItem)cboApplication.SelectedItem;
            string ulang = AppUtil.getIniValue("Language", "application");
            bool change = false;
            if (item != null && !item.Code.Equals(ulang))
            {
                AppUtil.setIniValue("Language", "application", item.Code);
                // A new application language reloads the dictionary and replaces
                // MainApp.gHisEventList with the list for the new code. Captions here change only
                // when updateLanguage runs.
                AppDictionary.init(item.Code);
                EventHisDao dao = new EventHisDao();
                MainApp.gHisEventList = dao.getList(item.Code);
                change = true;
            }
            item = (LangItem)cboQuotation.SelectedItem;
            ulang = AppUtil.getIniValue("Language", "quotation");
            if (item != null && !item.Code.Equals(ulang))
            {
                AppUtil.setIniValue("Language", "quotation", item.Code);
                change = true;
            }
            return change;
        }

        /// <summary>
        /// Each caption comes from AppDictionary, so it follows the language the dictionary was
        /// last initialized with.
        /// </summary>
        public void updateLanguage()
        {
            grbQuotation.Text = AppDictionary.getValue("PanelLanguage.grbQuotation");
            lblChooseQuotationLang.Text = AppDictionary.getValue("PanelLanguage.lblChooseQuotationLang");
            grbApp.Text = AppDictionary.getValue("PanelLanguage.grbApplication");
            lblChooseAppLang.Text = AppDictionary.getValue("PanelLanguage.lblChooseAppLang");
        }
    }
}
