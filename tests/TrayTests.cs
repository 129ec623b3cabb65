/*
 * Drives the tray program end to end. Each test starts its Program.Main on a UI thread through
 * Ui.Run, waits for the frmTary form and answers the first message box. It then works the form's
 * private menu items and notify icon, reached by Ui.Field inside Ui.Do calls. The shared
 * ServiceFixture supplies the running service, its registry key, port and report file, and a Send
 * call that checks what the tray made the service do. Tests put back any registry values, folders
 * or language they change in finally blocks, and most end by clicking Exit and joining the main
 * thread; Dispose exits the application if a test left it running.
 */
extern alias service;

using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Genesis.Localization;
using Microsoft.Win32;
using Xunit;

namespace JalleLix.Tests
{
    /// <summary>The tray program started by its Program.Main against the service the fixture started.</summary>
    [Collection("service")]
    public class TrayTests : IDisposable
    {
        /// <summary>
        /// Looked up by name in frmTary's assembly, so the entry type is reached without a
        /// compile-time reference; Ui.Run receives this Type.
        /// </summary>
        public static readonly Type Program = typeof(frmTary).Assembly.GetType("JalleLix.Program");
        readonly ServiceFixture svc;
        /// <summary>
        /// The thread that runs Program.Main; tests join it to prove the program ended, and Dispose
        /// checks it before cleaning up.
        /// </summary>
        Thread main;
        Form tray;

        /// <summary>
        /// xUnit passes the single ServiceFixture of the "service" collection, so every test here
        /// talks to the same running service and must leave its state as it found it.
        /// </summary>
        public TrayTests(ServiceFixture svc)
        {
            this.svc = svc;
        }

        /// <summary>Starts the tray, answers its Buy prompt and returns the prompt's text.</summary>
        string Start(string answer)
        {
            main = Ui.Run(Program);
            tray = Ui.WaitForm(f => f is frmTary);
            string prompt = Ui.Answer(answer);
            // The prompt is modal, so once it is answered the tray is expected either to be hidden
            // or to have ended, as it does after No in the trial-over and unreachable-service
            // cases; waiting on either condition lets one helper serve both.
            ServiceFixture.Wait(() => !main.IsAlive || !Ui.Do(tray, () => tray.Visible));
            return prompt;
        }

        T Item<T>(string name)
        {
            // Reads the named private field on the tray's UI thread, since WinForms controls must
            // be touched from the thread that created them.
            return Ui.Do(tray, () => Ui.Field<T>(tray, name));
        }

        void Click(string item)
        {
            // PerformClick runs the item's Click handlers as a user click would, on the tray's UI
            // thread.
            Ui.Do(tray, () => Ui.Field<ToolStripMenuItem>(tray, item).PerformClick());
        }

        [Fact]
        public void TrialAsksToBuyAndNoKeepsItHiddenInTheTray()
        {
            Assert.Contains("not registered. Buy it?", Start("No"));

            // The pause gives a program that was going to exit after No time to do so before
            // main.IsAlive is checked.
            Thread.Sleep(1000);
            Assert.True(main.IsAlive);
            Assert.False(Ui.Do(tray, () => tray.Visible));
            Assert.True(Ui.Do(tray, () => Item<NotifyIcon>("notifyIcon").Visible));
            // Checked in English; the language test switches to Russian and picks English again in
            // its finally block, so this text holds for later tests.
            Assert.Equal("Temp files", Ui.Do(tray, () => Item<ToolStripMenuItem>("tmpFilesToolStripMenuItem").Text));

            Click("exitToolStripMenuItem");
            // Exit must end Program.Main; Join returns false if that has not happened within 30
            // seconds.
            Assert.True(main.Join(30000));
        }

        [Fact]
        public void YesOpensTheBuyLinkAndRegisterFormAndAWrongSerialLeavesTheTrial()
        {
            string browserLog = Path.Combine(svc.Root, "browser.txt");
            Environment.SetEnvironmentVariable("BROWSER_LOG", browserLog);
            // The stub browser folder goes first on PATH, joined with ':', so opening the buy link
            // runs the stub, which writes the URL to the file named by BROWSER_LOG.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(ServiceFixture.Bin, "..", "stubs", "browser") + ":" + Environment.GetEnvironmentVariable("PATH"));

            Start("Yes");

            ServiceFixture.Wait(() => File.Exists(browserLog));
            Assert.Equal("https://jallelix.example/buy", File.ReadAllText(browserLog).Trim());
            Form register = Ui.WaitForm(f => f is RegisterForm);
            Assert.Equal("Serial number:", Ui.Do(register, () => Ui.Field<Label>(register, "lblSerial").Text));
            Ui.Do(register, () =>
            {
                Ui.Field<TextBox>(register, "txtName").Text = "Tester";
                Ui.Field<TextBox>(register, "txtSerial").Text = "WRONG-SERIAL-0000";
                Ui.Field<Button>(register, "btnOK").PerformClick();
            });
            // The service's reply to Command 6 must still be "2"; the trial-over test sees "1"
            // only after moving the stored date back, so the wrong serial must have left it
            // unchanged.
            ServiceFixture.Wait(() => register.IsDisposed);
            Assert.Equal("2", svc.Send("Command", "6"));

            Click("exitToolStripMenuItem");
            Assert.True(main.Join(30000));
        }

