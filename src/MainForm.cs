/*
 * Runs the main window of a task scheduler. It holds the task list, checks each idle task once a
 * second against TimeChecker, hands due tasks to a Performer, and shows one shared power-action
 * warning dialog ahead of a due time. Performer state changes come back through an event and are
 * applied via Dispatcher. They end with the list saved to tasks.dat, which the constructor reloads
 * when a setting allows. Navigation swaps user-control panels kept in a dictionary, with back and
 * next stacks. The form starts hidden behind a tray icon, and other code reaches it through
 * GetInstance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AdvancedSchedulePro.Properties;
using System.Threading;
using System.Globalization;
using System.IO;

namespace AdvancedSchedulePro
{
    public partial class MainForm : Form
    {
        #region Fields

        /// <summary>
        /// Set by each constructor call, so it holds the most recently built form; GetInstance
        /// returns null before any form exists.
        /// </summary>
        static MainForm _instance = null;
        static object _summaryCreationLocker = new object();
        /// <summary>
        /// Replaced as a whole by the Tasks setter; Timer_Tick and RefreshMainSummaryInfo iterate
        /// whatever list is current.
        /// </summary>
        List<Task> _tasks = new List<Task>();
        Performer _performer = new Performer();
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread between other messages; the
        /// constructor sets it to 1000 ms.
        /// </summary>
        System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        NotifyIcon trayIcon = new NotifyIcon();
        /// <summary>
        /// The Summary entry is absent until CreateSummaryPanel adds it, so
        /// ShowPanel(NavPanel.Summary) would throw KeyNotFoundException before that;
        /// HandleNavigation creates it first.
        /// </summary>
        Dictionary<NavPanel, UserControl> _panels = new Dictionary<NavPanel, UserControl>();
        /// <summary>
        /// One warning form serves every task; whether it is currently Modal decides if another
        /// warning may open or update it.
        /// </summary>
        PowerActionWarningForm _powerActionWarningForm = new PowerActionWarningForm();
        /// <summary>
        /// Browser-style history: the back stack gets the panel being left on every button
        /// navigation, and the next stack is filled only by Back and cleared by any button
        /// navigation.
        /// </summary>
        Stack<NavPanel> _backStack = new Stack<NavPanel>();
        Stack<NavPanel> _nextStack = new Stack<NavPanel>();
        /// <summary>
        /// Cursor position inside pbMainArea at mouse down, subtracted while dragging so that point
        /// stays under the cursor.
        /// </summary>
        Point _clickedPoint;
        bool _isDragging = false;
        NavPanel _currentPanel;
        /// <summary>
        /// The four navigation buttons; HandleNavigation disables the one for the shown panel and
        /// enables the rest.
        /// </summary>
        PNGButton[] _pbArr;
        /// <summary>
        /// Becomes true on the first call to HandlePostShowEvent, so its background work is queued
        /// once per form.
        /// </summary>
        bool _postShowEventFlag;
        /// <summary>
        /// Stays null until the Summary panel is first opened; summary refreshes skip it while
        /// null.
        /// </summary>
        SummaryPanel _summaryPanel;

        #endregion

        #region EntryPoint

        public MainForm()
        {
            // Must come first: the button and menu fields used below are created here.
            InitializeComponent();
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException);

            _pbArr = new PNGButton[] { btnScheduledTasks, btnImportExport, btnSummary, btnAbout };


            // expose singlon instance as static member, to simplify inter form framework.
            _instance = this;
            this.FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
            _powerActionWarningForm.TaskAbortRequested += new EventHandler(TaskAbortRequested);
            _performer.MainForm = this;
            // The handler marshals each state change onto the form through Dispatcher before
            // touching tasks or controls.
            _performer.TasksExecutionStateChanged += new EventHandler<TasksExecutionEventArgs>(TasksExecutionStateChanged);
            trayIcon.Icon = Resources.icon;
            trayIcon.ContextMenuStrip = sysTrayContextMenu;
            trayIcon.Visible = true;
            // Only a left click restores the window; the right-click menu comes from the
            // ContextMenuStrip assigned above.
            trayIcon.MouseClick += new MouseEventHandler(TrayIcon_MouseClick);


            // Has to run before ShowPanel below, which indexes _panels, and before Timer_Tick,
            // which casts the ScheduledTasks entry.
            InitPanels();
            _timer.Tick += new EventHandler(Timer_Tick);
            _timer.Interval = 1000;
            _timer.Enabled = true;
            // ShowPanel alone leaves _currentPanel at its default value and the buttons as the
            // designer set them, where only btnScheduledTasks starts disabled.
            ShowPanel(NavPanel.ScheduledTasks);



            // true is passed as the value to use with the key; when the setting is on, saved tasks
            // are loaded before the first tick can run, because ticks arrive through the message
            // loop.
            bool openRecentTasksOnStartup = AppDataUserSettingsUtils.ReadValue<Boolean>("OpenRecentTasksOnStartup", true);
            if (openRecentTasksOnStartup)
            {
                LoadTasksFromAppData();
            }

            // Startup registration is reapplied from the setting on every launch;
            // btnSettings_Click does the same after the settings dialog closes.
            bool runOnStartup = AppDataUserSettingsUtils.ReadValue<Boolean>("RunOnStartup", true);
            if (runOnStartup)
            {
                CommonUtils.AddApplicationToStartup();
            }
            else
            {
                CommonUtils.RemoveApplicationFromStartup();
            }


            LicenseResult licenseResult;
            bool licenseForce;
            DateTime trialActivationDate;
            LUtils.GetTrialLicensingInfo(out licenseResult, out licenseForce, out trialActivationDate);
        }

        #endregion

        #region Internal proccesses



        /// <summary>
        /// Logs any exception no handler caught in the app domain; logging here does not keep the
        /// process from ending.
        /// </summary>
        void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string errorMsg = e.ExceptionObject.ToString();
            CommonUtils.LogError(errorMsg);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            string ipInfoReadErrorMsg;
            LicenseResult commonLicenseResult = LUtils.CheckForLicense(out ipInfoReadErrorMsg);

            // The designer sets Opacity to 0, so at a plain start this is false and the form loads
            // hidden with only the tray icon; ExecuteBringToFrontCommand sets Opacity to 1 before
            // showing, which keeps the form visible here.
            bool showingFlag = (this.Opacity == 1);
            this.Visible = showingFlag;

            if (this.Visible)
            {
                ExecuteBringToFrontCommand();
                HandlePostShowEvent();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Runs on every close path, so the Exit menu and a non-minimizing close both persist
            // the task list.
            SaveTasksToAppData();
            base.OnClosed(e);
        }

        /// <summary>
        /// Ignores visibility changes once the form is disposed, since tray clicks or queued
        /// callbacks can still ask to show or hide it after closing.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.SetVisibleCore(value);
        }

        event EventHandler _TasksChanged;
        /// <summary>
        /// Raised only when the Tasks setter assigns a new list; adding to or removing from the
        /// current list raises nothing.
        /// </summary>
        public event EventHandler TasksChanged
        {
            add { _TasksChanged += value; }
            remove { _TasksChanged -= value; }
        }

        void OnTasksChanged()
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            EventHandler handler = _TasksChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);

        }

        /// <summary>
        /// Initializes forms that are in one to one ratio with panels
        /// which will be replaced for showing all available main panels
        /// (tabs)
        /// </summary>
        void InitPanels()
        {
            // Summary is left out here; CreateSummaryPanel adds it with its own location and size
            // on the first visit.
            _panels[NavPanel.ScheduledTasks] = new ScheduledTasksPanel();
            _panels[NavPanel.ImportExport] = new ImportExportPanel();
            _panels[NavPanel.About] = new AboutPanel();

            foreach (UserControl panel in _panels.Values)
            {
                // With scaling off, the pixel location and size below stay as written whatever the
                // font.
                panel.AutoScaleMode = AutoScaleMode.None;
                panel.Visible = false;
                panel.Parent = this;
                // x = 173 places the panels just right of the navigation buttons, which span x 6
                // to 167.
                panel.Location = new Point(173, 92);
                panel.Size = new Size(462, 480);
            }


            // NavigationButton_Click casts Tag back to NavPanel, so every button wired to it needs
            // one of these.
            btnScheduledTasks.Tag = NavPanel.ScheduledTasks;
            btnImportExport.Tag = NavPanel.ImportExport;
            btnSummary.Tag = NavPanel.Summary;
            btnAbout.Tag = NavPanel.About;

            _panels[NavPanel.ScheduledTasks].Select();

        }


        /// <summary>
        /// Maps a panel to its button; any value without a case falls back to btnScheduledTasks.
        /// </summary>
        PNGButton GetNavigationButtonByPanel(NavPanel navPanel)
        {
            PNGButton button = this.btnScheduledTasks;
            switch (navPanel)
            {
                case NavPanel.ScheduledTasks:
                    button = this.btnScheduledTasks;
                    break;
                case NavPanel.ImportExport:
                    button = this.btnImportExport;
                    break;
                case NavPanel.Summary:
                    button = this.btnSummary;
                    break;
                case NavPanel.About:
                    button = this.btnAbout;
                    break;
            }
            return button;
        }

        /// <summary>
        /// Shows a panel and updates button states without touching history; callers manage the
        /// back and next stacks themselves.
        /// </summary>
        public void HandleNavigation(NavPanel navPanel, PNGButton button)
        {
            // A null button falls back to btnScheduledTasks, which is then the one disabled.
            button = button == null ? this.btnScheduledTasks : button;

            // The Summary panel is built on first use, and summary.html is regenerated on every
            // visit before the panel is shown.
            if (navPanel == NavPanel.Summary)
            {
                if (_summaryPanel == null)
                {
                    CreateSummaryPanel();
                }

                RefreshMainSummaryInfo();
            }

            ShowPanel(navPanel);
            _currentPanel = navPanel;
            button.IsEnabled = false;

            // For example, going to About disables btnAbout and enables the other three buttons.
            foreach (PNGButton b in _pbArr)
            {
                if (b != button)
                {
                    b.IsEnabled = true;
                }
            }

        }
        public void ShowPanel(NavPanel navPanel)
        {
            // Every registered panel is hidden first, so exactly one panel is left visible.
            foreach (UserControl panel in _panels.Values)
                panel.Hide();

            _panels[navPanel].Show();
            // pbMainArea fills the form and panels were added after it, putting them lower in
            // z-order; BringToFront draws the chosen panel above the background.
            _panels[navPanel].BringToFront();

            // An exact type comparison, so only a ScheduledTasksPanel itself gets its values
            // refreshed each time it is shown.
            if (_panels[navPanel].GetType() == typeof(ScheduledTasksPanel))
            {
                ((ScheduledTasksPanel)_panels[navPanel]).RefreshUserInterfaceValues();
            }
        }

        /// <summary>
        /// Text for the tray balloon; any state other than the three listed gives an empty string.
        /// </summary>
        string TaskStateToString(TaskState taskState)
        {
            string text = string.Empty;
            if (taskState == TaskState.STARTED)
            {
                text = "Task execution started";
            }
            else if (taskState == TaskState.FINISHED)
            {
                text = "Task execution finished";
            }
            else if (taskState == TaskState.ABORTED)
            {
                text = "Task execution aborted";
            }

            return text;
        }


        /// <summary>
        /// Called from Timer_Tick each second while TimeChecker asks for a warning; a null date
        /// does nothing.
        /// </summary>
        void ShowPowerActionExecutionWarning(Task task, DateTime? nextExecutionDate)
        {
            DateTime dtNow = DateTime.Now;
            // Dropping milliseconds makes the difference whole seconds: next run at 12:00:30 and
            // now 12:00:05.750 give a 25-second countdown.
            DateTime sanitizedNow = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, dtNow.Hour, dtNow.Minute, dtNow.Second, 0);

            if (nextExecutionDate.HasValue)
            {
                // The cast truncates toward zero, and the value goes negative once the date has
                // passed.
                int powerManageCmdTimeoutSec = (int)(nextExecutionDate.Value.Subtract(sanitizedNow)).TotalSeconds;
                // Queues the dialog only once per occurrence; HidePowerActionExecutionWarning
                // clears the flag when the task becomes due.
                if (!task.IsWarningAlreadyHasBeenOpened)
                {

                    // QueueUserWorkItem returns at once, so this tick finishes and the modal
                    // dialog is opened from the callback through Dispatcher with this form.
                    WaitCallback callback = new WaitCallback((w) =>
                    {
                        Dispatcher.Invoke(this, () =>
                        {
                            // The form is shared: while it is open as a dialog, this warning
                            // waits for a later tick instead of showing it a second time.
                            if (_powerActionWarningForm.Modal)
                            {
                                return;
                            }
                            task.IsWarningAlreadyHasBeenOpened = true;
                            _powerActionWarningForm.Task = task;
                            _powerActionWarningForm.ShowDialog(this);
                        });
                    });

                    ThreadPool.QueueUserWorkItem(callback);
                }
                // Runs on every tick while the warning applies, even after the dialog is open, so
                // its countdown follows the schedule; an open dialog follows only its own task.
                if (!_powerActionWarningForm.Modal || _powerActionWarningForm.Task == task)
                {
                    _powerActionWarningForm.UpdateSecondsAmount(powerManageCmdTimeoutSec);
                }


            }
        }


        /// <summary>
        /// The opened flag is cleared here so that the next occurrence can open the warning again.
        /// Setting the result ends the modal dialog and enables its owner again.
        /// </summary>
        void HidePowerActionExecutionWarning(Task task)
        {
            // Timer_Tick calls this for every task that becomes due, whichever task the shared
            // dialog is showing.
            _powerActionWarningForm.DialogResult = DialogResult.OK;
            task.IsWarningAlreadyHasBeenOpened = false;
        }

        #endregion

        #region Startup loads

        /// <summary>
        /// Reads tasks.dat, fixes up states for tasks whose time passed while the app was not
        /// running, then installs the list; any failure is logged and the current list is kept.
        /// </summary>
        void LoadTasksFromAppData()
        {

            try
            {
                string appDataFolder = CommonUtils.GetAppDataDir();
                string destinationFile = Path.Combine(appDataFolder, "tasks.dat");
                if (File.Exists(destinationFile))
                {
                    byte[] storedData = File.ReadAllBytes(destinationFile);

                    StoreObject storeObject = (StoreObject)SerializationUtils.Deserialize(storedData);


                    foreach (Task t in storeObject.Tasks)
                    {
                        // Expired means no next date, or a next date more than 60 seconds ago:
                        // next 10:00:00 is still live at 10:00:45 but expired at 10:01:01.
                        bool expired = t.NextExecutionDate == null;

                        if (!expired)
                        {
                            DateTime currentDT = DateTime.Now;
                            if (currentDT > t.NextExecutionDate.Value.AddSeconds(60))
                            {
                                expired = true;
                            }
                        }


                        if (expired)
                        {
                            // One-shot tasks are switched off and an unrun Awaiting step becomes
                            // Skipped; recurring tasks stay active, and an interval schedule
                            // restarts counting from now.
                            bool isCycleExecution = CommonUtils.IsCycleExecution(t);
                            if (!isCycleExecution)
                            {
                                t.IsActive = false;
                                if (t.TaskExecutionStep == TaskExecutionStep.Awaiting)
                                {
                                    t.TaskExecutionStep = TaskExecutionStep.Skipped;
                                }
                            }
                            else
                            {
                                if (t.ScheduleMode == ScheduleMode.AT_INTERVAL)
                                {
                                    t.ActivationDate = DateTime.Now;
                                }

                                if (t.TaskExecutionStep == TaskExecutionStep.Aborting)
                                {
                                    t.TaskExecutionStep = TaskExecutionStep.Awaiting;
                                }
                            }


                            // After the branch above, only a one-shot task can still be Aborting,
                            // and it keeps its abort and warning flags.
                            if (t.TaskExecutionStep != TaskExecutionStep.Aborting)
                            {
                                t.IsWarningAbortPending = false;
                                t.IsWarningAlreadyHasBeenOpened = false;
                            }
                        }

                        // Checked for every task, expired or not: a task saved mid-run is shown as
                        // Aborted, since nothing here resumes it.
                        if (t.TaskExecutionStep == TaskExecutionStep.Working)
                        {
                            t.TaskExecutionStep = TaskExecutionStep.Aborted;
                        }
                    }


                    // Goes through the setter so TasksChanged subscribers see the loaded list.
                    this.Tasks = storeObject.Tasks;


                }
            }
            catch (Exception ex)
            {
                CommonUtils.LogError(ex.ToString());
            }

        }

        #endregion

        #region Public procedures

        /// <summary>
        /// Overwrites tasks.dat with the whole list; called on close and after every execution
        /// state change. Errors are logged and not rethrown, so a failed save never stops a close.
        /// </summary>
        public void SaveTasksToAppData()
        {
            try
            {
                string appDataFolder = CommonUtils.GetAppDataDir();

                string destinationFile = Path.Combine(appDataFolder, "tasks.dat");

                StoreObject storeObject = new StoreObject();
                storeObject.Tasks = this.Tasks;

                // The stored shape, a StoreObject holding Tasks, must match what
                // LoadTasksFromAppData casts back.
                byte[] bytes = SerializationUtils.Serialize(storeObject);
                File.WriteAllBytes(destinationFile, bytes);
            }
            catch (Exception ex)
            {
                CommonUtils.LogError(ex.ToString());
            }

        }

        public void ExecuteBringToFrontCommand()
        {
            if (this.IsDisposed)
            {
                return;
            }


            // Opacity is raised before Visible so that OnLoad, which runs on the first show, sees
            // 1 and keeps the form visible.
            Dispatcher.Invoke(this, () =>
            {
                this.Opacity = 1;
                this.Visible = true;

                GUIUtils.ForceForegroundWindow(this.Handle);

                this.BringToFront();
                this.Activate();

                // Also calls the one-time post-show work, so the version check starts on whichever
                // path shows the form first.
                HandlePostShowEvent();
            });
        }



        /// <summary>
        /// Counts tasks, pulls period statistics and the recorded most recent task, fills the
        /// placeholders of the summary_template resource, writes summary.html to the app data
        /// folder, then asks the summary panel, if built, to refresh. File errors are not caught
        /// here and reach the caller.
        /// </summary>
        public void RefreshMainSummaryInfo()
        {
            int activeCount = 0;
            int inactiveCount = 0;
            foreach (Task task in _tasks)
            {
                if (task.IsActive)
                {
                    activeCount++;
                }
                else
                {
                    inactiveCount++;
                }
            }

            int todayPerformed = 0;
            int yesterdayPerformed = 0;
            int weekPerformed = 0;
            int monthPerformed = 0;


            StatisticUtils.GetStatisticPerMonth(out todayPerformed, out yesterdayPerformed, out weekPerformed, out monthPerformed);


            string recentExecutionTaskName = AppDataUserSettingsUtils.ReadValue("RecentTaskName", string.Empty);
            // An empty or missing name becomes n/a; DateTime.MinValue likewise means no date was
            // recorded.
            recentExecutionTaskName = (!string.IsNullOrEmpty(recentExecutionTaskName)) ? recentExecutionTaskName : "n/a";
            DateTime recentExecutionDate = AppDataUserSettingsUtils.ReadValue("RecentTaskDate", DateTime.MinValue);
            // Formatted with the en-US culture, so month abbreviations do not follow the user's
            // locale.
            string recentExecutionDateStr = (recentExecutionDate > DateTime.MinValue) ? recentExecutionDate.ToString("MMM dd, yyyy HH:mm:ss", new CultureInfo("en-US")) : "n/a";
            // Names of 30 or more characters become the first 25 plus "...", for example 32
            // characters shown as 28; a 29-character name stays whole.
            if (recentExecutionTaskName.Length >= 30)
            {
                recentExecutionTaskName = recentExecutionTaskName.Substring(0, 25) + "...";
            }

            string template =   global::AdvancedSchedulePro.Properties.Resources.summary_template;

            // Replace leaves the text unchanged when a placeholder is not in the template.
            template = template.Replace("{total}", (activeCount + inactiveCount).ToString());
            template = template.Replace("{active}", activeCount.ToString());
            template = template.Replace("{inactive}", inactiveCount.ToString());
            template = template.Replace("{recent_execution_task_name}", recentExecutionTaskName);
            template = template.Replace("{recent_execution_date}", recentExecutionDateStr);
            // The abort flag is written by TasksExecutionStateChanged, TaskAbortRequested and the
            // skipped-run path in Timer_Tick.
            template = template.Replace("{recent_fail_flag}", AppDataUserSettingsUtils.ReadValue("RecentTaskAbortFlag", false) ? "(aborted)" : string.Empty);
            template = template.Replace("{today_performed}", todayPerformed.ToString());
            template = template.Replace("{yesterday_performed}", yesterdayPerformed.ToString());
            template = template.Replace("{week_performed}", weekPerformed.ToString());
            template = template.Replace("{month_performed}", monthPerformed.ToString());

            string appDataFolder = CommonUtils.GetAppDataDir();
            string destinationFile = Path.Combine(appDataFolder, "summary.html");
            File.WriteAllText(destinationFile, template);


            if (_summaryPanel != null)
            {
                _summaryPanel.RefreshMainSummaryInfo();
            }
        }

        /// <summary>
        /// Formats the name and countdown of the nearest upcoming task; with a null task the date
        /// is ignored and both fields read n/a.
        /// </summary>
        public void RefreshRealTimeSummaryInfo(Task nextComingTask, DateTime executionDate)
        {
            string textNextTask = "n/a"; //all tasks are executed
            string textNextTaskExecution = "n/a";

            if (nextComingTask != null)
            {
                DateTime dt = DateTime.Now;
                // Drops milliseconds, as in the warning countdown, so the remaining time is whole
                // seconds.
                DateTime now = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
                TimeSpan remainingTs = executionDate.Subtract(now);

                textNextTask = nextComingTask.Name;
                if (textNextTask.Length >= 30)
                {
                    textNextTask = textNextTask.Substring(0, 25) + "...";
                }

                // Hours come from TotalHours, so long waits are not wrapped at a day: 1 day 3 h 5
                // min 9 s shows as 27:05:09.
                textNextTaskExecution =  string.Format("{0:d2}:{1:d2}:{2:d2}", (int)remainingTs.TotalHours, remainingTs.Minutes, remainingTs.Seconds);
            } 


            if (_summaryPanel != null)
            {
                _summaryPanel.RefreshRealTimeSummaryInfo(textNextTask, textNextTaskExecution);
            }
        }



        /// <summary>
        /// The getter returns the live list, so callers can change it directly without raising
        /// TasksChanged.
        /// </summary>
        public List<Task> Tasks
        {
            get
            {
                return _tasks;
            }
            set
            {
                _tasks = value;
                OnTasksChanged();
            }
        }



        /// <summary>
        /// Registering the panel in _panels lets ShowPanel hide and show it like the others; it
        /// skips the AutoScaleMode and sizing loop in InitPanels.
        /// </summary>
        void CreateSummaryPanel()
        {
            _summaryPanel = new SummaryPanel();
            _summaryPanel.Visible = false;
            _summaryPanel.Parent = this;
            _summaryPanel.Location = new Point(168, 92);
            _summaryPanel.Size = new Size(467, 336);

            _panels[NavPanel.Summary] = _summaryPanel;


        }

        public void HandlePowerFormVisibilityChanged(bool state)
        {
        }

        public void HandleApplicationLicensed()
        {
            ((AboutPanel)_panels[NavPanel.About]).HandleApplicationLicensed();
        }


        /// <summary>
        /// The flag is set before queuing, so a second show never queues the work again.
        /// </summary>
        void HandlePostShowEvent()
        {
            if (!_postShowEventFlag)
            {
                _postShowEventFlag = true;


                WaitCallback waitCallback = new WaitCallback((w) =>
                {
                    Dispatcher.Invoke(this, () =>
                    {
                    });


                    // The setting is read and the AboutPanel version request is made on the
                    // thread-pool thread, off the UI thread.
                    bool checkVersionOnStartup = AppDataUserSettingsUtils.ReadValue<Boolean>("CheckForNewVersionOnStartup", true);
                    if (checkVersionOnStartup)
                    {
                        ((AboutPanel)_panels[NavPanel.About]).MakeExternalVersionCheckRequest();
                    }

                });

                ThreadPool.QueueUserWorkItem(waitCallback);
            }
        }


        #endregion

        #region Public members

        /// <summary>
        /// Returns the most recently constructed form, or null if none has been built yet.
        /// </summary>
        public static MainForm GetInstance()
        {
            return _instance;
        }
        #endregion

        #region Events handlers

        /// <summary>
        /// Each second: due idle tasks are either skipped because an abort was requested or handed
        /// to the Performer; tasks not due may show or update the warning. Then each task's next
        /// date is stored and the earliest future one drives the countdown.
        /// </summary>
        void Timer_Tick(object sender, EventArgs e)
        {
            // Shared across iterations: for an executing task TimeChecker is not called, so this
            // keeps the previous value, but the date stays null and the warning call does nothing.
            bool showWarning = false;

            DateTime recentDateTime = DateTime.MaxValue;
            Task recentFoundTask = null;

            foreach (Task t in _tasks)
            {
                DateTime? calculateExecutionDate = null;
                if (!t.IsExecuting && TimeChecker.IsTimeForExecution(t, out showWarning, out calculateExecutionDate))
                {
                    // The warning is closed before the run starts or is skipped, so the dialog
                    // never outlives the due time.
                    HidePowerActionExecutionWarning(t);

                    // An abort requested from the warning consumes this occurrence: nothing runs,
                    // the schedule restarts from now, and the run is recorded as the recent
                    // aborted task.
                    if (t.IsWarningAbortPending)
                    {
                        t.TaskExecutionStep = TaskExecutionStep.Awaiting;
                        t.ActivationDate = DateTime.Now;

                        AppDataUserSettingsUtils.WriteValue("RecentTaskName", t.Name);
                        AppDataUserSettingsUtils.WriteValue("RecentTaskDate", DateTime.Now);
                        AppDataUserSettingsUtils.WriteValue("RecentTaskAbortFlag", true);
                        RefreshMainSummaryInfo();

                    }
                    else
                    {
                        // Set before queuing so the following ticks pass over this task while it
                        // runs.
                        t.IsExecuting = true;
                        _performer.AddTask(t);
                    }

                    // Recorded for both the executed and the skipped case, and the abort request
                    // is cleared so later occurrences run normally.
                    t.LastExecutionDate = DateTime.Now;
                    t.IsWarningAbortPending = false;

                }
                else
                {
                    if (showWarning)
                    {
                        ShowPowerActionExecutionWarning(t, calculateExecutionDate);
                    }
                }


                // An executing task gets null here, because TimeChecker was not asked for it.
                t.NextExecutionDate = calculateExecutionDate;

                // Comparisons with a null date are false, so tasks without one drop out; of tasks
                // due in 5 and in 2 minutes, the 2-minute one is kept.
                if (calculateExecutionDate < recentDateTime && calculateExecutionDate > DateTime.Now)
                {
                    recentFoundTask = t;
                    recentDateTime = calculateExecutionDate.Value;
                }

            }

            ((ScheduledTasksPanel)_panels[NavPanel.ScheduledTasks]).RefreshTasksTimeStatus();
            // When no future task was found, recentFoundTask is null and the countdown shows n/a.
            this.RefreshRealTimeSummaryInfo(recentFoundTask, recentDateTime);
        }

        void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Hides the tray icon once the form closes.
            trayIcon.Visible = false;
        }

        void NavigationButton_Click(object sender, MouseEventArgs e)
        {
            // Records the panel being left and drops forward history, as a browser does on a new
            // link.
            _backStack.Push(_currentPanel);
            _nextStack.Clear();

            PNGButton senderBtn = (PNGButton)sender;
            NavPanel navPanel = (NavPanel)senderBtn.Tag;

            HandleNavigation(navPanel, senderBtn);
        }

        void TasksExecutionStateChanged(object sender, TasksExecutionEventArgs e)
        {
            Dispatcher.Invoke(this, () =>
            {

                // Finishing or aborting returns a recurring task to Awaiting for its next
                // occurrence; a one-shot task ends in Finished or Aborted.
                bool isCycleExecution = CommonUtils.IsCycleExecution(e.Task);

                switch (e.TaskState)
                {
                    case TaskState.STARTED:
                        e.Task.TaskExecutionStep = TaskExecutionStep.Working;
                        break;
                    case TaskState.FINISHED:
                        e.Task.TaskExecutionStep = isCycleExecution ? TaskExecutionStep.Awaiting : TaskExecutionStep.Finished;
                        break;
                    case TaskState.ABORTED:
                        e.Task.TaskExecutionStep = isCycleExecution ? TaskExecutionStep.Awaiting : TaskExecutionStep.Aborted;
                        break;
                }

                if (e.Task.BaloonNotificationFlag)
                {
                    string text = TaskStateToString(e.TaskState);
                    trayIcon.BalloonTipTitle = e.Task.Name;
                    trayIcon.BalloonTipText = text;
                    trayIcon.BalloonTipIcon = ToolTipIcon.Info;
                    trayIcon.ShowBalloonTip(1);
                }

                // Every state, STARTED included, records this task as the most recent one, and the
                // abort flag follows this state, so a FINISHED clears an earlier "(aborted)" mark.
                AppDataUserSettingsUtils.WriteValue("RecentTaskName", e.Task.Name);
                AppDataUserSettingsUtils.WriteValue("RecentTaskDate", DateTime.Now);
                AppDataUserSettingsUtils.WriteValue("RecentTaskAbortFlag", e.TaskState == TaskState.ABORTED);

                ((ScheduledTasksPanel)this._panels[NavPanel.ScheduledTasks]).RefreshCurrentTaskInList(e.Task);
                ((ScheduledTasksPanel)this._panels[NavPanel.ScheduledTasks]).RefreshTasksTimeStatus();
                this.RefreshMainSummaryInfo();
                // Saved after every state change, so a shutdown mid-run leaves Working on disk,
                // which LoadTasksFromAppData turns into Aborted.
                MainForm.GetInstance().SaveTasksToAppData();


            });

        }

        /// <summary>
        /// Raised by the warning form; the sender must be that form, since its Task is the one
        /// aborted.
        /// </summary>
        void TaskAbortRequested(object sender, EventArgs e)
        {
            PowerActionWarningForm power = (PowerActionWarningForm)sender;
            Task task = power.Task;
            task.IsWarningAbortPending = true;
            bool isCycleExecution = CommonUtils.IsCycleExecution(task);

            // A recurring task stays active in the Aborting step until its due tick, where
            // Timer_Tick sees the pending flag and skips that one run.
            if (isCycleExecution)
            {
                task.TaskExecutionStep = TaskExecutionStep.Aborting;
            }
            else
            {
                // A one-shot task is switched off and recorded as aborted at once; its warning
                // flag is cleared here, as no due tick will reach it.
                task.IsActive = false;
                task.TaskExecutionStep = TaskExecutionStep.Aborted;
                task.IsWarningAlreadyHasBeenOpened = false;

                AppDataUserSettingsUtils.WriteValue("RecentTaskName", task.Name);
                AppDataUserSettingsUtils.WriteValue("RecentTaskDate", DateTime.Now);
                AppDataUserSettingsUtils.WriteValue("RecentTaskAbortFlag", true);
            }


            ((ScheduledTasksPanel)this._panels[NavPanel.ScheduledTasks]).RefreshCurrentTaskInList(task);
            this.RefreshMainSummaryInfo();
        }


        #region Moving borders event handlers

        void pbMainArea_MouseDown(object sender, MouseEventArgs e)
        {
            _isDragging = true;
            // pbMainArea sits at 0,0 and fills the form, so this point is also in form client
            // coordinates.
            _clickedPoint = new Point(e.X, e.Y);
        }

        void pbMainArea_MouseUp(object sender, MouseEventArgs e)
        {
            _isDragging = false;
        }

        void pbMainArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging)
            {
                Point p = this.PointToScreen(new Point(e.X, e.Y));
                // Subtracting the click offset keeps the grabbed point under the cursor: clicked
                // at (100,10) with the cursor at screen (600,410), the form moves to (500, 400
                // minus the system border height).
                p.Offset(-1 * _clickedPoint.X, -1 * (_clickedPoint.Y + SystemInformation.BorderSize.Height));
                this.Location = p;
            }
        }

        #endregion

        void TrayIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Right clicks are left to the tray icon's context menu.
            if (e.Button == MouseButtons.Left)
            {
                ExecuteBringToFrontCommand();
            }
        }

        void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Close runs OnClosed, which saves the tasks, and FormClosed, which hides the tray
            // icon.
            this.Close();
        }


        void pbMinimize_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Hides instead of minimizing; with ShowInTaskbar false, only the tray icon brings the
            // window back.
            this.Visible = false;
        }

        void btnClose_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Closing only hides the window when the setting is on; if reading the setting
                // throws, the error is logged and the form closes anyway.
                bool minimizeOnClose = AppDataUserSettingsUtils.ReadValue<Boolean>("MinimizeOnClose", true);
                if (minimizeOnClose)
                {
                    this.Visible = false;
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                CommonUtils.LogError(ex.ToString());
                this.Close();
            }
        }

        void btnBack_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_backStack.Count > 0)
            {
                // The panel being left goes on the next stack so Next can return to it: after
                // ScheduledTasks, About, Summary, Back shows About and Next then shows Summary
                // again.
                _nextStack.Push(_currentPanel);
                NavPanel navPanel = _backStack.Pop();

                PNGButton senderBtn = GetNavigationButtonByPanel(navPanel);
                HandleNavigation(navPanel, senderBtn);
            }
        }


        void btnNext_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_nextStack.Count > 0)
            {
                // Mirrors btnBack_Click with the stacks swapped, so each Back followed by Next
                // restores the same panel.
                _backStack.Push(_currentPanel);
                NavPanel navPanel = _nextStack.Pop();

                PNGButton senderBtn = GetNavigationButtonByPanel(navPanel);
                HandleNavigation(navPanel, senderBtn);
            }
        }


        void btnBuy_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            CommonUtils.BrowseBuyLink();
        }


        void btnSettings_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            SettingsForm settings = new SettingsForm();
            settings.ShowDialog();

            // Read again after the modal dialog closes so startup registration follows any change
            // made there.
            bool runOnStartup = AppDataUserSettingsUtils.ReadValue<Boolean>("RunOnStartup", true);
            if (runOnStartup)
            {
                CommonUtils.AddApplicationToStartup();
            }
            else
            {
                CommonUtils.RemoveApplicationFromStartup();
            }
        }

        #endregion

    }


}
