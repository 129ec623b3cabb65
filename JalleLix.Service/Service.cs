/*
 * Windows service that schedules scans and makes their results available to the local HTTP server.
 * The constructor starts the Server, which calls back into the public methods here. OnStart
 * creates a timer that ticks every second and reloads the settings. On each tick, if the local
 * time matches the configured hour and minute, or a scan has been requested, the enabled disks are
 * scanned synchronously on the timer thread. The list accessors copy or prune Core's lists under
 * Core.Lock. A date stored in the registry as a binary DateTime drives getRegisterStatus;
 * SaveSerialNumber sets it to DateTime.MinValue when the serial matches.
 */
using System;
using System.Net.Sockets;
using System.Linq;
using System.IO;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using System.Threading;
using System.Xml.Serialization;
using System.Web;
using System.Globalization;
using System.ServiceProcess;
using System.Configuration.Install;
using System.ComponentModel;

namespace JalleLix
{
    public class Service : ServiceBase
    {
        private Server server;
        private System.Timers.Timer timer;
        private object Lock = Core.Lock; // the lock that the scan fills the lists under
        /// <summary>
        /// Field initializers run before the constructor body, so the settings file is read or
        /// created even before the constructor's try.
        /// </summary>
        private Props props = new Props();
        /// <summary>
        /// Starts as true, so the first tick after startup scans at once whatever the schedule.
        /// searchNow sets it to true again.
        /// </summary>
        private bool firstStart = true;

        private System.ComponentModel.IContainer components = null;

        public Service()
        {
			Log log = new Log();
			try
			{
                InitializeComponent();
				// The server thread starts in the constructor, so requests can arrive before
				// OnStart has created the timer.
				server = new Server(this);
			}
			catch (Exception e)
			{
				log.Send(e.Message);
			}
        }

        /// <summary>
        /// Stores the 64-bit value from ToBinary as a QWORD, so GetDate can restore the value,
        /// including its Kind, with FromBinary.
        /// </summary>
        public static void SetDate(string keyName, string valueName, DateTime dateTime)
        {
            try
            {
                Registry.SetValue(keyName, valueName, dateTime.ToBinary(), RegistryValueKind.QWord);
            }
            catch (Exception ec)
            {
                Log log = new Log();
                log.Send(ec.Message);
            }
        }

