/*
 * A wizard-step control that collects files and folders to wipe, plus a number of wipe passes.
 * Each grid row keeps its WipeEntry in Tag, so the add buttons, SetWipeEntries and GetWipeEntries
 * all work through the grid rows. Every edit of the passes box recolors it, and
 * IsValidationSuccess reads that color back. Pressing an up/down button sets the target box,
 * direction and bounds, clamps the text, steps once at once, then lets the timer repeat until
 * release or a bound is reached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using AdvancedSchedulePro.Properties;

namespace AdvancedSchedulePro
{
    public class StepWipeFilesControl : UserControl
    {
        private const int PASSES_MIN_VALUE = 1;
        private const int PASSES_MAX_VALUE = 10;

        private const int TIMER_INTERVAL = 50;

        /// <summary>
        /// Timer ticks that pass with no step after the first step. With 50 ms ticks, holding a
        /// button steps once at once, then again on the sixth tick (about 300 ms), then on every
        /// tick.
        /// </summary>
        private const int EMPTY_ITERATIONS_COUNT = 6;

        private IContainer components;
        private Label lblRemindAbout;
        private Button btnAddFiles;
        private Button btnAddDirectory;
        private Button btnDelete;
        private DataGridView grdFilesList;
        private DataGridViewImageColumn TaskIconColumn;
        private DataGridViewTextBoxColumn TaskNameColumn;
        private PNGButton pbPassesNumberDown;
        private PNGButton pbPassesNumberUp;
        private NumericTextBox txtPassesNumber;
        private Label lblPassesNumber;

        /// <summary>
        /// Shared between pbIncDec_MouseDown, which sets these, and the timer tick and
        /// ChangeLabelValueThreadSafe, which read them. 1 means increment and 2 means decrement.
        /// </summary>
        private TextBox _targetControl;
        private int _actionNumber;
        private int _counter;
        private int _maxValue;

        private Timer _incDecTimer = new Timer();
        /// <summary>
        /// Last value the step produced; the tick compares it against the bounds to decide when to
        /// stop.
        /// </summary>
        private int _currentValue = 1;
        private int _minValue = 1;
        private Color _defaultTextBoxColor = SystemColors.Window;
        private Color _wrongTextBoxColor = Color.LightPink;

        public StepWipeFilesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prefills rows and passes only when editing a task that has WipeInfo. The timer's
        /// interval and Tick handler are set here.
        /// </summary>
        public StepWipeFilesControl(bool isEdit, Task task)
            : this()
        {
            if (isEdit && task.WipeInfo != null)
            {
                SetWipeEntries(task.WipeInfo.WipeEntries);
                SetPassesNumber(task.WipeInfo.PassesNumber);
            }

            _incDecTimer.Interval = TIMER_INTERVAL;
            _incDecTimer.Tick += IncDecTimer_Tick;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StepWipeFilesControl));
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.lblRemindAbout = new Label();
            this.btnAddFiles = new Button();
            this.btnAddDirectory = new Button();
            this.btnDelete = new Button();
            this.grdFilesList = new DataGridView();
            this.TaskIconColumn = new DataGridViewImageColumn();
            this.TaskNameColumn = new DataGridViewTextBoxColumn();
            this.lblPassesNumber = new Label();
            this.pbPassesNumberDown = new PNGButton();
            this.pbPassesNumberUp = new PNGButton();
            this.txtPassesNumber = new NumericTextBox();
            ((ISupportInitialize)(this.grdFilesList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRemindAbout
            // 
            this.lblRemindAbout.AutoSize = true;
            this.lblRemindAbout.Location = new Point(3, 12);
            this.lblRemindAbout.Name = "lblRemindAbout";
            this.lblRemindAbout.Size = new Size(313, 13);
            this.lblRemindAbout.TabIndex = 0;
            this.lblRemindAbout.Text = "Please choose files and directories to delete and wipe";
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.Location = new Point(266, 44);
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Size = new Size(104, 23);
            this.btnAddFiles.TabIndex = 2;
            this.btnAddFiles.Text = "Add files";
            this.btnAddFiles.UseVisualStyleBackColor = true;
            this.btnAddFiles.Click += new EventHandler(this.btnAddFiles_Click);
            // 
            // btnAddDirectory
            // 
            this.btnAddDirectory.Location = new Point(266, 73);
            this.btnAddDirectory.Name = "btnAddDirectory";
            this.btnAddDirectory.Size = new Size(104, 23);
            this.btnAddDirectory.TabIndex = 3;
            this.btnAddDirectory.Text = "Add directory";
            this.btnAddDirectory.UseVisualStyleBackColor = true;
            this.btnAddDirectory.Click += new EventHandler(this.btnAddDirectory_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(266, 102);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(104, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // grdFilesList
            // 
            this.grdFilesList.AllowUserToAddRows = false;
            this.grdFilesList.AllowUserToDeleteRows = false;
            this.grdFilesList.AllowUserToOrderColumns = true;
            this.grdFilesList.AllowUserToResizeColumns = false;
            this.grdFilesList.AllowUserToResizeRows = false;
            this.grdFilesList.BackgroundColor = Color.White;
            this.grdFilesList.BorderStyle = BorderStyle.None;
            this.grdFilesList.CausesValidation = false;
            this.grdFilesList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.grdFilesList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFilesList.ColumnHeadersVisible = false;
            this.grdFilesList.Columns.AddRange(new DataGridViewColumn[] {
                this.TaskIconColumn,
                this.TaskNameColumn});
            this.grdFilesList.GridColor = SystemColors.ButtonFace;
            this.grdFilesList.Location = new Point(6, 44);
            this.grdFilesList.Margin = new Padding(5, 5, 5, 10);
            this.grdFilesList.Name = "grdFilesList";
            this.grdFilesList.ReadOnly = true;
            this.grdFilesList.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.grdFilesList.RowHeadersVisible = false;
            this.grdFilesList.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdFilesList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdFilesList.ShowCellErrors = false;
            this.grdFilesList.ShowCellToolTips = false;
            this.grdFilesList.ShowEditingIcon = false;
            this.grdFilesList.ShowRowErrors = false;
            this.grdFilesList.Size = new Size(252, 330);
            this.grdFilesList.TabIndex = 15;
            // 
            // TaskIconColumn
            // 
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = resources.GetObject("dataGridViewCellStyle1.NullValue");
            dataGridViewCellStyle1.Padding = new Padding(5, 0, 0, 0);
            this.TaskIconColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.TaskIconColumn.HeaderText = "Icon";
            this.TaskIconColumn.Name = "TaskIconColumn";
            this.TaskIconColumn.ReadOnly = true;
            this.TaskIconColumn.Width = 30;
            // 
            // TaskNameColumn
            // 
            this.TaskNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewCellStyle2.Padding = new Padding(0, 0, 5, 0);
            this.TaskNameColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.TaskNameColumn.HeaderText = "Name";
            this.TaskNameColumn.Name = "TaskNameColumn";
            this.TaskNameColumn.ReadOnly = true;
            this.TaskNameColumn.Width = 5;
            // 
            // lblPassesNumber
            // 
            this.lblPassesNumber.Location = new Point(3, 391);
            this.lblPassesNumber.Name = "lblPassesNumber";
            this.lblPassesNumber.Size = new Size(202, 13);
            this.lblPassesNumber.TabIndex = 61;
            this.lblPassesNumber.Text = "Number of passes";
            // 
            // pbPassesNumberDown
            // 
            this.pbPassesNumberDown._BasePosition = "81; 16; 16; 8";
            this.pbPassesNumberDown._ClickPosition = "43; 16; 16; 8";
            this.pbPassesNumberDown._DisabledPosition = "43; 16; 16; 8";
            this.pbPassesNumberDown._OverPosition = "62; 16; 16; 8";
            this.pbPassesNumberDown._SourceImg = Resources.UpDown;
            this.pbPassesNumberDown.AllowRightClick = false;
            this.pbPassesNumberDown.BackColor = Color.Transparent;
            this.pbPassesNumberDown.DialogResult = DialogResult.None;
            this.pbPassesNumberDown.IsDefault = false;
            this.pbPassesNumberDown.IsEnabled = true;
            this.pbPassesNumberDown.IsResizable = false;
            this.pbPassesNumberDown.Location = new Point(154, 400);
            this.pbPassesNumberDown.Name = "pbPassesNumberDown";
            this.pbPassesNumberDown.Size = new Size(17, 10);
            this.pbPassesNumberDown.TabIndex = 64;
            this.pbPassesNumberDown.Tag = "";
            this.pbPassesNumberDown.MouseDown += new MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbPassesNumberDown.MouseUp += new MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbPassesNumberUp
            // 
            this.pbPassesNumberUp._BasePosition = "81; 5; 16; 8";
            this.pbPassesNumberUp._ClickPosition = "43; 5; 16; 8";
            this.pbPassesNumberUp._DisabledPosition = "43; 5; 16; 8";
            this.pbPassesNumberUp._OverPosition = "62; 5; 16; 8";
            this.pbPassesNumberUp._SourceImg = Resources.UpDown;
            this.pbPassesNumberUp.AllowRightClick = false;
            this.pbPassesNumberUp.BackColor = Color.Transparent;
            this.pbPassesNumberUp.DialogResult = DialogResult.None;
            this.pbPassesNumberUp.IsDefault = false;
            this.pbPassesNumberUp.IsEnabled = true;
            this.pbPassesNumberUp.IsResizable = false;
            this.pbPassesNumberUp.Location = new Point(154, 387);
            this.pbPassesNumberUp.Name = "pbPassesNumberUp";
            this.pbPassesNumberUp.Size = new Size(16, 10);
            this.pbPassesNumberUp.TabIndex = 63;
            this.pbPassesNumberUp.Tag = "";
            this.pbPassesNumberUp.MouseDown += new MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbPassesNumberUp.MouseUp += new MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // txtPassesNumber
            // 
            this.txtPassesNumber.BackColor = SystemColors.Window;
            this.txtPassesNumber.Location = new Point(124, 388);
            this.txtPassesNumber.MaxLength = 2;
            this.txtPassesNumber.Name = "txtPassesNumber";
            this.txtPassesNumber.Size = new Size(27, 21);
            this.txtPassesNumber.TabIndex = 62;
            this.txtPassesNumber.Text = "1";
            this.txtPassesNumber.TextChanged += new EventHandler(this.NumericTextBox_TextChanged);
            // 
            // StepWipeFilesControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(239, 244, 249);
            this.Controls.Add(this.pbPassesNumberDown);
            this.Controls.Add(this.pbPassesNumberUp);
            this.Controls.Add(this.txtPassesNumber);
            this.Controls.Add(this.lblPassesNumber);
            this.Controls.Add(this.grdFilesList);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAddDirectory);
            this.Controls.Add(this.btnAddFiles);
            this.Controls.Add(this.lblRemindAbout);
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Name = "StepWipeFilesControl";
            this.Size = new Size(373, 419);
            ((ISupportInitialize)(this.grdFilesList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Rebuilds the entries in row order from each row's Tag. Every row added here carries a
        /// WipeEntry, and AllowUserToAddRows is false, so there is no placeholder row without a
        /// tag.
        /// </summary>
        public List<WipeEntry> GetWipeEntries()
        {
            List<WipeEntry> wipeEntries = new List<WipeEntry>();
            WipeEntry currentEntry;
            foreach (DataGridViewRow row in grdFilesList.Rows)
            {
                currentEntry = (WipeEntry)row.Tag;
                wipeEntries.Add(currentEntry);
            }

            return wipeEntries;
        }

        /// <summary>
        /// Appends to the rows already present rather than replacing them. The icon comes from the
        /// entry type, and the path is shown as given.
        /// </summary>
        public void SetWipeEntries(List<WipeEntry> wipeEntries)
        {
            DataGridViewRow row;
            foreach (var wipeEntry in wipeEntries)
            {
                row = new DataGridViewRow();
                row.CreateCells(grdFilesList, wipeEntry.FileSystemEntryType == FileSystemEntryType.FOLDER
                                                  ? Resources.GrdFolder
                                                  : Resources.GrdFile, wipeEntry.Path);
                row.Tag = wipeEntry;
                grdFilesList.Rows.Add(row);
            }
        }

        /// <summary>
        /// TryParse writes 0 when parsing fails, so empty text returns 0 rather than the initial 1.
        /// Out-of-range text such as "15" is returned as is.
        /// </summary>
        public int GetPassesNumber()
        {
            int passesNumber = 1;
            int.TryParse(this.txtPassesNumber.Text, out passesNumber);
            return passesNumber;
        }

        /// <summary>
        /// Setting Text raises TextChanged, which recolors the box. A value such as 12 therefore
        /// turns it pink and makes IsValidationSuccess false.
        /// </summary>
        public void SetPassesNumber(int value)
        {
            this.txtPassesNumber.Text = value.ToString();
        }

        #region ValueChange

        /// <summary>
        /// Runs the read-modify-write through Dispatcher.Invoke with the main form, and the lambda
        /// stores the result in the captured local. Example: text "10" with action 1 and max 10
        /// stays 10, while text "3" with action 2 becomes 2. Convert.ToInt32 throws on non-numeric
        /// text, so callers clamp the text first.
        /// </summary>
        private int ChangeLabelValueThreadSafe()
        {
            var value = 0;
            Dispatcher.Invoke(MainForm.GetInstance(), () =>
            {
                value = Convert.ToInt32(_targetControl.Text);

                if (_actionNumber == 1 && value < _maxValue)
                {
                    value++;
                }

                if (_actionNumber == 2 && value > _minValue)
                {
                    value--;
                }

                _targetControl.Text = value.ToString();
            });

            return value;
        }

        #endregion

        /// <summary>
        /// True when at least one file or folder row exists.
        /// </summary>
        public bool GetElementsExistsFlag()
        {
            bool exists = grdFilesList.Rows.Count > 0;
            return exists;
        }

        /// <summary>
        /// Validity is not recomputed here; it relies on the color NumericTextBox_TextChanged last
        /// set.
        /// </summary>
        public bool IsValidationSuccess()
        {
            bool success = this.txtPassesNumber.BackColor == _defaultTextBoxColor;
            return success;
        }

        #region Handlers

        /// <summary>
        /// Each chosen file becomes a FILE entry with its own row. Paths are not checked against
        /// rows already listed, so the same file can appear twice.
        /// </summary>
        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = "All Files (*.*)|*.*";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                WipeEntry wipeEntry;
                DataGridViewRow row;
                foreach (var filePath in openFileDialog.FileNames)
                {
                    wipeEntry = new WipeEntry();
                    wipeEntry.FileSystemEntryType = FileSystemEntryType.FILE;
                    wipeEntry.Path = filePath;

                    row = new DataGridViewRow();
                    row.CreateCells(grdFilesList, Resources.GrdFile, filePath);
                    row.Tag = wipeEntry;
                    grdFilesList.Rows.Add(row);
                }
            }
            openFileDialog.Dispose();
        }

        /// <summary>
        /// Only one folder can be picked per click, and it is stored as a FOLDER entry.
        /// </summary>
        private void btnAddDirectory_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                var filePath = folderDialog.SelectedPath;
                WipeEntry wipeEntry = new WipeEntry();
                wipeEntry.FileSystemEntryType = FileSystemEntryType.FOLDER;
                wipeEntry.Path = filePath;

                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(grdFilesList, Resources.GrdFolder, filePath);
                row.Tag = wipeEntry;
                grdFilesList.Rows.Add(row);
            }
            folderDialog.Dispose();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow selectedRow in grdFilesList.SelectedRows)
            {
                grdFilesList.Rows.Remove(selectedRow);
            }
        }

        /// <summary>
        /// The direct call from MouseDown runs with _counter 0 and steps. Timer ticks then raise
        /// _counter from 1 to 7, and only then does stepping resume.
        /// </summary>
        private void IncDecTimer_Tick(object sender, EventArgs e)
        {
            if (_counter == 0)
                _currentValue = ChangeLabelValueThreadSafe();
            _counter += 1;
            if (_counter > EMPTY_ITERATIONS_COUNT)
            {
                // Stops once a bound is reached. Example: holding up from 8 gives 9, then 10; at
                // 10 the check fails and the timer stops.
                if (_currentValue > _minValue && _currentValue < _maxValue)
                {
                    _currentValue = ChangeLabelValueThreadSafe();
                }
                else
                {
                    _incDecTimer.Stop();
                }
            }
        }

        /// <summary>
        /// The button is recognized by its Name string, so renaming a button in the designer breaks
        /// the match. Non-numeric text is reset to the minimum and values above the maximum are cut
        /// to the maximum before stepping.
        /// </summary>
        private void pbIncDec_MouseDown(object sender, MouseEventArgs e)
        {
            PNGButton callerPB = (PNGButton)sender;
            string callerName = callerPB.Name;

            if (callerName == "pbPassesNumberUp" || callerName == "pbPassesNumberDown")
            {
                _targetControl = this.txtPassesNumber;
            }

            if (callerName == "pbPassesNumberUp")
            {
                _actionNumber = 1;
            }

            if (callerName == "pbPassesNumberDown")
            {
                _actionNumber = 2;
            }

            if (callerName == "pbPassesNumberUp" || callerName == "pbPassesNumberDown")
            {
                _minValue = PASSES_MIN_VALUE;
                _maxValue = PASSES_MAX_VALUE;
            }

            if (!CommonUtils.CheckForNumeric(_targetControl.Text))
            {
                _targetControl.Text = _minValue.ToString();
            }

            if (!CommonUtils.CheckForNumeric(_targetControl.Text) || int.Parse(_targetControl.Text) > _maxValue)
            {
                _targetControl.Text = _maxValue.ToString();
            }

            _counter = 0;
            // The immediate tick makes a single short click change the value by exactly one.
            IncDecTimer_Tick(this, EventArgs.Empty);
            _incDecTimer.Start();
        }

        /// <summary>
        /// Releasing the button ends repetition, whatever the counter has reached.
        /// </summary>
        private void pbIncDec_MouseUp(object sender, MouseEventArgs e)
        {
            _incDecTimer.Stop();
        }

        /// <summary>
        /// Outside txtPassesNumber the range stays 1 to 0, so no value passes. For the passes box,
        /// "0" or "11" turns pink and "1" to "10" stay white; MaxLength 2 keeps typed text to two
        /// characters.
        /// </summary>
        private void NumericTextBox_TextChanged(object sender, EventArgs e)
        {
            int minval = 1;
            int maxval = 0;

            TextBox textBox = (TextBox) sender;
            string textBoxName = textBox.Name;
            if (textBoxName == "txtPassesNumber")
            {
                minval = PASSES_MIN_VALUE;
                maxval = PASSES_MAX_VALUE;
            }

            int val;
            bool success = int.TryParse(textBox.Text, out val);
            success = success && (val >= minval && val <= maxval);
            textBox.BackColor = success ? _defaultTextBoxColor : _wrongTextBoxColor;
        }

        #endregion
    }
}
