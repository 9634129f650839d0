/*
 * Checks that the code's text lookups, weather icons and one form's embedded resources are all
 * present. KeyGroups holds the dictionary keys in a compact form. allKeys expands them and adds
 * the numbered keys. The dictionary test then looks up each key in each of the four languages
 * through AppDictionary. In the same pass it checks that the placeholder tokens listed in
 * Placeholders are still in the texts, and that each editable PanelFont row has a dot in its key.
 * AppDictionary.init switches a language that the whole process shares, so that test switches back
 * to English before it asserts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Xunit;

namespace DesktopCalendar.Tests
{
    public class ResourcesTests
    {
        // Every dictionary key the first commit reads. "Prefix.: a b" stands for Prefix.a and Prefix.b.
        static readonly string[] KeyGroups =
        {
            "Date Hour Lunar Minute Month Second Today Utility Year checkCalDisplay checkFileExist checkFolderExist notactivated notactivated2 Form.Properties FormVersionUpdate.lblStatement FormWeather.LastTime FormPopup.WeatherTooltip FormEventList.msg0003",
            "FormCountDown.: Title mnuSetting",
            "FormCountDownItemParam.: Title btnMore",
            "FormCountDownSetting.: AlertReg AlertSaveOK AskForRestore AskForSave EventTag HMSTag TimeSpanTag TimeTag",
            "FormEventAdvanceParam.: Title btnAddEvent btnListEvent lblCalType.Lular lblCalType.Solar lvwDate lvwDay lvwMonth",
            "FormEventHisList.: LunarCal SolarCal Text btnAdd btnClose btnDelete btnUpdate col0 col1 col2 col4 infor01 tabEventHis",
            "FormEventUpdate.: msg0008 msg0010 msg0011 msg0012",
            "FormNote.: btnClose btnDelete btnSetting mnuBackColor mnuFont mnuNote mnuOpacity mnuTopMost txtContent.TooltipHint",
            "FormQuotations.: Title active btnAdd btnClose btnDelete btnUpdate colContent colStatus inactive infor01 infor02 infor03 lblLang",
            "FormScreenEvent.: NoEvent Title Today Tomorrow btnHideEvent btnShowEvent lblEvent.Tooltip",
            "FormSystemTray.: mnuChangeDate mnuClose mnuCountDown mnuCountDownSetting mnuCountdownInvisible mnuCountdownShow mnuCurDate mnuCurMonth mnuEventDays mnuLastDate mnuLastMonth mnuMovable mnuNextDate mnuNextImage mnuNextMonth mnuNote mnuNoteList mnuProperties mnuQuery mnuSchedule mnuWeather mnuYearCal",
            "FormWeatherForcast.: Sunrise Sunset lblTemp msg0001 msg0002",
            "FormYearCal.: Title lblYear.Tooltip",
            "IntCal.: LunarDate LunarDateDesc SolarDate",
            "PanelFont.: lblCaption lvwItem.col0 lvwItem.col1",
            "PanelLanguage.: grbApplication grbQuotation lblChooseAppLang lblChooseQuotationLang",
            "Properties.: About CalType CustomizeColor CustomizeFont Data General Language Weather Infor001 Infor002 btnApply btnClose btnUpdate",
            "Properties.CalType.: BackGroundColor CalType CalType.radAlwaysScreen CalType.radNormal CalType.radTopMost Opacity WeekType.Monday WeekType.Sunday WeekType.grbWeekType chkCalType chkEvent chkQuotation gbCalType",
            "Properties.General.: AllowChangeWallpaper Annoucement DurationTime DurationUnit ImagePath Layout Layout.CalDay Layout.CalMonth Layout.CalWeather Layout.Event Layout.Notes Layout.PopupCalendar NextImage StartUp StartUp.CheckNewVersion StartUp.RunAtWindows Wallpaper chkSoundAlertEvent popupAlert",
            "Short.: Lunar Solar",
            "Utility.: Close DateDesc DateTooltip HisEvent LabelDate LabelMonth Query Tool TooltipNextMonth TooltipPreMonth lblNote radLunar2Solar radSolar2Lunar",
            "Weather.: Humidity LowerTemperature UpperTemperature",
            "day.EN.: Term1 Term2 Term3 Term4",
        };

        // Placeholders the callers replace, so every language must keep them.
        static readonly string[] Placeholders =
        {
            "FormVersionUpdate.lblStatement %version% %features%", "checkFolderExist %folder%", "checkFileExist %param%",
            "FormWeather.LastTime %time%", "FormEventUpdate.msg0008 %content%", "FormYearCal.Title %param%",
            "FormYearCal.lblYear.Tooltip %param%", "FormCountDownItemParam.Title %param%", "FormNote.txtContent.TooltipHint %param%",
            "IntCal.SolarDate %date% %month% %year% %dayofweek%", "IntCal.LunarDate %date% %month% %year%",
            "Utility.LabelMonth %month%", "Utility.DateDesc %solardate% %lunardate%",
        };

        /// <summary>
        /// Builds the full key list. A group whose first word ends in ".:" uses that word, minus
        /// the colon, as a prefix for the other words: "Short.: Lunar Solar" gives Short.Lunar and
        /// Short.Solar. Any other group is taken word by word. The loops then add the numbered
        /// keys.
        /// </summary>
        static List<string> allKeys()
        {
            List<string> lst = new List<string>();
            foreach (string strGroup in KeyGroups)
            {
                // The split is on single spaces, so a doubled space inside a group would add an
                // extra, empty key.
                string[] arr = strGroup.Split(' ');
                // Only the first word decides the mode. "Properties.CalType.: Opacity" keeps its
                // inner dot and gives Properties.CalType.Opacity.
                bool blnPrefix = arr[0].EndsWith(".:");
                // Starting at 1 skips the prefix word itself, so it never becomes a key.
                for (int i = blnPrefix ? 1 : 0; i < arr.Length; i++)
                    lst.Add(blnPrefix ? arr[0].TrimEnd(':') + arr[i] : arr[i]);
            }
            // Fourteen keys: day.VN.day1 to day7 and day.VN.dayfull1 to dayfull7.
            for (int i = 1; i <= 7; i++) { lst.Add("day.VN.day" + i); lst.Add("day.VN.dayfull" + i); }
            lst.Add("day.VN.week");
            for (int i = 1; i <= 12; i++) lst.Add("lblMonth.EN.full_month" + i);
            // WeatherInfor.0 to WeatherInfor.47, the same range of codes that the icon test walks.
            for (int i = 0; i < 48; i++) lst.Add("WeatherInfor." + i);
            // Rows 1 to 27 (the bound is exclusive), each with a .text and a .key entry. The dot
            // check in the dictionary test uses the same bound.
            for (int i = 1; i < 28; i++) { lst.Add("PanelFont.lvwItem.row" + i + ".text"); lst.Add("PanelFont.lvwItem.row" + i + ".key"); }
            return lst;
        }

        [Fact]
        public void EveryLanguageHasATextForEveryKeyTheCodeReads()
        {
            // Faults are collected across all languages instead of asserting at the first one, so
            // a single run reports every missing text.
            List<string> lstFaults = new List<string>();
            foreach (string strLang in new[] { AppDictionary.EN_LANG, AppDictionary.VI_LANG, AppDictionary.JP_LANG, AppDictionary.CN_LANG })
            {
                // Every getValue call after init reads from this language until init is called
                // again.
                AppDictionary.init(strLang);
                // A key whose text comes back empty counts as missing.
                foreach (string strKey in allKeys())
                    if (AppDictionary.getValue(strKey).Equals(""))
                        lstFaults.Add(strLang + ": " + strKey);
                foreach (string strLine in Placeholders)
                {
                    // The first word is the key; every later word is a token that must appear
                    // verbatim in that key's text. For example, Utility.DateDesc must contain both
                    // %solardate% and %lunardate%.
                    string[] arr = strLine.Split(' ');
                    for (int i = 1; i < arr.Length; i++)
                        if (!AppDictionary.getValue(arr[0]).Contains(arr[i]))
                            lstFaults.Add(strLang + ": " + arr[0] + " lacks " + arr[i]);
                }
                // PanelFont splits the key of an editable row (text starting with a space) at its dot.
                for (int i = 1; i < 28; i++)
                    if (AppDictionary.getValue("PanelFont.lvwItem.row" + i + ".text").StartsWith(" ")
                        && AppDictionary.getValue("PanelFont.lvwItem.row" + i + ".key").IndexOf(".") < 0)
                        lstFaults.Add(strLang + ": PanelFont row " + i + " key has no dot");
            }
            // This runs before Assert.Empty, so later tests get English even when faults were
            // found.
            AppDictionary.init(AppDictionary.EN_LANG);
            Assert.Empty(lstFaults);
        }

        [Fact]
        public void EveryWeatherConditionHasAnIcon()
        {
            // Codes 0 to 47 are each tried at hours 3 and 12. A pair whose translateIcon name is
            // empty is skipped. Any other pair must load a Bitmap through getWeatherIcon, which
            // takes the code and the hour as strings.
            for (int iCode = 0; iCode < 48; iCode++)
                foreach (int iHour in new[] { 3, 12 })
                    if (!Weather.translateIcon(Convert.ToString(iCode), iHour).Equals(""))
                        Assert.True(Weather.getWeatherIcon(Convert.ToString(iCode), Convert.ToString(iHour)) is Bitmap, "code " + iCode);
        }

        [Fact]
        public void AFormReadingItsResxConstructs()
        {
            // Constructing the form shows that its initialisation can read its resx. The using
            // block disposes it.
            using (FormUtility frm = new FormUtility())
            {
                // A separate resource manager reads the same embedded resources so their types can
                // be checked directly.
                ComponentResourceManager res = new ComponentResourceManager(typeof(FormUtility));
                Assert.IsType<Icon>(res.GetObject("$this.Icon"));
                Assert.IsType<Bitmap>(res.GetObject("lblNextMonth.Image"));
            }
        }
    }
}
