/*
 * Clears four lists that Explorer keeps under the current user's registry hive. Each block opens
 * one subkey of MRU_REG_PATH for writing and deletes every value except one named "(Default)", in
 * any letter case, then closes the key. A subkey that does not exist is skipped. All four blocks
 * run in order inside a single try, so an exception in one skips the later blocks and makes
 * Execute return false.
 */
using System;
using Microsoft.Win32;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class OtherExplorerMRUsAction : ActionBase
    {
        #region Constants

        /// <summary>
        /// The path is relative to HKEY_CURRENT_USER, and each block appends its own subkey name to
        /// it.
        /// </summary>
        private const string MRU_REG_PATH = @"Software\Microsoft\Windows\CurrentVersion\Explorer";

        #endregion

        #region Public methods

        public OtherExplorerMRUsAction()
        {
            Init();
        }

        #endregion

        #region ActionBase overrides

        public override void Init()
        {
            _actionPreStartRequest = SimpleActionPreStartRequest.Instance;
        }
        public override bool Execute()
        {
            bool hasExecuted = false;

            try
            {
                {
                    // The second argument opens the key writable, which DeleteValue requires. A
                    // null result means the subkey is absent.
                    RegistryKey streamMRURegKey = Registry.CurrentUser.OpenSubKey(MRU_REG_PATH + @"\StreamMRU", true);
                    if (streamMRURegKey != null)
                    {
                        string[] streamMRURegKeyValueNames = streamMRURegKey.GetValueNames();
                        foreach (string streamMRURegKeyValueName in streamMRURegKeyValueNames)
                        {
                            // Both sides are lowercased so that a value named "(default)" in any
                            // case is kept. Every other value is deleted.
                            if (streamMRURegKeyValueName.ToLower() != "(Default)".ToLower())
                            {
                                streamMRURegKey.DeleteValue(streamMRURegKeyValueName);
                            }
                        }
                        // Close is reached only when every DeleteValue in this block succeeded.
                        streamMRURegKey.Close();
                    }
                }

                {
                    // Same pattern as the block above, applied to the search-spec list.
                    RegistryKey docFindSpecRegKey = Registry.CurrentUser.OpenSubKey(MRU_REG_PATH + @"\Doc Find Spec MRU", true);
                    if (docFindSpecRegKey != null)
                    {
                        string[] docFindSpecRegKeyValueNames = docFindSpecRegKey.GetValueNames();
                        foreach(string docFindSpecRegKeyValueName in docFindSpecRegKeyValueNames)
                        {
                            if(docFindSpecRegKeyValueName.ToLower() != "(Default)".ToLower())
                            {
                                docFindSpecRegKey.DeleteValue(docFindSpecRegKeyValueName);
                            }
                        }
                        docFindSpecRegKey.Close();
                    }
                }

                {
                    // Same pattern as the block above, applied to the computer-search list.
                    RegistryKey findComputerMRURegKey = Registry.CurrentUser.OpenSubKey(MRU_REG_PATH + @"\FindComputerMRU", true);
                    if (findComputerMRURegKey != null)
                    {
                        string[] findComputerMRURegKeyValueNames = findComputerMRURegKey.GetValueNames();
                        foreach (string findComputerMRURegKeyValueName in findComputerMRURegKeyValueNames)
                        {
                            if (findComputerMRURegKeyValueName.ToLower() != "(Default)".ToLower())
                            {
                                findComputerMRURegKey.DeleteValue(findComputerMRURegKeyValueName);
                            }
                        }
                        findComputerMRURegKey.Close();
                    }
                }

                {
                    // Same pattern as the block above, applied to the printer-ports list.
                    RegistryKey printerPortsMRURegKey = Registry.CurrentUser.OpenSubKey(MRU_REG_PATH + @"\PrnPortsMRU", true);
                    if (printerPortsMRURegKey != null)
                    {
                        string[] printerPortsMRURegKeyValueNames = printerPortsMRURegKey.GetValueNames();
                        foreach (string printerPortsMRURegKeyValueName in printerPortsMRURegKeyValueNames)
                        {
                            if (printerPortsMRURegKeyValueName.ToLower() != "(Default)".ToLower())
                            {
                                printerPortsMRURegKey.DeleteValue(printerPortsMRURegKeyValueName);
                            }
                        }
                        printerPortsMRURegKey.Close();
                    }
                }

                // Reached only when all four blocks finish without an exception.
                hasExecuted = true;
            }
            catch
            {
            }
            
            return hasExecuted;
        }

        #endregion
    }
}
