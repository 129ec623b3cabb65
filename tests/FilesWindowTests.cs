/*
 * Runs the tray program in this process against the shared service. Each test's constructor starts
 * the tray's Main, waits for its window and answers the message box it shows with "No". Open
 * clicks a menu item on the tray's thread and waits until the new window has finished Load. The
 * helpers reach private fields by reflection and always act on the window's own thread through
 * Ui.Do. Dispose ends the tray's message loop.
 */
extern alias service;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace JalleLix.Tests
{
    /// <summary>The tray's file windows and settings dialog, opened from its menu, against the service.</summary>
    [Collection("service")]
    public class FilesWindowTests : IDisposable
    {
        readonly ServiceFixture svc;
        readonly Thread main;
        readonly Form tray;

        public FilesWindowTests(ServiceFixture svc)
        {
            this.svc = svc;
            // Main runs on a background STA thread, so the tray's message loop lives there and
            // every later touch of its controls goes through Invoke.
            main = Ui.Run(TrayTests.Program);
            tray = Ui.WaitForm(f => f is frmTary);
            Ui.Answer("No");
        }

        Form Open<T>(string menuItem) where T : Form
        {
            // BeginInvoke returns at once, so the test keeps running even if the click handler
            // does not return while its window is open.
            tray.BeginInvoke((Action)(() => Ui.Field<ToolStripMenuItem>(tray, menuItem).PerformClick()));
            Form window = Ui.WaitForm(f => f is T);
            // Loaded is read on the window's thread; without this wait, the helpers below could
            // read lvi while Load is still filling it.
            ServiceFixture.Wait(() => Ui.Do(window, () => Ui.Loaded(window)));
            return window;
        }

        static List<string> Files(Form window)
        {
            // Rows are read from the form's lvi list, in its current order, and Path.GetFileName
            // strips the folder, so "a/MEMORY.DMP" reads as "MEMORY.DMP".
            return Ui.Do(window, () => Ui.Field<List<ListViewItem>>(window, "lvi").Select(i => Path.GetFileName(i.Text)).ToList());
        }

        static ListView List(Form window)
        {
            return Ui.Field<ListView>(window, "lvFiles");
        }

        static void Select(Form window, params string[] names)
        {
            Ui.Do(window, () =>
            {
                var items = Ui.Field<List<ListViewItem>>(window, "lvi");
                // Matching on the path's end tells the two dumps apart: "a/MEMORY.DMP" finds only
                // the one in folder a. The row's index in lvi is used as its index in the view.
                foreach (string name in names)
                    List(window).SelectedIndices.Add(items.FindIndex(i => i.Text.EndsWith(name)));
            });
        }

        static void Press(Form window, string button)
        {
            Ui.Do(window, () => Ui.Field<Button>(window, button).PerformClick());
        }

        [Fact]
        public void EachWindowListsTheTwoFilesOfItsKind()
        {
            Form temp = Open<frmTempFiles>("tmpFilesToolStripMenuItem");
            Form big = Open<frmBigFiles>("bigFilesToolStripMenuItem");
            Form video = Open<frmVideoFiles>("videoFilesToolStripMenuItem");

            // Ordinal order puts "MEMORY.DMP" before "memory.dmp" because uppercase letters have
            // lower codes. Both names are listed because this file system treats names that differ
            // in case as separate files.
            Assert.Equal(new[] { "MEMORY.DMP", "memory.dmp" }, Files(temp).OrderBy(f => f, StringComparer.Ordinal));
            Assert.Equal(new[] { "big1.bin", "big2.bin" }, Files(big).OrderBy(f => f));
            Assert.Equal(new[] { "first.mkv", "second.avi" }, Files(video).OrderBy(f => f));
            Assert.Equal("Video files", Ui.Do(video, () => video.Text));
            Assert.Equal(2, Ui.Do(video, () => List(video).VirtualListSize));
        }

        [Fact]
        public void ColumnClickSortsBySizeAndByDate()
        {
            Form video = Open<frmVideoFiles>("videoFilesToolStripMenuItem");
            // OnColumnClick is protected, so it is invoked by reflection to raise ColumnClick as a
            // header click would.
            MethodInfo columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);

            Ui.Do(video, () => columnClick.Invoke(List(video), new object[] { new ColumnClickEventArgs(1) }));
            // Column 1 sorts by size: first.mkv (150 MiB) comes before second.avi (200 MiB).
            Assert.Equal(new[] { "first.mkv", "second.avi" }, Files(video));

            Ui.Do(video, () => columnClick.Invoke(List(video), new object[] { new ColumnClickEventArgs(2) }));
            // Column 2 sorts by date: second.avi was written two days ago and first.mkv one day
            // ago, so the older file comes first.
            Assert.Equal(new[] { "second.avi", "first.mkv" }, Files(video));
        }

        [Fact]
        public void SelectionIsTotalledInCountAndSize()
        {
            Form temp = Open<frmTempFiles>("tmpFilesToolStripMenuItem");
            Select(temp, "a/MEMORY.DMP", "b/memory.dmp");
            // The fixture's dumps are 10 and 20 bytes, which gives 2 files and 10 + 20 = 30 bytes.
            Assert.Equal("Files selected: 2. Size of the selected files: 30 bytes.", Ui.Do(temp, () => Ui.Field<Label>(temp, "lblItogo").Text));
        }

        [Fact]
        public void DeleteRemovesTheSelectedFileFromDiskAndList()
        {
            string dump = svc.MakeFile("g/MEMORY.DMP", 5);
            // Waits until the service lists three temp files, the fixture's two plus this one, so
            // the window opens with the new dump in it.
            svc.ScanUntil(1, 3);
            Form temp = Open<frmTempFiles>("tmpFilesToolStripMenuItem");
            Select(temp, "g/MEMORY.DMP");

            Press(temp, "btnDelete");

            Assert.False(File.Exists(dump));
            Assert.Equal(2, Files(temp).Count);
            // The service's own type 1 list no longer holds the file either.
            Assert.DoesNotContain("g/MEMORY.DMP", svc.Send("Command", "1", "Type", "1"));
        }

        [Fact]
        public void RefreshDropsAFileThatVanishedByHand()
        {
            string dump = svc.MakeFile("h/MEMORY.DMP", 5);
            svc.ScanUntil(1, 3);
            Form temp = Open<frmTempFiles>("tmpFilesToolStripMenuItem");
            Assert.Equal(3, Files(temp).Count);

            File.Delete(dump);
            // The file was deleted behind the service's back, and the refresh alone drops it from
            // the window.
            Press(temp, "btnUpdate");

            Assert.Equal(2, Files(temp).Count);
        }

        [Fact]
        public void SettingsShowsWhatIsSavedAndSavesWhatTheServiceReads()
        {
            // Puts the scan 12 hours away, so no scheduled scan starts during the test; at 9
            // o'clock it gives 21.
            int hour = (DateTime.Now.Hour + 12) % 24;
            // "/" is the one saved disk, and it exists as a drive here, so it is listed and
            // ticked.
            svc.WriteSettings(hour, 7, "/");
            try
            {
                Form settings = Open<frmSettings>("setupToolStripMenuItem");
                var disks = Ui.Field<CheckedListBox>(settings, "clbDisks");
                Assert.Equal(hour, Ui.Do(settings, () => (int)Ui.Field<NumericUpDown>(settings, "nudHour").Value));
                Assert.Equal(7, Ui.Do(settings, () => (int)Ui.Field<NumericUpDown>(settings, "nudMinute").Value));
                Assert.Equal(DriveInfo.GetDrives().Select(d => d.Name), Ui.Do(settings, () => disks.Items.Cast<string>().ToList()));
                Assert.True(Ui.Do(settings, () => disks.GetItemChecked(disks.Items.IndexOf("/"))));

                Ui.Do(settings, () =>
                {
                    Ui.Field<NumericUpDown>(settings, "nudMinute").Value = 9;
                    disks.SetItemChecked(disks.Items.IndexOf("/"), false);
                    Ui.Field<Button>(settings, "btnOK").PerformClick();
                });
                // The window hides when OK's Close has run, which happens after WriteXml, so the
                // file is complete before it is read.
                ServiceFixture.Wait(() => !Ui.Do(tray, () => settings.Visible));

                // Reads the file through the service assembly's Props type, so the check covers
                // what the service would get.
                var read = new service::JalleLix.Props().Fields;
                Assert.Equal(hour, read.Hour);
                Assert.Equal(9, read.Minut);
                Assert.False(read.Disks.Single(d => d.Name == "/").Enable);
            }
            finally
            {
                // Restores the fixture's settings and makes the service reread them, so later
                // tests in the collection see the same schedule and disks.
                svc.WriteSettings(20, 30, svc.ScanDir, "/nonexistent-disk");
                svc.Send("Command", "2");
            }
        }

        public void Dispose()
        {
            // Invoke can fail if the tray is already gone; the error is ignored, so the join still
            // runs, and it gives up after 30 seconds.
            try { Ui.Do(tray, () => Application.Exit()); } catch (Exception) { }
            main.Join(30000);
        }
    }
}
