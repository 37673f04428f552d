using System;
using Microsoft.Win32;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class OtherExplorerMRUsAction : ActionBase
    {
        #region Constants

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
        /// <summary>
        /// Clears the values of four Explorer MRU keys under HKCU, leaving the keys themselves in
        /// place. A missing key is skipped; a registry error stops at that key, leaves the later
        /// ones untouched and returns false.
        /// </summary>
        public override bool Execute()
        {
            bool hasExecuted = false;

            try
            {
                {
                    // Opened writable (second argument true) because DeleteValue needs write
                    // access; null means this user has no such key.
                    RegistryKey doFindSpecMRURegKey = Registry.CurrentUser.OpenSubKey(MRU_REG_PATH + @"\StreamMRU", true);
                    if (doFindSpecMRURegKey != null)
                    {
                        string[] doFindSpecMRURegKeyValueNames = doFindSpecMRURegKey.GetValueNames();
                        foreach (string doFindSpecMRURegKeyValueName in doFindSpecMRURegKeyValueNames)
                        {
                            // Every value is deleted except one named "(Default)", compared in any
                            // letter case.
                            if (doFindSpecMRURegKeyValueName.ToLower() != "(Default)".ToLower())
                            {
                                doFindSpecMRURegKey.DeleteValue(doFindSpecMRURegKeyValueName);
                            }
                        }
                        doFindSpecMRURegKey.Close();
                    }
                }

                {
                    // Same pattern as StreamMRU above.
                    RegistryKey docFindSpecRegKey = Registry.CurrentUser.OpenSubKey(MRU_REG_PATH + @"\Doc Find Spec MRU", true);
                    if (docFindSpecRegKey != null)
                    {
                        string[] docFindSpecRegKeyValueNames = docFindSpecRegKey.GetValueNames();
                        foreach(string docFindSpeRegKeyValueName in docFindSpecRegKeyValueNames)
                        {
                            if(docFindSpeRegKeyValueName.ToLower() != "(Default)".ToLower())
                            {
                                docFindSpecRegKey.DeleteValue(docFindSpeRegKeyValueName);
                            }
                        }
                        docFindSpecRegKey.Close();
                    }
                }

                {
                    // Same pattern as StreamMRU above.
                    RegistryKey findComputerMRURegKey = Registry.CurrentUser.OpenSubKey(MRU_REG_PATH + @"\FindComputerMRU", true);
                    if (findComputerMRURegKey != null)
                    {
                        string[] findComputerMRURegKeyValueNames = findComputerMRURegKey.GetValueNames();
                        foreach (string findCompMRURegKeyValueName in findComputerMRURegKeyValueNames)
                        {
                            if (findCompMRURegKeyValueName.ToLower() != "(Default)".ToLower())
                            {
                                findComputerMRURegKey.DeleteValue(findCompMRURegKeyValueName);
                            }
                        }
                        findComputerMRURegKey.Close();
                    }
                }

                {
                    // Same pattern as StreamMRU above.
                    RegistryKey printerPortsMRURegKey = Registry.CurrentUser.OpenSubKey(MRU_REG_PATH + @"\PrnPortsMRU", true);
                    if (printerPortsMRURegKey != null)
                    {
                        string[] printerPortsMRURegKeyValueNames = printerPortsMRURegKey.GetValueNames();
                        foreach (string prnPortsMRUKeyValuevalueName in printerPortsMRURegKeyValueNames)
                        {
                            if (prnPortsMRUKeyValuevalueName.ToLower() != "(Default)".ToLower())
                            {
                                printerPortsMRURegKey.DeleteValue(prnPortsMRUKeyValuevalueName);
                            }
                        }
                        printerPortsMRURegKey.Close();
                    }
                }

                // Reached only when all four keys were handled without an exception; a missing key
                // still counts as success.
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
