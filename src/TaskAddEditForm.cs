/*
 * Borderless, draggable wizard dialog that creates or edits a Task across five step pages: action
 * choice, organizer, wipe files, wipe free space and schedule. Next validates the current page,
 * and both Next and Back skip pages 1 to 3 unless a matching action type was chosen. SetPage shows
 * one step control at a time and, on reaching the schedule page, writes the chosen actions onto
 * the Task. Finish validates the schedule page, sets DialogResult to OK and copies every page's
 * values into Task. OnClosed restores the original action list when the dialog closes any other
 * way.
 */
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace AdvancedSchedulePro
{
    public class TaskAddEditForm : Form
    {
        private bool _isEdit;
        private int _pageIndex;
        private StepSelectControl _stepSelectControl;
        private StepOrganizerControl _stepOrganizerControl;
        private StepWipeFilesControl _stepWipeFilesControl;
        private StepWipeFreeSpaceControl _stepWipeFreeSpaceControl;
        private StepScheduleControl _stepScheduleControl;
        /// <summary>
        /// Reference to the Task's action list taken at construction. SetPage and btnFinish_Click
        /// replace Task.Actions, and OnClosed puts this back unless the result is OK.
        /// </summary>
        private List<ActionBase> _actionsBeforeEdit;
        /// <summary>
        /// Drag state for moving the borderless form: the point in the pressed control where the
        /// button went down, and whether it is still held.
        /// </summary>
        private Point _clickedPoint;
        private bool _isDragging;
        private IContainer components;
        private PictureBox pbMainArea;
        private PNGButton pbClose;
        private PNGButton btnCancel;
        private PNGButton btnBack;
        private PNGButton btnNext;
        private PNGButton btnFinish;
        private PictureBox pbHeader;

        public Task Task { get; set; }

        public TaskAddEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In edit mode the caller's task is edited in place; otherwise a new Task is made. The
        /// five page controls are built once here and reused as the user moves back and forth.
        /// </summary>
        public TaskAddEditForm(bool isEdit, Task task)
            : this()
        {
            _isEdit = isEdit;
            this.Task = isEdit ? task : new Task();
            _actionsBeforeEdit = this.Task.Actions;
            pbHeader.Image = isEdit ? Properties.Resources.HeaderEditTask : Properties.Resources.HeaderNewTask;
            _stepSelectControl = new StepSelectControl(isEdit, this.Task);
            _stepOrganizerControl = new StepOrganizerControl(isEdit, task);
            _stepWipeFilesControl = new StepWipeFilesControl(isEdit, task);
            _stepWipeFreeSpaceControl = new StepWipeFreeSpaceControl(isEdit, task);
            _stepScheduleControl = new StepScheduleControl(isEdit, this.Task);
            SetPage(_pageIndex = 0);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _stepOrganizerControl.HandleControlClose();
            // The schedule page needs the chosen actions on the Task; a cancelled edit takes them back.
            if (DialogResult != DialogResult.OK)
            {
                Task.Actions = _actionsBeforeEdit;
            }
        }

        /// <summary>
        /// Shows one step page: clamps pageIndex to 0..4, places the page, swaps it onto the form
        /// and updates the buttons. For example, -1 shows page 0 and 7 shows page 4.
        /// </summary>
        private void SetPage(int pageIndex)
        {
            Control[] pages = new Control[] { _stepSelectControl, _stepOrganizerControl, 
                _stepWipeFilesControl, _stepWipeFreeSpaceControl, _stepScheduleControl };
            pageIndex = pageIndex < 0 ? 0 : pageIndex;
            pageIndex = pageIndex > pages.Length - 1 ? pages.Length - 1 : pageIndex;
            // Every page control gets the same bounds inside the 405x510 client area, below the
            // header; only the one added to Controls is seen.
            foreach (var o in pages)
            {
                o.Visible = true;
                o.Width = 370;
                o.Height = 420;
                o.Left = 17;
                o.Top = 39;
            }
            switch (pageIndex)
            {
                case 0:
                    DeleteAllPanels();
                    Controls.Add(_stepSelectControl);
                    AcceptButton = btnNext;
                    _stepSelectControl.Select();
                    _stepSelectControl.Focus();
                    break;
                case 1:
                    DeleteAllPanels();
                    Controls.Add(_stepOrganizerControl);
                    AcceptButton = btnNext;
                    _stepOrganizerControl.Select();
                    _stepOrganizerControl.Focus();
                    break;
                case 2:
                    DeleteAllPanels();
                    Controls.Add(_stepWipeFilesControl);
                    AcceptButton = btnNext;
                    break;
                case 3:
                    DeleteAllPanels();
                    Controls.Add(_stepWipeFreeSpaceControl);
                    AcceptButton = btnNext;
                    break;
                case 4:
                    {
                        // Copies the current action choice onto the Task before the schedule page
                        // updates, since that page holds this same Task. OnClosed undoes it on cancel.
                        Task.Actions = _stepSelectControl.ChoosedActions;
                        // Each chosen action gets a back reference to the Task, as btnFinish_Click
                        // also does.
                        Task.Actions.ForEach(a => a.Task = Task);
                        _stepScheduleControl.UpdateControlsVisibility();
                        DeleteAllPanels();
                        Controls.Add(_stepScheduleControl);
                        AcceptButton = btnFinish;
                        break;
                    }
            }
            // The step control just added is last in Controls; BringToFront draws it above
            // pbMainArea, the full-size background picture.
            Controls[Controls.Count - 1].BringToFront();
            // Back is off on page 0, and Finish replaces Next on page 4, where the two buttons
            // share one screen position.
            btnBack.Enabled = pageIndex > 0;
            btnNext.Visible = pageIndex < pages.Length - 1;
            btnFinish.Visible = pageIndex == pages.Length - 1;
        }

        /// <summary>
        /// Removes whichever step controls are on the form and leaves the buttons and pictures.
        /// Each removal checks Contains first, so a call with none present changes nothing.
        /// </summary>
        private void DeleteAllPanels()
        {
            if (Controls.Contains(_stepSelectControl))
            {
                Controls.Remove(_stepSelectControl);
            }
            if (Controls.Contains(_stepScheduleControl))
            {
                Controls.Remove(_stepScheduleControl);
            }
            if (Controls.Contains(_stepOrganizerControl))
            {
                Controls.Remove(_stepOrganizerControl);
            }
            if (Controls.Contains(_stepWipeFilesControl))
            {
                Controls.Remove(_stepWipeFilesControl);
            }
            if (Controls.Contains(_stepWipeFreeSpaceControl))
            {
                Controls.Remove(_stepWipeFreeSpaceControl);
            }
        }

        /// <summary>
        /// Looks through the actions chosen on page 0 for one whose exact runtime type is
        /// actionType; a subclass of it doesn't match.
        /// </summary>
        private bool CheckForSpecifiedAction(Type actionType)
        {
            bool result = false;
            List<ActionBase> actionsList = _stepSelectControl.ChoosedActions;
            foreach (ActionBase item in actionsList)
            {
                if (item.GetType() == actionType)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Steps forward from currPageIndex, skipping page 1 without an AlarmClockAction, page 2
        /// without an FSWipeFilesAction and page 3 without an FSWipeFreeSpaceAction. Page 4 is
        /// never skipped, so from below 4 the loop ends by 4. Example: from page 0 with only
        /// FSWipeFreeSpaceAction chosen, pages 1 and 2 are skipped and 3 is returned.
        /// </summary>
        private int GetNextPageIndex(int currPageIndex)
        {
            int result = currPageIndex;
            bool eval = false;
            do
            {
                result++;
                if (result == 1 && !CheckForSpecifiedAction(typeof(AlarmClockAction)))
                {
                    continue;
                }
                if (result == 2 && !CheckForSpecifiedAction(typeof(FSWipeFilesAction)))
                {
                    continue;
                }
                if (result == 3 && !CheckForSpecifiedAction(typeof(FSWipeFreeSpaceAction)))
                {
                    continue;
                }
                eval = true;
            }
            while (!eval);
            return result;
        }

        /// <summary>
        /// Backward twin of GetNextPageIndex. Page 0 is never skipped, so from above 0 the loop
        /// ends by 0. Example: from page 4 with only AlarmClockAction chosen, pages 3 and 2 are
        /// skipped and 1 is returned.
        /// </summary>
        private int GetPrevPageIndex(int currPageIndex)
        {
            int result = currPageIndex;
            bool eval = false;
            do
            {
                result--;
                if (result == 1 && !CheckForSpecifiedAction(typeof(AlarmClockAction)))
                {
                    continue;
                }
                if (result == 2 && !CheckForSpecifiedAction(typeof(FSWipeFilesAction)))
                {
                    continue;
                }
                if (result == 3 && !CheckForSpecifiedAction(typeof(FSWipeFreeSpaceAction)))
                {
                    continue;
                }
                eval = true;
            }
            while (!eval);
            return result;
        }

        #region handlers

        /// <summary>
        /// Also wired to pbHeader, so the form can be dragged by its header or its background.
        /// </summary>
        private void pbMainArea_MouseDown(object sender, MouseEventArgs e)
        {
            _isDragging = true;
            _clickedPoint = new Point(e.X, e.Y);
        }

        private void pbMainArea_MouseUp(object sender, MouseEventArgs e)
        {
            _isDragging = false;
        }

        private void pbMainArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging)
            {
                // The new location is the cursor in screen coordinates less the grab point, with
                // the system border height also taken off vertically, so the form keeps its offset
                // under the cursor.
                Point diff = this.PointToScreen(new Point(e.X, e.Y));
                diff.Offset(_clickedPoint.X * -1, (_clickedPoint.Y + SystemInformation.BorderSize.Height) * -1);
                this.Location = diff;
            }
        }

        private void btnBack_Click(object sender, MouseEventArgs e)
        {
            _pageIndex = GetPrevPageIndex(_pageIndex);
            SetPage(_pageIndex);
        }

        /// <summary>
        /// Checks the current page before moving on; a failed check shows a message and leaves the
        /// page as it is. Page 1 must pass validation and have notification text, page 2 needs at
        /// least one element that validates, and page 3 needs at least one drive.
        /// </summary>
        private void btnNext_Click(object sender, MouseEventArgs e)
        {
            if (_pageIndex == 0 && _stepSelectControl.ChoosedActions.Count <= 0)
            {
                MessageBox.Show("Please select at least one action", "PC Cleanup Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (_pageIndex == 1)
            {
                bool result = _stepOrganizerControl.IsValidationSuccess();
                if (!result)
                {
                    MessageBox.Show("Some parameters are incorrect. Please set correct values and try again", "PC Cleanup Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else if (_stepOrganizerControl.IsNotifyAboutTextEmpty)
                {
                    MessageBox.Show("Notification text can not be empty", "PC Cleanup Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            if (_pageIndex == 2)
            {
                bool result = _stepWipeFilesControl.GetElementsExistsFlag();
                if (!result)
                {
                    MessageBox.Show("Please add at least one element", "PC Cleanup Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                result = _stepWipeFilesControl.IsValidationSuccess();
                if (!result)
                {
                    MessageBox.Show("Some parameters are incorrect. Please set correct values and try again", "PC Cleanup Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            if (_pageIndex == 3)
            {
                bool result = _stepWipeFreeSpaceControl.GetDrivesCheckedFlag();
                if (!result)
                {
                    MessageBox.Show("Please select at least one drive", "PC Cleanup Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            // Moving on follows the skip rules, so from page 0 with only a LockAction chosen the
            // next page is 4.
            _pageIndex = GetNextPageIndex(_pageIndex);
            SetPage(_pageIndex);
        }

        /// <summary>
        /// Validates the schedule page, then copies every page's values into Task. On failure
        /// DialogResult is set back to None, so the dialog stays open despite btnFinish's OK
        /// result.
        /// </summary>
        private void btnFinish_Click(object sender, MouseEventArgs e)
        {
            bool result = _stepScheduleControl.IsValidationSuccess();
            if (!result)
            {
                MessageBox.Show("Some parameters are incorrect. Please set correct values and try again", "PC Cleanup Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.None;
                return;
            }
            this.DialogResult = DialogResult.OK;
            Task.Name = _stepSelectControl.GetTaskName();
            Task.Actions = _stepSelectControl.ChoosedActions;
            Task.ScheduleMode = _stepScheduleControl.ScheduleMode;
            Task.PeriodMode = _stepScheduleControl.PeriodMode;
            Task.WeekDays = _stepScheduleControl.ChoosedWeekDays;
            Task.IsActive = _stepScheduleControl.ActiveFlag;
            Task.BaloonNotificationFlag = _stepScheduleControl.BaloonNotificationFlag;
            Task.HValueAfter = _stepScheduleControl.HValueAfter;
            Task.MValueAfter = _stepScheduleControl.MValueAfter;
            Task.HValueExact = _stepScheduleControl.HValueExact;
            Task.MValueExact = _stepScheduleControl.MValueExact;
            Task.HValueInterval = _stepScheduleControl.HValueInterval;
            Task.MValueInterval = _stepScheduleControl.MValueInterval;
            Task.WarningVisibilityFlag = _stepScheduleControl.WarningVisibilityFlag;
            Task.WarningSecondsAmount = _stepScheduleControl.WarningSecondsAmount;
            Task.OrganizerInfo = _stepOrganizerControl.GetOrganizerInfo();
            // A new WipeInfo replaces any earlier one and is filled from both wipe pages, whether
            // or not their actions were chosen.
            Task.WipeInfo = new WipeInfo();
            Task.WipeInfo.WipeEntries = _stepWipeFilesControl.GetWipeEntries();
            Task.WipeInfo.PassesNumber = _stepWipeFilesControl.GetPassesNumber();
            Task.WipeInfo.WipeDrives = _stepWipeFreeSpaceControl.GetWipeDrives();
            // Saving resets ActivationDate to now and clears LastExecutionDate. TimeChecker counts
            // after-delay and interval schedules from ActivationDate, so an edit restarts those
            // timers.
            Task.ActivationDate = DateTime.Now;
            Task.LastExecutionDate = null;
            // An inactive task is left in the Default step rather than Awaiting.
            Task.TaskExecutionStep = Task.IsActive ? TaskExecutionStep.Awaiting : TaskExecutionStep.Default;
            Task.Actions.ForEach(a => a.Task = Task);
        }
        #endregion

        #region Windows is nice stuff
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// pbMainArea fills the form with Yellow, which TransparencyKey makes see-through to shape
        /// the borderless form. Next and Finish sit at one spot and SetPage shows only one of them.
        /// Cancel and the close button both return Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbMainArea = new System.Windows.Forms.PictureBox();
            this.btnFinish = new AdvancedSchedulePro.PNGButton();
            this.btnNext = new AdvancedSchedulePro.PNGButton();
            this.btnCancel = new AdvancedSchedulePro.PNGButton();
            this.btnBack = new AdvancedSchedulePro.PNGButton();
            this.pbClose = new AdvancedSchedulePro.PNGButton();
            this.pbHeader = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // pbMainArea
            // 
            this.pbMainArea.BackColor = System.Drawing.Color.Yellow;
            this.pbMainArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbMainArea.Image = global::AdvancedSchedulePro.Properties.Resources.AddEditForm;
            this.pbMainArea.Location = new System.Drawing.Point(0, 0);
            this.pbMainArea.Name = "pbMainArea";
            this.pbMainArea.Size = new System.Drawing.Size(405, 510);
            this.pbMainArea.TabIndex = 35;
            this.pbMainArea.TabStop = false;
            this.pbMainArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
            this.pbMainArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
            this.pbMainArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
            // 
            // btnFinish
            // 
            this.btnFinish._BasePosition = "5; 152; 60;23";
            this.btnFinish._ClickPosition = "137; 152; 60;23";
            this.btnFinish._DisabledPosition = "0;0;0;0";
            this.btnFinish._OverPosition = "71; 152; 60;23";
            this.btnFinish._SourceImg = global::AdvancedSchedulePro.Properties.Resources.DialogButtons;
            this.btnFinish.AllowRightClick = false;
            this.btnFinish.BackColor = System.Drawing.Color.Transparent;
            this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFinish.IsDefault = true;
            this.btnFinish.IsEnabled = true;
            this.btnFinish.IsResizable = false;
            this.btnFinish.Location = new System.Drawing.Point(330, 475);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(59, 23);
            this.btnFinish.TabIndex = 40;
            this.btnFinish.Click += new System.Windows.Forms.MouseEventHandler(this.btnFinish_Click);
            // 
            // btnNext
            // 
            this.btnNext._BasePosition = "5; 7; 60;23";
            this.btnNext._ClickPosition = "137; 7; 60;23";
            this.btnNext._DisabledPosition = "0;0;0;0";
            this.btnNext._OverPosition = "71; 7; 60;23";
            this.btnNext._SourceImg = global::AdvancedSchedulePro.Properties.Resources.DialogButtons;
            this.btnNext.AllowRightClick = false;
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNext.IsDefault = true;
            this.btnNext.IsEnabled = true;
            this.btnNext.IsResizable = false;
            this.btnNext.Location = new System.Drawing.Point(330, 475);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(59, 23);
            this.btnNext.TabIndex = 39;
            this.btnNext.Click += new System.Windows.Forms.MouseEventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel._BasePosition = "5; 123; 60;23";
            this.btnCancel._ClickPosition = "137; 123; 60;23";
            this.btnCancel._DisabledPosition = "0;0;0;0";
            this.btnCancel._OverPosition = "71; 123; 60;23";
            this.btnCancel._SourceImg = global::AdvancedSchedulePro.Properties.Resources.DialogButtons;
            this.btnCancel.AllowRightClick = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.IsDefault = false;
            this.btnCancel.IsEnabled = true;
            this.btnCancel.IsResizable = false;
            this.btnCancel.Location = new System.Drawing.Point(200, 475);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(59, 23);
            this.btnCancel.TabIndex = 38;
            // 
            // btnBack
            // 
            this.btnBack._BasePosition = "5; 65; 60;23";
            this.btnBack._ClickPosition = "137; 65; 60;23";
            this.btnBack._DisabledPosition = "5; 65; 60;23";
            this.btnBack._OverPosition = "71; 65; 60;23";
            this.btnBack._SourceImg = global::AdvancedSchedulePro.Properties.Resources.DialogButtons;
            this.btnBack.AllowRightClick = false;
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBack.IsDefault = true;
            this.btnBack.IsEnabled = true;
            this.btnBack.IsResizable = false;
            this.btnBack.Location = new System.Drawing.Point(265, 475);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(59, 23);
            this.btnBack.TabIndex = 37;
            this.btnBack.Click += new System.Windows.Forms.MouseEventHandler(this.btnBack_Click);
            // 
            // pbClose
            // 
            this.pbClose._BasePosition = "0; 0; 44;18";
            this.pbClose._ClickPosition = "97; 0; 44;18";
            this.pbClose._DisabledPosition = "0;0;0;0";
            this.pbClose._OverPosition = "49; 0; 44;18";
            this.pbClose._SourceImg = global::AdvancedSchedulePro.Properties.Resources.DialogCloseButton;
            this.pbClose.AllowRightClick = false;
            this.pbClose.BackColor = System.Drawing.Color.Transparent;
            this.pbClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pbClose.IsDefault = false;
            this.pbClose.IsEnabled = true;
            this.pbClose.IsResizable = false;
            this.pbClose.Location = new System.Drawing.Point(352, 3);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(44, 18);
            this.pbClose.TabIndex = 36;
            // 
            // pbHeader
            // 
            this.pbHeader.BackgroundImage = global::AdvancedSchedulePro.Properties.Resources.HeaderSettings;
            this.pbHeader.Image = global::AdvancedSchedulePro.Properties.Resources.HeaderNewTask;
            this.pbHeader.Location = new System.Drawing.Point(41, 0);
            this.pbHeader.Name = "pbHeader";
            this.pbHeader.Size = new System.Drawing.Size(95, 30);
            this.pbHeader.TabIndex = 41;
            this.pbHeader.TabStop = false;
            this.pbHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
            this.pbHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
            this.pbHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
            // 
            // TaskAddEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(405, 510);
            this.Controls.Add(this.pbHeader);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.pbMainArea);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskAddEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New task";
            this.TransparencyKey = System.Drawing.Color.Yellow;
            ((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
