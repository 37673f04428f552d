/*
 * A WinForms user control edits a task's reminder settings: the notification text, which sound to
 * play (none, one of the listed standard sounds, or a custom file), how many times to repeat it,
 * and the pause between repeats. GetOrganizerInfo and SetOrganizerInfo copy these settings to and
 * from an OrganizerInfo, and the edit constructor loads an existing task's info before syncing
 * which controls are enabled. The small up/down image buttons share one timer that steps a single
 * numeric box at a time, using the target, direction and bounds that mouse-down stores in fields
 * for each tick to read. TextChanged handlers color out-of-range boxes pink, and
 * IsValidationSuccess reads those colors. Preview playback swaps the play and stop buttons, and
 * restores them when the player reports that playback ended.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    public class StepOrganizerControl : UserControl
    {
        /// <summary>
        /// Set by pbIncDec_MouseDown and read on every step: the numeric box being stepped, and 1
        /// for increment or 2 for decrement.
        /// </summary>
        private TextBox _targetControl;
        private int _actionNumber;

        /// <summary>
        /// Inclusive bounds: repeats 1..99, pause minutes 0..30, pause seconds 0..59. The step
        /// buttons and the TextChanged check both use them.
        /// </summary>
        private const int NUM_MIN_VALUE = 1;
        private const int NUM_MAX_VALUE = 99;
        private const int PAUSE_MIN_VALUE = 0;
        private const int PAUSE_M_MAX_VALUE = 30;
        private const int PAUSE_S_MAX_VALUE = 59;

        /// <summary>
        /// Step state: ticks since the last mouse-down, the value last written, and the bounds
        /// chosen for the target box.
        /// </summary>
        private int _counter;
        private int _currentValue;
        private int _minValue;
        private int _maxValue;

        private MusicPlayer _musicPlayer = new MusicPlayer();
        private Timer _incDecTimer = new Timer();

        private const int TIMER_INTERVAL = 50;
        /// <summary>
        /// The first step happens at mouse-down. Each timer tick then raises _counter from 2 up to
        /// 7, so the first repeated step comes on the sixth 50 ms tick, about 300 ms after the
        /// press.
        /// </summary>
        private const int EMPTY_ITERATIONS_COUNT = 6;

        /// <summary>
        /// Validity is stored only as each numeric box's back color; IsValidationSuccess compares
        /// against _defaultTextBoxColor.
        /// </summary>
        private Color _defaultTextBoxColor = SystemColors.Window;
        private Color _wrongTextBoxColor = Color.LightPink;

        private IContainer components = null;
        private Label lblRemindAbout;
        private TextBox txtRemindAbout;
        private GroupBox gbSoundOptions;
        private Label lblPauseSeconds;
        private NumericTextBox txtPauseSeconds;
        private Label lblPauseMinutes;
        private NumericTextBox txtPauseMinutes;
        private Label lblPause;
        private NumericTextBox txtRepeatSound;
        private GroupBox gbSoundToPlay;
        private RadioButton rbSoundNone;
        private TextBox tbCustomSoundFileName;
        private Button btnPlayCustom;
        private Button btnPlayStandard;
        private RadioButton rbSoundCustom;
        private RadioButton rbSoundStandard;
        private Button btnBrowse;
        private ComboBox comboSounds;
        private Button btnStopStandard;
        private Button btnStopCustom;
        private PNGButton pbPauseSDown;
        private PNGButton pbPauseSUp;
        private PNGButton pbPauseMDown;
        private PNGButton pbPauseMUp;
        private PNGButton pbRNumberDown;
        private PNGButton pbRNumberUp;
        private Label label1;

        /// <summary>
        /// True when the reminder text is empty or only whitespace.
        /// </summary>
        public bool IsNotifyAboutTextEmpty
        {
            get
            {
                return string.IsNullOrEmpty(txtRemindAbout.Text.Trim());
            }
        }

        public StepOrganizerControl()
        {
            InitializeComponent();
            _musicPlayer.PlayEnded += new EventHandler(PlayEnded);
        }

        /// <summary>
        /// Existing settings are applied only when editing a task that has OrganizerInfo. The
        /// enabled states are then synced to whichever sound radio ends up checked. The timer
        /// interval and tick handler are wired here, after loading.
        /// </summary>
        public StepOrganizerControl(bool isEdit, Task task)
            : this()
        {
            if (isEdit && (task.OrganizerInfo != null))
            {
                SetOrganizerInfo(task.OrganizerInfo);
            }

            UpdateControlsEnabledState();

            // Keeps a loaded sound index; otherwise selects the first sound so the combo never
            // starts empty.
            comboSounds.SelectedIndex = comboSounds.SelectedIndex >= 0 ? comboSounds.SelectedIndex : 0;

            _incDecTimer.Interval = TIMER_INTERVAL;
            _incDecTimer.Tick += new EventHandler(IncDecTimer_Tick);
        }

        /// <summary>
        /// Enables the combo and its play button only for Standard, and the file box, browse and
        /// play buttons only for Custom. The sound options group is disabled when No sound is
        /// checked.
        /// </summary>
        private void UpdateControlsEnabledState()
        {
            bool stdChecked = rbSoundStandard.Checked;
            comboSounds.Enabled = stdChecked;
            btnPlayStandard.Enabled = stdChecked;

            bool customChecked = rbSoundCustom.Checked;
            tbCustomSoundFileName.Enabled = customChecked;
            btnBrowse.Enabled = customChecked;
            btnPlayCustom.Enabled = customChecked;

            gbSoundOptions.Enabled = stdChecked || customChecked;
        }

        /// <summary>
        /// Runs on the UI thread through Dispatcher.Invoke on the main form. It reads the target
        /// box, moves one step without leaving [_minValue, _maxValue], writes the result back and
        /// returns it. Example: minutes "30" with increment stays 30. Convert.ToInt32 needs numeric
        /// text, which mouse-down enforces before the first step.
        /// </summary>
        private int ChangeLabelValueThreadSafe()
        {
            int value = 0;

            Dispatcher.Invoke(MainForm.GetInstance(), delegate
            {
                value = Convert.ToInt32(_targetControl.Text);

                if ((_actionNumber == 1) && (value < _maxValue)) value++;
                if ((_actionNumber == 2) && (value > _minValue)) value--;

                _targetControl.Text = value.ToString();
            });

            return value;
        }

        /// <summary>
        /// True only when all three numeric boxes still have the default color, meaning their last
        /// TextChanged found them in range.
        /// </summary>
        public bool IsValidationSuccess()
        {
            bool result =
                   (txtRepeatSound.BackColor == _defaultTextBoxColor)
                && (txtPauseMinutes.BackColor == _defaultTextBoxColor)
                && (txtPauseSeconds.BackColor == _defaultTextBoxColor);

            return result;
        }

        /// <summary>
        /// Builds settings from the current control state. If no sound radio is checked, SoundMode
        /// keeps its default. Int32.Parse throws on non-integer text, whatever the box colors show.
        /// </summary>
        public OrganizerInfo GetOrganizerInfo()
        {
            OrganizerInfo inf = new OrganizerInfo();

            // get message
            inf.RemindAboutText = txtRemindAbout.Text;

            // get sound mode
            if (rbSoundNone.Checked)
            {
                inf.SoundMode = SoundMode.None;
            }

            else if (rbSoundStandard.Checked)
            {
                inf.SoundMode = SoundMode.Standard;
            }

            else if (rbSoundCustom.Checked)
            {
                inf.SoundMode = SoundMode.Custom;
            }

            // Both the standard index and the custom path are saved whatever the mode, so a later
            // switch of mode still finds the other choice.
            inf.StandardSoundIndex = comboSounds.SelectedIndex;
            inf.CustomSoundFileName = tbCustomSoundFileName.Text;

            // get other settings
            inf.SoundRepeatAmount = Int32.Parse(txtRepeatSound.Text);
            inf.PauseMinutes = Int32.Parse(txtPauseMinutes.Text);
            inf.PauseSeconds = Int32.Parse(txtPauseSeconds.Text);

            return inf;
        }

        /// <summary>
        /// Checking a radio raises CheckedChanged, which updates the enabled states. Writing the
        /// numeric texts raises TextChanged, which recolors the boxes.
        /// </summary>
        public void SetOrganizerInfo(OrganizerInfo inf)
        {
            // set message
            txtRemindAbout.Text = inf.RemindAboutText;

            // set sound mode
            if (inf.SoundMode == SoundMode.None)
            {
                rbSoundNone.Checked = true;
            }

            else if (inf.SoundMode == SoundMode.Standard)
            {
                rbSoundStandard.Checked = true;
            }

            else if (inf.SoundMode == SoundMode.Custom)
            {
                rbSoundCustom.Checked = true;
            }

            // The combo holds ten items, so an index outside -1..9 throws
            // ArgumentOutOfRangeException.
            comboSounds.SelectedIndex = inf.StandardSoundIndex;
            tbCustomSoundFileName.Text = inf.CustomSoundFileName;

            // set other settings
            txtRepeatSound.Text = inf.SoundRepeatAmount.ToString();
            txtPauseMinutes.Text = inf.PauseMinutes.ToString();
            txtPauseSeconds.Text = inf.PauseSeconds.ToString();
        }

        /// <summary>
        /// Stops any preview still playing when the hosting form closes.
        /// </summary>
        public void HandleControlClose()
        {
            _musicPlayer.Stop();
        }

        /// <summary>
        /// The direct call from mouse-down, with _counter at 0, makes the first step. Later ticks
        /// step only after the delay, and only while the value is strictly inside the bounds.
        /// Example: seconds at 58 counting up reaches 59 and stops on the next tick.
        /// </summary>
        private void IncDecTimer_Tick(object sender, EventArgs e)
        {
            if (_counter == 0)
            {
                _currentValue = ChangeLabelValueThreadSafe();
            }

            if (++_counter > EMPTY_ITERATIONS_COUNT)
            {
                if ((_currentValue > _minValue) && (_currentValue < _maxValue))
                {
                    _currentValue = ChangeLabelValueThreadSafe();
                }

                else _incDecTimer.Stop();
            }
        }

        /// <summary>
        /// The play and stop buttons share one location, so true shows play and false shows stop in
        /// its place.
        /// </summary>
        private void SetStandardPlayState(bool state)
        {
            btnPlayStandard.Visible = state;
            btnStopStandard.Visible = !state;
        }
        private void SetCustomPlayState(bool state)
        {
            btnPlayCustom.Visible = state;
            btnStopCustom.Visible = !state;
        }

        #region Components handlers

        /// <summary>
        /// The combo index maps to a file through MusicUtils. If the file is missing, nothing plays
        /// and the buttons stay as they are. Custom goes back to play so only one stop button is
        /// shown.
        /// </summary>
        private void btnPlayStandard_Click(object sender, EventArgs e)
        {
            string fileName = MusicUtils.GetStandardSoundFileNameByIndex(comboSounds.SelectedIndex);

            if (File.Exists(fileName))
            {
                _musicPlayer.Play(fileName);
                SetStandardPlayState(false);
                SetCustomPlayState(true);
            }
        }

        /// <summary>
        /// Exceptions from Play are swallowed, which leaves the buttons unchanged.
        /// </summary>
        private void btnPlayCustom_Click(object sender, EventArgs e)
        {
            string fileName = tbCustomSoundFileName.Text.Trim();

            if (File.Exists(fileName))
            {
                try
                {
                    _musicPlayer.Play(fileName);

                    SetStandardPlayState(true);
                    SetCustomPlayState(false);
                }
                catch { }
            }
        }

        /// <summary>
        /// Both stop buttons use this handler, and it restores both play buttons.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            _musicPlayer.Stop();

            SetStandardPlayState(true);
            SetCustomPlayState(true);
        }

        /// <summary>
        /// The file box is read-only, so this dialog and SetOrganizerInfo are the only ways to set
        /// the path. Cancel keeps the old path.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.DefaultExt = ".mp3";
            ofd.Multiselect = false;
            ofd.Filter = "MP3 files, WAV files|*.mp3;*.wav";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string fileName = ofd.FileName;
                tbCustomSoundFileName.Text = fileName;
            }
        }

        /// <summary>
        /// Raised by the player when playback finishes, so the stop buttons turn back into play
        /// buttons.
        /// </summary>
        private void PlayEnded(object sender, EventArgs e)
        {
            SetStandardPlayState(true);
            SetCustomPlayState(true);
        }

        /// <summary>
        /// The sender's Name chooses the target box, the direction and the bounds, so these strings
        /// must match the Name values set in InitializeComponent.
        /// </summary>
        private void pbIncDec_MouseDown(object sender, MouseEventArgs e)
        {
            PNGButton button = (PNGButton)sender;
            string senderName = button.Name;

            if ((senderName == "pbRNumberUp") || (senderName == "pbRNumberDown"))
            {
                _targetControl = txtRepeatSound;
            }

            if ((senderName == "pbPauseMUp") || (senderName == "pbPauseMDown"))
            {
                _targetControl = txtPauseMinutes;
            }

            if ((senderName == "pbPauseSUp") || (senderName == "pbPauseSDown"))
            {
                _targetControl = txtPauseSeconds;
            }

            if ((senderName == "pbRNumberUp") || (senderName == "pbPauseMUp") || (senderName == "pbPauseSUp"))
            {
                _actionNumber = 1;
            }

            if ((senderName == "pbRNumberDown") || (senderName == "pbPauseMDown") || (senderName == "pbPauseSDown"))
            {
                _actionNumber = 2;
            }

            if ((senderName == "pbRNumberUp") || (senderName == "pbRNumberDown"))
            {
                _minValue = NUM_MIN_VALUE;
                _maxValue = NUM_MAX_VALUE;
            }

            if ((senderName == "pbPauseMUp") || (senderName == "pbPauseMDown"))
            {
                _minValue = PAUSE_MIN_VALUE;
                _maxValue = PAUSE_M_MAX_VALUE;
            }

            if ((senderName == "pbPauseSUp") || (senderName == "pbPauseSDown"))
            {
                _minValue = PAUSE_MIN_VALUE;
                _maxValue = PAUSE_S_MAX_VALUE;
            }

            // Non-numeric text is reset to the box's lowest sensible value, 1 for repeats and 0
            // for the pauses, before stepping.
            if (!CommonUtils.CheckForNumeric(_targetControl.Text))
            {
                _targetControl.Text = (_targetControl == txtRepeatSound) ? "1" : "0";
            }

            // Clamps an over-range value to the maximum before stepping. Example: seconds "75"
            // becomes "59", and a decrement then gives 58.
            if (!CommonUtils.CheckForNumeric(_targetControl.Text) || Int32.Parse(_targetControl.Text) > _maxValue)
            {
                _targetControl.Text = _maxValue.ToString();
            }

            // Resetting the counter makes the direct call below step at once; the timer then
            // supplies the delayed auto-repeat.
            _counter = 0;
            IncDecTimer_Tick(this, EventArgs.Empty);
            _incDecTimer.Start();
        }

        /// <summary>
        /// Releasing the mouse ends the auto-repeat.
        /// </summary>
        private void pbIncDec_MouseUp(object sender, MouseEventArgs e)
        {
            _incDecTimer.Stop();
        }

        private void SoundRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlsEnabledState();
        }

        /// <summary>
        /// Bounds come from the box's Name; an unknown name leaves 0..0. Empty or non-integer text
        /// fails TryParse. Example: minutes "45" exceeds 30 and turns the box pink.
        /// </summary>
        private void NumericTextBox_TextChanged(object sender, EventArgs e)
        {
            int minVal = 0;
            int maxVal = 0;

            TextBox tb = (TextBox)sender;
            string tbname = tb.Name;

            if (tbname == "txtRepeatSound")
            {
                minVal = NUM_MIN_VALUE;
                maxVal = NUM_MAX_VALUE;
            }

            if (tbname == "txtPauseMinutes")
            {
                minVal = PAUSE_MIN_VALUE;
                maxVal = PAUSE_M_MAX_VALUE;
            }

            if (tbname == "txtPauseSeconds")
            {
                minVal = PAUSE_MIN_VALUE;
                maxVal = PAUSE_S_MAX_VALUE;
            }

            int val;
            bool result = Int32.TryParse(tb.Text, out val);

            result = result && (val >= minVal) && (val <= maxVal);

            tb.BackColor = result ? _defaultTextBoxColor : _wrongTextBoxColor;
        }

        #endregion

        /// <summary>
        /// Disposes designer components only when called from Dispose(), not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. It also wires the step buttons' MouseDown and MouseUp, the numeric
        /// boxes' TextChanged and the radios' CheckedChanged, and places each stop button over its
        /// play button.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRemindAbout = new Label();
            this.txtRemindAbout = new TextBox();
            this.gbSoundOptions = new GroupBox();
            this.label1 = new Label();
            this.pbPauseSDown = new PNGButton();
            this.pbPauseSUp = new PNGButton();
            this.pbPauseMDown = new PNGButton();
            this.pbPauseMUp = new PNGButton();
            this.pbRNumberDown = new PNGButton();
            this.pbRNumberUp = new PNGButton();
            this.lblPauseSeconds = new Label();
            this.txtPauseSeconds = new NumericTextBox();
            this.lblPauseMinutes = new Label();
            this.txtPauseMinutes = new NumericTextBox();
            this.lblPause = new Label();
            this.txtRepeatSound = new NumericTextBox();
            this.gbSoundToPlay = new GroupBox();
            this.rbSoundNone = new RadioButton();
            this.tbCustomSoundFileName = new TextBox();
            this.btnPlayCustom = new Button();
            this.btnPlayStandard = new Button();
            this.rbSoundCustom = new RadioButton();
            this.rbSoundStandard = new RadioButton();
            this.btnBrowse = new Button();
            this.comboSounds = new ComboBox();
            this.btnStopStandard = new Button();
            this.btnStopCustom = new Button();
            this.gbSoundOptions.SuspendLayout();
            this.gbSoundToPlay.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRemindAbout
            // 
            this.lblRemindAbout.AutoSize = true;
            this.lblRemindAbout.Location = new Point(0, 5);
            this.lblRemindAbout.Name = "lblRemindAbout";
            this.lblRemindAbout.Size = new Size(108, 13);
            this.lblRemindAbout.TabIndex = 0;
            this.lblRemindAbout.Text = "Remind me about";
            // 
            // txtRemindAbout
            // 
            this.txtRemindAbout.Location = new Point(3, 21);
            this.txtRemindAbout.Multiline = true;
            this.txtRemindAbout.Name = "txtRemindAbout";
            this.txtRemindAbout.Size = new Size(365, 36);
            this.txtRemindAbout.TabIndex = 1;
            this.txtRemindAbout.Text = "Notification text";
            // 
            // gbSoundOptions
            // 
            this.gbSoundOptions.Controls.Add(this.label1);
            this.gbSoundOptions.Controls.Add(this.pbPauseSDown);
            this.gbSoundOptions.Controls.Add(this.pbPauseSUp);
            this.gbSoundOptions.Controls.Add(this.pbPauseMDown);
            this.gbSoundOptions.Controls.Add(this.pbPauseMUp);
            this.gbSoundOptions.Controls.Add(this.pbRNumberDown);
            this.gbSoundOptions.Controls.Add(this.pbRNumberUp);
            this.gbSoundOptions.Controls.Add(this.lblPauseSeconds);
            this.gbSoundOptions.Controls.Add(this.txtPauseSeconds);
            this.gbSoundOptions.Controls.Add(this.lblPauseMinutes);
            this.gbSoundOptions.Controls.Add(this.txtPauseMinutes);
            this.gbSoundOptions.Controls.Add(this.lblPause);
            this.gbSoundOptions.Controls.Add(this.txtRepeatSound);
            this.gbSoundOptions.Location = new Point(3, 201);
            this.gbSoundOptions.Margin = new Padding(3, 11, 3, 3);
            this.gbSoundOptions.Name = "gbSoundOptions";
            this.gbSoundOptions.Size = new Size(365, 147);
            this.gbSoundOptions.TabIndex = 23;
            this.gbSoundOptions.TabStop = false;
            this.gbSoundOptions.Text = "Sound options";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(157, 13);
            this.label1.TabIndex = 67;
            this.label1.Text = "Number of sound repeats:";
            // 
            // pbPauseSDown
            // 
            this.pbPauseSDown._BasePosition = "81; 16; 16; 8";
            this.pbPauseSDown._ClickPosition = "43; 16; 16; 8";
            this.pbPauseSDown._DisabledPosition = "5; 16; 16; 8";
            this.pbPauseSDown._OverPosition = "62; 16; 16; 8";
            this.pbPauseSDown._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbPauseSDown.AllowRightClick = false;
            this.pbPauseSDown.BackColor = Color.Transparent;
            this.pbPauseSDown.DialogResult = DialogResult.None;
            this.pbPauseSDown.IsDefault = false;
            this.pbPauseSDown.IsEnabled = true;
            this.pbPauseSDown.IsResizable = false;
            this.pbPauseSDown.Location = new Point(110, 124);
            this.pbPauseSDown.Name = "pbPauseSDown";
            this.pbPauseSDown.Size = new Size(17, 10);
            this.pbPauseSDown.TabIndex = 66;
            this.pbPauseSDown.Tag = "";
            this.pbPauseSDown.MouseDown += new MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbPauseSDown.MouseUp += new MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbPauseSUp
            // 
            this.pbPauseSUp._BasePosition = "81; 5; 16; 8";
            this.pbPauseSUp._ClickPosition = "43; 5; 16; 8";
            this.pbPauseSUp._DisabledPosition = "5; 5; 16; 8";
            this.pbPauseSUp._OverPosition = "62; 5; 16; 8";
            this.pbPauseSUp._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbPauseSUp.AllowRightClick = false;
            this.pbPauseSUp.BackColor = Color.Transparent;
            this.pbPauseSUp.DialogResult = DialogResult.None;
            this.pbPauseSUp.IsDefault = false;
            this.pbPauseSUp.IsEnabled = true;
            this.pbPauseSUp.IsResizable = false;
            this.pbPauseSUp.Location = new Point(110, 113);
            this.pbPauseSUp.Name = "pbPauseSUp";
            this.pbPauseSUp.Size = new Size(16, 8);
            this.pbPauseSUp.TabIndex = 65;
            this.pbPauseSUp.Tag = "";
            this.pbPauseSUp.MouseDown += new MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbPauseSUp.MouseUp += new MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbPauseMDown
            // 
            this.pbPauseMDown._BasePosition = "81; 16; 16; 8";
            this.pbPauseMDown._ClickPosition = "43; 16; 16; 8";
            this.pbPauseMDown._DisabledPosition = "5; 16; 16; 8";
            this.pbPauseMDown._OverPosition = "62; 16; 16; 8";
            this.pbPauseMDown._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbPauseMDown.AllowRightClick = false;
            this.pbPauseMDown.BackColor = Color.Transparent;
            this.pbPauseMDown.DialogResult = DialogResult.None;
            this.pbPauseMDown.IsDefault = false;
            this.pbPauseMDown.IsEnabled = true;
            this.pbPauseMDown.IsResizable = false;
            this.pbPauseMDown.Location = new Point(110, 97);
            this.pbPauseMDown.Name = "pbPauseMDown";
            this.pbPauseMDown.Size = new Size(17, 10);
            this.pbPauseMDown.TabIndex = 64;
            this.pbPauseMDown.Tag = "";
            this.pbPauseMDown.MouseDown += new MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbPauseMDown.MouseUp += new MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbPauseMUp
            // 
            this.pbPauseMUp._BasePosition = "81; 5; 16; 8";
            this.pbPauseMUp._ClickPosition = "43; 5; 16; 8";
            this.pbPauseMUp._DisabledPosition = "5; 5; 16; 8";
            this.pbPauseMUp._OverPosition = "62; 5; 16; 8";
            this.pbPauseMUp._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbPauseMUp.AllowRightClick = false;
            this.pbPauseMUp.BackColor = Color.Transparent;
            this.pbPauseMUp.DialogResult = DialogResult.None;
            this.pbPauseMUp.IsDefault = false;
            this.pbPauseMUp.IsEnabled = true;
            this.pbPauseMUp.IsResizable = false;
            this.pbPauseMUp.Location = new Point(110, 86);
            this.pbPauseMUp.Name = "pbPauseMUp";
            this.pbPauseMUp.Size = new Size(16, 8);
            this.pbPauseMUp.TabIndex = 63;
            this.pbPauseMUp.Tag = "";
            this.pbPauseMUp.MouseDown += new MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbPauseMUp.MouseUp += new MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbRNumberDown
            // 
            this.pbRNumberDown._BasePosition = "81; 16; 16; 8";
            this.pbRNumberDown._ClickPosition = "43; 16; 16; 8";
            this.pbRNumberDown._DisabledPosition = "5; 16; 16; 8";
            this.pbRNumberDown._OverPosition = "62; 16; 16; 8";
            this.pbRNumberDown._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbRNumberDown.AllowRightClick = false;
            this.pbRNumberDown.BackColor = Color.Transparent;
            this.pbRNumberDown.DialogResult = DialogResult.None;
            this.pbRNumberDown.IsDefault = false;
            this.pbRNumberDown.IsEnabled = true;
            this.pbRNumberDown.IsResizable = false;
            this.pbRNumberDown.Location = new Point(205, 36);
            this.pbRNumberDown.Name = "pbRNumberDown";
            this.pbRNumberDown.Size = new Size(17, 10);
            this.pbRNumberDown.TabIndex = 62;
            this.pbRNumberDown.Tag = "";
            this.pbRNumberDown.MouseDown += new MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbRNumberDown.MouseUp += new MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbRNumberUp
            // 
            this.pbRNumberUp._BasePosition = "81; 5; 16; 8";
            this.pbRNumberUp._ClickPosition = "43; 5; 16; 8";
            this.pbRNumberUp._DisabledPosition = "5; 5; 16; 8";
            this.pbRNumberUp._OverPosition = "62; 5; 16; 8";
            this.pbRNumberUp._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbRNumberUp.AllowRightClick = false;
            this.pbRNumberUp.BackColor = Color.Transparent;
            this.pbRNumberUp.DialogResult = DialogResult.None;
            this.pbRNumberUp.IsDefault = false;
            this.pbRNumberUp.IsEnabled = true;
            this.pbRNumberUp.IsResizable = false;
            this.pbRNumberUp.Location = new Point(205, 25);
            this.pbRNumberUp.Name = "pbRNumberUp";
            this.pbRNumberUp.Size = new Size(16, 8);
            this.pbRNumberUp.TabIndex = 61;
            this.pbRNumberUp.Tag = "";
            this.pbRNumberUp.MouseDown += new MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbRNumberUp.MouseUp += new MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // lblPauseSeconds
            // 
            this.lblPauseSeconds.AutoSize = true;
            this.lblPauseSeconds.Location = new Point(14, 117);
            this.lblPauseSeconds.Name = "lblPauseSeconds";
            this.lblPauseSeconds.Size = new Size(55, 13);
            this.lblPauseSeconds.TabIndex = 24;
            this.lblPauseSeconds.Text = "Seconds";
            // 
            // txtPauseSeconds
            // 
            this.txtPauseSeconds.Location = new Point(82, 113);
            this.txtPauseSeconds.MaxLength = 2;
            this.txtPauseSeconds.Name = "txtPauseSeconds";
            this.txtPauseSeconds.Size = new Size(25, 21);
            this.txtPauseSeconds.TabIndex = 23;
            this.txtPauseSeconds.Text = "0";
            this.txtPauseSeconds.TextChanged += new EventHandler(this.NumericTextBox_TextChanged);
            // 
            // lblPauseMinutes
            // 
            this.lblPauseMinutes.AutoSize = true;
            this.lblPauseMinutes.Location = new Point(14, 90);
            this.lblPauseMinutes.Name = "lblPauseMinutes";
            this.lblPauseMinutes.Size = new Size(50, 13);
            this.lblPauseMinutes.TabIndex = 22;
            this.lblPauseMinutes.Text = "Minutes";
            // 
            // txtPauseMinutes
            // 
            this.txtPauseMinutes.Location = new Point(82, 86);
            this.txtPauseMinutes.MaxLength = 2;
            this.txtPauseMinutes.Name = "txtPauseMinutes";
            this.txtPauseMinutes.Size = new Size(25, 21);
            this.txtPauseMinutes.TabIndex = 21;
            this.txtPauseMinutes.Text = "0";
            this.txtPauseMinutes.TextChanged += new EventHandler(this.NumericTextBox_TextChanged);
            // 
            // lblPause
            // 
            this.lblPause.AutoSize = true;
            this.lblPause.Location = new Point(14, 64);
            this.lblPause.Name = "lblPause";
            this.lblPause.Size = new Size(170, 13);
            this.lblPause.TabIndex = 20;
            this.lblPause.Text = "Pause between each repeat:";
            // 
            // txtRepeatSound
            // 
            this.txtRepeatSound.Location = new Point(177, 25);
            this.txtRepeatSound.MaxLength = 2;
            this.txtRepeatSound.Name = "txtRepeatSound";
            this.txtRepeatSound.Size = new Size(25, 21);
            this.txtRepeatSound.TabIndex = 18;
            this.txtRepeatSound.Text = "1";
            this.txtRepeatSound.TextChanged += new EventHandler(this.NumericTextBox_TextChanged);
            // 
            // gbSoundToPlay
            // 
            this.gbSoundToPlay.Controls.Add(this.rbSoundNone);
            this.gbSoundToPlay.Controls.Add(this.tbCustomSoundFileName);
            this.gbSoundToPlay.Controls.Add(this.btnPlayCustom);
            this.gbSoundToPlay.Controls.Add(this.btnPlayStandard);
            this.gbSoundToPlay.Controls.Add(this.rbSoundCustom);
            this.gbSoundToPlay.Controls.Add(this.rbSoundStandard);
            this.gbSoundToPlay.Controls.Add(this.btnBrowse);
            this.gbSoundToPlay.Controls.Add(this.comboSounds);
            this.gbSoundToPlay.Controls.Add(this.btnStopStandard);
            this.gbSoundToPlay.Controls.Add(this.btnStopCustom);
            this.gbSoundToPlay.Location = new Point(3, 71);
            this.gbSoundToPlay.Margin = new Padding(3, 11, 3, 3);
            this.gbSoundToPlay.Name = "gbSoundToPlay";
            this.gbSoundToPlay.Size = new Size(365, 116);
            this.gbSoundToPlay.TabIndex = 24;
            this.gbSoundToPlay.TabStop = false;
            this.gbSoundToPlay.Text = "Sound to play";
            // 
            // rbSoundNone
            // 
            this.rbSoundNone.Checked = true;
            this.rbSoundNone.Location = new Point(13, 19);
            this.rbSoundNone.Name = "rbSoundNone";
            this.rbSoundNone.Size = new Size(80, 17);
            this.rbSoundNone.TabIndex = 30;
            this.rbSoundNone.TabStop = true;
            this.rbSoundNone.Text = "No sound";
            this.rbSoundNone.UseVisualStyleBackColor = true;
            this.rbSoundNone.CheckedChanged += new EventHandler(this.SoundRadioButton_CheckedChanged);
            // 
            // tbCustomSoundFileName
            // 
            this.tbCustomSoundFileName.BackColor = Color.FromArgb(239, 244, 249);
            this.tbCustomSoundFileName.Location = new Point(101, 76);
            this.tbCustomSoundFileName.Name = "tbCustomSoundFileName";
            this.tbCustomSoundFileName.ReadOnly = true;
            this.tbCustomSoundFileName.RightToLeft = RightToLeft.Yes;
            this.tbCustomSoundFileName.Size = new Size(190, 21);
            this.tbCustomSoundFileName.TabIndex = 29;
            // 
            // btnPlayCustom
            // 
            this.btnPlayCustom.Location = new Point(330, 75);
            this.btnPlayCustom.Name = "btnPlayCustom";
            this.btnPlayCustom.Size = new Size(27, 23);
            this.btnPlayCustom.TabIndex = 28;
            this.btnPlayCustom.Text = ">";
            this.btnPlayCustom.UseVisualStyleBackColor = true;
            this.btnPlayCustom.Click += new EventHandler(this.btnPlayCustom_Click);
            // 
            // btnPlayStandard
            // 
            this.btnPlayStandard.Location = new Point(330, 46);
            this.btnPlayStandard.Name = "btnPlayStandard";
            this.btnPlayStandard.Size = new Size(27, 23);
            this.btnPlayStandard.TabIndex = 27;
            this.btnPlayStandard.Text = ">";
            this.btnPlayStandard.UseVisualStyleBackColor = true;
            this.btnPlayStandard.Click += new EventHandler(this.btnPlayStandard_Click);
            // 
            // rbSoundCustom
            // 
            this.rbSoundCustom.Location = new Point(13, 78);
            this.rbSoundCustom.Name = "rbSoundCustom";
            this.rbSoundCustom.Size = new Size(80, 17);
            this.rbSoundCustom.TabIndex = 26;
            this.rbSoundCustom.Text = "Custom";
            this.rbSoundCustom.UseVisualStyleBackColor = true;
            this.rbSoundCustom.CheckedChanged += new EventHandler(this.SoundRadioButton_CheckedChanged);
            // 
            // rbSoundStandard
            // 
            this.rbSoundStandard.Location = new Point(13, 49);
            this.rbSoundStandard.Name = "rbSoundStandard";
            this.rbSoundStandard.Size = new Size(80, 17);
            this.rbSoundStandard.TabIndex = 25;
            this.rbSoundStandard.Text = "Standard";
            this.rbSoundStandard.UseVisualStyleBackColor = true;
            this.rbSoundStandard.CheckedChanged += new EventHandler(this.SoundRadioButton_CheckedChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new Point(297, 75);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(27, 23);
            this.btnBrowse.TabIndex = 24;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // comboSounds
            // 
            this.comboSounds.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboSounds.FormattingEnabled = true;
            this.comboSounds.Items.AddRange(new object[] {
            "Notify 1",
            "Notify 2",
            "Notify 3",
            "Notify 4",
            "Notify 5",
            "Alarm 1",
            "Alarm 2",
            "Alarm 3",
            "Alarm 4",
            "Alarm 5"});
            this.comboSounds.Location = new Point(100, 48);
            this.comboSounds.Name = "comboSounds";
            this.comboSounds.Size = new Size(224, 21);
            this.comboSounds.TabIndex = 23;
            // 
            // btnStopStandard
            // 
            this.btnStopStandard.Location = new Point(330, 46);
            this.btnStopStandard.Name = "btnStopStandard";
            this.btnStopStandard.Size = new Size(27, 23);
            this.btnStopStandard.TabIndex = 31;
            this.btnStopStandard.Text = "||";
            this.btnStopStandard.UseVisualStyleBackColor = true;
            this.btnStopStandard.Visible = false;
            this.btnStopStandard.Click += new EventHandler(this.btnStop_Click);
            // 
            // btnStopCustom
            // 
            this.btnStopCustom.Location = new Point(330, 75);
            this.btnStopCustom.Name = "btnStopCustom";
            this.btnStopCustom.Size = new Size(27, 23);
            this.btnStopCustom.TabIndex = 32;
            this.btnStopCustom.Text = "||";
            this.btnStopCustom.UseVisualStyleBackColor = true;
            this.btnStopCustom.Click += new EventHandler(this.btnStop_Click);
            // 
            // StepOrganizerControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(239, 244, 249);
            this.Controls.Add(this.gbSoundToPlay);
            this.Controls.Add(this.gbSoundOptions);
            this.Controls.Add(this.txtRemindAbout);
            this.Controls.Add(this.lblRemindAbout);
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Name = "StepOrganizerControl";
            this.Size = new Size(373, 364);
            this.gbSoundOptions.ResumeLayout(false);
            this.gbSoundOptions.PerformLayout();
            this.gbSoundToPlay.ResumeLayout(false);
            this.gbSoundToPlay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
