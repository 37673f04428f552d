/*
 * Describes one scheduled task as serializable data: its actions, schedule and period modes,
 * weekdays, and hour and minute values for the After, Exact and Interval variants. It also holds
 * warning options, reminder and wipe settings, activation data and execution dates. Only the
 * executing flag is excluded from serialization.
 */
using System;
using System.Collections.Generic;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class Task
    {
        #region Fields

        /// <summary>
        /// Because this field is NonSerialized, a deserialized Task always reads IsExecuting as
        /// false. A backing field is used here because the attribute must be placed on a field.
        /// </summary>
        [NonSerialized]
        private bool _isExecuting;

        #endregion

        #region Public properties

        public string Name { get; set; }
        public List<ActionBase> Actions { get; set; }
        public ScheduleMode ScheduleMode { get; set; }
        public PeriodMode PeriodMode { get; set; }
        public List<DayOfWeek> WeekDays { get; set; }
        public int HValueAfter { get; set; }
        public int MValueAfter { get; set; }
        public int HValueExact { get; set; }
        public int MValueExact { get; set; }
        public int HValueInterval { get; set; }
        public int MValueInterval { get; set; }
        public int WarningSecondsAmount { get; set; }
        public bool WarningVisibilityFlag { get; set; }
        public bool BaloonNotificationFlag { get; set; }
        public bool IsWarningAlreadyHasBeenOpened { get; set; }
        public bool IsWarningAbortPending { get; set; }
        public bool IsActive { get; set; }
        public bool IsExecuting
        {
            get { return _isExecuting; }
            set { _isExecuting = value; }
        }
        public OrganizerInfo OrganizerInfo { get; set; }
        public WipeInfo WipeInfo { get; set; }
        public DateTime ActivationDate { get; set; }
        public TaskExecutionStep TaskExecutionStep { get; set; }

        /// <summary>
        /// Nullable, so null stands for no date being set.
        /// </summary>
        public DateTime? LastExecutionDate { get; set; }
        public DateTime? NextExecutionDate { get; set; }

        #endregion
    }
}
