/*
 * Holds a task's wipe settings as plain serializable data: file system entries as WipeEntry items,
 * drives as strings, and the number of passes.
 */
using System;
using System.Collections.Generic;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class WipeInfo
    {
        #region Public properties

        public List<WipeEntry> WipeEntries { get; set; }
        public List<string> WipeDrives { get; set; }
        public int PassesNumber { get; set; }

        #endregion
    }

    #region WipeEntry class

    /// <summary>
    /// Pairs a path with its FileSystemEntryType.
    /// </summary>
    [Serializable]
    public class WipeEntry
    {
        #region Public properties

        public FileSystemEntryType FileSystemEntryType { get; set; }
        public string Path { get; set; }

        #endregion
    }

    #endregion
}
