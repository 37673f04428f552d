/*
 * Serializable action that locks the workstation by starting rundll32 with the User32
 * LockWorkStation entry point, and always reports success.
 */
using System;
using System.Diagnostics;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class LockAction : ActionBase
    {
        public LockAction()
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
            // The Process handle is disposed at once; nothing waits for it.
            using (Process.Start("Rundll32.exe", "User32.dll,LockWorkStation"))
            {
            }
            return true;
        }
    }
}
