/*
 * Static helpers shared across the scheduler. They find and create a per-user data folder, which
 * the error log and other callers write into, and they show or log exceptions. Others delete files
 * under folder trees, resolve Windows known folders through shell32, and clear or vacuum SQLite
 * databases. The rest read key,value text, add or remove a per-user Run registry entry, and test
 * connectivity with a ping on a background thread. The only shared state is the static flag that
 * limits HandleException to one message box per process, and the methods need no call order.
 */
using System;
using System.Linq;
using System.Reflection;

using System.Runtime.InteropServices;
using WMPLib;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

using System.Diagnostics;
using System.Threading;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Data.SQLite;
using System.Data;
using System.Data.SqlClient;

namespace AdvancedSchedulePro
{
    public class CommonUtils
    {
        #region Fields

        //winapi
        [DllImport("shell32.dll", CharSet = CharSet.Unicode, EntryPoint = "SHGetKnownFolderPath")]
        static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr pszPath);

        /// <summary>
        /// Changes the process-wide DLL search path; the FF database methods point it at the folder
        /// read from the App Paths registry key before they create MozSQLite.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool SetDllDirectory(string lpPathName);

        /// <summary>
        /// Set on the first HandleException call and never reset, so later exceptions in the same
        /// process show no box.
        /// </summary>
        private static bool _exceptionHandled = false;

        #endregion

