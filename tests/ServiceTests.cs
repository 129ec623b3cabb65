/*
 * Checks the running service through ServiceFixture.Send, which posts a Command field, sometimes
 * with more fields, and returns the reply text. All tests in the collection share one service and
 * one scan folder. Any test that changes files or settings restores them in finally and rescans
 * until the temp list holds the fixture's two dumps again. Two tests call the service assembly's
 * Service and Core types directly instead of going through HTTP.
 */
extern alias service;

using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using Microsoft.Win32;
using Xunit;
using Core = service::JalleLix.Core;
using Service = service::JalleLix.Service;

namespace JalleLix.Tests
{
    /// <summary>
    /// Shares the one ServiceFixture with the tray tests; test parallelization is off, so they
    /// never run at the same time.
    /// </summary>
    [Collection("service")]
    public class ServiceTests
    {
        readonly ServiceFixture svc;

        public ServiceTests(ServiceFixture svc)
        {
            this.svc = svc;
        }

        [Fact]
        public void StartScanListsEachKindWithItsThresholds()
        {
            string temp = svc.Send("Command", "1", "Type", "1");
            string big = svc.Send("Command", "1", "Type", "2");
            string video = svc.Send("Command", "1", "Type", "3");

            Assert.Equal(2, ServiceFixture.Count(temp, "<adcFileInfo>"));
            Assert.Contains("a/MEMORY.DMP</FileName>", temp);
            Assert.Contains("b/memory.dmp</FileName>", temp);
            Assert.Equal(2, ServiceFixture.Count(big, "<adcFileInfo>"));
            Assert.Contains("big1.bin", big);
            // almost.bin is one byte under 1 GiB and is left out, while big2.bin at 3 << 29 (1.5
            // GiB) is listed, so the big-file limit is 1 GiB.
            Assert.DoesNotContain("almost.bin", big);
            Assert.Equal(2, ServiceFixture.Count(video, "<adcFileInfo>"));
            // 157286400 is 150 << 20, the size of first.mkv. exactly100.mp4, at exactly 100 << 20,
            // is left out, so a video must be over 100 MiB.
            Assert.Contains("<Size>157286400</Size>", video);
            Assert.DoesNotContain("exactly100.mp4", video);
            // Type 4 answers this fixed text, not a file list.
            Assert.Equal("result duplicate files list.", svc.Send("Command", "1", "Type", "4"));
        }

        [Fact]
        public void GuidAndUnknownCommand()
        {
            Assert.Equal(ServiceFixture.ServiceGuid, svc.Send("Command", "0"));
            Assert.Equal("No command", svc.Send("Command", "42"));
            Assert.Equal("OK", svc.Send("Command", "5"));
        }

        [Fact]
        public void SearchNowFindsNewFilesAndVanishedOnesAreDropped()
        {
            string dump = svc.MakeFile("d/MEMORY.DMP", 5);
            Assert.Contains("d/MEMORY.DMP", svc.ScanUntil(1, 3));

            File.Delete(dump);
            // Command 3 starts no rescan; the deleted dump disappears from the list anyway.
            Assert.Equal("OK", svc.Send("Command", "3", "Type", "1"));
            Assert.DoesNotContain("d/MEMORY.DMP", svc.Send("Command", "1", "Type", "1"));
        }

        [Fact]
        public void AFileThatCannotBeReadDoesNotHideTheFoldersBelowIt()
        {
            string folder = Path.Combine(svc.ScanDir, "unreadable");
            svc.MakeFile("unreadable/sub/MEMORY.DMP", 5);
            // A Windows-1251 name (not UTF-8): Mono lists it, but cannot open it by the name it gives.
            Process.Start(new ProcessStartInfo("python3", "-c \"open(b'" + folder + "/\\xee\\xf2\\xf7\\xb8\\xf2.txt', 'w')\"") { UseShellExecute = false }).WaitForExit();
            try
            {
                // A listed file that cannot be opened must not stop the scan from reaching the sub
                // folder beside it.
                Assert.Contains("unreadable/sub/MEMORY.DMP", svc.ScanUntil(1, 3));
            }
            finally
            {
                // rm removes the folder by its bytes, then the rescan waits for the list to return
                // to two files.
                Process.Start("rm", "-rf \"" + folder + "\"").WaitForExit();
                svc.ScanUntil(1, 2);
            }
        }

