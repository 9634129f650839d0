/*
 * Runs the program against a local Python HTTP script. ServiceStandIn picks a free port and starts
 * the script on it. It then writes a temporary config.ini whose [Server] keys point to that port,
 * points the program's globals at the temporary folder, and waits until the port accepts
 * connections. RegTests then checks that a refused registration leaves the copy unactivated.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace DesktopCalendar.Tests
{
    /// <summary>
    /// Starts a Python stand-in from stubs/ on a free port and points a temp config.ini's [Server]
    /// keys at it; the per-user folder is the temp folder.
    /// </summary>
    internal sealed class ServiceStandIn : IDisposable
    {
        private readonly Process process;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "dc-services-" + Guid.NewGuid().ToString("N"));

        public ServiceStandIn(string script, string iniText, params string[] keys)
        {
            // Binding port 0 makes the system choose a free port. The listener is stopped at once
            // so the script can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder until it reaches the folder that contains stubs.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                // The trailing '/' is trimmed so that GetDirectoryName returns the parent rather
                // than the same folder.
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            // The script receives its own path and the port as arguments.
            process = Process.Start(new ProcessStartInfo("python3", Path.Combine(root, "stubs", script) + " " + port) { UseShellExecute = false, RedirectStandardError = true });
            // Standard error is read and discarded in the background, so the child process does
            // not stall on a full pipe.
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            Directory.CreateDirectory(Dir);
            string server = "[Server]\n";
            foreach (string key in keys)
            {
                // Each named key gets the loopback address with the chosen port.
                server += key + "=http://127.0.0.1:" + port + "\n";
            }
            // The [Server] section comes first, followed by the caller's own sections.
            File.WriteAllText(Path.Combine(Dir, "config.ini"), server + iniText);
            // The program now uses the temporary folder as its per-user folder and reads settings
            // from its config.ini.
            AppUtil.strUserAppPath = Dir;
            MainApp.IniObj = new IniFile(Dir + "/config.ini");
            // Tries to connect up to 100 times, 100 ms apart (about 10 s), and returns on the
            // first success. If every try fails, the constructor still returns normally.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            // Each clean-up step is wrapped separately, so a failing Kill neither stops the folder
            // delete nor fails the test.
            try { process.Kill(); } catch { }
            try { Directory.Delete(Dir, true); } catch { }
        }
    }

    public class RegTests
    {
        [Fact]
        public void RegistrationIsRefusedAndTheCopyStaysUnactivated()
        {
            // The form is disposed before the process is killed, because the using blocks end in
            // reverse order.
            using (ServiceStandIn standIn = new ServiceStandIn("regserver/regserver.py", "", "Reg"))
            using (FormReg frm = new FormReg())
            {
                // The text boxes are reached by name through the Controls indexer.
                frm.Controls["txtName"].Text = "Test User";
                frm.Controls["txtEmail"].Text = "user@test.invalid";
                frm.Controls["txtPhone"].Text = "0123456789";
                frm.Controls["txtCode"].Text = "ABCD-1234";

                // register returns the message that would be shown to the user.
                string strMessage = frm.register();

                // The refusal message must name the code that was entered.
                Assert.Contains("ABCD-1234", strMessage);
                // No license file may be written in the per-user folder, which is the temporary
                // Dir here.
                Assert.False(File.Exists(AppUtil.strUserAppPath + "\\license.cer"));
                Assert.False(Security.isActivated());
            }
        }
    }
}