        public static string GetAppDataDir()
        {
            // The folder is created on demand, so callers such as LogError can write into the
            // returned path without checking it first.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PC Cleanup Scheduler");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }

        public static void HandleException(Exception ex)
        {
            if (!_exceptionHandled)
            {
                MessageBox.Show(ex.ToString());
                _exceptionHandled = true;
            }
        }

        public static void LogError(string error)
        {
            string appDataDir = GetAppDataDir();
            string fullFileName = Path.Combine(appDataDir, "exception_log.txt");

            // The format repeats argument {1}, so each entry ends with two line breaks, leaving a
            // blank line between entries; the file is only ever appended to.
            File.AppendAllText(fullFileName, string.Format("{0} {1}{1}", error, Environment.NewLine));
        }

        public static void OpenSkype()
        {
            // The executable path is built from the ProgramFiles variable; any failure to start
            // it, such as a missing file, is swallowed.
            string progFilesPath = Environment.GetEnvironmentVariable("ProgramFiles");
            try
            {
                string skypeOpenPath = progFilesPath + @"\Skype\Phone\Skype.exe";
                ProcessStartInfo psi = new ProcessStartInfo(skypeOpenPath, "/nosplash /minimized") { CreateNoWindow = true };
                Process.Start(psi);
            }
            catch { }
        }

        public static bool CheckForNumeric(string text)
        {
            int tempInt = 0;
            // Parsing uses the current culture and the Int32 range: "42" gives true, while "4.2",
            // "99999999999", empty text and null give false.
            bool retVal = int.TryParse(text, out tempInt);
            return retVal;
        }

        public static bool IsCycleExecution(Task task)
        {
            // A task with ScheduleMode AFTER_TIME_EXPIRES is never cyclic, whatever its
            // PeriodMode; any other schedule mode is cyclic unless PeriodMode is ONCE.
            bool retVal = task.ScheduleMode != ScheduleMode.AFTER_TIME_EXPIRES && task.PeriodMode != PeriodMode.ONCE;
            return retVal;
        }

        /// <summary>
        /// Returns current Windows version
        /// </summary>
        /// <returns></returns>
        public static WIN_VERSION GetWinVersion()
        {
            WIN_VERSION retVersion = WIN_VERSION.WinXP_Or_Below;

            OperatingSystem os = Environment.OSVersion;
            Version vs = os.Version;
            Version winVistaVersion = new Version("6.0.6000");
            Version win7Version = new Version("6.1.7600");

            // The branches cover every version, so the default above is always replaced. For
            // example, 6.1.7601 is at least win7Version, giving Win7_Or_Above; 6.0.6002 lies
            // between the two bounds, giving WinVista; 5.1.2600 gives WinXP_Or_Below.
            if (vs < winVistaVersion)
            {
                retVersion = WIN_VERSION.WinXP_Or_Below;
            }
            else if (vs >= winVistaVersion && vs < win7Version)
            {
                retVersion = WIN_VERSION.WinVista;
            }
            else if (vs >= win7Version)
            {
                retVersion = WIN_VERSION.Win7_Or_Above;
            }

            return retVersion;
        }

        public static void EmptyFolderRecursive(string folderStr)
        {
            if (System.IO.Directory.Exists(folderStr))
            {
                System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(folderStr);
                // The root folder's attributes are reset but the folder itself is kept; only its
                // contents are removed.
                directory.Attributes = FileAttributes.Normal;
                var files = directory.GetFiles();
                foreach (var file in files)
                {
                    try
                    {
                        // Clearing the attributes first lets read-only files be deleted; a file
                        // that still cannot be deleted, such as a locked one, is skipped silently.
                        file.Attributes = FileAttributes.Normal;
                        file.Delete();
                    }
                    catch (Exception ex) { }
                }
                System.IO.DirectoryInfo[] subdirectories = directory.GetDirectories();
                foreach (var subdir in subdirectories)
                {
                    // The subfolder is emptied first, so every file that can go is gone even if
                    // the recursive Delete below throws on a locked file; a failed Delete leaves
                    // the subfolder in place.
                    EmptyFolderRecursive(subdir.FullName);
                    try
                    {
                        System.IO.Directory.Delete(subdir.FullName, true);
                    }
                    catch (Exception ex) { }
                }
            }
        }

        public static void EmptyFolderRecursiveWithPattern(string folderStr, string pattern)
        {
            if (System.IO.Directory.Exists(folderStr))
            {
                // An error while listing this folder ends work on it and its subfolders, but a
                // caller further up the recursion goes on with the next sibling.
                try
                {
                    System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(folderStr);
                    // The pattern is matched only in this folder, and the recursion applies it
                    // again in each subfolder. With "*.tmp", only .tmp files are removed at every
                    // depth, and no folder is ever deleted.
                    var files = directory.GetFiles(pattern);
                    foreach (var file in files)
                    {
                        try
                        {
                            file.Attributes = FileAttributes.Normal;
                            file.Delete();
                        }
                        catch (Exception ex) { }
                    }
                    System.IO.DirectoryInfo[] subdirectories = directory.GetDirectories();
                    foreach (var subdir in subdirectories)
                    {
                        EmptyFolderRecursiveWithPattern(subdir.FullName, pattern);
                    }
                }
                catch (Exception ex) { }
            }
        }

        #region Known Folders

        public static string GetKnownFolderPath(Guid knownFolderId)
        {
            IntPtr outPath = IntPtr.Zero;

            try
            {
                // With flags 0 and a zero token the call returns the current user's path. The
                // shell allocates the string, and the finally block frees it on both success and
                // failure.
                int hr = SHGetKnownFolderPath(knownFolderId, 0, IntPtr.Zero, out outPath);
                if (hr >= 0)
                {
                    return Marshal.PtrToStringAuto(outPath);
                }

                // A negative HRESULT becomes the matching .NET exception.
                throw Marshal.GetExceptionForHR(hr);
            }
            finally
            {
                if (outPath != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(outPath);
                }
            }
        }

        #endregion

        #region DB utils

        public static void ClearGHTable(string dbPath, string tableName)
        {
            using (SQLiteConnection cnn = new SQLiteConnection(string.Format("Data Source={0};Compress=True;", dbPath)))
            {
                cnn.Open();

                SQLiteCommand cmd = cnn.CreateCommand();
                // The table name is wrapped in double quotes with embedded quotes doubled, so
                // my"tab becomes "my""tab" as one identifier. The statement removes every row but
                // keeps the table.
                cmd.CommandText = string.Format("Delete from \"{0}\"", tableName.Replace("\"", "\"\""));
                cmd.ExecuteNonQuery();
            }
        }

        public static void ClearFFTable(string dbPath, string tableName)
        {
            // If the App Paths key is absent, OpenSubKey returns null and the next line throws.
            // SetDllDirectory has to run before MozSQLite is created and opened.
            RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\firefox.exe");
            string path = k.GetValue("Path") as string;
            SetDllDirectory(path);
            MozSQLite db = new MozSQLite();
            db.OpenDatabase(dbPath);
            try
            {
                db.ExecuteNonQuery(string.Format("DELETE FROM \"{0}\"", tableName.Replace("\"", "\"\"")));
            }
            finally
            {
                // Closed in finally so the database is released even when the DELETE throws.
                db.CloseDatabase();
            }
        }

        public static void CompressGHDatabase(string dbPath)
        {
            if (!File.Exists(dbPath))
            {
                // A missing file fails before any connection opens, since opening a SQLite
                // connection to a missing path would create a new empty database.
                throw new ArgumentException();
            }

            using (SQLiteConnection cnn = new SQLiteConnection(string.Format("Data Source={0};Compress=True;", dbPath)))
            {
                cnn.Open();

                SQLiteCommand cmd = cnn.CreateCommand();
                // VACUUM rebuilds the file without its free pages, which shrinks it after rows are
                // removed, for example by ClearGHTable.
                cmd.CommandText = "Vacuum;";
                cmd.ExecuteNonQuery();
            }
        }

        public static void CompressFFDatabase(string dbPath)
        {
            if (!File.Exists(dbPath))
            {
                throw new ArgumentException();
            }

            RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\firefox.exe");
            string path = k.GetValue("Path") as string;
            SetDllDirectory(path);
            MozSQLite db = new MozSQLite();
            db.OpenDatabase(dbPath);
            try
            {
                db.ExecuteNonQuery("Vacuum");
            }
            finally
            {
                db.CloseDatabase();
            }
        }

        #endregion

        public static string GetValueFromCSV(string[] csvLines, string key)
        {
            string retVal = null;

            try
            { 
            foreach (string str in csvLines)
            {
                // Each line is split on every comma and only the first two fields are used, so
                // "Key,Value,Extra" returns "Value". Keys match without regard to case and the
                // first match wins. A matching line with no comma, or a null array or key, ends in
                // the catch and returns null.
                string[] parts = str.Split(new string[] { "," }, StringSplitOptions.None);
                if (parts[0].ToLower() == key.ToLower())
                {
                    retVal = parts[1];
                    break;
                }
            }
            }
            catch { }

            return retVal;
        }

        public static void BrowseBuyLink()
        {
            Process p = new Process();
            try
            {
                // Shell execution opens the address with the system's default handler; any failure
                // is ignored.
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.FileName = @"https://secure.shareit.com/shareit/checkout.html?PRODUCT[PRODUCT_ID]=1&COUPON1=COUPON_CODE&DELIVERY[PRODUCT_ID]=EML&stylefrom=PRODUCT_ID&cookies=1&currencies=USD&affiliate=AFFILIATE_ID&affiliateid=AFFILIATE_ID";
                p.Start();
            }
            catch { }
        }

        public static void AddApplicationToStartup()
        {
            try
            {
                // The executable path is quoted so that spaces in it survive, and /minimized is
                // passed at every logon start.
                string value = string.Format("\"{0}\" /minimized", Assembly.GetExecutingAssembly().Location);
                // CreateSubKey opens the Run key or creates it. Writing the same named value again
                // overwrites it, so repeated calls leave a single entry.
                RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
                rk.SetValue("PCCleanupScheduler", value);
                rk.Close();
            }
            catch { }
        }

        public static void RemoveApplicationFromStartup()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
                // The value is deleted only when both key and value exist, so a call when nothing
                // is registered does nothing.
                if (rk != null)
                {
                    if (rk.GetValue("PCCleanupScheduler") != null)
                    {
                        rk.DeleteValue("PCCleanupScheduler");
                    }
                    rk.Close();
                }
            }
            catch { }
        }

        public static bool CheckInternetConnection()
        {
            bool result = false;

            ManualResetEvent mre = new ManualResetEvent(false);
            // The ping runs on a background thread, which cannot keep the process alive. The
            // caller waits at most 1500 ms on the event, so the call returns in about that time
            // even if Send blocks. The event is set only when Send returns; if the ping throws,
            // the caller waits the full timeout.
            System.Threading.Thread th = new System.Threading.Thread(new ParameterizedThreadStart((o) =>
            {
                try
                {
                    Ping p = new Ping();
                    result = p.Send("google.com", 1500).Status == IPStatus.Success;
                    mre.Set();
                }
                catch { }
            })) { IsBackground = true, Priority = ThreadPriority.Normal };
            th.Start();
            // On timeout, result is read as it stands, normally false.
            mre.WaitOne(1500);

            return result;
        }
    }
}
