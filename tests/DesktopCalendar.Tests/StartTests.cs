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

        static readonly string[] places = { "+20+20", "+360+20", "+20+380", "+360+380", "+700+20" };

        /// <summary>The tray host, then the program with a new per-user folder (home).</summary>
        static Process start(out string home, out Process tray)
        {
            home = Path.Combine(Path.GetTempPath(), "dcstart" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            string exe = Path.Combine(Path.GetDirectoryName(typeof(AppUtil).Assembly.Location), "DesktopCalendar.exe");
            tray = Process.Start(new ProcessStartInfo("trayer", "--edge bottom --align right --widthtype request --height 28") { UseShellExecute = false });
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.RedirectStandardError = true;
            return Process.Start(psi);
        }

        /// <summary>OK on the first start's language dialog; the windows' tree once all five are shown.</summary>
        static string chooseLanguage()
        {
            string ok = waitFor(() => run("xdotool", "search --name ^OK$"), s => s.Trim() != "");
            Assert.NotEqual("", ok.Trim());
            run("xdotool", "mousemove --window " + ok.Trim().Split('\n')[0] + " 10 10 click 1");
            return waitFor(() => run("xwininfo", "-root -children"), s => places.All(s.Contains));
        }

        [Fact]
        public void FirstStartAsksLanguageThenShowsWindowsAndTrayIconWhoseExitEndsIt()
        {
            string home;
            Process tray, app = start(out home, out tray);
            var errors = app.StandardError.ReadToEndAsync();
            try
            {
                // The five desktop windows (month, day, events, note list, weather) at their places.
                string tree = chooseLanguage();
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

        /// <summary>
        /// A new note (the note list's "+") shows its pin above it; dragging the pin by its
        /// handed-on caption drag moves the note with it while the drag runs.
        /// </summary>
        [Fact]
        public void DraggingANotesPinMovesTheNote()
        {
            string home;
            Process tray, app = start(out home, out tray);
            app.StandardError.ReadToEndAsync();
            try
            {
                string tree = chooseLanguage();
                Match list = Regex.Match(tree, @"(\d+)x\d+\+360\+380");
                run("xdotool", "mousemove " + (360 + int.Parse(list.Groups[1].Value) - 15) + " 400 click 1");

                Match note = Regex.Match(waitFor(() => run("xwininfo", "-root -children"), s => s.Contains("225x170+")), @"225x170\+(\d+)\+(\d+)");
                int left = int.Parse(note.Groups[1].Value), top = int.Parse(note.Groups[2].Value);
                int x = left + 225 / 2 + 8, y = top - 17 + 8;
                Thread.Sleep(1000);
                run("xdotool", string.Format("mousemove {0} {1} mousedown 1 sleep 0.5 mousemove {2} {3} sleep 0.3 mousemove {4} {5} sleep 0.5 mouseup 1",
                    x, y, x - 50, y + 75, x - 100, y + 150));
                string moved = "225x170+" + (left - 100) + "+" + (top + 150);
                Assert.Contains(moved, waitFor(() => run("xwininfo", "-root -children"), s => s.Contains(moved)));
            }
            finally
            {
                if (!app.HasExited) app.Kill();
                if (!tray.HasExited) tray.Kill();
            }
        }
    }
}
