/*
 * Powers the machine off at once by starting the system shutdown command with -s to shut down, -f
 * to force running applications closed and -t 0 for no delay. Init also sets _warningMessageFlag
 * from ActionBase. Execute returns true as soon as the process is started and does not wait for
 * it.
 */
using System;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class ShutdownAction : ActionBase
    {
        #region Public methods

        public ShutdownAction()
        {
            Init();            
        }

        #endregion

        #region ActionBase overrides

        public override void Init()
        {
            _warningMessageFlag = true;
            _actionPreStartRequest = SimpleActionPreStartRequest.Instance;
        }
        public override bool Execute()
        {            
            System.Diagnostics.Process.Start("shutdown", "-f -t 0 -s");

            return true;
        }

        #endregion
    }
}
