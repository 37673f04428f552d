using System.Diagnostics;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    /// <summary>
    /// Asks the user to close Skype before an action runs. The check is done only while
    /// _noReplyFlag is false; later calls return the stored _result. SkypeClosedFlag tells the
    /// performer to reopen Skype after the task.
    /// </summary>
    public class SkypeActionPreStartRequest : ActionPreStartRequest
    {
        private const string PROCESS_NAME = "skype";
        private static SkypeActionPreStartRequest _instance;
        private bool _result;

        public static SkypeActionPreStartRequest Instance
        {
            get
            {
                _instance = _instance ?? new SkypeActionPreStartRequest();
                return _instance;
            }
        }

        /// <summary>
        /// True once this request closed Skype in the current run.
        /// </summary>
        public bool SkypeClosedFlag { get; private set; }

        private SkypeActionPreStartRequest()
        {
        }

        public override void Reset()
        {
            base.Reset();
            SkypeClosedFlag = false;
        }

        public override bool RequestActionReady()
        {
            if (!_noReplyFlag)
            {
                _result = false;
                if (Process.GetProcessesByName(PROCESS_NAME).Length <= 0)
                {
                    _result = true;
                }
                else
                {
                    ApplicationCloseNotifyForm appNotifyForm = new ApplicationCloseNotifyForm();
                    appNotifyForm.ApplicationName = "Skype";
                    DialogResult dr = appNotifyForm.ShowDialog(MainForm.GetInstance());
                    if (dr == DialogResult.OK)
                    {
                        try
                        {
                            foreach (Process p in Process.GetProcessesByName(PROCESS_NAME))
                            {
                                p.Kill();
                            }
                            SkypeClosedFlag = true;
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
}