        [Fact]
        public void TrialOverAsksToBuyAndNoEndsIt()
        {
            string key = @"HKEY_LOCAL_MACHINE\" + ServiceFixture.KEY;
            // The stored date is read through the service assembly's own GetDate, reached by the
            // extern alias, so the finally block can write back exactly this value.
            DateTime first = service::JalleLix.Service.GetDate(key, "date");
            try
            {
                // Moves the stored date 16 days and one hour into the past; after the restart the
                // service must answer Command 6 with "1" instead of the usual "2".
                service::JalleLix.Service.SetDate(key, "date", DateTime.Now.AddDays(-16).AddHours(-1));
                // The key is flushed before the restart so the restarted service reads the new
                // date.
                Registry.LocalMachine.OpenSubKey(ServiceFixture.KEY).Flush();
                svc.RestartService();
                Assert.Equal("1", svc.Send("Command", "6"));

                Assert.Contains("not registered. Buy it?", Start("No"));
                // Here No ends the program instead of hiding it, so the main thread must finish.
                Assert.True(main.Join(30000));
            }
            finally
            {
                service::JalleLix.Service.SetDate(key, "date", first);
                Registry.LocalMachine.OpenSubKey(ServiceFixture.KEY).Flush();
                svc.RestartService();
            }
        }

        [Fact]
        public void UnreachableServiceIsReportedAndNoEndsIt()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceFixture.KEY + @"\" + ServiceFixture.ServiceGuid, true);
            // Pointing the stored port at a free port makes the tray's request to the service
            // fail. The prompt is only checked for "Buy it?", and the report file must hold the
            // error text; the finally block puts the fixture's port back.
            key.SetValue("Port", ServiceFixture.FreePort().ToString());
            try
            {
                Assert.Contains("Buy it?", Start("No"));
                Assert.True(main.Join(30000));
                Assert.Contains("Error:Error: ", File.ReadAllText(svc.Reports));
            }
            finally
            {
                key.SetValue("Port", svc.Port);
            }
        }

