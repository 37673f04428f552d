using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AdvancedSchedulePro.Tests
{
    public class TaskListTests : TestHome
    {
        /// <summary>
        /// Keeps the version check from opening a dialog or going to the network in these tests.
        /// </summary>
        public TaskListTests()
        {
            AppDataUserSettingsUtils.WriteValue("CheckForNewVersionOnStartup", false);
        }

        internal static TreeNode Leaf(StepSelectControl select, string category, string text)
        {
            TreeView tree = UI.Get<TreeView>(select, "tvwActions");
            // First throws if the category or the leaf is missing.
            return tree.Nodes.Cast<TreeNode>().First(n => n.Text == category).Nodes.Cast<TreeNode>().First(n => n.Text == text);
        }

        internal static ScheduledTasksPanel TasksPanel(MainForm mainForm)
        {
            return (ScheduledTasksPanel)UI.Get<Dictionary<NavPanel, UserControl>>(mainForm, "_panels")[NavPanel.ScheduledTasks];
        }

        private static DataGridView Grid(MainForm mainForm)
        {
            return UI.Get<DataGridView>(TasksPanel(mainForm), "grdTasksList");
        }

        private static string[] Row(DataGridView grid, int index)
        {
            // The first column is skipped; the rest are read as strings: name, state, time left,
            // status.
            return grid.Rows[index].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => (string)c.Value).ToArray();
        }

        [Fact]
        public void AddMakesAnAwaitingRowAndSavesIt()
        {
            MainForm mainForm = UI.NewMainForm();
            UI.WhenOpen<TaskAddEditForm>(wizard =>
            {
                Leaf(UI.Get<StepSelectControl>(wizard, "_stepSelectControl"), "Power actions", "Lock").Checked = true;
                UI.Click(wizard, "btnNext");
                UI.Click(wizard, "btnFinish");
            });
            UI.Click(TasksPanel(mainForm), "btnAdd");

            // Until the first tick, a new row has no time left and no status.
            Assert.Equal(new[] { "Default", "Active", "", "" }, Row(Grid(mainForm), 0));
            UI.Call(mainForm, "Timer_Tick", null, EventArgs.Empty);
            string[] row = Row(Grid(mainForm), 0);
            // The wizard's default is 10 minutes after activation; two seconds of slack.
            Assert.Matches("^00:(09:5[89]|10:00)$", row[2]);
            Assert.Equal("Awaiting", row[3]);
            Assert.IsType<LockAction>(mainForm.Tasks.Single().Actions.Single());
            Assert.True(File.Exists(Path.Combine(AppDataDir, "tasks.dat")));
            mainForm.Close();
        }

        [Fact]
        public void EditChangesTheTaskInPlaceAndUpdatesItsRow()
        {
            Task task = Tasks.New("Old", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new ShutdownAction());
            MainForm mainForm = UI.MainFormWith(task);
            UI.WhenOpen<TaskAddEditForm>(wizard =>
            {
                StepSelectControl select = UI.Get<StepSelectControl>(wizard, "_stepSelectControl");
                Assert.True(Leaf(select, "Power actions", "Shutdown").Checked);
                UI.Get<TextBox>(select, "txtTaskName").Text = "New";
                UI.Click(wizard, "btnNext");
                UI.Click(wizard, "btnFinish");
            });
            Grid(mainForm).CurrentCell = Grid(mainForm).Rows[0].Cells[1];
            // The handler is called directly with row 0, column 1 and two clicks, with the current
            // cell set to match.
            UI.Call(TasksPanel(mainForm), "grdTasksList_CellMouseDoubleClick", null, new DataGridViewCellMouseEventArgs(1, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0)));

            Assert.Equal("New", task.Name);
            // Same instance: the edit changes the task in place and doesn't replace it in the
            // list.
            Assert.Same(task, mainForm.Tasks.Single());
            Assert.Equal("New", Row(Grid(mainForm), 0)[0]);
            mainForm.Close();
        }

        [Fact]
        public void EditShowsTheSavedWipeEntriesAndCancelKeepsTheActions()
        {
            Task task = Tasks.New("Wipe", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new FSWipeFilesAction());
            task.OrganizerInfo = null;
            task.WipeInfo.PassesNumber = 3;
            task.WipeInfo.WipeEntries.Add(new WipeEntry { FileSystemEntryType = FileSystemEntryType.FILE, Path = Path.Combine(Home, "secret.bin") });
            ActionBase wipe = task.Actions.Single();
            MainForm mainForm = UI.MainFormWith(task);
            UI.WhenOpen<TaskAddEditForm>(wizard =>
            {
                StepWipeFilesControl page = UI.Get<StepWipeFilesControl>(wizard, "_stepWipeFilesControl");
                Assert.Equal(Path.Combine(Home, "secret.bin"), page.GetWipeEntries().Single().Path);
                Assert.Equal(3, page.GetPassesNumber());

                // The schedule page is reached with another action chosen, then the edit is cancelled.
                StepSelectControl select = UI.Get<StepSelectControl>(wizard, "_stepSelectControl");
                Leaf(select, "File System cleanup", "Wipe files and folders").Checked = false;
                Leaf(select, "Power actions", "Shutdown").Checked = true;
                UI.Click(wizard, "btnNext");
                UI.Click(wizard, "btnCancel");
            });
            Grid(mainForm).CurrentCell = Grid(mainForm).Rows[0].Cells[1];
            UI.Call(TasksPanel(mainForm), "grdTasksList_CellMouseDoubleClick", null, new DataGridViewCellMouseEventArgs(1, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0)));

            // Cancel keeps the very action object, though the wizard had Shutdown chosen.
            Assert.Same(wipe, task.Actions.Single());
            mainForm.Close();
        }

        [Fact]
        public void DeleteKeyRemovesTheSelectedTasksAfterConfirmation()
        {
            MainForm mainForm = UI.MainFormWith(Tasks.New("A", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction()),
                Tasks.New("B", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction()));
            Grid(mainForm).Rows[0].Selected = true;
            // The confirmation box is answered OK once it opens.
            UI.WhenOpen(UI.IsMessageBox, messageBox => messageBox.DialogResult = DialogResult.OK);
            UI.Call(TasksPanel(mainForm), "grdTasksList_KeyDown", null, new KeyEventArgs(Keys.Delete));

            Assert.Equal("B", mainForm.Tasks.Single().Name);
            Assert.Equal(1, Grid(mainForm).Rows.Count);

            // With the confirmation off, no dialog is asked.
            AppDataUserSettingsUtils.WriteValue("ConfirmTaskDelete", false);
            Grid(mainForm).Rows[0].Selected = true;
            UI.Click(TasksPanel(mainForm), "btnDelete");
            Assert.Empty(mainForm.Tasks);
            mainForm.Close();

            // The empty list is saved, so a restart brings no deleted task back.
            mainForm = UI.NewMainForm();
            Assert.Empty(mainForm.Tasks);
            mainForm.Close();
        }

        [Fact]
        public void DisableAndEnableApplyToEverySelectedRow()
        {
            MainForm mainForm = UI.MainFormWith(Tasks.New("A", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction()),
                Tasks.New("B", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction()));
            Grid(mainForm).SelectAll();
            UI.Click(TasksPanel(mainForm), "btnDisable");
            Assert.All(mainForm.Tasks, t => Assert.False(t.IsActive));
            // A disabled row shows "-" for time left and status.
            Assert.Equal(new[] { "A", "Not Active", "-", "-" }, Row(Grid(mainForm), 0));

            UI.Click(TasksPanel(mainForm), "btnEnable");
            // Enable also resets each task to Awaiting.
            Assert.All(mainForm.Tasks, t => Assert.Equal(TaskExecutionStep.Awaiting, t.TaskExecutionStep));
            Assert.Equal("Active", Row(Grid(mainForm), 1)[1]);
            mainForm.Close();
        }

        [Fact]
        public void MoveUpMovesTheRowAndItsTask()
        {
            MainForm mainForm = UI.MainFormWith(Tasks.New("A", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction()),
                Tasks.New("B", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction()));
            // Clears the grid's own default selection so only row 1 is moved.
            Grid(mainForm).ClearSelection();
            Grid(mainForm).Rows[1].Selected = true;
            UI.Call(TasksPanel(mainForm), "MoveUpContextMenuItem_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "B", "A" }, mainForm.Tasks.Select(t => t.Name));
            Assert.Equal("B", Row(Grid(mainForm), 0)[0]);
            // Saved at once, like every other edit, not only when the program closes.
            StoreObject saved = (StoreObject)SerializationUtils.Deserialize(File.ReadAllBytes(Path.Combine(AppDataDir, "tasks.dat")));
            Assert.Equal(new[] { "B", "A" }, saved.Tasks.Select(t => t.Name));
            mainForm.Close();
        }

        private static bool Enabled(TreeNode node)
        {
            // The rule state is kept in the node's NInfo tag, not in the TreeNode itself.
            return ((StepSelectControl.NInfo)node.Tag).Enabled;
        }

        [Fact]
        public void PowerAndOrganizerActionsExcludeAllOthersAndCleanUpExcludesThem()
        {
            UI.NewMainForm(false);
            StepSelectControl select = new StepSelectControl(false, new Task());
            TreeNode shutdown = Leaf(select, "Power actions", "Shutdown");
            TreeNode restart = Leaf(select, "Power actions", "Restart");
            TreeNode alarm = Leaf(select, "Organizer", "Alarm Clock, Reminder");
            TreeNode clipboard = Leaf(select, "System cleanup", "Clipboard");
            TreeNode cookies = Leaf(select, "Firefox cleanup", "Cookies");

            // A power action disables every other leaf, and checking another one is undone at
            // once.
            shutdown.Checked = true;
            Assert.False(Enabled(restart) || Enabled(alarm) || Enabled(clipboard));
            restart.Checked = true;
            Assert.False(restart.Checked);
            shutdown.Checked = false;
            Assert.True(Enabled(restart) && Enabled(alarm) && Enabled(clipboard));

            // Any cleanup action disables power and organizer leaves; they stay disabled until the
            // last cleanup leaf is unchecked.
            clipboard.Checked = true;
            cookies.Checked = true;
            alarm.Checked = true;
            Assert.False(alarm.Checked || Enabled(shutdown));
            Assert.Equal(new[] { typeof(ClipboardAction), typeof(FF_CookiesAction) }, select.ChoosedActions.Select(a => a.GetType()));
            clipboard.Checked = false;
            Assert.False(Enabled(shutdown));
            cookies.Checked = false;
            Assert.True(Enabled(shutdown) && Enabled(alarm));
        }

        [Fact]
        public void WizardSkipsThePagesOfActionsNotChosen()
        {
            UI.NewMainForm(false);
            TaskAddEditForm wizard = new TaskAddEditForm(false, null);
            StepSelectControl select = UI.Get<StepSelectControl>(wizard, "_stepSelectControl");
            // Calls the private page helpers with the index of the current page.
            Func<string, int, int> page = (direction, from) => (int)UI.Call(wizard, direction, from);

            Leaf(select, "Power actions", "Lock").Checked = true;
            // Page 4 is the schedule page; with only Lock chosen, Next skips pages 1 to 3.
            Assert.Equal(4, page("GetNextPageIndex", 0));
            Leaf(select, "Power actions", "Lock").Checked = false;

            Leaf(select, "Organizer", "Alarm Clock, Reminder").Checked = true;
            // Page 1 belongs to the alarm: it is shown going forward and going back.
            Assert.Equal(new[] { 1, 4, 1 }, new[] { page("GetNextPageIndex", 0), page("GetNextPageIndex", 1), page("GetPrevPageIndex", 4) });
            Leaf(select, "Organizer", "Alarm Clock, Reminder").Checked = false;

            Leaf(select, "File System cleanup", "Wipe free space").Checked = true;
            // Page 3 belongs to wipe free space; back from it goes to 0.
            Assert.Equal(new[] { 3, 4, 3, 0 }, new[] { page("GetNextPageIndex", 0), page("GetNextPageIndex", 3), page("GetPrevPageIndex", 4), page("GetPrevPageIndex", 3) });
            Leaf(select, "File System cleanup", "Wipe files and folders").Checked = true;
            // Page 2 belongs to wipe files and comes before page 3 when both are chosen.
            Assert.Equal(new[] { 2, 3, 2 }, new[] { page("GetNextPageIndex", 0), page("GetNextPageIndex", 2), page("GetPrevPageIndex", 3) });
            wizard.Dispose();
        }

        [Fact]
        public void RestartLoadsTheSavedTasksWithTheLoadRules()
        {
            // Load rules: an overdue one-shot task is turned off as Skipped; an overdue interval
            // task stays active, becomes Awaiting and gets a new activation date; a Working task
            // becomes Aborted.
            Task oneShot = Tasks.New("one shot", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new ShutdownAction());
            oneShot.NextExecutionDate = DateTime.Now.AddMinutes(-2);
            Task interval = Tasks.New("interval", ScheduleMode.AT_INTERVAL, PeriodMode.EVERY_DAY, new ClipboardAction());
            interval.NextExecutionDate = DateTime.Now.AddMinutes(-2);
            interval.ActivationDate = DateTime.Now.AddDays(-1);
            interval.TaskExecutionStep = TaskExecutionStep.Aborting;
            Task working = Tasks.New("working", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new ShutdownAction());
            working.NextExecutionDate = DateTime.Now.AddMinutes(5);
            working.TaskExecutionStep = TaskExecutionStep.Working;
            MainForm before = UI.MainFormWith(oneShot, interval, working);
            before.Close();

            MainForm mainForm = UI.NewMainForm();
            Task[] loaded = mainForm.Tasks.ToArray();
            Assert.Equal(new[] { "one shot", "interval", "working" }, loaded.Select(t => t.Name));
            Assert.False(loaded[0].IsActive);
            Assert.Equal(TaskExecutionStep.Skipped, loaded[0].TaskExecutionStep);
            Assert.True(loaded[1].IsActive);
            Assert.Equal(TaskExecutionStep.Awaiting, loaded[1].TaskExecutionStep);
            Assert.True(DateTime.Now.Subtract(loaded[1].ActivationDate).TotalMinutes < 1);
            Assert.Equal(TaskExecutionStep.Aborted, loaded[2].TaskExecutionStep);
            Assert.Equal(new[] { "Skipped", "Awaiting", "Aborted" }, Enumerable.Range(0, 3).Select(i => Row(Grid(mainForm), i)[3]));
            // The actions read back are joined again: the warning flag and the pre-start request.
            Assert.True(loaded[2].Actions[0].WarningMessageFlag);
            Assert.True(loaded[1].Actions[0].RequestActionReady());
            mainForm.Close();

            // With this off, tasks.dat is left unread and the list starts empty.
            AppDataUserSettingsUtils.WriteValue("OpenRecentTasksOnStartup", false);
            mainForm = UI.NewMainForm();
            Assert.Empty(mainForm.Tasks);
            mainForm.Close();
        }

        [Fact]
        public void WipeFilesPageAcceptsItsDefaultPassCount()
        {
            StepWipeFilesControl page = new StepWipeFilesControl(false, null);
            Assert.True(page.IsValidationSuccess());
        }

        [Fact]
        public void DriveSizesShowInTheirLargestUnit()
        {
            // 3L << 40 is 3,298,534,883,328 bytes, exactly 3 TB with 1024 steps. It is exact as a
            // float too. The expected text is formatted so the decimal mark follows the current
            // culture.
            Assert.Equal(string.Format("{0:0.00} TB", 3.0), UI.Call(new Drive(), "FormatBytes", (float)(3L << 40)));
        }
    }
}
