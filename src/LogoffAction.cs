using System;
using System.Diagnostics;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class LogoffAction : ActionBase
    {
        public LogoffAction()
        {
            Init();
        }

        public override void Init()
        {
            _warningMessageFlag = true;
            _actionPreStartRequest = SimpleActionPreStartRequest.Instance;
        }

        public override bool Execute()
        {
            // -l logs the user off at once and -f closes running applications without asking.
            Process.Start("shutdown", "-f -l");
            return true;
        }
    }
}
