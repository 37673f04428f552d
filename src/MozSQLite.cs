using System;
using System.Runtime.InteropServices;

namespace AdvancedSchedulePro
{
    /// <summary>
    /// Runs SQL on a Firefox database through Firefox's own SQLite library, which the caller
    /// makes findable with SetDllDirectory.
    /// </summary>
    public class MozSQLite
    {
        /// <summary>
        /// Resolved through the normal DLL search, which is why the caller sets the directory
        /// first.
        /// </summary>
        [DllImport("mozsqlite3", CallingConvention = CallingConvention.Cdecl)]
        private static extern int sqlite3_open([MarshalAs(UnmanagedType.LPStr)] string filename, out IntPtr db);

        [DllImport("mozsqlite3", CallingConvention = CallingConvention.Cdecl)]
        private static extern int sqlite3_exec(IntPtr db, [MarshalAs(UnmanagedType.LPStr)] string sql, IntPtr callback, IntPtr args, out IntPtr errorMessage);

        [DllImport("mozsqlite3", CallingConvention = CallingConvention.Cdecl)]
        private static extern int sqlite3_close(IntPtr db);

        private const int SQLITE_OK = 0;
        private IntPtr _db = IntPtr.Zero;

        public void OpenDatabase(string path)
        {
            if (sqlite3_open(path, out _db) != SQLITE_OK)
            {
                throw new Exception("Database could not be opened: " + path);
            }
        }

        public void ExecuteNonQuery(string sql)
        {
            IntPtr errorMessage;
            // With no callback, any rows the statement returns are dropped.
            if (sqlite3_exec(_db, sql, IntPtr.Zero, IntPtr.Zero, out errorMessage) != SQLITE_OK)
            {
                throw new Exception("Query failed: " + sql);
            }
        }

        public void CloseDatabase()
        {
            sqlite3_close(_db);
            // A second close then passes a null handle, which sqlite3_close accepts and does
            // nothing with.
            _db = IntPtr.Zero;
        }
    }
}
