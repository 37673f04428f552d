/*
 * Shows the application's scheduled tasks in a grid and lets the user add, edit, delete, enable,
 * disable and reorder them from toolbar buttons, a context menu, a double click or the Delete key.
 * Each grid row carries its Task object in Tag, and every handler reads the task from there.
 * Handlers change the task and the list taken from MainForm.Tasks, patch only the affected cells,
 * and then call MainForm.SaveTasksToAppData. A full rebuild happens in RefreshTaskList whenever
 * MainForm raises TasksChanged. The remaining time and step cells are refreshed separately by
 * RefreshTasksTimeStatus.
 */
namespace AdvancedSchedulePro
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using System.Collections.Generic;

    public class ScheduledTasksPanel : UserControl
    {
        /// <summary>
        /// Placeholder text for a cell with no value. It is used for the time cell of inactive
        /// tasks or tasks with no future run, and for the Default execution step.
        /// </summary>
        private const string DEFAULT_GRID_PARAM = "-";
        /// <summary>
        /// Points at the list returned by MainForm.Tasks, and is re-read on each full or time
        /// refresh. Add, delete and move change this list in place before saving, so its order has
        /// to follow the grid rows.
        /// </summary>
        public List<Task> _tasks;

        ///////////////////////////////////////////////////////////////////////////

        /// <summary>Required designer variable.</summary>
        private IContainer components;
        /// <summary>
        /// Cells are addressed by index everywhere: 0 icon, 1 name, 2 active flag, 3 time left, 4
        /// execution step. The column order set in InitializeComponent must stay in step with these
        /// indexes.
        /// </summary>
        private DataGridView grdTasksList;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem enableContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private PNGButton btnAdd;
        private PNGButton btnEdit;
        private PNGButton btnDelete;
        private PNGButton btnEnable;
        private PNGButton btnDisable;
        private DataGridViewImageColumn TaskIconColumn;
        private DataGridViewTextBoxColumn TaskNameColumn;
        private DataGridViewTextBoxColumn TaskFlagColumn;
        private DataGridViewTextBoxColumn TaskTimeRemainingColumn;
        private DataGridViewTextBoxColumn TaskExecutionStepColumn;
        private System.Windows.Forms.Label lblHeaderIcon;
        private System.Windows.Forms.Label lblHeaderName;
        private System.Windows.Forms.Label lblHeaderFlag;
        private System.Windows.Forms.Label lblHeaderTime;
        private System.Windows.Forms.Label lblHeaderStatus;
        /// <summary>
        /// Filler header over the grid's vertical scrollbar. It is shown only while that scrollbar
        /// is visible.
        /// </summary>
        private System.Windows.Forms.Label lblHeaderScroll;
        private Label lblListIsEmpty;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem moveUpToolStripMenuItem;
        private ToolStripMenuItem moveDownToolStripMenuItem;

        ///////////////////////////////////////////////////////////////////////////

        public ScheduledTasksPanel()
        {
            // Must run before the subscription below, because a TasksChanged event rebuilds
            // grdTasksList and that needs the grid to exist.
            InitializeComponent();

            // Get tasks list from main form
            this._tasks = MainForm.GetInstance().Tasks;

            // Set event handlers
            MainForm.GetInstance().TasksChanged += new EventHandler(this.TasksChanged);
        }

        /// <summary>
        /// Runs the header adjustment once the control loads, when the grid's scrollbar state can
        /// first be read.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.RefreshUserInterfaceValues();
        }

        /// <summary>
        /// Keeps the label header row lined up with the grid columns, since the grid's own column
        /// headers are hidden.
        /// </summary>
        public void RefreshUserInterfaceValues()
        {
            // Check if vertical scroll visible
            var isVScrollVisible = this.IsGridVScrollVisible();

            this.lblHeaderScroll.Visible = isVScrollVisible;
            // Takes 16 pixels from the Status header while the scrollbar shows, so the Status
            // header plus the visible filler label still end at the grid's right edge.
            this.lblHeaderStatus.Width = isVScrollVisible ? 64 : 80;
        }

        /// <summary>
        /// Refresh task list in DataGrid.
        /// </summary>
        public void RefreshTaskList()
        {
            // Wraps the rebuild in Dispatcher.Invoke with the main form, because the TasksChanged
            // event that triggers it is raised from MainForm.
            Dispatcher.Invoke(MainForm.GetInstance(), new AsyncAction(() =>
            {
                this._tasks = MainForm.GetInstance().Tasks;

                // Throws away every row and rebuilds from the task list. Selection and scroll
                // position are therefore not kept across a rebuild.
                this.grdTasksList.Rows.Clear();

                foreach (Task task in this._tasks)
                {
                    var row = new DataGridViewRow();

                    string isActive = (task.IsActive) ? "Active" : "Not Active";
                    string executionStep = this.GetExecutionStepStr(task.TaskExecutionStep);

                    // Cell values are given in column order. The time cell starts as the
                    // placeholder until RefreshTasksTimeStatus fills it.
                    row.CreateCells(this.grdTasksList, Properties.Resources.ActionIcon, task.Name, isActive, DEFAULT_GRID_PARAM, executionStep);
                    row.Tag = task;

                    this.grdTasksList.Rows.Add(row);
                    this.grdTasksList.ClearSelection();
                }

                // Shows the "List is empty" label when the rebuilt grid has no rows.
                this.lblListIsEmpty.Visible = this.grdTasksList.Rows.Count <= 0;
            }));
        }

        /// <summary>
        /// Finds the row for the given task by reference equality against row.Tag and rewrites its
        /// name, status and step cells. The time cell is reset to the placeholder only when the
        /// task is inactive, and an active task keeps whatever time is already shown. A task that
        /// is not in the grid leaves the grid unchanged.
        /// </summary>
        public void RefreshCurrentTaskInList(Task task)
        {
            foreach (DataGridViewRow row in this.grdTasksList.Rows)
            {
                Task listTask = (Task)row.Tag;

                if (task == listTask)
                {
                    string status = (task.IsActive) ? "Active" : "Not Active";
                    string executionStep = this.GetExecutionStepStr(task.TaskExecutionStep);

                    row.Cells[1].Value = task.Name;
                    row.Cells[2].Value = status;
                    row.Cells[4].Value = executionStep;

                    if (task.IsActive)
                        break;

                    row.Cells[3].Value = DEFAULT_GRID_PARAM;
                    
                    break;
                }
            }
        }

        /// <summary>
        /// Handle add task button click event to create new task and add it to the list.
        /// </summary>
        public void HandleAddTaskClick()
        {
            // The first argument false means add mode, with no existing task passed in.
            TaskAddEditForm addTaskDialog = new TaskAddEditForm(false, null);
            DialogResult dialogResult = addTaskDialog.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                Task newTask = addTaskDialog.Task;

                // The task goes into the list first and then gets a row, so the list and grid
                // orders both end with the new task.
                this._tasks.Add(newTask); // Add task to tasks list

                // Create new row and add to DataGridView.
                var newRow = new DataGridViewRow();
                string isActive = (newTask.IsActive) ? "Active" : "Not Active";

                // The time and step cells start empty here, not with the placeholder. The next
                // RefreshTasksTimeStatus fills them.
                newRow.CreateCells(this.grdTasksList, Properties.Resources.ActionIcon, newTask.Name, isActive, String.Empty, String.Empty);
                newRow.Tag = newTask;

                this.grdTasksList.Rows.Add(newRow);
                this.grdTasksList.ClearSelection();
                // Selects the newly added row, which is always the last one.
                this.grdTasksList.Rows[this.grdTasksList.Rows.Count - 1].Selected = true;
                this.lblListIsEmpty.Visible = this.grdTasksList.Rows.Count <= 0;

                this.RefreshUserInterfaceValues();
                // Saves only when the dialog returned OK, so a cancelled dialog leaves the list
                // and storage unchanged.
                MainForm.GetInstance().SaveTasksToAppData();
            }
        }

        /// <summary>
        /// Handle edit task button click event to update existing task.
        /// </summary>
        public void HandleEditTaskClick()
        {
            // Needs at least one selected row. The task edited is the one in the grid's
            // CurrentRow, so with several rows selected only one is edited.
            if (this.grdTasksList.SelectedRows.Count > 0)
            {
                var selectedRow = this.grdTasksList.CurrentRow;
                Task task = (Task)selectedRow.Tag;
                // The active state is captured before the dialog, which edits the same Task object
                // in place, so that a change made in the dialog can be detected afterwards.
                bool isStartedBeforeEdit = task.IsActive;

                TaskAddEditForm editTaskDialog = new TaskAddEditForm(true, task);
                DialogResult dialogResult = editTaskDialog.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    // Update row values
                    selectedRow.Cells[1].Value = task.Name; 

                    string executionStep = this.GetExecutionStepStr(task.TaskExecutionStep);
                    selectedRow.Cells[4].Value = executionStep;

                    // The status cell and dates are touched only when the dialog changed the
                    // active state. Turning a task on restarts its timing from now and clears its
                    // last run. Turning it off resets the time cell.
                    if (task.IsActive != isStartedBeforeEdit)
                    {
                        string isActive = (task.IsActive) ? "Active" : "Not Active";
                        selectedRow.Cells[2].Value = isActive;

                        if (task.IsActive)
                        {
                            task.ActivationDate = DateTime.Now;
                            task.LastExecutionDate = null;
                        }
                        else
                        {
                            selectedRow.Cells[3].Value = DEFAULT_GRID_PARAM;
                        }
                    }

                    this.lblListIsEmpty.Visible = this.grdTasksList.Rows.Count <= 0;

                    // Clears both warning flags after every accepted edit, whether or not the
                    // active state changed.
                    task.IsWarningAbortPending = false;
                    task.IsWarningAlreadyHasBeenOpened = false;

                    MainForm.GetInstance().SaveTasksToAppData();
                }
            }
        }

        /// <summary>
        /// Handle delete task button click event to remove existing tasks.
        /// </summary>
        public void HandleDeleteTaskClick()
        {
            if (this.grdTasksList.SelectedRows.Count > 0)
            {
                // Whether to ask first comes from the ConfirmTaskDelete user setting, which
                // defaults to true. With confirmation off, the result is treated as OK.
                bool isConfirmDelete = AppDataUserSettingsUtils.ReadValue<bool>("ConfirmTaskDelete", true);
                DialogResult dialogResult = (isConfirmDelete) ?
                    MessageBox.Show("Selected tasks will be deleted.", "Auto Shutdown Timer", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) : DialogResult.OK;

                if (dialogResult == DialogResult.OK)
                {
                    // Remembers where the selection was so a nearby row can be selected after the
                    // removal.
                    int selectedIndex = this.grdTasksList.SelectedRows[0].Index;

                    // Remove task objects and dataGrid rows
                    foreach (DataGridViewRow row in this.grdTasksList.SelectedRows)
                    {
                        var task = (Task)row.Tag;
                        this._tasks.Remove(task);

                        this.grdTasksList.Rows.Remove(row);
                    }

                    // Set selection in list
                    if (this.grdTasksList.Rows.Count > 0)
                    {
                        // Keeps the old index when it still exists, or else picks the new last
                        // row. For example, with 5 rows and index 4 selected and deleted, 4 rows
                        // remain, 4 is not below 4, so row 3 is selected.
                        selectedIndex = (selectedIndex < this.grdTasksList.Rows.Count) ? selectedIndex : (this.grdTasksList.Rows.Count - 1);
                        this.grdTasksList.Rows[selectedIndex].Selected = true;
                    }

                    this.lblListIsEmpty.Visible = this.grdTasksList.Rows.Count <= 0;

                    this.RefreshUserInterfaceValues();
                    MainForm.GetInstance().SaveTasksToAppData();
                }
            }
        }

        private void HandleEnableTaskClick()
        {
            this.SetTaskEnabledState(true);
        }

        private void HandleDisableTaskClick()
        {
            this.SetTaskEnabledState(false);
        }

        /// <summary>
        /// Runs over every row and rewrites the time left and execution step cells from the row's
        /// own Task, so rows and tasks are matched through Tag and not through list position.
        /// </summary>
        public void RefreshTasksTimeStatus()
        {
            this._tasks = MainForm.GetInstance().Tasks;

            foreach (DataGridViewRow row in this.grdTasksList.Rows)
            {
                Task task = (Task)row.Tag;

                string time = string.Empty;
                string executionStep = this.GetExecutionStepStr(task.TaskExecutionStep);

                // FriendlyTime Status
                this.GetRemainingTime(task, out time);

                row.Cells[3].Value = time;
                row.Cells[4].Value = executionStep;
            }
        }

        /// <summary>
        /// Get friendly remaining time until next execution.
        /// </summary>
        /// <param name="task">Task to check.</param>
        /// <param name="time">Friendly remaining time.</param>
        private void GetRemainingTime(Task task, out string time)
        {
            time = DEFAULT_GRID_PARAM;
            DateTime now = DateTime.Now;

            if (task.IsActive)
            {
                if (task.NextExecutionDate != null && task.NextExecutionDate > now)
                {
                    // Drops the fractional second from now so the difference comes out in whole
                    // seconds. For example, a run at 10:00:00 with now at 09:58:30.7 gives
                    // 00:01:30. A gap of 1 day 2 h 3 min 4 s gives 01:02:03:04.
                    var nowSimplyString = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
                    var span = task.NextExecutionDate.Value.Subtract(nowSimplyString);

                    if (span.TotalDays >= 1)
                        time = String.Format("{0:d2}:{1:d2}:{2:d2}:{3:d2}", span.Days, span.Hours, span.Minutes, span.Seconds);
                    else
                        time = String.Format("{0:d2}:{1:d2}:{2:d2}", span.Hours, span.Minutes, span.Seconds);
                }
            }
        }

        /// <summary>
        /// Applies one state to every selected row. The step becomes Awaiting when enabling and
        /// Default when disabling, even for tasks already in that state.
        /// </summary>
        private void SetTaskEnabledState(bool state)
        {
            foreach (DataGridViewRow row in this.grdTasksList.SelectedRows)
            {
                Task task = (Task)row.Tag;

                var isStarted = task.IsActive;
                task.IsActive = state;
                task.TaskExecutionStep = (task.IsActive) ? TaskExecutionStep.Awaiting : TaskExecutionStep.Default;

                string executionStep = this.GetExecutionStepStr(task.TaskExecutionStep);
                string isActive = (task.IsActive) ? "Active" : "Not Active";

                row.Cells[2].Value = isActive;
                row.Cells[4].Value = executionStep;

                // Dates are reset only on a real change. Enabling a task that is already active
                // keeps its ActivationDate, and disabling clears the time cell.
                if (task.IsActive != isStarted)
                {                    
                    if (task.IsActive)
                    {
                        task.ActivationDate = DateTime.Now;
                        task.LastExecutionDate = null;
                    }
                    else
                    {
                        row.Cells[3].Value = DEFAULT_GRID_PARAM;
                    }
                }

                task.IsWarningAbortPending = false;
                task.IsWarningAlreadyHasBeenOpened = false;
            }

            // Saves once after the loop, and also saves when no rows were selected.
            MainForm.GetInstance().SaveTasksToAppData();
        }

        /// <summary>
        /// Get string value of execution step.
        /// </summary>
        /// <param name="executionStep">Incoming execution step.</param>
        /// <returns>Friendly string value of execution step.</returns>
        private string GetExecutionStepStr(TaskExecutionStep executionStep)
        {
            var executionStepStr = string.Empty;

            switch (executionStep)
            {
                case TaskExecutionStep.Awaiting:
                    executionStepStr = "Awaiting";
                    break;

                case TaskExecutionStep.Finished:
                    executionStepStr = "Finished";
                    break;

                case TaskExecutionStep.Default:
                    executionStepStr = DEFAULT_GRID_PARAM;
                    break;

                case TaskExecutionStep.Skipped:
                    executionStepStr = "Skipped";
                    break;

                case TaskExecutionStep.Working:
                    executionStepStr = "Working";
                    break;               

                case TaskExecutionStep.Aborting:
                    executionStepStr = "Aborting";
                    break;

                case TaskExecutionStep.Aborted:
                    executionStepStr = "Aborted";
                    break;
            }

            return executionStepStr;
        }

        /// <summary>
        /// The grid hosts its scrollbars as child controls. This checks for one whose exact type is
        /// VScrollBar and that is currently visible.
        /// </summary>
        private bool IsGridVScrollVisible()
        {
            foreach (Control control in this.grdTasksList.Controls)
                if (control.GetType() == typeof(VScrollBar)
                    && control.Visible)
                {
                    return true;
                }

            return false;
        }

        /// <summary>
        /// Moving up is allowed only if the topmost selected row is not already the first row. This
        /// guarantees that an offset of -1 in ChangePosition stays within range.
        /// </summary>
        private bool CheckMoveUpAvailable()
        {
            bool result = false;
            int selectedRowsCount = this.grdTasksList.SelectedRows.Count;
            if (selectedRowsCount > 0)
            {
                DataGridViewRow topRow = this.GetTopRow(this.grdTasksList.SelectedRows);

                result = topRow.Index > 0;
            }

            return result;
        }

        /// <summary>
        /// Moving down is allowed only if the bottommost selected row is not the last row, which
        /// keeps an offset of +1 within range.
        /// </summary>
        private bool CheckMoveDownAvailable()
        {
            bool result = false;
            int selectedRowsCount = this.grdTasksList.SelectedRows.Count;
            if (selectedRowsCount > 0)
            {
                DataGridViewRow bottomRow = this.GetBottomRow(this.grdTasksList.SelectedRows);

                result = bottomRow.Index < (this.grdTasksList.Rows.Count - 1);
            }

            return result;
        }

        /// <summary>
        /// Returns the selected row with the lowest index, or the highest index in GetBottomRow
        /// below. The caller must make sure the collection is not empty, because element 0 is read
        /// first.
        /// </summary>
        private DataGridViewRow GetTopRow(DataGridViewSelectedRowCollection collection)
        {
            var topRow = collection[0];

            foreach (DataGridViewRow row in collection)
            {
                if (row.Index <= topRow.Index)
                {
                    topRow = row;
                }
            }

            return topRow;
        }

        private DataGridViewRow GetBottomRow(DataGridViewSelectedRowCollection collection)
        {
            var bottomRow = collection[0];

            foreach (DataGridViewRow row in collection)
            {
                if (row.Index >= bottomRow.Index)
                {
                    bottomRow = row;
                }
            }

            return bottomRow;
        }

        /// <summary>
        /// Handle right click on a cell to update selection and show the context menu.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        private void grdTasksList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                bool hasEnablePossibility = false;
                bool hasDisablePossibility = false;

                // A right click on an unselected row replaces the selection with that row, and the
                // menu state comes from its task alone. A click inside the selection keeps it and
                // looks at every selected task.
                if (!this.grdTasksList.Rows[e.RowIndex].Selected)
                {
                    this.grdTasksList.ClearSelection();

                    Task task = (Task)this.grdTasksList.Rows[e.RowIndex].Tag;
                    hasEnablePossibility = !task.IsActive;
                    hasDisablePossibility = task.IsActive;
                }
                else
                {
                    foreach (DataGridViewRow row in this.grdTasksList.SelectedRows)
                    {
                        Task task = (Task)row.Tag;
                        if (task.IsActive)
                        {
                            hasDisablePossibility = true;
                        }
                        if (!task.IsActive)
                        {
                            hasEnablePossibility = true;
                        }

                        // Stops scanning once both an active and an inactive task are found, since
                        // both menu items are then already enabled.
                        if (hasEnablePossibility)
                            if (hasDisablePossibility)
                            {
                                break;
                            }
                    }

                }

                this.enableContextMenuItem.Enabled = hasEnablePossibility;
                this.disableContextMenuItem.Enabled = hasDisablePossibility;

                DataGridViewRow selectedRow = this.grdTasksList.Rows[e.RowIndex];
                if (selectedRow != null)
                {
                    // Selects the clicked row before the move checks so they see the final
                    // selection.
                    selectedRow.Selected = true;

                    this.moveUpToolStripMenuItem.Enabled = this.CheckMoveUpAvailable();
                    this.moveDownToolStripMenuItem.Enabled = this.CheckMoveDownAvailable();

                    // Show context menu
                    Rectangle r = this.grdTasksList.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    this.contextMenu.Show(sender as Control, r.Left + e.X, r.Top + e.Y);
                }
            }
        }

        /// <summary>
        /// Handle double click event to open edit form.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        private void grdTasksList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Edit Job
            if (e.Button == MouseButtons.Left)
            {
                this.HandleEditTaskClick();
            }
        }

        /// <summary>
        /// Shifts every selected row, and its task in _tasks, by position, which is -1 or +1.
        /// Callers check that the move is in range first.
        /// </summary>
        private void ChangePosition(int position)
        {
            // sorting
            var rowIndexList = new List<int>();
            foreach (DataGridViewRow row in this.grdTasksList.SelectedRows)
            {
                rowIndexList.Add(row.Index);
            }

            rowIndexList.Sort();

            // Rows are moved starting from the end they travel toward, so a moved row never lands
            // on a selected row not yet moved. For example, moving rows 2 and 3 down processes 3
            // to 4, then 2 to 3. Processing 2 first would swap it with 3 and then move 3 back.
            if (position == 1)
                rowIndexList.Reverse();

            // creating list of selected rows
            var selectedRowsList = new List<DataGridViewRow>();
            foreach (var rowIndex in rowIndexList)
            {
                selectedRowsList.Add(this.grdTasksList.Rows[rowIndex]);
            }

            // creating list of new selection indexes
            var newIndexesList = new List<int>();

            // moving and updating task list
            for (var i = 0; i < selectedRowsList.Count; i++)
            {
                DataGridViewRow selectedRow = selectedRowsList[i];
                Task task = (Task)selectedRow.Tag;

                // move selected rows
                var oldIndex = this.grdTasksList.Rows.IndexOf(selectedRow);
                this.grdTasksList.Rows.RemoveAt(oldIndex);
                this.grdTasksList.Rows.Insert(oldIndex + position, selectedRow);

                // add new selection index to list
                newIndexesList.Add((oldIndex + position));

                // move tasks
                var oldTaskIndex = this._tasks.IndexOf(task);
                this._tasks.RemoveAt(oldTaskIndex);
                this._tasks.Insert(oldTaskIndex + position, task);
            }

            // Clears the selection left over from the moves and then selects the rows at their new
            // indexes, so they stay selected together.
            this.grdTasksList.ClearSelection();

            // new selection
            foreach (var newIndex in newIndexesList)
            {
                this.grdTasksList.Rows[newIndex].Selected = true;
            }

            MainForm.GetInstance().SaveTasksToAppData();
        }

        private void MoveUpContextMenuItem_Click(object sender, EventArgs e)
        {
            if (this.CheckMoveUpAvailable())
            {
                this.ChangePosition(-1);
            }
        }

        private void MoveDownContextMenuItem_Click(object sender, EventArgs e)
        {
            if (this.CheckMoveDownAvailable())
            {
                this.ChangePosition(1);
            }
        }

        /// <summary>
        /// Handle context menu edit item click event to show edit form.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        private void EditContextMenuItem_Click(object sender, EventArgs e)
        {
            HandleEditTaskClick();
        }

        /// <summary>
        /// Handle context menu delete item click event to remove selected items.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        private void DeleteContextMenuItem_Click(object sender, EventArgs e)
        {
            HandleDeleteTaskClick();
        }

        private void EnableContextMenuItem_Click(object sender, EventArgs e)
        {
            HandleEnableTaskClick();
        }

        private void DisableContextMenuItem_Click(object sender, EventArgs e)
        {
            HandleDisableTaskClick();
        }

        /// <summary>
        /// Handle tool button click event to enable selected tasks.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        private void btnEnable_Click(object sender, MouseEventArgs e)
        {
            this.HandleEnableTaskClick();
        }

        /// <summary>
        /// Handle tool button click event to disable selected tasks.
        /// </summary>
        /// <param name="sender">Sender control.</param>
        private void btnDisable_Click(object sender, MouseEventArgs e)
        {
            this.HandleDisableTaskClick();
        }

        /// <summary>
        /// Handle event to refresh task list in DataGridView.
        /// </summary>
        private void TasksChanged(object sender, EventArgs e)
        {
            this.RefreshTaskList();
        }

        private void grdTasksList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.HandleDeleteTaskClick();
            }
        }

        private void btnAdd_Click(object sender, MouseEventArgs e)
        {
            this.HandleAddTaskClick();
        }

        private void btnEdit_Click(object sender, MouseEventArgs e)
        {
            this.HandleEditTaskClick();
        }

        private void btnDelete_Click(object sender, MouseEventArgs e)
        {
            this.HandleDeleteTaskClick();
        }

        ///////////////////////////////////////////////////////////////////////////

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer's component container, which holds the context menu, when
            // called from Dispose and not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdTasksList = new System.Windows.Forms.DataGridView();
            this.TaskIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.TaskNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaskFlagColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaskTimeRemainingColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaskExecutionStepColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.enableContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblHeaderIcon = new System.Windows.Forms.Label();
            this.lblHeaderName = new System.Windows.Forms.Label();
            this.lblHeaderFlag = new System.Windows.Forms.Label();
            this.lblHeaderTime = new System.Windows.Forms.Label();
            this.lblHeaderStatus = new System.Windows.Forms.Label();
            this.lblHeaderScroll = new System.Windows.Forms.Label();
            this.lblListIsEmpty = new System.Windows.Forms.Label();
            this.btnDisable = new AdvancedSchedulePro.PNGButton();
            this.btnEnable = new AdvancedSchedulePro.PNGButton();
            this.btnAdd = new AdvancedSchedulePro.PNGButton();
            this.btnEdit = new AdvancedSchedulePro.PNGButton();
            this.btnDelete = new AdvancedSchedulePro.PNGButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdTasksList)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdTasksList
            // 
            this.grdTasksList.AllowUserToAddRows = false;
            this.grdTasksList.AllowUserToDeleteRows = false;
            this.grdTasksList.AllowUserToOrderColumns = true;
            this.grdTasksList.AllowUserToResizeColumns = false;
            this.grdTasksList.AllowUserToResizeRows = false;
            this.grdTasksList.BackgroundColor = System.Drawing.Color.White;
            this.grdTasksList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdTasksList.CausesValidation = false;
            this.grdTasksList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grdTasksList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdTasksList.ColumnHeadersVisible = false;
            this.grdTasksList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TaskIconColumn,
            this.TaskNameColumn,
            this.TaskFlagColumn,
            this.TaskTimeRemainingColumn,
            this.TaskExecutionStepColumn});
            this.grdTasksList.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.grdTasksList.Location = new System.Drawing.Point(6, 120);
            this.grdTasksList.Margin = new System.Windows.Forms.Padding(5, 5, 5, 10);
            this.grdTasksList.Name = "grdTasksList";
            this.grdTasksList.ReadOnly = true;
            this.grdTasksList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.grdTasksList.RowHeadersVisible = false;
            this.grdTasksList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdTasksList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdTasksList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdTasksList.ShowCellErrors = false;
            this.grdTasksList.ShowCellToolTips = false;
            this.grdTasksList.ShowEditingIcon = false;
            this.grdTasksList.ShowRowErrors = false;
            this.grdTasksList.Size = new System.Drawing.Size(453, 350);
            this.grdTasksList.TabIndex = 14;
            this.grdTasksList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdTasksList_CellMouseClick);
            this.grdTasksList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdTasksList_CellMouseDoubleClick);
            this.grdTasksList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdTasksList_KeyDown);
            // 
            // TaskIconColumn
            // 
            this.TaskIconColumn.HeaderText = "Icon";
            this.TaskIconColumn.Name = "TaskIconColumn";
            this.TaskIconColumn.ReadOnly = true;
            this.TaskIconColumn.Width = 20;
            // 
            // TaskNameColumn
            // 
            this.TaskNameColumn.HeaderText = "TaskName";
            this.TaskNameColumn.Name = "TaskNameColumn";
            this.TaskNameColumn.ReadOnly = true;
            this.TaskNameColumn.Width = 180;
            // 
            // TaskFlagColumn
            // 
            this.TaskFlagColumn.HeaderText = "TaskFlag";
            this.TaskFlagColumn.Name = "TaskFlagColumn";
            this.TaskFlagColumn.ReadOnly = true;
            this.TaskFlagColumn.Width = 80;
            // 
            // TaskTimeRemainingColumn
            // 
            this.TaskTimeRemainingColumn.HeaderText = "TaskTimeRemaining";
            this.TaskTimeRemainingColumn.Name = "TaskTimeRemainingColumn";
            this.TaskTimeRemainingColumn.ReadOnly = true;
            this.TaskTimeRemainingColumn.Width = 92;
            // 
            // TaskExecutionStepColumn
            // 
            this.TaskExecutionStepColumn.HeaderText = "TaskExecutionStep";
            this.TaskExecutionStepColumn.Name = "TaskExecutionStepColumn";
            this.TaskExecutionStepColumn.ReadOnly = true;
            this.TaskExecutionStepColumn.Width = 80;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.toolStripMenuItem2,
            this.enableContextMenuItem,
            this.disableContextMenuItem,
            this.toolStripMenuItem1,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(139, 148);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.moveUpToolStripMenuItem.Text = "Move Up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.MoveUpContextMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.moveDownToolStripMenuItem.Text = "Move Down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.MoveDownContextMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(135, 6);
            // 
            // enableContextMenuItem
            // 
            this.enableContextMenuItem.Name = "enableContextMenuItem";
            this.enableContextMenuItem.Size = new System.Drawing.Size(138, 22);
            this.enableContextMenuItem.Text = "Enable";
            this.enableContextMenuItem.Click += new System.EventHandler(this.EnableContextMenuItem_Click);
            // 
            // disableContextMenuItem
            // 
            this.disableContextMenuItem.Name = "disableContextMenuItem";
            this.disableContextMenuItem.Size = new System.Drawing.Size(138, 22);
            this.disableContextMenuItem.Text = "Disable";
            this.disableContextMenuItem.Click += new System.EventHandler(this.DisableContextMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(135, 6);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.EditContextMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteContextMenuItem_Click);
            // 
            // lblHeaderIcon
            // 
            this.lblHeaderIcon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
            this.lblHeaderIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.lblHeaderIcon.Location = new System.Drawing.Point(6, 98);
            this.lblHeaderIcon.Name = "lblHeaderIcon";
            this.lblHeaderIcon.Size = new System.Drawing.Size(18, 17);
            this.lblHeaderIcon.TabIndex = 38;
            this.lblHeaderIcon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeaderName
            // 
            this.lblHeaderName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
            this.lblHeaderName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.lblHeaderName.Location = new System.Drawing.Point(26, 98);
            this.lblHeaderName.Name = "lblHeaderName";
            this.lblHeaderName.Size = new System.Drawing.Size(178, 17);
            this.lblHeaderName.TabIndex = 39;
            this.lblHeaderName.Text = "Name";
            this.lblHeaderName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeaderFlag
            // 
            this.lblHeaderFlag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
            this.lblHeaderFlag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.lblHeaderFlag.Location = new System.Drawing.Point(206, 98);
            this.lblHeaderFlag.Name = "lblHeaderFlag";
            this.lblHeaderFlag.Size = new System.Drawing.Size(77, 17);
            this.lblHeaderFlag.TabIndex = 40;
            this.lblHeaderFlag.Text = "Flag";
            this.lblHeaderFlag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeaderTime
            // 
            this.lblHeaderTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
            this.lblHeaderTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.lblHeaderTime.Location = new System.Drawing.Point(285, 98);
            this.lblHeaderTime.Name = "lblHeaderTime";
            this.lblHeaderTime.Size = new System.Drawing.Size(91, 17);
            this.lblHeaderTime.TabIndex = 41;
            this.lblHeaderTime.Text = "Time Left";
            this.lblHeaderTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeaderStatus
            // 
            this.lblHeaderStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
            this.lblHeaderStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.lblHeaderStatus.Location = new System.Drawing.Point(378, 98);
            this.lblHeaderStatus.Name = "lblHeaderStatus";
            this.lblHeaderStatus.Size = new System.Drawing.Size(64, 17);
            this.lblHeaderStatus.TabIndex = 42;
            this.lblHeaderStatus.Text = "Status";
            this.lblHeaderStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeaderScroll
            // 
            this.lblHeaderScroll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(227)))), ((int)(((byte)(242)))));
            this.lblHeaderScroll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.lblHeaderScroll.Location = new System.Drawing.Point(444, 98);
            this.lblHeaderScroll.Name = "lblHeaderScroll";
            this.lblHeaderScroll.Size = new System.Drawing.Size(15, 17);
            this.lblHeaderScroll.TabIndex = 43;
            this.lblHeaderScroll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblListIsEmpty
            // 
            this.lblListIsEmpty.AutoSize = true;
            this.lblListIsEmpty.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(86)))), ((int)(((byte)(86)))));
            this.lblListIsEmpty.Location = new System.Drawing.Point(192, 134);
            this.lblListIsEmpty.Name = "lblListIsEmpty";
            this.lblListIsEmpty.Size = new System.Drawing.Size(79, 13);
            this.lblListIsEmpty.TabIndex = 44;
            this.lblListIsEmpty.Text = "List is empty";
            // 
            // btnDisable
            // 
            this.btnDisable._BasePosition = "91; 300; 60;60";
            this.btnDisable._ClickPosition = "241; 300; 60;60";
            this.btnDisable._DisabledPosition = "15; 300; 60;60";
            this.btnDisable._OverPosition = "166; 300; 60;60";
            this.btnDisable._SourceImg = AdvancedSchedulePro.Properties.Resources.TaskControlButtons;
            this.btnDisable.AllowRightClick = false;
            this.btnDisable.BackColor = System.Drawing.Color.Transparent;
            this.btnDisable.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDisable.IsDefault = false;
            this.btnDisable.IsEnabled = true;
            this.btnDisable.IsResizable = false;
            this.btnDisable.Location = new System.Drawing.Point(270, 17);
            this.btnDisable.Name = "btnDisable";
            this.btnDisable.Size = new System.Drawing.Size(60, 60);
            this.btnDisable.TabIndex = 37;
            this.btnDisable.Click += new System.Windows.Forms.MouseEventHandler(this.btnDisable_Click);
            // 
            // btnEnable
            // 
            this.btnEnable._BasePosition = "91; 228; 60;60";
            this.btnEnable._ClickPosition = "241; 228; 60;60";
            this.btnEnable._DisabledPosition = "15; 228; 60;60";
            this.btnEnable._OverPosition = "166; 228; 60;60";
            this.btnEnable._SourceImg = AdvancedSchedulePro.Properties.Resources.TaskControlButtons;
            this.btnEnable.AllowRightClick = false;
            this.btnEnable.BackColor = System.Drawing.Color.Transparent;
            this.btnEnable.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEnable.IsDefault = false;
            this.btnEnable.IsEnabled = true;
            this.btnEnable.IsResizable = false;
            this.btnEnable.Location = new System.Drawing.Point(204, 17);
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.Size = new System.Drawing.Size(60, 60);
            this.btnEnable.TabIndex = 36;
            this.btnEnable.Click += new System.Windows.Forms.MouseEventHandler(this.btnEnable_Click);
            // 
            // btnAdd
            // 
            this.btnAdd._BasePosition = "91; 12; 60;60";
            this.btnAdd._ClickPosition = "241; 12; 60;60";
            this.btnAdd._DisabledPosition = "15; 12; 60;60";
            this.btnAdd._OverPosition = "166; 12; 60;60";
            this.btnAdd._SourceImg = AdvancedSchedulePro.Properties.Resources.TaskControlButtons;
            this.btnAdd.AllowRightClick = false;
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAdd.IsDefault = false;
            this.btnAdd.IsEnabled = true;
            this.btnAdd.IsResizable = false;
            this.btnAdd.Location = new System.Drawing.Point(6, 17);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 60);
            this.btnAdd.TabIndex = 33;
            this.btnAdd.Click += new System.Windows.Forms.MouseEventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit._BasePosition = "91; 84; 60;60";
            this.btnEdit._ClickPosition = "241; 84; 60;60";
            this.btnEdit._DisabledPosition = "15; 84; 60;60";
            this.btnEdit._OverPosition = "166; 84; 60;60";
            this.btnEdit._SourceImg = AdvancedSchedulePro.Properties.Resources.TaskControlButtons;
            this.btnEdit.AllowRightClick = false;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEdit.IsDefault = false;
            this.btnEdit.IsEnabled = true;
            this.btnEdit.IsResizable = false;
            this.btnEdit.Location = new System.Drawing.Point(72, 17);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(60, 60);
            this.btnEdit.TabIndex = 34;
            this.btnEdit.Click += new System.Windows.Forms.MouseEventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete._BasePosition = "91; 156; 60;60";
            this.btnDelete._ClickPosition = "241; 156; 60;60";
            this.btnDelete._DisabledPosition = "15; 156; 60;60";
            this.btnDelete._OverPosition = "166; 156; 60;60";
            this.btnDelete._SourceImg = AdvancedSchedulePro.Properties.Resources.TaskControlButtons;
            this.btnDelete.AllowRightClick = false;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelete.IsDefault = false;
            this.btnDelete.IsEnabled = true;
            this.btnDelete.IsResizable = false;
            this.btnDelete.Location = new System.Drawing.Point(138, 17);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(60, 60);
            this.btnDelete.TabIndex = 35;
            this.btnDelete.Click += new System.Windows.Forms.MouseEventHandler(this.btnDelete_Click);
            // 
            // ScheduledTasksPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblListIsEmpty);
            this.Controls.Add(this.lblHeaderScroll);
            this.Controls.Add(this.lblHeaderStatus);
            this.Controls.Add(this.lblHeaderTime);
            this.Controls.Add(this.lblHeaderFlag);
            this.Controls.Add(this.lblHeaderName);
            this.Controls.Add(this.lblHeaderIcon);
            this.Controls.Add(this.btnDisable);
            this.Controls.Add(this.btnEnable);
            this.Controls.Add(this.grdTasksList);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDelete);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ScheduledTasksPanel";
            this.Size = new System.Drawing.Size(465, 480);
            ((System.ComponentModel.ISupportInitialize)(this.grdTasksList)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
