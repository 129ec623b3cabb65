/*
 * Finds the machine-wide program data folder through the shell's known-folder API and builds the
 * application's data directory beneath it. Each missing level is created with an access rule that
 * gives the world SID full control. GetAppDataPath is the entry point that the logger and the
 * settings code use. Every call checks both directory levels again, so a deleted folder is
 * recreated the next time it is needed.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Security.Principal;

namespace JalleLix
{
    public class Call
    {
        
        /// <summary>
        /// Props compares this with each ValidationAttribute's Version. A field that fails
        /// validation and carries a different version is reset to its default.
        /// </summary>
        public const string ActualVersion = "2.0";
        private static Log log = new Log();

        #region AppData Monster Folder

        /// <param name="rfid">Код нужной папки</param>
        /// <returns>Путь требуемой папки </returns>
        [DllImport("shell32.dll")]
        private static extern int SHGetKnownFolderPath(
            [MarshalAs(UnmanagedType.LPStruct)] Guid rfid,
            uint dwFlags,
            IntPtr hToken,
            out IntPtr pszPath);

        /// <summary>
        /// Passes no flags and a zero token, which asks for the current user's view. The returned
        /// wide string is copied into a managed string and then released with FreeCoTaskMem,
        /// because the shell allocates it on the COM task heap.
        /// </summary>
        private static string GetProgrammDataPath()
        {
            var rfid = new Guid("{62AB5D82-FDC1-4DC3-A9DD-070D1D495D97}");//FOLDERID_ProgramData
            IntPtr pPath;
            SHGetKnownFolderPath(rfid, 0, IntPtr.Zero, out pPath);
            string path = Marshal.PtrToStringUni(pPath);
            Marshal.FreeCoTaskMem(pPath);
            return path;
        }

        public static string GetAppDataPath()
        {
            string AppPath = Path.Combine(GetProgrammDataPath(), @"Zennovo\JalleLix");

            if (!Directory.Exists(AppPath))
            {
                // The rule is applied only when this call creates the folder. A folder that
                // already exists keeps its own ACL.
                DirectorySecurity sec = new System.Security.AccessControl.DirectorySecurity();

                // Using this instead of the "Everyone" string means we work on non-English systems.
                SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                sec.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl, AccessControlType.Allow));
                Directory.CreateDirectory(AppPath, sec);
            }

            // The returned path is always the data subfolder, and the log and settings files are
            // stored there.
            AppPath = Path.Combine(AppPath, @"data");
            if (!Directory.Exists(AppPath))
            {
                DirectorySecurity sec = new System.Security.AccessControl.DirectorySecurity();

                // Using this instead of the "Everyone" string means we work on non-English systems.
                SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                sec.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl, AccessControlType.Allow));
                Directory.CreateDirectory(AppPath, sec);
            }


            return AppPath;
        }

        #endregion
    }
}
