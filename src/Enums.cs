namespace AdvancedSchedulePro
{
    /// <summary>
    /// The main window's tabs, each shown by its own panel.
    /// </summary>
    public enum NavPanel
    {
        ScheduledTasks,
        ImportExport,
        Summary,
        About
    }

    /// <summary>
    /// What the performer reports about a task it runs.
    /// </summary>
    public enum TaskState
    {
        STARTED,
        FINISHED,
        ABORTED
    }

    /// <summary>
    /// The status a task shows in the list; Default is the status of a task that is not active.
    /// </summary>
    public enum TaskExecutionStep
    {
        Default,
        Awaiting,
        Working,
        Finished,
        Skipped,
        Aborting,
        Aborted
    }

    public enum ScheduleMode
    {
        AFTER_TIME_EXPIRES,
        AT_SPECIFIED_TIME,
        AT_INTERVAL
    }

    public enum PeriodMode
    {
        ONCE,
        EVERY_DAY,
        AT_SPECIFIED_WEEK_DAYS
    }

    public enum SoundMode
    {
        None,
        Standard,
        Custom
    }

    public enum FileSystemEntryType
    {
        FILE,
        FOLDER
    }

    public enum WIN_VERSION
    {
        WinXP_Or_Below,
        WinVista,
        Win7_Or_Above
    }

    public enum LicenseResult
    {
        NOT_REGISTERED,
        REGISTERED,
        EXPIRED
    }

    public enum ImportExportMode
    {
        Import,
        Export
    }
}