        [Fact]
        public void LanguageMenuRelocalizesAndIsRememberedAtTheNextStart()
        {
            Start("No");
            // Only items tagged with a LocalizationDescriptor are languages; any other drop-down
            // entries are left out of the comparison.
            var languages = Ui.Do(tray, () => Item<ToolStripMenuItem>("cboLanguage").DropDownItems.Cast<ToolStripItem>()
                .Where(i => i.Tag is LocalizationDescriptor).ToList());
            Assert.Equal(new[] { "English", "Русский" }, languages.Select(i => i.Text));

            Ui.Do(tray, () => languages[1].PerformClick());
            // Clicking Русский relocalizes the running menu at once, without a restart.
            Assert.Equal("Временные файлы", Item<ToolStripMenuItem>("tmpFilesToolStripMenuItem").Text);
            Click("exitToolStripMenuItem");
            Assert.True(main.Join(30000));

            try
            {
                // The second start must open in Russian, Buy prompt included, which shows the
                // choice was saved. The finally block picks English again so later tests see
                // English text.
                Assert.Contains("Купить?", Start("No"));
                Assert.Equal("Русский", Item<ToolStripMenuItem>("cboLanguage").Text);
            }
            finally
            {
                Ui.Do(tray, () => Item<ToolStripMenuItem>("cboLanguage").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "English").PerformClick());
                Click("exitToolStripMenuItem");
                Assert.True(main.Join(30000));
            }
        }

        [Fact]
        public void ALanguageThatFailsToLoadIsReportedAndNotRemembered()
        {
            string broken = Path.Combine(ServiceFixture.Bin, "Localization", "xx");
            Directory.CreateDirectory(broken);
            // The folder xx gets a package.txt naming a Broken package and an empty assembly file,
            // so the language appears in the menu but cannot load.
            File.WriteAllText(Path.Combine(broken, "package.txt"), "Broken;Broken.Package\n");
            File.WriteAllBytes(Path.Combine(broken, "Broken.Package.dll"), new byte[0]);
            try
            {
                Start("No");
                var item = Ui.Do(tray, () => Item<ToolStripMenuItem>("cboLanguage").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Broken"));
                // The click is begun with BeginInvoke rather than run through Ui.Do, because the
                // error box it opens is modal and would block a waiting call. Ui.Answer closes the
                // box, and EndInvoke then waits for the handler to finish.
                IAsyncResult click = Ui.Do(tray, () => tray.BeginInvoke(new Action(item.PerformClick)));
                Assert.Contains("error", Ui.Answer("OK").ToLower());
                tray.EndInvoke(click);
                object settings = typeof(frmTary).Assembly.GetType("JalleLix.Properties.Settings").GetProperty("Default").GetValue(null);
                // Settings.Default is read by reflection; its culture must still be "en", so the
                // failed language was not saved.
                Assert.Equal("en", settings.GetType().GetProperty("culture").GetValue(settings));
                Click("exitToolStripMenuItem");
                Assert.True(main.Join(30000));

                // The next start, still in English, confirms that the broken language was not
                // remembered.
                Assert.Contains("not registered. Buy it?", Start("No"));
                Click("exitToolStripMenuItem");
                Assert.True(main.Join(30000));
            }
            finally
            {
                Directory.Delete(broken, true);
            }
        }

        [Fact]
        public void LocalizationItemStartsTheViewerFromTheSameFolder()
        {
            Start("No");
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = ServiceFixture.Bin;
            try
            {
                Click("mnuLocalization");
                // The viewer is found by its Russian window title through xdotool, and pkill in
                // the finally block ends it by its command line.
                ServiceFixture.Wait(() => ViewerErrorAndPluralTests.Window("Просмотрщик локализаций") != null);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                System.Diagnostics.Process.Start("pkill", "-f LocalizationViewer.exe").WaitForExit();
                Click("exitToolStripMenuItem");
                main.Join(30000);
            }
        }

        [Fact]
        public void SearchNowMakesTheServiceScanAgain()
        {
            Start("No");
            // The dump file is created after the tray has started, so only a new scan can report
            // it.
            string dump = svc.MakeFile("f/MEMORY.DMP", 7);
            try
            {
                Click("miFindNow");
                // The service's reply to Command 1, Type 1 is polled until it contains the new
                // path, which shows the click made the service scan again.
                ServiceFixture.Wait(() => svc.Send("Command", "1", "Type", "1").Contains("f/MEMORY.DMP"));
            }
            finally
            {
                File.Delete(dump);
                svc.Send("Command", "3", "Type", "1");
                Click("exitToolStripMenuItem");
                main.Join(30000);
            }
        }

        [Fact]
        public void ClosingOrMinimizingHidesItInTheTray()
        {
            Start("No");
            // Minimizing is the window manager's work.
            var wm = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("openbox") { UseShellExecute = false });
            // The sleep gives openbox time to take over the display before the form is shown.
            Thread.Sleep(1000);
            try
            {
                Ui.Do(tray, () => { tray.WindowState = FormWindowState.Normal; tray.Show(); });
                Assert.True(Ui.Do(tray, () => tray.Visible));

                Ui.Do(tray, () => tray.Close());
                // Close must hide the form, not dispose it, because the same form is shown again
                // below.
                Assert.False(Ui.Do(tray, () => tray.Visible || tray.IsDisposed));

                Ui.Do(tray, () => { tray.WindowState = FormWindowState.Normal; tray.Show(); });
                Ui.Do(tray, () => tray.WindowState = FormWindowState.Minimized);
                ServiceFixture.Wait(() => !Ui.Do(tray, () => tray.Visible), 10);
            }
            finally
            {
                wm.Kill();
            }

            Click("exitToolStripMenuItem");
            Assert.True(main.Join(30000));
        }

        /// <summary>
        /// Runs after each test. If an assertion left the program running, Application.Exit is
        /// called on the UI thread, and any exception from that call is swallowed so cleanup does
        /// not hide the test's own failure.
        /// </summary>
        public void Dispose()
        {
            if (main != null && main.IsAlive)
            {
                try { Ui.Do(tray, () => Application.Exit()); } catch (Exception) { }
                main.Join(30000);
            }
        }
    }
}
