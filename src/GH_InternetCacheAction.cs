/*
 * Empties the browser's default-profile cache folder under LocalApplicationData by calling
 * CommonUtils.EmptyFolderRecursive. Execute returns true only when that call does not throw, and
 * any exception is swallowed and reported as false.
 */
using System;
using System.IO;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class GH_InternetCacheAction : ActionBase
    {
        #region Public methods

        public GH_InternetCacheAction()
        {
            Init();
        }

        #endregion

        #region ActionBase methods

        public override void Init()
        {
            _actionPreStartRequest = GHActionPreStartRequest.Instance;
        }
        public override bool Execute()
        {
            bool hasExecuted = false;

            try
            {
                // The literal ends with a separator, which Path.Combine keeps in the resulting
                // folder path.
                string userDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Google\\Chrome\\User Data\\Default\\Cache\\");
                CommonUtils.EmptyFolderRecursive(userDataPath);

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
