/*
 * Runs queued tasks one after another on a single background thread. AddTask enqueues a task that
 * has actions and calls Perform under the queue lock; Perform starts a worker only when none is
 * running, and that worker dequeues until the queue is empty. For each task it raises STARTED,
 * runs each action whose pre-start request agrees, then in a finally block deactivates or
 * reschedules the task, bumps the daily statistic, reopens Skype if flagged, and raises FINISHED.
 * Event handlers run on the worker thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace AdvancedSchedulePro
{
    public class Performer
    {
        /// <summary>
        /// Shared by AddTask and the worker; every access happens under a lock on the queue itself.
        /// </summary>
        private Queue<Task> _queue = new Queue<Task>();
        /// <summary>
        /// True while a worker thread exists; set and cleared only inside the queue lock.
        /// </summary>
        private bool _isPerforming = false;

        public MainForm MainForm { get; set; }

        public event EventHandler<TasksExecutionEventArgs> TasksExecutionStateChanged;

        public void AddTask(Task task)
        {
            // All five shared pre-start requests are reset, even when the task below has no
            // actions and is not queued.
            IEActionPreStartRequest.Instance.Reset();
            FFActionPreStartRequest.Instance.Reset();
            GHActionPreStartRequest.Instance.Reset();
            SimpleActionPreStartRequest.Instance.Reset();
            SkypeActionPreStartRequest.Instance.Reset();

            // A null or empty action list is dropped here without raising any event.
            if (task.Actions != null && task.Actions.Count > 0)
            {
                // The worker thread dequeues under the same lock, and clears _isPerforming under it
                // once the queue is empty, so a task added meanwhile never starts a second worker.
                lock (_queue)
                {
                    _queue.Enqueue(task);
                    Perform();
                }
            }
        }

        private void Perform()
        {
            if (!_isPerforming)
            {
                _isPerforming = true;

                ThreadStart threadStart = new ThreadStart(() =>
                {
                    bool isMoveNext = true;

                    // Dequeue next task
                    while (true)
                    {
                        // Reset once per task, not per action.
                        bool movedNext = false;

                        Task task;
                        lock (_queue)
                        {
                            if (_queue.Count == 0)
                            {
                                _isPerforming = false;
                                break;
                            }
                            task = _queue.Dequeue();
                        }

                        EventHandler<TasksExecutionEventArgs> handler = TasksExecutionStateChanged;

                        // Notify that tasks execution is started
                        if (handler != null)
                        {
                            handler(this, new TasksExecutionEventArgs(task, TaskState.STARTED));
                        }

                        try
                        {
                            // Execute all actions in current task
                            foreach (ActionBase action in task.Actions)
                            {
                                // For IE actions the request keeps its first answer, so later IE
                                // actions reuse it without another dialog.
                                bool actionReady = action.RequestActionReady();
                                if (actionReady)
                                {
                                    // LastExecutionDate is set before Execute runs, and Execute's
                                    // return value is not checked, so an action that returns false
                                    // still counts as run.
                                    action.Task.LastExecutionDate = DateTime.Now;
                                    action.Execute();
                                }
                                else
                                {
                                    // Since movedNext is not reset per action, once one action of
                                    // the task is refused it stays true for the rest of that task.
                                    movedNext = true;
                                }

                                isMoveNext = isMoveNext && movedNext;
                            }
                        }
                        finally
                        {
                            // Deactivate single task
                            bool isCycleExecution = CommonUtils.IsCycleExecution(task);
                            // Inside finally, so this bookkeeping runs even if an action throws.
                            if (!isCycleExecution)
                            {
                                task.IsActive = false;
                            }
                            else // Update activation date for cycle executing tasks
                            {
                                // Cycle tasks stay active; their activation date moves to now.
                                task.ActivationDate = DateTime.Now;
                            }
                            // Cleared only now, so a timer tick in between cannot find the task due again.
                            task.IsExecuting = false;

                            // Maintain statistics
                            StatisticUtils.IncrementCurrentDayTasksStatistic();

                            // Open skype if closed
                            if (SkypeActionPreStartRequest.Instance.SkypeClosedFlag)
                            {
                                // Reopens Skype whenever the shared Skype request's
                                // SkypeClosedFlag is set after a task.
                                CommonUtils.OpenSkype();
                            }

                            // Notify that the task is finished
                            if (handler != null)
                            {
                                handler(this, new TasksExecutionEventArgs(task, TaskState.FINISHED));
                            }
                        }
                    }
                });

                Thread thread = new Thread(threadStart);
                // A background thread does not keep the process alive, so a task still running can
                // be cut off when the application exits.
                thread.IsBackground = true;
                thread.Priority = ThreadPriority.Normal;
                thread.Start();
            }
        }
    }
}
