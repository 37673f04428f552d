using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    public delegate void AsyncAction();

    /// <summary>
    /// Runs work on the thread that owns a control.
    /// </summary>
    public static class Dispatcher
    {
        /// <summary>
        /// Runs the action on the control's UI thread and returns once it has run. On that thread
        /// itself, or while the control has no window yet, the action runs directly.
        /// </summary>
        public static void Invoke(Control control, AsyncAction action)
        {
            if (control != null && control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
