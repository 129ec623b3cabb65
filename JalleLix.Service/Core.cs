/*
 * Walks the chosen root folders depth first and fills three shared lists as it goes. Temp and dump
 * files go to one list, video files over 100 MiB to another, and any file of 1 GiB or more to a
 * third; each file is added only if it can be opened exclusively. The duplicate list is only ever
 * cleared. ScanFiles clears the lists under Lock, then SearchMyFiles passes each drive to
 * TraverseTree, which sorts the files into the lists while it walks. The path list that comes back
 * stays empty, because addDirs is false. The server reads and prunes the same lists, so every
 * access to them takes Lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Threading;

namespace JalleLix
{
    public static class Core
    {
        /// <summary>
        /// Read or change these lists only while holding Lock.
        /// </summary>
        public static List<FileInfo> tmpFiles = new List<FileInfo>();
        public static List<FileInfo> bigFiles = new List<FileInfo>();
        public static List<FileInfo> videoFiles = new List<FileInfo>();
        public static List<FileInfo> dupFiles = new List<FileInfo>();//same files in folder
        public static readonly object Lock = new object();//the service's server reads and prunes the lists too

        /// <summary>
        /// All four lists are cleared under a single lock, so a reader sees either the old contents
        /// or empty lists. The walk itself runs outside the lock and adds entries one by one, so a
        /// reader sees partial results while a scan is running.
        /// </summary>
        public static List<String> ScanFiles(List<String> drives)
        {
            lock (Lock)
            {
                tmpFiles.Clear();
                bigFiles.Clear();
                videoFiles.Clear();
                dupFiles.Clear();
            }


            return SearchMyFiles(drives);
        }

        private static void ClearTempFiles(List<String> files)
        {
        }
        
        /// <summary>
        /// Goes through every subkey of HKEY_USERS and reads the named value from that user's
        /// Explorer Shell Folders key. A user is skipped if the value is missing or blank, and a
        /// failed read is logged and skipped.
        /// </summary>
        private static List<string> GetFolderPathForAllUsersOfTheSystem(string Path)
        {
            string[] users = Registry.Users.GetSubKeyNames();
            List<string> userList = new List<string>();

            foreach (string user in users)
            {
                try
                {
                    string reg_path = @"HKEY_USERS\$SID$\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders".Replace("$SID$", user);
                    string my_documents = Registry.GetValue(reg_path, Path, null) as string;
                    if (!String.IsNullOrWhiteSpace(my_documents))
                    {
                        userList.Add(my_documents);
                    }

                }
                catch (Exception ec)
                {
                    Log log = new Log();
                    log.Send(ec.Message);
                }
                
            }
            return userList;
        }

        /// <summary>
        /// If the root does not exist, TraverseTree throws ArgumentException. It is logged together
        /// with the folder and an empty list is returned, so one bad drive does not stop the
        /// others.
        /// </summary>
        private static List<String> SearchMyFilesFolder(string folder)
        {
            List<String> all_files = new List<String>();
            try
            {
                all_files = TraverseTree(folder, "*.*", false);
            }
            catch (Exception e)
            {
                Log log = new Log();
                log.Send(e.Message + ". folder = " + folder);
            }


            return all_files;
        }

        private static List<String> SearchMyFiles(List<String> drives)
        {
            List<String> all_files_users = new List<String>();

            foreach (String drive in drives)
            {
                all_files_users.AddRange(SearchMyFilesFolder(drive));
            }


            // Distinct removes repeated paths only from the returned list. The classification
            // lists are filled during the walk and are not deduplicated here.
            all_files_users = all_files_users.Distinct().ToList();

            return all_files_users;
        }

        /// <summary>
        /// Matches FileInfo.Extension, which includes the leading dot, ignoring case, so ".MKV"
        /// matches ".mkv". Enumeration is lazy, so IO errors appear while the caller iterates.
        /// </summary>
        private static IEnumerable<FileInfo> GetFilesByExtensions(this DirectoryInfo dirInfo, params string[] extensions)
        {
            var allowedExtensions = new HashSet<string>(extensions, StringComparer.OrdinalIgnoreCase);
            return dirInfo.EnumerateFiles().Where(f => allowedExtensions.Contains(f.Extension));
        }

        //temp
        /* Enable delete
         * \\WINDOWS\\SoftwareDistribution\\Download\\
         * \\Temp\\
         * memory.dmp
        */
        public static bool EnableDeleteTempFile(FileInfo file)
        {
            // The directory name is upper-cased, so any case matches. A file in ...\Local\Temp\sub
            // matches here. A file directly in ...\Temp has no trailing separator in DirectoryName
            // and is caught by the EndsWith check below.
            if (file.DirectoryName.ToUpper().IndexOf("\\TEMP\\") > -1)
            {
                return true;
            }

            //distrib - update
            if (file.DirectoryName.ToUpper().IndexOf("\\WINDOWS\\SOFTWAREDISTRIBUTION\\DOWNLOAD\\") > -1)
            {
                return true;
            }

            if (file.DirectoryName.ToUpper().EndsWith("\\TEMP"))
            {
                return true;
            }

            //memory dump
            if (file.Name.ToUpper() == "MEMORY.DMP")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Walks the tree depth first with an explicit stack instead of recursion. Throws
        /// ArgumentException only when the root is missing; folders that cannot be read are
        /// skipped. When addDirs is true, the result holds the root and every subfolder found.
        /// Files never go into the result; they go into Core's lists.
        /// </summary>
        public static List<string> TraverseTree(string root, string searchPattern, bool addDirs = false)
        {
            Stack<string> dirs = new Stack<string>(20);
            List<string> result = new List<string>();

            if (!System.IO.Directory.Exists(root))
            {
                throw new ArgumentException();
            }
            dirs.Push(root);

            if (addDirs)
            {
                result.Add(root);
            }

            while (dirs.Count > 0)
            {
                string currentDir = dirs.Pop();
                string[] subDirs;
                try
                {
                    subDirs = System.IO.Directory.GetDirectories(currentDir);
                }
                // An UnauthorizedAccessException exception will be thrown if we do not have
                // discovery permission on a folder or file. It may or may not be acceptable 
                // to ignore the exception and continue enumerating the remaining files and 
                // folders. It is also possible (but unlikely) that a DirectoryNotFound exception 
                // will be raised. This will happen if currentDir has been deleted by
                // another application or thread after our call to Directory.Exists. The 
                // choice of which exceptions to catch depends entirely on the specific task 
                // you are intending to perform and also on how much you know with certainty 
                // about the systems on which this code will run.
                catch (UnauthorizedAccessException)
                {
                    // Skipping a folder also skips all of its subfolders, because they are never
                    // pushed.
                    continue;
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                    continue;
                }
                catch (System.IO.PathTooLongException)
                {
                    continue;
                }

                string[] files = null;
                Log log = new Log();

                try
                {
                    string[] tmpListFiles = System.IO.Directory.GetFiles(currentDir, "*.*");
                    foreach (string val in tmpListFiles)
                    {
                        var fileInfo = new FileInfo(val);
                        //check enable delete in current folder.
                        if (EnableDeleteTempFile(fileInfo))
                        {
                            //check access file lock.
                            try
                            {
                                // Opening read-write with FileShare.None succeeds only when no
                                // other handle blocks it, so files in use are left out. Any
                                // failure is swallowed and the file is simply not listed.
                                var stream_obj = File.Open(val, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                                stream_obj.Dispose();
                                lock (Lock)
                                {
                                    tmpFiles.Add(fileInfo);
                                }
                            }
                            catch { }
                        }
                    }

                    //video search
                    string[] videoExtensions = { ".avi", ".mkv", ".mp4", ".mpeg", ".mpg", ".vob", ".wmv", ".yuv" };

                    var videoDir = new DirectoryInfo(currentDir).GetFilesByExtensions(videoExtensions);

                    foreach (var fileExt in videoDir)
                    {
                        // 104857600 is 100 × 1024 × 1024 bytes. The test is strict, so a file of
                        // exactly that size is not added.
                        if (fileExt.Length > (104857600)) //mb
                        {
                            // Unlike the temp check above, the lock is also held during the open
                            // attempt, so readers wait while each file is probed.
                            lock (Lock)
                            {
                                //check access file lock.
                                try
                                {
                                    var stream_obj = File.Open(fileExt.FullName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                                    stream_obj.Dispose();
                                    videoFiles.Add(fileExt);
                                }
                                catch { }
                            }
                        }
                    }

                    // Lists the folder a second time. A file can therefore end up in both the temp
                    // and big lists, and a large video in both the video and big lists.
                    files = System.IO.Directory.GetFiles(currentDir, "*.*");
                    
                    foreach (string val in files)
                    {
                        FileInfo fileInfo = new FileInfo(val);
                        long byteSize = fileInfo.Length;
                        // 1024 × 1024 × 1024 is 1 GiB, and this test includes the boundary, so a
                        // file of exactly 1073741824 bytes counts. If a file disappears after
                        // listing, Length throws; the general catch below then ends this folder's
                        // file checks.
                        if (byteSize >= (1024 * 1024 * 1024)) //gb
                        {
                            //lock our variables
                            lock (Lock)
                            {
                                //check access file lock.
                                try
                                {
                                    var stream_obj = File.Open(fileInfo.FullName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                                    stream_obj.Dispose();
                                    bigFiles.Add(fileInfo);
                                }
                                catch { }
                            }
                        }
                    }
                    
                }
                // Perhaps write to a log, but continue
                catch (UnauthorizedAccessException)
                {
                }
                // Perhaps write to a log, but continue
                catch (PathTooLongException)
                {
                }
                // Perhaps write to a log, but continue
                catch (DirectoryNotFoundException)
                {
                }
                catch (Exception ec)
                {
                    // The error is logged and the walk carries on. The subfolders already found
                    // for this folder are still pushed below.
                    log.Send("TraverseTree Exception: " + ec.Message);
                }

                // Subfolders are pushed after the folder's files have been handled, so the last
                // subfolder listed is the next one visited.
                foreach (string str in subDirs)
                {
                    dirs.Push(str);
                    if (addDirs)
                    {
                        result.Add(str);
                    }
                }

            }
            return result;
        }

    }
}
