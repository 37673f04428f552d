/*
 * Pre-start check for actions that need Firefox closed, exposed as a lazily created singleton.
 * While _noReplyFlag is false, RequestActionReady asks the user through ApplicationCloseNotifyForm
 * to close running firefox processes, kills them on OK, stores the answer in _result and sets the
 * flag. While the flag is set, it returns that stored answer without asking again.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    public class FFActionPreStartRequest : ActionPreStartRequest
    {
        private const string PROCESS_NAME = "firefox";
        private static FFActionPreStartRequest _instance;
        private bool _result;

        public static FFActionPreStartRequest Instance
        {
            get
            {
                _instance = _instance ?? new FFActionPreStartRequest();
                return _instance;
            }
        }

        private FFActionPreStartRequest()
            : base()
        {
        }

        public override bool RequestActionReady()
        {
            if (!_noReplyFlag)
            {
                _result = false;
                // No running firefox process means there is nothing to close, so the action is
                // ready at once.
                if (Process.GetProcessesByName(PROCESS_NAME).Length <= 0)
                {
                    _result = true;
                }
                else
                {
                    ApplicationCloseNotifyForm appNotifyForm = new ApplicationCloseNotifyForm();
                    appNotifyForm.ApplicationName = "Mozilla Firefox";
                    DialogResult dr = appNotifyForm.ShowDialog(MainForm.GetInstance());
                    if (dr == DialogResult.OK)
                    {
                        // Any failure while killing leaves _result false.
                        try
                        {
                            // Processes are listed again after the modal dialog closes, since some
                            // may have started or exited while it was open.
                            Process[] processes = Process.GetProcessesByName(PROCESS_NAME);
                            foreach (Process p in processes)
                            {
                                p.Kill();
                            }
                            _result = true;
                        }
                        catch
                        {

                        }
                    }
                }
                // Set on refusal as well, so a declined request also stays cached.
                _noReplyFlag = true;
            }
            return _result;
        }
    }
}
