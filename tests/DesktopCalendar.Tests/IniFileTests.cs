/*
 * Checks that IniFile finds a written value whatever the casing of section and key, and that a
 * missing file, section or key reads as the empty string; each test gets its own temporary folder.
 */
using System;
using System.IO;
using Xunit;

namespace DesktopCalendar.Tests
{
    public class IniFileTests
    {
        /// <summary>
        /// A settings file made the way MainApp makes IniObj: the per-user folder (which ends in
        /// "\CalendarDC") joined with "/config.ini".
        /// </summary>
        private static IniFile newIni()
        {
            // The GUID makes the folder unique, so tests never share or see each other's
            // config.ini.
            string dir = Path.Combine(Path.GetTempPath(), "dc-ini-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "CalendarDC"));
            // The mixed "\" and "/" separators are kept so IniFile is run on a path of the same
            // shape the program uses.
            return new IniFile(dir + @"\CalendarDC" + "/config.ini");
        }

        [Fact]
        public void WrittenValueIsReadBackWhateverTheCaseOfSectionAndKey()
        {
            IniFile ini = newIni();
            // FormLanguage writes Language/application, FormSystemTray reads Language/Application.
            ini.IniWriteValue("Language", "application", "jp");
            ini.IniWriteValue("Display", "Movable", "1");
            // A second write to the same key replaces the first, so "vi" and not "jp" is read
            // back.
            ini.IniWriteValue("Language", "application", "vi");

            Assert.Equal("vi", ini.IniReadValue("Language", "Application"));
            // Both the section and the key are read in a casing different from the one written.
            Assert.Equal("1", ini.IniReadValue("display", "MOVABLE"));
        }

        [Fact]
        public void MissingFileSectionOrKeyGivesTheEmptyDefault()
        {
            IniFile ini = newIni();
            // Nothing has been written yet, so the file itself does not exist when this is read.
            Assert.Equal("", ini.IniReadValue("Language", "application"));

            ini.IniWriteValue("Display", "Movable", "1");
            // The section exists but the key does not.
            Assert.Equal("", ini.IniReadValue("Display", "CountDown"));
            // The whole section is absent.
            Assert.Equal("", ini.IniReadValue("CalendarType", "Type"));
        }
    }
}
