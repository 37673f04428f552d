/*
 * Empties two Internet Explorer DOMStore folders, gated by the IE pre-start request: one under
 * local application data and one under the path that CommonUtils.GetKnownFolderPath returns for
 * the GUID held in Downloads. They are emptied in that order; if the first throws, the second is
 * skipped and Execute returns false.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class IE_AutocompleteFormHistoryAction : ActionBase
    {
        public IE_AutocompleteFormHistoryAction()
        {
            Init();
        }

        public override void Init()
        {
            _actionPreStartRequest = IEActionPreStartRequest.Instance;
        }

        public override bool Execute()
        {
            bool result = false;

            try
            {
                Guid Downloads = new Guid("A520A1A4-1780-4FF6-BD18-167343C5AF16");
                // This path is the base for the second DOMStore folder below.
                string downloadsPath = CommonUtils.GetKnownFolderPath(Downloads);

                string localDomStorePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft\\Internet Explorer\\DOMStore");
                string downloadsDomStorePath = Path.Combine(downloadsPath, "Microsoft\\Internet Explorer\\DOMStore");

                CommonUtils.EmptyFolderRecursive(localDomStorePath);
                CommonUtils.EmptyFolderRecursive(downloadsDomStorePath);

                result = true;
            }
            catch
            {

            }

            return result;
        }
    }
}
