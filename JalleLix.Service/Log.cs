/*
 * Appends the message and the current local time to a log file in the application data folder.
 * This happens only when the Debug value under the program's HKLM key is present and is not 1; if
 * the value is missing, the default 1 switches logging off. Errors while opening or writing the
 * file are swallowed.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace JalleLix
{
    public class Log
    {
        public void Send(string logmessage)
        {
            int mode = Convert.ToInt32(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Zennovo\JalleLix", "Debug", 1));
            if (mode == 1) return;


            try
            {
                String logPath = Path.Combine(Call.GetAppDataPath(), "ZennovoADC.log");
                FileInfo file = new FileInfo(logPath);

                // Exists tries CreateNew and returns false only for an IOException whose error
                // code is 32. A successful create, or any other error, returns true. StreamWriter
                // in append mode creates a missing file anyway.
                if (!Exists(file))
                {
                    using (file.Create()) ;
                }                

                using (StreamWriter writer = new StreamWriter(logPath, true))
                {
                    writer.WriteLine(logmessage + " " + DateTime.Now);
                }

            }
            catch (Exception)
            {

            }
        }

        private const int FileAlreadyExistsError = 32;
        private bool Exists(FileInfo info)
        {
            bool ret = true;

            try
            {
                using (info.Open(FileMode.CreateNew, FileAccess.Write)) ;
            }
            catch (IOException ex)
            {

                // The low 16 bits of the HRESULT hold the Win32 error code, which is compared with
                // the constant above.
                uint HResult = (uint)System.Runtime.InteropServices.Marshal.GetHRForException(ex);

                if ((HResult & 0xFFFF) == FileAlreadyExistsError) ret = false;

            }

            return ret;
        }
    }
}