        [Fact]
        public void RereadSettingsScansANewlyEnabledDisk()
        {
            string other = Path.Combine(svc.Root, "other");
            Directory.CreateDirectory(other);
            File.WriteAllText(Path.Combine(other, "MEMORY.DMP"), "x");
            try
            {
                svc.WriteSettings(20, 30, svc.ScanDir, other);
                Assert.Equal("OK", svc.Send("Command", "2"));
                // The new dump is listed by its full path; 3 is the fixture's two dumps plus this
                // one.
                Assert.Contains(other + "/MEMORY.DMP", svc.ScanUntil(1, 3));
            }
            finally
            {
                svc.WriteSettings(20, 30, svc.ScanDir, "/nonexistent-disk");
                svc.Send("Command", "2");
                svc.ScanUntil(1, 2);
            }
        }

        [Fact]
        public void ScansAtTheSetHourAndMinute()
        {
            string dump = svc.MakeFile("e/MEMORY.DMP", 5);
            try
            {
                // The next minute: at 14:59:30 this sets 15:00, which is at most a minute away,
                // and the 90-second wait leaves time for the scan.
                DateTime next = DateTime.Now.AddMinutes(1);
                svc.WriteSettings(next.Hour, next.Minute, svc.ScanDir, "/nonexistent-disk");
                svc.Send("Command", "2");
                // The reread alone does not scan, so the new dump is not yet listed.
                Assert.DoesNotContain("e/MEMORY.DMP", svc.Send("Command", "1", "Type", "1"));
                ServiceFixture.Wait(() => svc.Send("Command", "1", "Type", "1").Contains("e/MEMORY.DMP"), 90);
            }
            finally
            {
                File.Delete(dump);
                svc.WriteSettings(20, 30, svc.ScanDir, "/nonexistent-disk");
                svc.Send("Command", "2");
                svc.ScanUntil(1, 2);
            }
        }

        [Fact]
        public void MovedFileIsRecorded()
        {
            string from = Path.Combine(svc.ScanDir, "b", "first.mkv");
            string to = Path.Combine(svc.ScanDir, "b", "moved.mkv");
            File.Move(from, to);
            try
            {
                // Command 4 replaces the old path with the new one in the type 3 list without a
                // rescan.
                Assert.Equal("OK", svc.Send("Command", "4", "Type", "3", "Source", from, "Destanation", to));
                string video = svc.Send("Command", "1", "Type", "3");
                Assert.Contains("moved.mkv", video);
                Assert.DoesNotContain("first.mkv", video);
            }
            finally
            {
                File.Move(to, from);
                // Moves the file back and records the reverse move, so both the disk and the list
                // are restored.
                svc.Send("Command", "4", "Type", "3", "Source", to, "Destanation", from);
            }
        }

        [Fact]
        public void TrialStateAndAWrongSerialChangeNothing()
        {
            Assert.Equal("2", svc.Send("Command", "6"));
            // Command 7 with a wrong serial still answers OK, but the status stays "2".
            Assert.Equal("OK", svc.Send("Command", "7", "Name", "Tester", "SerialNumber", "WRONG-SERIAL-0000"));
            Assert.Equal("2", svc.Send("Command", "6"));
        }

        [Fact]
        public void LogIsWrittenInTheDataFolderWhenDebugIsZero()
        {
            string log = Path.Combine(svc.DataDir, "ZennovoADC.log");
            ServiceFixture.Wait(() => File.Exists(log));
            Assert.Contains("folder = /nonexistent-disk", File.ReadAllText(log));
        }

        [Fact]
        public void TrialEndsAfterFifteenDays()
        {
            // GetUninitializedObject skips the constructor, so no second service starts.
            var status = (Service)FormatterServices.GetUninitializedObject(typeof(Service));
            string key = @"HKEY_LOCAL_MACHINE\" + ServiceFixture.KEY;
            DateTime first = Service.GetDate(key, "date");
            try
            {
                // 15 days and 1 hour after the first run still gives "2"; 16 days and 1 hour gives
                // "1", so the trial ends between those two points.
                Service.SetDate(key, "date", DateTime.Now.AddDays(-15).AddHours(-1));
                Assert.Equal("2", status.getRegisterStatus());
                Service.SetDate(key, "date", DateTime.Now.AddDays(-16).AddHours(-1));
                Assert.Equal("1", status.getRegisterStatus());
            }
            finally
            {
                // Restores the first date, so later status checks see the trial as the fixture
                // left it.
                Service.SetDate(key, "date", first);
            }
        }

        [Fact]
        public void OnlyMemoryDumpsCountAsTempFilesOnThisFileSystem()
        {
            Assert.True(Core.EnableDeleteTempFile(new FileInfo("/var/crash/memory.dmp")));
            Assert.False(Core.EnableDeleteTempFile(new FileInfo("/var/Temp/notes.txt")));
            // A ".bak" added to the name is enough to exclude it, while the lowercase name above
            // counts.
            Assert.False(Core.EnableDeleteTempFile(new FileInfo("/var/crash/MEMORY.DMP.bak")));
        }
    }
}
