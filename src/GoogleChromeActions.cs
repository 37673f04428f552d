/*
 * Clears the browser's default-profile browsing history as a scheduled action, after a readiness
 * check makes sure no browser process is running. GH_InternetHistoryAction assigns the shared
 * GHActionPreStartRequest singleton in Init. RequestActionReady decides once, latches that answer
 * through the inherited _noReplyFlag, and returns the cached _result on later calls. Execute then
 * empties the urls and visits tables of the History database and deletes the index and
 * archived-history files next to it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    #region Action pre start request for GH_InternetHistoryAction

    public class GHActionPreStartRequest : ActionPreStartRequest
    {
        private const string PROCESS_NAME = "chrome";

        private static GHActionPreStartRequest _instance;
        /// <summary>
        /// Created on first read and then reused, so every action instance consults the same cached
        /// answer.
        /// </summary>
        public static GHActionPreStartRequest Instance
        {
            get
            {
                _instance = _instance ?? new GHActionPreStartRequest();
                return _instance;
            }
        }

        /// <summary>
        /// Holds the last decision and is returned unchanged while _noReplyFlag stays set.
        /// </summary>
        private bool _result;

        private GHActionPreStartRequest()
        {
        }

        public override bool RequestActionReady()
        {
            // The check runs only when the flag is clear. Setting the flag at the end means the
            // close prompt appears at most once until something clears it.
            if (!_noReplyFlag)
            {
                _result = false;
                // No matching process means nothing is holding the profile files, so the action is
                // ready without asking.
                if (Process.GetProcessesByName(PROCESS_NAME).Length == 0)
                {
                    _result = true;
                }
                else
                {
                    // If Chrome is running, the user is asked first, and OK kills every "chrome"
                    // process. Declining, or any kill that throws, leaves _result false.
                    DialogResult dlgRes = new ApplicationCloseNotifyForm
                                          {
                                              ApplicationName = "Google Chrome"
                                          }.ShowDialog(MainForm.GetInstance());
                    if (dlgRes == DialogResult.OK)
                    {
                        try
                        {
                            // The process list is read again after the dialog, because processes
                            // can start or exit while it is open.
                            Process[] prsArr = Process.GetProcessesByName(PROCESS_NAME);
                            for (int i = 0; i < prsArr.Length; i++)
                            {
                                prsArr[i].Kill();
                            }
                            _result = true;
                        }
                        catch
                        {

                        }
                    }
                }
                _noReplyFlag = true;
            }

            return _result;
        }
    }

    #endregion

    #region GHGoodies->HistoryCleanupOption

    [Serializable]
    public class GH_InternetHistoryAction : ActionBase
    {
        public GH_InternetHistoryAction()
        {
            Init();
        }

        public override void Init()
        {
            // This is the only place the pre-start request is assigned. The constructor calls it,
            // so every instance shares the singleton.
            _actionPreStartRequest = GHActionPreStartRequest.Instance;
        }

        public override bool Execute()
        {
            bool result = false;
            try
            {
                // Only the "Default" profile folder under local application data is targeted.
                string GHRootPath =
                    Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        @"Google\Chrome\User Data\Default");
                string dbPath = Path.Combine(GHRootPath, "History");
                // The History file is passed to CommonUtils.ClearGHTable once per table name,
                // first urls and then visits.
                CommonUtils.ClearGHTable(dbPath, "urls");
                CommonUtils.ClearGHTable(dbPath, "visits");

                DirectoryInfo dirInfo = new DirectoryInfo(GHRootPath);
                FileInfo[] fInfoArr = dirInfo.GetFiles();
                for (int i = 0; i < fInfoArr.Length; i++)
                {
                    FileInfo fInfo = fInfoArr[i];
                    // This is a case-insensitive prefix match, so "Archived History-journal"
                    // matches too. The database file "History" itself does not match, so it is
                    // kept.
                    if (fInfo.Name.StartsWith("History Index", StringComparison.OrdinalIgnoreCase) ||
                        fInfo.Name.StartsWith("Archived History", StringComparison.OrdinalIgnoreCase))
                    {
                        // A file that cannot be deleted is skipped and the loop continues with the
                        // rest.
                        try
                        {
                            File.Delete(fInfo.FullName);
                        }
                        catch
                        {
                        }
                    }
                }

                // This is reached even if some deletions failed. An exception from clearing a
                // table or listing the folder leaves the result false.
                result = true;
            }
            catch
            {
            }
            return result;
        }
    }

    #endregion
}
