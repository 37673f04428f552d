/*
 * Shows a reminder window for this action's task on the UI thread and blocks the calling thread
 * until that window signals a wait handle. Execute posts a delegate through Dispatcher.Invoke on
 * the main form. The delegate reuses or creates one OrganizerForm per Task from a static cache and
 * hands it the ManualResetEvent. The calling thread then waits on that event, and Execute returns
 * true once it is released.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class AlarmClockAction : ActionBase
    {
        #region Fields

        /// <summary>
        /// Keyed by Task reference, since Task does not override Equals. The cache is shared by
        /// every instance of this action, and entries are never removed here.
        /// </summary>
        private static Dictionary<Task, OrganizerForm> _taskBasedDialogCache = new Dictionary<Task,OrganizerForm>();

        #endregion

        #region Public methods

        public AlarmClockAction()
        {
            Init();
        }

        #endregion

        #region ActionBase overrides

        public override void Init()
        {
            _actionPreStartRequest = SimpleActionPreStartRequest.Instance;
        }
        public override bool Execute()
        {            
            // Starts unsignalled, so only the form can release the WaitOne below, through the
            // WaitingEvent it is given.
            ManualResetEvent ev = new ManualResetEvent(false);

            Dispatcher.Invoke(MainForm.GetInstance(),
                      new AsyncAction(delegate
                      {
                          OrganizerForm organizerForm = null;
                          // A cached form that has been closed and disposed is replaced by a new
                          // one under the same key.
                          if (!_taskBasedDialogCache.TryGetValue(this.Task, out organizerForm) ||
                            organizerForm.IsDisposed)
                          {
                              organizerForm = new OrganizerForm();
                              _taskBasedDialogCache[this.Task] = organizerForm;
                          }                          
                          organizerForm.Task = this.Task;
                          organizerForm.WaitingEvent = ev;
                          organizerForm.Owner = MainForm.GetInstance();
                          organizerForm.Show();
                          organizerForm.HandleFormLoad();
                          WinAPI.SetForegroundWindow(organizerForm.Handle);
                      }));

            // Waits with no timeout, so Execute does not return until the form sets the event.
            ev.WaitOne();

            return true;
        }

        #endregion
    }
}