        /// <summary>
        /// If the value is missing, writes the current time and returns it, so the first call fixes
        /// the starting point for later comparisons. A value of another registry type fails the
        /// cast to long; it is logged and the current time is returned without writing anything.
        /// </summary>
        public static DateTime GetDate(string keyName, string valueName)
        {
            try
            {
                var value = Registry.GetValue(keyName, valueName, null);
                if (value != null)
                {
                    return DateTime.FromBinary((long)value);
                }
                else
                {
                    var dt = DateTime.Now;
                    SetDate(keyName, valueName, dt);
                    return dt;
                }
            }
            catch (Exception ec)
            {
                Log log = new Log();
                log.Send(ec.Message);
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Returns "3" when the stored date equals DateTime.MinValue. Returns "1" when more than 15
        /// whole days have passed since that date, or on any error, and "2" otherwise. For example,
        /// 16 days gives TimeSpan.Days 16 and "1", while 15 days and 23 hours gives Days 15 and
        /// "2".
        /// </summary>
        public string getRegisterStatus()
        {
            try
            {
                DateTime timeIfNoRegister = DateTime.ParseExact("0001-01-01 00:00:00,000", "yyyy-MM-dd HH:mm:ss,fff", CultureInfo.InvariantCulture);
                string keyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\Zennovo\JalleLix";
                string valueName = "date";
                var d = GetDate(keyName, valueName);
                // DateTime equality compares only ticks, so the Kind restored by FromBinary does
                // not affect this match.
                if (d == timeIfNoRegister)
                {
                    return "3";
                }
                var dd = DateTime.Now;

                TimeSpan tc = dd - d;

                if (tc.Days > 15)
                {
                    return "1";
                }
                return "2";
            }
            catch (Exception ec)
            {
                Log log = new Log();
                log.Send("Ошибка получения даты регистрации. " + ec.Message);
                return "1";
            }
        }

        /// <summary>
        /// A blank name or serial is ignored. Only when the trimmed serial exactly matches the
        /// constant below is anything written: the date becomes DateTime.MinValue, which
        /// getRegisterStatus reports as "3", and the name is stored. A null argument throws, and
        /// the exception is logged.
        /// </summary>
        public void SaveSerialNumber(string name, string serialNumber)
        {
            try
            {
                if (name.Trim() == "") return;
                var serial = serialNumber.Trim();
                if (serial == "") return;

                string registerSerivalNumber = @"REGISTRATION-SERIAL-PLACEHOLDER";
                DateTime timeIfNoRegister = DateTime.ParseExact("0001-01-01 00:00:00,000", "yyyy-MM-dd HH:mm:ss,fff", CultureInfo.InvariantCulture);
                string keyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\Zennovo\JalleLix";
                string valueNamedate = "date";
                string valueName = "name";

                if (registerSerivalNumber == serial)
                {
                    SetDate(keyName, valueNamedate, timeIfNoRegister);
                    Registry.SetValue(keyName, valueName, name, RegistryValueKind.String);
                }
            }
            catch (Exception ec)
            {
                Log log = new Log();
                log.Send(ec.Message);
            }
        }

        protected override void OnStart(string[] args)
        {
			Log log = new Log();
			try
			{
                // AutoReset keeps the timer firing every second. timer_Elapsed disables the timer
                // while it works, so no new ticks are raised during a scan.
                timer = new System.Timers.Timer();
                timer.Enabled = true;
                timer.Interval = 1000;
                timer.Elapsed += timer_Elapsed;
                timer.AutoReset = true;
                timer.Start();

				// Settings are reloaded after the timer has started, so a tick in that first
				// second uses the values loaded by the field initializer.
				ReadConfig();
            }
			catch (Exception e)
			{
				log.Send(e.Message);
			}
        }

        public void ReadConfig()
        {
			props.ReadXml();
        }

        /// <summary>
        /// Returns a copy taken under the lock, so the caller can iterate it while a scan keeps
        /// adding to the original.
        /// </summary>
        public List<FileInfo> getTempFiles()
        {
            lock (Lock)
            {
                return Core.tmpFiles.ToList();
            }
        }

        public List<FileInfo> getBigFiles()
        {
            lock (Lock)
            {
                return Core.bigFiles.ToList();
            }
        }

        public List<FileInfo> getVideoFiles()
        {
            lock (Lock)
            {
                return Core.videoFiles.ToList();
            }
        }

        /// <summary>
        /// Calls File.Exists for each entry while holding the lock, so the scan's inserts wait
        /// until pruning finishes.
        /// </summary>
        public void actualTempList()
        {
            lock (Lock)
            {
                Core.tmpFiles.RemoveAll(val => !File.Exists(val.FullName));
            }
        }

        public void actualVideoList()
        {
            lock (Lock)
            {
                Core.videoFiles.RemoveAll(val => !File.Exists(val.FullName));
            }
        }

        public void actualBigList()
        {
            lock (Lock)
            {
                Core.bigFiles.RemoveAll(val => !File.Exists(val.FullName));
            }
        }

        /**
         * 
         * list of operations
         * 1: temp files
         * 2: big files
         * 3: video files
         * 4: same files
         * 
         * */
        public void moveFile(int type, string Source, string Destanation)
        {
            Log log = new Log();
            try
            {
                lock (Lock)
                {
                    int index = -1;

                    // Only the lists change; nothing is moved on disk. Type 1 removes every temp
                    // entry with path Source and adds one entry for Destanation, even if nothing
                    // matched. Types 2 and 3 behave the same way: each of the big and video lists
                    // gets Destanation only if it held Source, because one file can be in both.
                    // Type 4 and unknown types change nothing. Paths are compared exactly,
                    // including case.
                    switch (type)
                    {
                        case 1: //temp
                            Core.tmpFiles.RemoveAll(val => val.FullName == Source);
                            Core.tmpFiles.Add(new FileInfo(Destanation));
                            break;
                        case 2: //big
                            index = Core.bigFiles.FindIndex(val => val.FullName == Source);
                            if (index >= 0) {
                                Core.bigFiles.RemoveAll(val => val.FullName == Source);
                                Core.bigFiles.Add(new FileInfo(Destanation));
                            }
                            index = Core.videoFiles.FindIndex(val => val.FullName == Source);
                            if (index >= 0) {
                                Core.videoFiles.RemoveAll(val => val.FullName == Source);
                                Core.videoFiles.Add(new FileInfo(Destanation));
                            }
                            break;
                        case 3: //video
                            index = Core.bigFiles.FindIndex(val => val.FullName == Source);
                            if (index >= 0)
                            {
                                Core.bigFiles.RemoveAll(val => val.FullName == Source);
                                Core.bigFiles.Add(new FileInfo(Destanation));
                            }
                            index = Core.videoFiles.FindIndex(val => val.FullName == Source);
                            if (index >= 0)
                            {
                                Core.videoFiles.RemoveAll(val => val.FullName == Source);
                                Core.videoFiles.Add(new FileInfo(Destanation));
                            }
                            break;
                        case 4: //duplicate
                            break;
                    }
                }//lock
            }
            catch (Exception e)
            {
                log.Send(e.ToString());
            }
        }

        /// <summary>
        /// Takes the lock only to set the flag, which timer_Elapsed reads without the lock. The
        /// scan begins at the next tick, or after the current scan finishes if one is running.
        /// </summary>
        public void searchNow()
        {
            lock (Lock)
            {
                firstStart = true;
            }
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            
            // Disabling the timer first stops further ticks while a long scan runs. It is enabled
            // again on every path at the end.
            timer.Enabled = false;
            Log log = new Log();
            List<string> Drives = new List<string>();

            try
            {
                DateTime now = DateTime.Now;
                // The non-short-circuit & gives the same result here as &&. Because ticks come
                // about once a second, the schedule matches for the whole configured minute, so a
                // scan that finishes within that minute is followed by another one.
                if ((now.Hour == props.Fields.Hour & now.Minute == props.Fields.Minut) || firstStart)
                {
                    // The flag is cleared before scanning, so a request made during the scan
                    // causes one more scan afterwards.
                    firstStart = false;

                    foreach (DiskParam val in props.Fields.Disks)
                    {
                        if (val.Enable)
                        {
                            Drives.Add(val.Name);
                        }
                    }

                    // Runs on the timer thread and returns only after the whole walk. Meanwhile
                    // the server keeps answering with partial lists.
                    Core.ScanFiles(Drives);
                }
            }
            catch (Exception ec)
            {
                // Drives holds the enabled disks gathered before the failure, which shows which
                // scan failed.
                log.Send(ec.Message + " disks: " + String.Join(", ", Drives.ToArray()));
                timer.Enabled = true;
            }
            timer.Enabled = true;
        }

        protected override void OnStop()
        {
			try
			{

			}
            catch (Exception ec)
            {
                Log log = new Log();
                log.Send(ec.Message);
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must match the service name in the installer and the controller name in Program.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "JalleLix";
        }
    }
}
