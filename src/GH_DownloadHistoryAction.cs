/*
 * Clears the "downloads" table of the browser's default-profile History database under
 * LocalApplicationData by calling CommonUtils.ClearGHTable. Execute returns true only if that call
 * completes without throwing, and it swallows any exception as false.
 */
using System;
using System.IO;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class GH_DownloadHistoryAction : ActionBase
    {
        #region Public methods

        public GH_DownloadHistoryAction()
        {
            Init();
        }

        #endregion

        #region ActionBase overrides

        public override void Init()
        {
            _actionPreStartRequest = GHActionPreStartRequest.Instance;
        }
        public override bool Execute()
        {
            bool hasExecuted = false;

            try
            {
                // The path is fixed to the Default profile folder, so other profiles are not
                // touched.
                string userDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Google\\Chrome\\User Data\\Default");
                string historyPath = Path.Combine(userDataPath, "History");

                CommonUtils.ClearGHTable(historyPath, "downloads");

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
