using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalleLix.Tests
{
    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }

    /// <summary>
    /// The started service (mono-service JalleLix.Service.exe) with its own ProgramData and its own Mono
    /// registry (MONO_REGISTRY_PATH), so its trial starts at this run's first query; the report server
    /// stand-in, reached through a proxy as the tray's start command does. The disk it scans holds two
    /// memory dumps, two videos over 100 MB, two files of 1 GB or more, and one of each just under.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public const string KEY = @"SOFTWARE\Zennovo\JalleLix";
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Root = Path.Combine(Path.GetTempPath(), "jallelix-tests-" + Process.GetCurrentProcess().Id);
        public readonly string ScanDir, DataDir, Reports;
        public string Port;
        Process reports, service;

        public ServiceFixture()
        {
            ScanDir = Path.Combine(Root, "disk");
            DataDir = Path.Combine(Root, "ProgramData", "Zennovo", "JalleLix", "data");
            Reports = Path.Combine(Root, "reports.txt");
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("ProgramData", Path.Combine(Root, "ProgramData"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");

            MakeFile(@"a/MEMORY.DMP", 10);
            MakeFile(@"b/memory.dmp", 20);
            MakeFile(@"b/first.mkv", 150L << 20);
            MakeFile(@"c/second.avi", 200L << 20);
            MakeFile(@"c/exactly100.mp4", 100L << 20);
            MakeFile(@"a/big1.bin", 1L << 30);
            MakeFile(@"c/big2.bin", 3L << 29);
            MakeFile(@"c/almost.bin", (1L << 30) - 1);
            File.SetLastWriteTime(Path.Combine(ScanDir, "b", "first.mkv"), DateTime.Now.AddDays(-1));
            File.SetLastWriteTime(Path.Combine(ScanDir, "c", "second.avi"), DateTime.Now.AddDays(-2));
            WriteSettings(20, 30, ScanDir, "/nonexistent-disk");

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KEY))
            {
                key.SetValue("Debug", 0);
            }

            int reportPort = FreePort();
            reports = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(Bin, "..", "stubs", "report_server.py") + "\" " + reportPort + " \"" + Reports + "\"") { UseShellExecute = false });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + reportPort, true);
            StartService();
        }

        /// <summary>
        /// Starts the service and waits for its port and its first scan. The port's key is dropped
        /// first, so that this process reads the new port, not the one it has already read.
        /// </summary>
        public void StartService()
        {
            Registry.LocalMachine.CreateSubKey(KEY).DeleteSubKeyTree(ServiceGuid, false);
            File.Delete(Path.Combine(Root, "service.lock"));
            service = Process.Start(new ProcessStartInfo("mono-service", "--no-daemon -l:\"" + Path.Combine(Root, "service.lock") + "\" -d:\"" + Bin + "\" JalleLix.Service.exe") { UseShellExecute = false });
            string values = Path.Combine(Root, "registry", "LocalMachine", "software", "zennovo", "jallelix", ServiceGuid.ToLower(), "values.xml");
            Wait(() => File.Exists(values) && File.ReadAllText(values).Contains("</values>"));
            Port = (string)Registry.LocalMachine.OpenSubKey(KEY + @"\" + ServiceGuid).GetValue("Port");
            Wait(() => Count(Send("Command", "1", "Type", "3"), "<adcFileInfo>") == 2);
        }

        public const string ServiceGuid = "eba19853-37cc-4c68-aa0c-cbc3de8b1607";

        public string MakeFile(string name, long size)
        {
            string path = Path.Combine(ScanDir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var file = new FileStream(path, FileMode.Create))
            {
                file.SetLength(size);
            }
            return path;
        }

        public void WriteSettings(int hour, int minute, params string[] disks)
        {
            File.WriteAllText(Path.Combine(DataDir, "settings.xml"),
                "<?xml version=\"1.0\"?><ZennovoADCFields><Hour>" + hour + "</Hour><Minut>" + minute + "</Minut><Disks>" +
                string.Concat(disks.Select(d => "<DiskParam><Name>" + d + "</Name><Enable>true</Enable></DiskParam>")) +
                "</Disks></ZennovoADCFields>");
        }

        public string Send(params string[] fields)
        {
            var values = new NameValueCollection();
            for (int i = 0; i < fields.Length; i += 2)
                values[fields[i]] = fields[i + 1];
            using (var client = new WebClient())
            {
                return Encoding.UTF8.GetString(client.UploadValues("http://127.0.0.1:" + Port, values));
            }
        }

        /// <summary>Command 8, then waits until the list of a type has the given number of files.</summary>
        public string ScanUntil(int type, int files)
        {
            Send("Command", "8");
            string list = null;
            Wait(() => Count(list = Send("Command", "1", "Type", type.ToString()), "<adcFileInfo>") == files);
            return list;
        }

        public static int Count(string text, string part)
        {
            return (text.Length - text.Replace(part, "").Length) / part.Length;
        }

        public static void Wait(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("condition not met in " + seconds + " s");
                Thread.Sleep(200);
            }
        }

        public static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Stops the service and starts it again; it then reads the trial date anew.</summary>
        public void RestartService()
        {
            service.Kill();
            service.WaitForExit();
            StartService();
        }

        public void Dispose()
        {
            try { service.Kill(); } catch (Exception) { }
            try { reports.Kill(); } catch (Exception) { }
            // The registry folder stays: this process writes its changed keys there when it ends.
            try { Directory.Delete(ScanDir, true); Directory.Delete(Path.Combine(Root, "ProgramData"), true); } catch (Exception) { }
        }
    }

    /// <summary>
    /// Runs a program's Main on a thread of its own, as the program runs, and reaches its windows.
    /// </summary>
    public static class Ui
    {
        public static Thread Run(Type program)
        {
            var thread = new Thread(() => program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        /// <summary>Runs a window's own message loop on a thread of its own and returns the window.</summary>
        public static T Show<T>(Func<T> create) where T : Form
        {
            T form = null;
            var thread = new Thread(() => { form = create(); Application.Run(form); });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ServiceFixture.Wait(() => form != null && form.IsHandleCreated);
            return form;
        }

        /// <summary>
        /// Whether the window's Load handlers have run. Under Mono a window is Visible before then,
        /// and a call from another thread can run while Load is still filling it.
        /// </summary>
        public static bool Loaded(Form window)
        {
            return window.Visible && Field<bool>(window, "is_loaded");
        }

        public static Form WaitForm(Func<Form, bool> match, int seconds = 60)
        {
            Form found = null;
            ServiceFixture.Wait(() => (found = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.IsHandleCreated && match(f))) != null, seconds);
            return found;
        }

        public static T Do<T>(Control control, Func<T> action)
        {
            return (T)control.Invoke(action);
        }

        public static void Do(Control control, Action action)
        {
            control.Invoke(action);
        }

        /// <summary>Answers the open message box that shows the text by clicking the named button.</summary>
        public static string Answer(string button)
        {
            Form box = WaitForm(f => f.GetType().Name.Contains("MessageBox"));
            return Do(box, () =>
            {
                string text = Field<string>(box, "msgbox_text");
                All(box).OfType<Button>().First(b => b.Text == button).PerformClick();
                return text + " " + box.Text;
            });
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                    yield return child;
            }
        }

        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(target);
            }
        }
    }
}
