using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace DesktopCalendar.Tests
{
    /// <summary>
    /// The program's own start, as a user runs it: first start asks for the language, then the
    /// desktop windows show and the tray icon docks in the tray (trayer), under the test's X display;
    /// the tray menu's Exit then ends the program at once.
    /// </summary>
    public class StartTests
    {
        static string run(string file, string args)
        {
            var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
            string s = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return s;
        }

        static string waitFor(Func<string> probe, Func<string, bool> done)
        {
            string s = "";
            for (int i = 0; i < 60 && !done(s = probe()); i++)
            {
                Thread.Sleep(500);
            }
            return s;
        }

        [Fact]
        public void FirstStartAsksLanguageThenShowsWindowsAndTrayIconWhoseExitEndsIt()
        {
            string home = Path.Combine(Path.GetTempPath(), "dcstart" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            string exe = Path.Combine(Path.GetDirectoryName(typeof(AppUtil).Assembly.Location), "DesktopCalendar.exe");
            var tray = Process.Start(new ProcessStartInfo("trayer", "--edge bottom --align right --widthtype request --height 28") { UseShellExecute = false });
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.RedirectStandardError = true;
            var app = Process.Start(psi);
            var errors = app.StandardError.ReadToEndAsync();
            try
            {
                string ok = waitFor(() => run("xdotool", "search --name ^OK$"), s => s.Trim() != "");
                Assert.NotEqual("", ok.Trim());
                run("xdotool", "mousemove --window " + ok.Trim().Split('\n')[0] + " 10 10 click 1");

                // The five desktop windows (month, day, events, note list, weather) at their places.
                string[] places = { "+20+20", "+360+20", "+20+380", "+360+380", "+700+20" };
                string tree = waitFor(() => run("xwininfo", "-root -children"), s => places.All(s.Contains));
                Assert.All(places, place => Assert.Contains(place, tree));
                Assert.Contains("\"DesktopCalendar\"", tree);
                Assert.Contains("application=en", File.ReadAllText(Path.Combine(home, ".config", "CalendarDC", "config.ini")));

                // The tray icon is a window docked inside trayer's panel.
                string panel = run("xdotool", "search --name ^panel$").Trim().Split('\n')[0];
                string docked = waitFor(() => run("xwininfo", "-tree -id " + panel), s => Regex.IsMatch(s, @"24x24\+0\+0"));
                Assert.Matches(@"24x24\+0\+0", docked);
                Assert.False(app.HasExited);

                // Right click on the icon, the last item (Exit), Enter.
                string icon = Regex.Match(docked, @"(0x[0-9a-f]+) .*24x24\+0\+0").Groups[1].Value;
                run("xdotool", "mousemove --window " + icon + " 12 12 click 3 sleep 1.5 key Up sleep 0.5 key Return");
                Assert.True(app.WaitForExit(10000));
                Assert.Equal(1, app.ExitCode);
                Assert.DoesNotContain("Exception", errors.Result);
            }
            finally
            {
                if (!app.HasExited) app.Kill();
                if (!tray.HasExited) tray.Kill();
            }
        }
    }
}
