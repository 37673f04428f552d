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
                string dp = CommonUtils.GetKnownFolderPath(Downloads);

                string s1 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft\\Internet Explorer\\DOMStore");
                string s2 = Path.Combine(dp, "Microsoft\\Internet Explorer\\DOMStore");

                CommonUtils.EmptyFolderRecursive(s1);
                CommonUtils.EmptyFolderRecursive(s2);

                result = true;
            }
            catch
            {

            }

            return result;
        }
    }
}
