using System;
using System.Collections.Generic;
using System.Linq;

namespace AdvancedSchedulePro.Tests
{
    /// <summary>
    /// Builds tasks the way the wizard's Finish fills them.
    /// </summary>
    public static class Tasks
    {
        /// <summary>
        /// Defaults: 10 minutes after or between runs, a 30-second warning, one wipe pass, active,
        /// Awaiting, activated now.
        /// </summary>
        public static Task New(string name, ScheduleMode scheduleMode, PeriodMode periodMode, params ActionBase[] actions)
        {
            Task task = new Task
            {
                Name = name,
                Actions = actions.ToList(),
                ScheduleMode = scheduleMode,
                PeriodMode = periodMode,
                WeekDays = new List<DayOfWeek>(),
                MValueAfter = 10,
                MValueInterval = 10,
                WarningSecondsAmount = 30,
                IsActive = true,
                ActivationDate = DateTime.Now,
                TaskExecutionStep = TaskExecutionStep.Awaiting,
                OrganizerInfo = new OrganizerInfo { RemindAboutText = "Notification text", SoundRepeatAmount = 1 },
                WipeInfo = new WipeInfo { WipeEntries = new List<WipeEntry>(), WipeDrives = new List<string>(), PassesNumber = 1 }
            };
            // Each action points back at its task.
            task.Actions.ForEach(a => a.Task = task);
            return task;
        }

        /// <summary>
        /// A one-shot task that is due now.
        /// </summary>
        public static Task DueNow(string name, params ActionBase[] actions)
        {
            Task task = New(name, ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, actions);
            // Zero minutes after activation makes the task due at once.
            task.MValueAfter = 0;
            return task;
        }
    }
}
