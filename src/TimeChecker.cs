/*
 * Decides on each call whether a Task is due to run. IsTimeForExecution works out the next run
 * time from the task's ScheduleMode and PeriodMode, and returns true while the current second lies
 * in the minute starting at that time. It also hands back that time and whether a warning should
 * show. The two helpers find week-day run times for exact-time and interval schedules.
 * MIN_SECONDS_BETWEEN marks a task run within the last 90 seconds as already executed, and the
 * after-delay and exact-time branches check it.
 */
using System;
using System.Collections.Generic;

namespace AdvancedSchedulePro
{
    public class TimeChecker
    {
        private const int MIN_SECONDS_BETWEEN = 90;

        public static bool IsTimeForExecution(Task task, out bool processTaskExecutionWarningFlag, out DateTime? nextExecutionDate)
        {
            bool result = false;
            processTaskExecutionWarningFlag = false;
            nextExecutionDate = null;
            // A task already running is never due and gets no next date or warning.
            if (task.IsExecuting)
            {
                return result;
            }
            // True when a run was recorded at most 90 s ago: 60 s ago gives true, 120 s gives
            // false, and a null LastExecutionDate gives false.
            bool isAlreadyExecuted = task.LastExecutionDate != null && DateTime.Now.Subtract(task.LastExecutionDate.Value).TotalSeconds <= MIN_SECONDS_BETWEEN;
            if (task.IsActive)
            {
                if (task.ScheduleMode == ScheduleMode.AFTER_TIME_EXPIRES)
                {
                    if (isAlreadyExecuted)
                    {
                        return result;
                    }
                    // Counted from ActivationDate, not from now: activation at 10:00 with 1 h 30
                    // min gives 11:30.
                    nextExecutionDate = task.ActivationDate.AddHours(task.HValueAfter).AddMinutes(task.MValueAfter);
                }
                else if (task.ScheduleMode == ScheduleMode.AT_SPECIFIED_TIME)
                {
                    switch (task.PeriodMode)
                    {
                        case PeriodMode.ONCE:
                            {
                                if (isAlreadyExecuted)
                                {
                                    return result;
                                }
                                DateTime now = DateTime.Now;
                                // Seconds are dropped from now so the set minute still counts as
                                // today while it lasts. For 09:15, at 09:15:40 the target stays
                                // today; at 09:16:00 it moves to tomorrow.
                                DateTime nowRounded = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
                                nextExecutionDate = new DateTime(now.Year, now.Month, now.Day, task.HValueExact, task.MValueExact, 0);
                                if (nextExecutionDate < nowRounded)
                                {
                                    nextExecutionDate = nextExecutionDate.Value.AddDays(1);
                                }
                                break;
                            }
                        case PeriodMode.EVERY_DAY:
                            {
                                DateTime now = DateTime.Now;
                                DateTime nowRounded = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
                                nextExecutionDate = new DateTime(now.Year, now.Month, now.Day, task.HValueExact, task.MValueExact, 0);
                                if (nextExecutionDate < nowRounded)
                                {
                                    nextExecutionDate = nextExecutionDate.Value.AddDays(1);
                                }
                                // A run within the last 90 s pushes the target on one day when it
                                // is at most 90 s ahead. For example, at 09:15:30 right after a
                                // 09:15 run, today's 09:15 becomes tomorrow's.
                                while (isAlreadyExecuted && nextExecutionDate.Value.Subtract(nowRounded).TotalSeconds <= MIN_SECONDS_BETWEEN)
                                {
                                    nextExecutionDate = nextExecutionDate.Value.AddDays(1);
                                }
                                break;
                            }
                        case PeriodMode.AT_SPECIFIED_WEEK_DAYS:
                            {
                                DateTime? execDate = EvaluateNextWeekDateExact(task.WeekDays, task.HValueExact,
                                    task.MValueExact, isAlreadyExecuted);
                                if (execDate != null)
                                {
                                    nextExecutionDate = execDate.Value;
                                }
                                break;
                            }
                    }
                }
                else if (task.ScheduleMode == ScheduleMode.AT_INTERVAL)
                {
                    // Interval schedules use ActivationDate plus this span. Other period modes
                    // leave nextExecutionDate null, so the task is never due.
                    TimeSpan ts = new TimeSpan(task.HValueInterval, task.MValueInterval, 0);
                    switch (task.PeriodMode)
                    {
                        case PeriodMode.EVERY_DAY:
                            nextExecutionDate = task.ActivationDate.Add(ts);
                            break;
                        case PeriodMode.AT_SPECIFIED_WEEK_DAYS:
                            nextExecutionDate = EvaluateNextWeekDateInterval(task, ts);
                            break;
                    }
                }
                if (nextExecutionDate != null)
                {
                    // The task is due from the next time up to one minute after it, compared at
                    // whole seconds with milliseconds dropped. For 11:30:00 it is due from
                    // 11:30:00 through 11:30:59.
                    DateTime nextTimeAtMargin = nextExecutionDate.Value.AddMinutes(1);
                    DateTime currentTime = DateTime.Now;                    
                    nextExecutionDate = new DateTime(nextExecutionDate.Value.Year, nextExecutionDate.Value.Month,
                        nextExecutionDate.Value.Day, nextExecutionDate.Value.Hour, nextExecutionDate.Value.Minute,
                        nextExecutionDate.Value.Second);
                    nextTimeAtMargin = new DateTime(nextTimeAtMargin.Year, nextTimeAtMargin.Month,
                        nextTimeAtMargin.Day, nextTimeAtMargin.Hour, nextTimeAtMargin.Minute, nextTimeAtMargin.Second);
                    currentTime = new DateTime(currentTime.Year, currentTime.Month,
                        currentTime.Day, currentTime.Hour, currentTime.Minute, currentTime.Second);
                    result = currentTime >= nextExecutionDate && currentTime < nextTimeAtMargin;
                    // The warning applies only to a task with exactly one action whose
                    // WarningMessageFlag is set.
                    bool isMessageWarning = task.Actions.Count == 1 && task.Actions[0].WarningMessageFlag;
                    if (isMessageWarning && task.WarningVisibilityFlag)
                    {
                        // Uses the unrounded now, and the difference turns negative once the time
                        // has passed, so the flag stays set afterwards. With WarningSecondsAmount
                        // 30 and a next time of 11:30:00, it is set from 11:29:30 on.
                        if (nextExecutionDate.Value.Subtract(DateTime.Now).TotalSeconds <= task.WarningSecondsAmount)
                        {
                            processTaskExecutionWarningFlag = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Starts at ActivationDate plus ts and returns that time if its day is a chosen week day.
        /// Otherwise it moves a day at a time to the first chosen day and returns that day's
        /// midnight. Example: Monday 10:00 plus 2 h with only Wednesday chosen gives Wednesday
        /// 00:00; with no days chosen it gives midnight eight days later.
        /// </summary>
        private static DateTime? EvaluateNextWeekDateInterval(Task task, TimeSpan ts)
        {
            DateTime result = task.ActivationDate.Add(ts);
            bool found = false;
            for (int i = 0; i <= 7; i++)
            {
                bool eval = false;
                foreach (DayOfWeek dw in task.WeekDays)
                {
                    if (result.DayOfWeek == dw)
                    {
                        eval = true;
                        break;
                    }
                }
                if (eval)
                {
                    if (i == 0)
                    {
                        found = true;
                        break;
                    }
                    continue;
                }
                result = result.AddDays(1);
            }
            return found ? result : new DateTime(result.Year, result.Month, result.Day, 0, 0, 0);
        }

        /// <summary>
        /// Looks from today up to seven days ahead for the first HValueExact:MValueExact that is
        /// not before the rounded now and falls on a chosen week day, and returns null when none
        /// exists. After a recent run, a candidate within 90 s is kept but the search goes on, so a
        /// later match replaces it. Example: on Friday at 08:00, for 09:00 with Monday chosen, it
        /// gives next Monday 09:00.
        /// </summary>
        private static DateTime? EvaluateNextWeekDateExact(List<DayOfWeek> weekDays, int hValueExact, int mValueExact, bool isAlreadyExecuted)
        {
            DateTime? result = null;
            DateTime now = DateTime.Now;
            DateTime nowRounded = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
            DateTime execDate = new DateTime(nowRounded.Year, nowRounded.Month, nowRounded.Day, hValueExact, mValueExact, 0);
            for (int i = 0; i <= 7; i++)
            {
                if (execDate >= nowRounded && weekDays.Contains(execDate.DayOfWeek))
                {
                    result = execDate;
                    if (!isAlreadyExecuted || result.Value.Subtract(nowRounded).TotalSeconds > MIN_SECONDS_BETWEEN)
                    {
                        break;
                    }
                }
                execDate = execDate.AddDays(1);
            }
            return result;
        }
    }
}
