using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace AdvancedSchedulePro.Tests
{
    /// <summary>
    /// The rules of TimeChecker, which decides from the clock when a task is due.
    /// </summary>
    public class ScheduleTests
    {
        private static DateTime? Next(Task task, out bool due, out bool warning)
        {
            DateTime? next;
            due = TimeChecker.IsTimeForExecution(task, out warning, out next);
            return next;
        }

        private static DateTime? Next(Task task)
        {
            bool due, warning;
            return Next(task, out due, out warning);
        }

        private static DateTime Minute(DateTime time)
        {
            // Drops seconds and milliseconds, the precision of a scheduled slot.
            return new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
        }

        /// <summary>
        /// Keeps a test away from the end of a minute, so "now" stays in one minute.
        /// </summary>
        private static DateTime StableNow()
        {
            // Past second 50 it sleeps to second 1 of the next minute; at 55 s, for example, it
            // sleeps 6 s.
            if (DateTime.Now.Second > 50)
            {
                Thread.Sleep((61 - DateTime.Now.Second) * 1000);
            }
            return DateTime.Now;
        }

        private static Task AtTime(PeriodMode periodMode, DateTime slot)
        {
            Task task = Tasks.New("at", ScheduleMode.AT_SPECIFIED_TIME, periodMode, new LockAction());
            // Only the hour and minute of the given time become the slot.
            task.HValueExact = slot.Hour;
            task.MValueExact = slot.Minute;
            return task;
        }

        [Fact]
        public void AtSpecifiedTimeOnceIsDueInItsMinuteAndOtherwiseTomorrow()
        {
            DateTime now = StableNow();
            bool due, warning;
            Task task = AtTime(PeriodMode.ONCE, now);
            Assert.Equal(Minute(now), Next(task, out due, out warning));
            Assert.True(due);

            // A one-off task that has already run has no next date.
            task.LastExecutionDate = now.AddSeconds(-30);
            Assert.Null(Next(task, out due, out warning));
            Assert.False(due);

            // A slot one minute gone and not yet run moves to the same minute tomorrow.
            task = AtTime(PeriodMode.ONCE, now.AddMinutes(-1));
            Assert.Equal(Minute(now.AddMinutes(-1)).AddDays(1), Next(task, out due, out warning));
            Assert.False(due);

            task.IsActive = false;
            Assert.Null(Next(task, out due, out warning));
        }

        [Fact]
        public void EveryDayMovesToTomorrowAfterTodaysRun()
        {
            DateTime now = StableNow();
            Task task = AtTime(PeriodMode.EVERY_DAY, now);
            Assert.Equal(Minute(now), Next(task));
            task.LastExecutionDate = now.AddSeconds(-5);
            Assert.Equal(Minute(now).AddDays(1), Next(task));
        }

        [Fact]
        public void WeekDaysPickTheNextChosenDay()
        {
            DateTime now = StableNow();
            Task task = AtTime(PeriodMode.AT_SPECIFIED_WEEK_DAYS, now);
            task.WeekDays = new List<DayOfWeek> { now.AddDays(2).DayOfWeek, now.AddDays(3).DayOfWeek };
            Assert.Equal(Minute(now).AddDays(2), Next(task));
            task.WeekDays.Add(now.DayOfWeek);
            Assert.Equal(Minute(now), Next(task));
            task.WeekDays.Clear();
            // With no week day chosen, the task never comes due.
            Assert.Null(Next(task));
        }

        [Fact]
        public void IntervalCountsFromActivationAndOnWeekDaysWaitsForAChosenDay()
        {
            // An interval of 2 h 15 min from 22:30 on Monday ends at 00:45 on Tuesday.
            DateTime activation = new DateTime(2026, 12, 14, 22, 30, 0);
            Task task = Tasks.New("interval", ScheduleMode.AT_INTERVAL, PeriodMode.EVERY_DAY, new ClipboardAction());
            task.ActivationDate = activation;
            task.HValueInterval = 2;
            task.MValueInterval = 15;
            Assert.Equal(activation.AddHours(2).AddMinutes(15), Next(task));

            // 00:45 on Tuesday, a day not chosen, waits for Thursday's midnight.
            task.PeriodMode = PeriodMode.AT_SPECIFIED_WEEK_DAYS;
            task.WeekDays = new List<DayOfWeek> { DayOfWeek.Thursday };
            Assert.Equal(new DateTime(2026, 12, 17), Next(task));
            task.WeekDays.Add(DayOfWeek.Tuesday);
            Assert.Equal(new DateTime(2026, 12, 15, 0, 45, 0), Next(task));

            task.PeriodMode = PeriodMode.ONCE;
            Assert.Null(Next(task));
        }

        [Fact]
        public void WarningShowsOnlyForALoneWarningActionWithinItsSeconds()
        {
            Task task = Tasks.New("after", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new ShutdownAction());
            task.MValueAfter = 1;
            task.ActivationDate = DateTime.Now.AddSeconds(-40);
            task.WarningVisibilityFlag = true;
            bool due, warning;
            Next(task, out due, out warning);
            // 20 s remain, which lies within the default warning window.
            Assert.True(warning);
            Assert.False(due);

            // A 10 s window ends after the 20 s that remain, so no warning yet.
            task.WarningSecondsAmount = 10;
            Next(task, out due, out warning);
            Assert.False(warning);

            task.WarningSecondsAmount = 30;
            // The 30 s window covers the 20 s, yet a second action turns the warning off.
            task.Actions.Add(new ClipboardAction());
            Next(task, out due, out warning);
            Assert.False(warning);
        }
    }
}
