/*
 * Restarts the computer at once by running shutdown -f -t 0 -r, which forces applications closed
 * with no delay. Init sets _warningMessageFlag, and Execute reports true as soon as the command is
 * launched.
 */
using System;
using System.Diagnostics;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class RestartAction : ActionBase
    {
        public RestartAction()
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
            Process.Start("shutdown", @"-f -t 0 -r");
            return true;
        }
    }
}
