/*
 * Clears the system clipboard as a scheduled action, using the shared simple pre-start request.
 * Clipboard calls need an STA thread, so the clear goes through Dispatcher.Invoke with the main
 * form instance instead of running directly on the worker thread.
 */
using System;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class ClipboardAction : ActionBase
    {
        public ClipboardAction()
        {
            Init();
        }

        public override void Init()
        {
            _actionPreStartRequest = SimpleActionPreStartRequest.Instance;
        }

        public override bool Execute()
        {
            bool result = false;
            try
            {
                Dispatcher.Invoke(MainForm.GetInstance(), new AsyncAction(() =>
                {
                    Clipboard.Clear();
                }));

                // Reached only if Invoke returns without throwing; any exception leaves the result
                // false.
                result = true;
            }
            catch
            {
            }

            return result;
        }
    }
}
