/*
 * Decides whether Internet Explorer actions may run: with no iexplore process it answers yes,
 * otherwise it asks the user through a modal form and, on OK, kills every iexplore process. The
 * answer is stored in _result and _noReplyFlag is set, so later actions sharing the single
 * instance get the same answer without asking again; Performer calls Reset on it whenever a task
 * is added.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    public class IEActionPreStartRequest : ActionPreStartRequest
    {
        private const string PROCESS_NAME = "iexplore";
        private static IEActionPreStartRequest _instance;
        private bool _result;

        public static IEActionPreStartRequest Instance 
        { 
            get
            {
                // Created on first use and then reused by every IE action.
                _instance = (_instance == null) ? new IEActionPreStartRequest() : _instance;
                return _instance; 
            } 
        }

        private IEActionPreStartRequest()
        {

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
                    ApplicationCloseNotifyForm frm = new ApplicationCloseNotifyForm();
                    frm.ApplicationName = "Internet Explorer";

                    // Blocks the calling thread until the user closes the form; any result other
                    // than OK leaves _result false.
                    DialogResult dialogResult = frm.ShowDialog(MainForm.GetInstance());
                    if (dialogResult == DialogResult.OK)
                    {
                        try
                        {
                            Process[] processes = Process.GetProcessesByName(PROCESS_NAME);
                            for (int i = 0; i < processes.Length; i++)
                            {
                                Process process = processes[i];
                                process.Kill();
                            }

                            // If any Kill throws, _result stays false, yet the flag below is still
                            // set, so that refusal is also reused.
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
