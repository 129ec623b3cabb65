/*
 * Tests the Localization Viewer in process and as a separate program. ViewerTests starts its
 * Program.Main on a UI thread for each test, waits until the main form is loaded and its grid has
 * rows, then drives private controls through Ui.Field inside Ui.Do. Tests that edit the Russian
 * package.txt write back the text saved when the test instance was built.
 * ViewerErrorAndPluralTests runs the viewer under mono from a folder with no Localization
 * directory, answers its error box through xdotool, and checks both packages' plural forms through
 * LocalizationManager directly.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Genesis.Localization;
using Xunit;

namespace JalleLix.Tests
{
    /// <summary>The Localization Viewer started by its Program.Main, as its users start it.</summary>
    public class ViewerTests : IDisposable
    {
        static readonly string RuData = Path.Combine(ServiceFixture.Bin, "Localization", "ru", "package.txt");
        /// <summary>
        /// Read when each test instance is built, so every test starts from and restores the same
        /// text.
        /// </summary>
        readonly string savedRu = File.ReadAllText(RuData);
        readonly Thread main;
        readonly Form frm;

        public ViewerTests()
        {
            main = Ui.Run(typeof(LocalizationViewer.frmMain).Assembly.GetType("LocalizationViewer.Program"));
            frm = Ui.WaitForm(f => f is LocalizationViewer.frmMain);
            // Rows appear only after the package loads, so waiting for them keeps tests from
            // reading an empty grid.
            ServiceFixture.Wait(() => Ui.Do(frm, () => Ui.Loaded(frm) && Grid.Rows.Count > 0));
        }

        DataGridView Grid
        {
            get { return Ui.Field<DataGridView>(frm, "datGrid"); }
        }

        T Item<T>(string name) where T : ToolStripItem
        {
            return Ui.Field<T>(frm, name);
        }

        string Value(string key)
        {
            // Rows carry their key in Tag and their text in the second cell; First throws if no
            // row has the key.
            return Ui.Do(frm, () => Grid.Rows.Cast<DataGridViewRow>().First(r => (r.Tag as string) == key).Cells[1].Value as string);
        }

        [Fact]
        public void StartsInRussianWithItsKeysAndCaptions()
        {
            Assert.Equal("Просмотрщик локализаций", Ui.Do(frm, () => frm.Text));
            // The grid is expected to have one row fewer than package.txt has lines.
            Assert.Equal(File.ReadAllLines(RuData).Length - 1, Ui.Do(frm, () => Grid.Rows.Count));
            Assert.Equal("Сохранить", Ui.Do(frm, () => Item<ToolStripButton>("cmdSave").Text));
            Assert.Equal("https://jallelix.example/buy", Value("JalleLix.Common.BuyLink"));
        }

        [Fact]
        public void LanguageMenuListsThePackagesAndSwitchesGridAndCaptions()
        {
            // Items with a null Tag are not languages and are left out.
            var languages = Ui.Do(frm, () => Item<ToolStripDropDownButton>("cboLanguage").DropDownItems.Cast<ToolStripItem>().Where(i => i.Tag != null).ToList());
            Assert.Equal(new[] { "English", "Русский" }, languages.Select(i => i.Text));

            Ui.Do(frm, () => languages[0].PerformClick());

            Assert.Equal("Localization Viewer", Ui.Do(frm, () => frm.Text));
            Assert.Equal("Exit", Ui.Do(frm, () => Item<ToolStripButton>("cmdExit").Text));
            // The plural key is shown in its raw form, with both variants separated by a bar.
            Assert.Equal("{0} file|{0} files", Value("FUNCTION_TEST"));
        }

        [Fact]
        public void NumberKeysAreListedBesideTheNamedOnes()
        {
            try
            {
                // A numeric key is appended, and picking Русский again reloads the package; the
                // row is matched by an int 7 in its Tag, not a string.
                File.AppendAllText(RuData, "\n7=семь\n");
                var russian = Ui.Do(frm, () => Item<ToolStripDropDownButton>("cboLanguage").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Русский"));
                // Begun, not waited for: an error would open a modal box.
                Ui.Do(frm, () => frm.BeginInvoke(new Action(russian.PerformClick)));
                ServiceFixture.Wait(() => Ui.Do(frm, () => Grid.Rows.Cast<DataGridViewRow>().Any(r => 7.Equals(r.Tag) && (r.Cells[1].Value as string) == "семь")), 10);
            }
            finally
            {
                File.WriteAllText(RuData, savedRu);
            }
        }

        [Fact]
        public void EditShowsAtOnceAndSaveKeepsItForTheNextStart()
        {
            try
            {
                // Editing the CAPTION cell retitles the form at once, with the surrounding spaces
                // trimmed.
                Ui.Do(frm, () => Grid.Rows.Cast<DataGridViewRow>().First(r => (r.Tag as string) == "CAPTION").Cells[1].Value = " Проверка ");
                Assert.Equal("Проверка", Ui.Do(frm, () => frm.Text));

                Ui.Do(frm, () => Item<ToolStripButton>("cmdSave").PerformClick());

                // A separate LocalizationManager reads the package from disk, proving that Save
                // wrote the edit there.
                var manager = new LocalizationManager { BasePath = Path.Combine(ServiceFixture.Bin, "Localization") };
                manager.Initialize();
                manager.DetectAllLocalizations();
                Assert.Equal("Проверка", manager.Load("ru")["CAPTION"]);
            }
            finally
            {
                File.WriteAllText(RuData, savedRu);
            }
        }

        [Fact]
        public void NumberShowsThePluralFormAndAnythingElseNull()
        {
            var number = Item<ToolStripTextBox>("txtNumber");
            var value = Item<ToolStripLabel>("lblValue");
            // Each call sets the number box and returns the label text the viewer computes from
            // it.
            Func<string, string> show = text => Ui.Do(frm, () => { number.Text = text; return value.Text; });
            Assert.Equal(50, Ui.Do(frm, () => number.TextBox.Width));

            // Russian forms: 1 and 21 share one ending, 2 takes another, and 5 a third.
            Assert.Equal("1 файл", show("1"));
            Assert.Equal("2 файла", show("2"));
            Assert.Equal("5 файлов", show("5"));
            Assert.Equal("21 файл", show("21"));
            // Text that is not a number shows "null", coloured OrangeRed.
            Assert.Equal("null", show("x"));
            Assert.Equal(Color.OrangeRed, Ui.Do(frm, () => value.ForeColor));
        }

        [Fact]
        public void FindSelectsTheNextRowWhoseKeyOrValueHoldsTheText()
        {
            Func<string, string> find = text => Ui.Do(frm, () =>
            {
                Item<ToolStripTextBox>("txtSearch").Text = text;
                Item<ToolStripButton>("cmdSearch").PerformClick();
                return Grid.CurrentRow.Tag as string;
            });
            Assert.Equal(100, Ui.Do(frm, () => Item<ToolStripTextBox>("txtSearch").TextBox.Width));

            // The first search matches a key regardless of case. Searching "Закрыть" twice moves
            // from one btnClose row to the next, so search starts after the current row and also
            // matches values.
            Assert.Equal("JalleLix.Common.BuyLink", find("buylink"));
            Assert.Equal("JalleLix.frmExcludeFiles.btnClose", find("Закрыть"));
            Assert.Equal("JalleLix.frmFiles.btnClose", find("Закрыть"));
        }

        [Fact]
        public void ExitCloses()
        {
            Ui.Do(frm, () => Item<ToolStripButton>("cmdExit").PerformClick());
            Assert.True(main.Join(30000));
        }

        public void Dispose()
        {
            if (main.IsAlive)
            {
                // Closing the form should end Program.Main; an exception from Close is swallowed
                // so it cannot hide the test's own failure.
                try { Ui.Do(frm, () => frm.Close()); } catch (Exception) { }
                main.Join(30000);
            }
        }
    }

    /// <summary>The viewer's error path and the packages' plural rules.</summary>
    public class ViewerErrorAndPluralTests
    {
        [Fact]
        public void WithoutLocalizationFolderItShowsItsErrorAndExits()
        {
            string dir = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            // Only the DLLs and the viewer executable are copied, leaving out the Localization
            // folder so that the viewer takes its error path.
            foreach (string file in Directory.GetFiles(ServiceFixture.Bin, "*.dll").Concat(new[] { Path.Combine(ServiceFixture.Bin, "LocalizationViewer.exe") }))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));

            var viewer = Process.Start(new ProcessStartInfo("mono", "LocalizationViewer.exe") { WorkingDirectory = dir, UseShellExecute = false });
            try
            {
                string window = null;
                ServiceFixture.Wait(() => (window = Window("Ошибка локализации")) != null);
                // Return presses the error box's default button, after which the viewer must exit
                // with code 0.
                Xdotool("key --window " + window + " Return");
                Assert.True(viewer.WaitForExit(30000));
                Assert.Equal(0, viewer.ExitCode);
            }
            finally
            {
                if (!viewer.HasExited) viewer.Kill();
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The id of the visible window with that title, or null.</summary>
        public static string Window(string title)
        {
            // xdotool lists visible window ids one per line, and each id's name is fetched in turn
            // until one equals the title; the result is null when none matches.
            return Xdotool("search --onlyvisible --name .").Split('\n').Where(w => w != "")
                .FirstOrDefault(w => Xdotool("getwindowname " + w).Trim() == title);
        }

        static string Xdotool(string arguments)
        {
            var p = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is read to the end before WaitForExit, so a full output pipe cannot stall
            // xdotool.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        [Fact]
        public void PluralRulesOfBothPackages()
        {
            var manager = new LocalizationManager { BasePath = Path.Combine(ServiceFixture.Bin, "Localization") };
            manager.Initialize();
            manager.DetectAllLocalizations();
            LocalizationPackage en = manager.Load("en"), ru = manager.Load("ru");

            // In English only 1 takes the singular; 0 and -1 take the plural.
            Assert.Equal(new[] { "0 files", "1 file", "2 files", "-1 files" }, new[] { 0, 1, 2, -1 }.Select(n => en["FUNCTION_TEST", n]));
            // In Russian, 11, 12 and 111 take the "файлов" form even though they end in 1 or 2,
            // while 21 and 22 follow their last digit.
            Assert.Equal(new[] { "1 файл", "2 файла", "5 файлов", "11 файлов", "12 файлов", "21 файл", "22 файла", "111 файлов" },
                new[] { 1, 2, 5, 11, 12, 21, 22, 111 }.Select(n => ru["FUNCTION_TEST", n]));
        }
    }
}
