/*
 * Carries the task and its state to TasksExecutionStateChanged handlers; Performer raises it with
 * STARTED before a task's actions and FINISHED after them.
 */
using System;

namespace AdvancedSchedulePro
{
    public class TasksExecutionEventArgs : EventArgs
    {
        public Task Task { get; set; }

        public TaskState TaskState { get; set; }

        public TasksExecutionEventArgs(Task task, TaskState taskState)
        {
            Task = task;
            TaskState = taskState;
        }
    }
}
