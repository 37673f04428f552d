/*
 * Edits the scheduling settings of one task: a schedule mode chosen by three radio buttons, each
 * with its own hour and minute boxes and step buttons; an execution period with optional weekdays;
 * and active, balloon and warning settings. The task constructor loads the fields from a Task in
 * edit mode, and the owner reads them back through the public properties. Every radio change calls
 * UpdateControlsEnableState, which enables only the fields of the chosen mode. Each text box
 * recolours itself on every text change, and IsValidationSuccess reads those colours. The step
 * buttons share one set of fields: pbIncDec_MouseDown fills them, and IncDecTimer_Tick changes the
 * value once at once, then repeatedly while the button is held.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    public class StepScheduleControl : UserControl
    {
        /// <summary>
        /// Lower bound for every hour field, used both by the step buttons and by the colour check
        /// in NumericTextBox_TextChanged.
        /// </summary>
        private const int H_MIN_VALUE = 0;
        /// <summary>
        /// Upper bound for the "at specified time" hour, so the exact time stays within 0..23.
        /// </summary>
        private const int H_AT_MAX_VALUE = 23;
        /// <summary>
        /// Upper bound for the "after time expires" hour; 99 is also the largest value the
        /// two-character boxes can hold.
        /// </summary>
        private const int H_AFTER_MAX_VALUE = 99;
        /// <summary>
        /// Upper bound for the interval hour, the same as the exact-time hour.
        /// </summary>
        private const int H_INTERVAL_MAX_VALUE = 23;
        private const int M_MIN_VALUE = 0;
        /// <summary>
        /// Upper bound shared by all three minute boxes.
        /// </summary>
        private const int M_MAX_VALUE = 59;
        /// <summary>
        /// Tick period of _incDecTimer in milliseconds, so a held step button repeats every 50 ms
        /// once repetition starts.
        /// </summary>
        private const int TIMER_INTERVAL = 50;
        /// <summary>
        /// Number of ticks that change nothing after the first step. With a 50 ms tick, repetition
        /// starts about 300 ms after the press.
        /// </summary>
        private const int EMPTY_ITERATIONS_COUNT = 6;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbParameters;
        private System.Windows.Forms.CheckBox cbBaloonNotification;
        private WarningSettingControl warningSettingControl;
        private System.Windows.Forms.CheckBox cbActive;
        private System.Windows.Forms.GroupBox gbPeriod;
        private System.Windows.Forms.CheckBox cbSN;
        private System.Windows.Forms.CheckBox cbSA;
        private System.Windows.Forms.CheckBox cbFR;
        private System.Windows.Forms.CheckBox cbTH;
        private System.Windows.Forms.CheckBox cbWD;
        private System.Windows.Forms.CheckBox cbTU;
        private System.Windows.Forms.CheckBox cbMN;
        private System.Windows.Forms.RadioButton rbAtWeekDays;
        private System.Windows.Forms.RadioButton rbEveryDay;
        private System.Windows.Forms.RadioButton rbOnce;
        private System.Windows.Forms.GroupBox gbScheduleType;
        private PNGButton pbAtMDown;
        private PNGButton pbAtMUp;
        private PNGButton pbAtHDown;
        private PNGButton pbAtHUp;
        private PNGButton pbAfterMDown;
        private PNGButton pbAfterMUp;
        private PNGButton pbAfterHDown;
        private PNGButton pbAfterHUp;
        private NumericTextBox txtMinutesAt;
        private System.Windows.Forms.Label lblMinutesAt;
        private NumericTextBox txtHoursAt;
        private System.Windows.Forms.Label lblHoursAt;
        private NumericTextBox txtMinutesAfter;
        private System.Windows.Forms.Label lblMinutesAfter;
        private NumericTextBox txtHoursAfter;
        private System.Windows.Forms.Label lblHoursAfter;
        private System.Windows.Forms.RadioButton rbAtTime;
        private System.Windows.Forms.RadioButton rbAfterTime;
        private System.Windows.Forms.RadioButton rbAtInterval;
        private PNGButton pbIntervalMDown;
        private PNGButton pbIntervalMUp;
        private PNGButton pbIntervalHDown;
        private PNGButton pbIntervalHUp;
        private NumericTextBox txtMinutesInterval;
        private System.Windows.Forms.Label lblMinutesInterval;
        private NumericTextBox txtHoursInterval;
        private System.Windows.Forms.Label lblHoursInterval;

        /// <summary>
        /// Stored from the constructor; the shown code only uses the parameter, not this field.
        /// </summary>
        private bool _isEdit;
        /// <summary>
        /// Task whose Actions UpdateControlsVisibility scans; it is null on instances built with
        /// the parameterless constructor.
        /// </summary>
        private Task _task;
        /// <summary>
        /// A WinForms timer, since only System.Windows.Forms is imported, so its Tick runs on the
        /// UI thread that started it.
        /// </summary>
        private Timer _incDecTimer = new Timer();
        /// <summary>
        /// Text box the current press of a step button changes. It is set in pbIncDec_MouseDown and
        /// read by ChangeLabelValueThreadSafe.
        /// </summary>
        private TextBox _targetControl;
        /// <summary>
        /// 1 means increment and 2 means decrement. ChangeLabelValueThreadSafe leaves the value
        /// unchanged for any other number.
        /// </summary>
        private int _actionNumber;
        /// <summary>
        /// Ticks counted since the current press; 0 makes the next tick step at once.
        /// </summary>
        private int _counter;
        /// <summary>
        /// Last value written by a step; the tick stops the timer once it reaches _minValue or
        /// _maxValue.
        /// </summary>
        private int _currentValue;
        private int _minValue;
        private int _maxValue;
        /// <summary>
        /// Colour of a text box whose value is in range. IsValidationSuccess compares against it,
        /// so the colour doubles as the validity flag.
        /// </summary>
        private Color _defaultTextBoxColor = System.Drawing.SystemColors.Window;
        private Color _wrongTextBoxColor = Color.LightPink;

        /// <summary>
        /// Disposes the designer container, if one was created, before the base control releases
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: three group boxes, with the schedule type on top, the period
        /// in the middle and the parameters below. All twelve step buttons share the same MouseDown
        /// and MouseUp handlers, and the six numeric boxes share NumericTextBox_TextChanged. Both
        /// radio groups share a CheckedChanged handler that re-runs UpdateControlsEnableState. The
        /// defaults are "After time expires", "Only once", active and balloon checked, and warning
        /// hidden with 30 seconds.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbParameters = new System.Windows.Forms.GroupBox();
            this.cbBaloonNotification = new System.Windows.Forms.CheckBox();
            this.warningSettingControl = new WarningSettingControl();
            this.cbActive = new System.Windows.Forms.CheckBox();
            this.gbPeriod = new System.Windows.Forms.GroupBox();
            this.cbSN = new System.Windows.Forms.CheckBox();
            this.cbSA = new System.Windows.Forms.CheckBox();
            this.cbFR = new System.Windows.Forms.CheckBox();
            this.cbTH = new System.Windows.Forms.CheckBox();
            this.cbWD = new System.Windows.Forms.CheckBox();
            this.cbTU = new System.Windows.Forms.CheckBox();
            this.cbMN = new System.Windows.Forms.CheckBox();
            this.rbAtWeekDays = new System.Windows.Forms.RadioButton();
            this.rbEveryDay = new System.Windows.Forms.RadioButton();
            this.rbOnce = new System.Windows.Forms.RadioButton();
            this.gbScheduleType = new System.Windows.Forms.GroupBox();
            this.pbIntervalMDown = new PNGButton();
            this.pbIntervalMUp = new PNGButton();
            this.pbIntervalHDown = new PNGButton();
            this.pbIntervalHUp = new PNGButton();
            this.txtMinutesInterval = new NumericTextBox();
            this.lblMinutesInterval = new System.Windows.Forms.Label();
            this.txtHoursInterval = new NumericTextBox();
            this.lblHoursInterval = new System.Windows.Forms.Label();
            this.rbAtInterval = new System.Windows.Forms.RadioButton();
            this.pbAtMDown = new PNGButton();
            this.pbAtMUp = new PNGButton();
            this.pbAtHDown = new PNGButton();
            this.pbAtHUp = new PNGButton();
            this.pbAfterMDown = new PNGButton();
            this.pbAfterMUp = new PNGButton();
            this.pbAfterHDown = new PNGButton();
            this.pbAfterHUp = new PNGButton();
            this.txtMinutesAt = new NumericTextBox();
            this.lblMinutesAt = new System.Windows.Forms.Label();
            this.txtHoursAt = new NumericTextBox();
            this.lblHoursAt = new System.Windows.Forms.Label();
            this.txtMinutesAfter = new NumericTextBox();
            this.lblMinutesAfter = new System.Windows.Forms.Label();
            this.txtHoursAfter = new NumericTextBox();
            this.lblHoursAfter = new System.Windows.Forms.Label();
            this.rbAtTime = new System.Windows.Forms.RadioButton();
            this.rbAfterTime = new System.Windows.Forms.RadioButton();
            this.gbParameters.SuspendLayout();
            this.gbPeriod.SuspendLayout();
            this.gbScheduleType.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbParameters
            // 
            this.gbParameters.Controls.Add(this.cbBaloonNotification);
            this.gbParameters.Controls.Add(this.warningSettingControl);
            this.gbParameters.Controls.Add(this.cbActive);
            this.gbParameters.Location = new System.Drawing.Point(3, 264);
            this.gbParameters.Margin = new System.Windows.Forms.Padding(3, 11, 3, 3);
            this.gbParameters.Name = "gbParameters";
            this.gbParameters.Size = new System.Drawing.Size(365, 95);
            this.gbParameters.TabIndex = 40;
            this.gbParameters.TabStop = false;
            this.gbParameters.Text = "Parameters";
            // 
            // cbBaloonNotification
            // 
            this.cbBaloonNotification.Checked = true;
            this.cbBaloonNotification.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBaloonNotification.Location = new System.Drawing.Point(10, 44);
            this.cbBaloonNotification.Name = "cbBaloonNotification";
            this.cbBaloonNotification.Size = new System.Drawing.Size(173, 17);
            this.cbBaloonNotification.TabIndex = 40;
            this.cbBaloonNotification.Text = "Enable baloon notification";
            this.cbBaloonNotification.UseVisualStyleBackColor = true;
            // 
            // warningSettingControl
            // 
            this.warningSettingControl.BackColor = System.Drawing.Color.Transparent;
            this.warningSettingControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.warningSettingControl.Location = new System.Drawing.Point(10, 67);
            this.warningSettingControl.Name = "warningSettingControl";
            this.warningSettingControl.Size = new System.Drawing.Size(281, 17);
            this.warningSettingControl.TabIndex = 39;
            this.warningSettingControl.WarningSecondsAmount = 30;
            this.warningSettingControl.WarningVisibilityFlag = false;
            // 
            // cbActive
            // 
            this.cbActive.Checked = true;
            this.cbActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActive.Location = new System.Drawing.Point(10, 21);
            this.cbActive.Name = "cbActive";
            this.cbActive.Size = new System.Drawing.Size(93, 17);
            this.cbActive.TabIndex = 38;
            this.cbActive.Text = "Task Active";
            this.cbActive.UseVisualStyleBackColor = true;
            // 
            // gbPeriod
            // 
            this.gbPeriod.Controls.Add(this.cbSN);
            this.gbPeriod.Controls.Add(this.cbSA);
            this.gbPeriod.Controls.Add(this.cbFR);
            this.gbPeriod.Controls.Add(this.cbTH);
            this.gbPeriod.Controls.Add(this.cbWD);
            this.gbPeriod.Controls.Add(this.cbTU);
            this.gbPeriod.Controls.Add(this.cbMN);
            this.gbPeriod.Controls.Add(this.rbAtWeekDays);
            this.gbPeriod.Controls.Add(this.rbEveryDay);
            this.gbPeriod.Controls.Add(this.rbOnce);
            this.gbPeriod.Location = new System.Drawing.Point(3, 135);
            this.gbPeriod.Margin = new System.Windows.Forms.Padding(3, 11, 3, 3);
            this.gbPeriod.Name = "gbPeriod";
            this.gbPeriod.Size = new System.Drawing.Size(365, 115);
            this.gbPeriod.TabIndex = 41;
            this.gbPeriod.TabStop = false;
            this.gbPeriod.Text = "Execution period";
            // 
            // cbSN
            // 
            this.cbSN.Location = new System.Drawing.Point(27, 89);
            this.cbSN.Name = "cbSN";
            this.cbSN.Size = new System.Drawing.Size(42, 17);
            this.cbSN.TabIndex = 27;
            this.cbSN.Text = "Sn";
            this.cbSN.UseVisualStyleBackColor = true;
            // 
            // cbSA
            // 
            this.cbSA.AutoSize = true;
            this.cbSA.Location = new System.Drawing.Point(305, 89);
            this.cbSA.Name = "cbSA";
            this.cbSA.Size = new System.Drawing.Size(39, 17);
            this.cbSA.TabIndex = 26;
            this.cbSA.Text = "Sa";
            this.cbSA.UseVisualStyleBackColor = true;
            // 
            // cbFR
            // 
            this.cbFR.AutoSize = true;
            this.cbFR.Location = new System.Drawing.Point(262, 89);
            this.cbFR.Name = "cbFR";
            this.cbFR.Size = new System.Drawing.Size(35, 17);
            this.cbFR.TabIndex = 25;
            this.cbFR.Text = "Fr";
            this.cbFR.UseVisualStyleBackColor = true;
            // 
            // cbTH
            // 
            this.cbTH.AutoSize = true;
            this.cbTH.Location = new System.Drawing.Point(216, 89);
            this.cbTH.Name = "cbTH";
            this.cbTH.Size = new System.Drawing.Size(39, 17);
            this.cbTH.TabIndex = 24;
            this.cbTH.Text = "Th";
            this.cbTH.UseVisualStyleBackColor = true;
            // 
            // cbWD
            // 
            this.cbWD.AutoSize = true;
            this.cbWD.Location = new System.Drawing.Point(166, 89);
            this.cbWD.Name = "cbWD";
            this.cbWD.Size = new System.Drawing.Size(43, 17);
            this.cbWD.TabIndex = 23;
            this.cbWD.Text = "Wd";
            this.cbWD.UseVisualStyleBackColor = true;
            // 
            // cbTU
            // 
            this.cbTU.AutoSize = true;
            this.cbTU.Location = new System.Drawing.Point(120, 89);
            this.cbTU.Name = "cbTU";
            this.cbTU.Size = new System.Drawing.Size(39, 17);
            this.cbTU.TabIndex = 22;
            this.cbTU.Text = "Tu";
            this.cbTU.UseVisualStyleBackColor = true;
            // 
            // cbMN
            // 
            this.cbMN.AutoSize = true;
            this.cbMN.Location = new System.Drawing.Point(72, 89);
            this.cbMN.Name = "cbMN";
            this.cbMN.Size = new System.Drawing.Size(41, 17);
            this.cbMN.TabIndex = 21;
            this.cbMN.Text = "Mn";
            this.cbMN.UseVisualStyleBackColor = true;
            // 
            // rbAtWeekDays
            // 
            this.rbAtWeekDays.Location = new System.Drawing.Point(6, 66);
            this.rbAtWeekDays.Name = "rbAtWeekDays";
            this.rbAtWeekDays.Size = new System.Drawing.Size(169, 17);
            this.rbAtWeekDays.TabIndex = 20;
            this.rbAtWeekDays.Text = "At specified weekly days";
            this.rbAtWeekDays.UseVisualStyleBackColor = true;
            this.rbAtWeekDays.CheckedChanged += new System.EventHandler(this.PeriodType_CheckedChanged);
            // 
            // rbEveryDay
            // 
            this.rbEveryDay.Location = new System.Drawing.Point(6, 43);
            this.rbEveryDay.Name = "rbEveryDay";
            this.rbEveryDay.Size = new System.Drawing.Size(87, 17);
            this.rbEveryDay.TabIndex = 19;
            this.rbEveryDay.Text = "Every day";
            this.rbEveryDay.UseVisualStyleBackColor = true;
            this.rbEveryDay.CheckedChanged += new System.EventHandler(this.PeriodType_CheckedChanged);
            // 
            // rbOnce
            // 
            this.rbOnce.Checked = true;
            this.rbOnce.Location = new System.Drawing.Point(6, 20);
            this.rbOnce.Name = "rbOnce";
            this.rbOnce.Size = new System.Drawing.Size(87, 17);
            this.rbOnce.TabIndex = 18;
            this.rbOnce.TabStop = true;
            this.rbOnce.Text = "Only once";
            this.rbOnce.UseVisualStyleBackColor = false;
            this.rbOnce.CheckedChanged += new System.EventHandler(this.PeriodType_CheckedChanged);
            // 
            // gbScheduleType
            // 
            this.gbScheduleType.Controls.Add(this.pbIntervalMDown);
            this.gbScheduleType.Controls.Add(this.pbIntervalMUp);
            this.gbScheduleType.Controls.Add(this.pbIntervalHDown);
            this.gbScheduleType.Controls.Add(this.pbIntervalHUp);
            this.gbScheduleType.Controls.Add(this.txtMinutesInterval);
            this.gbScheduleType.Controls.Add(this.lblMinutesInterval);
            this.gbScheduleType.Controls.Add(this.txtHoursInterval);
            this.gbScheduleType.Controls.Add(this.lblHoursInterval);
            this.gbScheduleType.Controls.Add(this.rbAtInterval);
            this.gbScheduleType.Controls.Add(this.pbAtMDown);
            this.gbScheduleType.Controls.Add(this.pbAtMUp);
            this.gbScheduleType.Controls.Add(this.pbAtHDown);
            this.gbScheduleType.Controls.Add(this.pbAtHUp);
            this.gbScheduleType.Controls.Add(this.pbAfterMDown);
            this.gbScheduleType.Controls.Add(this.pbAfterMUp);
            this.gbScheduleType.Controls.Add(this.pbAfterHDown);
            this.gbScheduleType.Controls.Add(this.pbAfterHUp);
            this.gbScheduleType.Controls.Add(this.txtMinutesAt);
            this.gbScheduleType.Controls.Add(this.lblMinutesAt);
            this.gbScheduleType.Controls.Add(this.txtHoursAt);
            this.gbScheduleType.Controls.Add(this.lblHoursAt);
            this.gbScheduleType.Controls.Add(this.txtMinutesAfter);
            this.gbScheduleType.Controls.Add(this.lblMinutesAfter);
            this.gbScheduleType.Controls.Add(this.txtHoursAfter);
            this.gbScheduleType.Controls.Add(this.lblHoursAfter);
            this.gbScheduleType.Controls.Add(this.rbAtTime);
            this.gbScheduleType.Controls.Add(this.rbAfterTime);
            this.gbScheduleType.Location = new System.Drawing.Point(3, 5);
            this.gbScheduleType.Name = "gbScheduleType";
            this.gbScheduleType.Size = new System.Drawing.Size(365, 116);
            this.gbScheduleType.TabIndex = 42;
            this.gbScheduleType.TabStop = false;
            this.gbScheduleType.Text = "Schedule type";
            // 
            // pbIntervalMDown
            // 
            this.pbIntervalMDown._BasePosition = "81; 16; 16; 8";
            this.pbIntervalMDown._ClickPosition = "43; 16; 16; 8";
            this.pbIntervalMDown._DisabledPosition = "43; 16; 16; 8";
            this.pbIntervalMDown._OverPosition = "62; 16; 16; 8";
            this.pbIntervalMDown._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbIntervalMDown.AllowRightClick = false;
            this.pbIntervalMDown.BackColor = System.Drawing.Color.Transparent;
            this.pbIntervalMDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbIntervalMDown.IsDefault = false;
            this.pbIntervalMDown.IsEnabled = true;
            this.pbIntervalMDown.IsResizable = false;
            this.pbIntervalMDown.Location = new System.Drawing.Point(333, 93);
            this.pbIntervalMDown.Name = "pbIntervalMDown";
            this.pbIntervalMDown.Size = new System.Drawing.Size(20, 10);
            this.pbIntervalMDown.TabIndex = 75;
            this.pbIntervalMDown.Tag = "";
            this.pbIntervalMDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbIntervalMDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbIntervalMUp
            // 
            this.pbIntervalMUp._BasePosition = "81; 5; 16; 8";
            this.pbIntervalMUp._ClickPosition = "43; 5; 16; 8";
            this.pbIntervalMUp._DisabledPosition = "43; 5; 16; 8";
            this.pbIntervalMUp._OverPosition = "62; 5; 16; 8";
            this.pbIntervalMUp._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbIntervalMUp.AllowRightClick = false;
            this.pbIntervalMUp.BackColor = System.Drawing.Color.Transparent;
            this.pbIntervalMUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbIntervalMUp.IsDefault = false;
            this.pbIntervalMUp.IsEnabled = true;
            this.pbIntervalMUp.IsResizable = false;
            this.pbIntervalMUp.Location = new System.Drawing.Point(333, 82);
            this.pbIntervalMUp.Name = "pbIntervalMUp";
            this.pbIntervalMUp.Size = new System.Drawing.Size(20, 10);
            this.pbIntervalMUp.TabIndex = 74;
            this.pbIntervalMUp.Tag = "";
            this.pbIntervalMUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbIntervalMUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbIntervalHDown
            // 
            this.pbIntervalHDown._BasePosition = "81; 16; 16; 8";
            this.pbIntervalHDown._ClickPosition = "43; 16; 16; 8";
            this.pbIntervalHDown._DisabledPosition = "43; 16; 16; 8";
            this.pbIntervalHDown._OverPosition = "62; 16; 16; 8";
            this.pbIntervalHDown._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbIntervalHDown.AllowRightClick = false;
            this.pbIntervalHDown.BackColor = System.Drawing.Color.Transparent;
            this.pbIntervalHDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbIntervalHDown.IsDefault = false;
            this.pbIntervalHDown.IsEnabled = true;
            this.pbIntervalHDown.IsResizable = false;
            this.pbIntervalHDown.Location = new System.Drawing.Point(221, 94);
            this.pbIntervalHDown.Name = "pbIntervalHDown";
            this.pbIntervalHDown.Size = new System.Drawing.Size(17, 10);
            this.pbIntervalHDown.TabIndex = 73;
            this.pbIntervalHDown.Tag = "";
            this.pbIntervalHDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbIntervalHDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbIntervalHUp
            // 
            this.pbIntervalHUp._BasePosition = "81; 5; 16; 8";
            this.pbIntervalHUp._ClickPosition = "43; 5; 16; 8";
            this.pbIntervalHUp._DisabledPosition = "43; 5; 16; 8";
            this.pbIntervalHUp._OverPosition = "62; 5; 16; 8";
            this.pbIntervalHUp._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbIntervalHUp.AllowRightClick = false;
            this.pbIntervalHUp.BackColor = System.Drawing.Color.Transparent;
            this.pbIntervalHUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbIntervalHUp.IsDefault = false;
            this.pbIntervalHUp.IsEnabled = true;
            this.pbIntervalHUp.IsResizable = false;
            this.pbIntervalHUp.Location = new System.Drawing.Point(221, 83);
            this.pbIntervalHUp.Name = "pbIntervalHUp";
            this.pbIntervalHUp.Size = new System.Drawing.Size(16, 8);
            this.pbIntervalHUp.TabIndex = 72;
            this.pbIntervalHUp.Tag = "";
            this.pbIntervalHUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbIntervalHUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // txtMinutesInterval
            // 
            this.txtMinutesInterval.Location = new System.Drawing.Point(303, 82);
            this.txtMinutesInterval.MaxLength = 2;
            this.txtMinutesInterval.Name = "txtMinutesInterval";
            this.txtMinutesInterval.Size = new System.Drawing.Size(27, 21);
            this.txtMinutesInterval.TabIndex = 71;
            this.txtMinutesInterval.Text = "10";
            this.txtMinutesInterval.TextChanged += new System.EventHandler(this.NumericTextBox_TextChanged);
            // 
            // lblMinutesInterval
            // 
            this.lblMinutesInterval.AutoSize = true;
            this.lblMinutesInterval.Location = new System.Drawing.Point(249, 86);
            this.lblMinutesInterval.Name = "lblMinutesInterval";
            this.lblMinutesInterval.Size = new System.Drawing.Size(50, 13);
            this.lblMinutesInterval.TabIndex = 70;
            this.lblMinutesInterval.Text = "Minutes";
            // 
            // txtHoursInterval
            // 
            this.txtHoursInterval.Location = new System.Drawing.Point(191, 82);
            this.txtHoursInterval.MaxLength = 2;
            this.txtHoursInterval.Name = "txtHoursInterval";
            this.txtHoursInterval.Size = new System.Drawing.Size(27, 21);
            this.txtHoursInterval.TabIndex = 69;
            this.txtHoursInterval.Text = "0";
            this.txtHoursInterval.TextChanged += new System.EventHandler(this.NumericTextBox_TextChanged);
            // 
            // lblHoursInterval
            // 
            this.lblHoursInterval.AutoSize = true;
            this.lblHoursInterval.Location = new System.Drawing.Point(146, 86);
            this.lblHoursInterval.Name = "lblHoursInterval";
            this.lblHoursInterval.Size = new System.Drawing.Size(40, 13);
            this.lblHoursInterval.TabIndex = 68;
            this.lblHoursInterval.Text = "Hours";
            // 
            // rbAtInterval
            // 
            this.rbAtInterval.Location = new System.Drawing.Point(13, 84);
            this.rbAtInterval.Name = "rbAtInterval";
            this.rbAtInterval.Size = new System.Drawing.Size(128, 17);
            this.rbAtInterval.TabIndex = 67;
            this.rbAtInterval.Text = "At interval";
            this.rbAtInterval.UseVisualStyleBackColor = true;
            this.rbAtInterval.CheckedChanged += new System.EventHandler(this.ScheduleType_CheckedChanged);
            // 
            // pbAtMDown
            // 
            this.pbAtMDown._BasePosition = "81; 16; 16; 8";
            this.pbAtMDown._ClickPosition = "43; 16; 16; 8";
            this.pbAtMDown._DisabledPosition = "43; 16; 16; 8";
            this.pbAtMDown._OverPosition = "62; 16; 16; 8";
            this.pbAtMDown._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbAtMDown.AllowRightClick = false;
            this.pbAtMDown.BackColor = System.Drawing.Color.Transparent;
            this.pbAtMDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbAtMDown.IsDefault = false;
            this.pbAtMDown.IsEnabled = true;
            this.pbAtMDown.IsResizable = false;
            this.pbAtMDown.Location = new System.Drawing.Point(333, 61);
            this.pbAtMDown.Name = "pbAtMDown";
            this.pbAtMDown.Size = new System.Drawing.Size(20, 10);
            this.pbAtMDown.TabIndex = 66;
            this.pbAtMDown.Tag = "";
            this.pbAtMDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbAtMDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbAtMUp
            // 
            this.pbAtMUp._BasePosition = "81; 5; 16; 8";
            this.pbAtMUp._ClickPosition = "43; 5; 16; 8";
            this.pbAtMUp._DisabledPosition = "43; 5; 16; 8";
            this.pbAtMUp._OverPosition = "62; 5; 16; 8";
            this.pbAtMUp._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbAtMUp.AllowRightClick = false;
            this.pbAtMUp.BackColor = System.Drawing.Color.Transparent;
            this.pbAtMUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbAtMUp.IsDefault = false;
            this.pbAtMUp.IsEnabled = true;
            this.pbAtMUp.IsResizable = false;
            this.pbAtMUp.Location = new System.Drawing.Point(333, 50);
            this.pbAtMUp.Name = "pbAtMUp";
            this.pbAtMUp.Size = new System.Drawing.Size(20, 10);
            this.pbAtMUp.TabIndex = 65;
            this.pbAtMUp.Tag = "";
            this.pbAtMUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbAtMUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbAtHDown
            // 
            this.pbAtHDown._BasePosition = "81; 16; 16; 8";
            this.pbAtHDown._ClickPosition = "43; 16; 16; 8";
            this.pbAtHDown._DisabledPosition = "43; 16; 16; 8";
            this.pbAtHDown._OverPosition = "62; 16; 16; 8";
            this.pbAtHDown._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbAtHDown.AllowRightClick = false;
            this.pbAtHDown.BackColor = System.Drawing.Color.Transparent;
            this.pbAtHDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbAtHDown.IsDefault = false;
            this.pbAtHDown.IsEnabled = true;
            this.pbAtHDown.IsResizable = false;
            this.pbAtHDown.Location = new System.Drawing.Point(221, 61);
            this.pbAtHDown.Name = "pbAtHDown";
            this.pbAtHDown.Size = new System.Drawing.Size(20, 10);
            this.pbAtHDown.TabIndex = 64;
            this.pbAtHDown.Tag = "";
            this.pbAtHDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbAtHDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbAtHUp
            // 
            this.pbAtHUp._BasePosition = "81; 5; 16; 8";
            this.pbAtHUp._ClickPosition = "43; 5; 16; 8";
            this.pbAtHUp._DisabledPosition = "43; 5; 16; 8";
            this.pbAtHUp._OverPosition = "62; 5; 16; 8";
            this.pbAtHUp._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbAtHUp.AllowRightClick = false;
            this.pbAtHUp.BackColor = System.Drawing.Color.Transparent;
            this.pbAtHUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbAtHUp.IsDefault = false;
            this.pbAtHUp.IsEnabled = true;
            this.pbAtHUp.IsResizable = false;
            this.pbAtHUp.Location = new System.Drawing.Point(221, 50);
            this.pbAtHUp.Name = "pbAtHUp";
            this.pbAtHUp.Size = new System.Drawing.Size(20, 10);
            this.pbAtHUp.TabIndex = 63;
            this.pbAtHUp.Tag = "";
            this.pbAtHUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbAtHUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbAfterMDown
            // 
            this.pbAfterMDown._BasePosition = "81; 16; 16; 8";
            this.pbAfterMDown._ClickPosition = "43; 16; 16; 8";
            this.pbAfterMDown._DisabledPosition = "43; 16; 16; 8";
            this.pbAfterMDown._OverPosition = "62; 16; 16; 8";
            this.pbAfterMDown._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbAfterMDown.AllowRightClick = false;
            this.pbAfterMDown.BackColor = System.Drawing.Color.Transparent;
            this.pbAfterMDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbAfterMDown.IsDefault = false;
            this.pbAfterMDown.IsEnabled = true;
            this.pbAfterMDown.IsResizable = false;
            this.pbAfterMDown.Location = new System.Drawing.Point(333, 29);
            this.pbAfterMDown.Name = "pbAfterMDown";
            this.pbAfterMDown.Size = new System.Drawing.Size(20, 10);
            this.pbAfterMDown.TabIndex = 62;
            this.pbAfterMDown.Tag = "";
            this.pbAfterMDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbAfterMDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbAfterMUp
            // 
            this.pbAfterMUp._BasePosition = "81; 5; 16; 8";
            this.pbAfterMUp._ClickPosition = "43; 5; 16; 8";
            this.pbAfterMUp._DisabledPosition = "43; 5; 16; 8";
            this.pbAfterMUp._OverPosition = "62; 5; 16; 8";
            this.pbAfterMUp._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbAfterMUp.AllowRightClick = false;
            this.pbAfterMUp.BackColor = System.Drawing.Color.Transparent;
            this.pbAfterMUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbAfterMUp.IsDefault = false;
            this.pbAfterMUp.IsEnabled = true;
            this.pbAfterMUp.IsResizable = false;
            this.pbAfterMUp.Location = new System.Drawing.Point(333, 18);
            this.pbAfterMUp.Name = "pbAfterMUp";
            this.pbAfterMUp.Size = new System.Drawing.Size(20, 10);
            this.pbAfterMUp.TabIndex = 61;
            this.pbAfterMUp.Tag = "";
            this.pbAfterMUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbAfterMUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbAfterHDown
            // 
            this.pbAfterHDown._BasePosition = "81; 16; 16; 8";
            this.pbAfterHDown._ClickPosition = "43; 16; 16; 8";
            this.pbAfterHDown._DisabledPosition = "43; 16; 16; 8";
            this.pbAfterHDown._OverPosition = "62; 16; 16; 8";
            this.pbAfterHDown._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbAfterHDown.AllowRightClick = false;
            this.pbAfterHDown.BackColor = System.Drawing.Color.Transparent;
            this.pbAfterHDown.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbAfterHDown.IsDefault = false;
            this.pbAfterHDown.IsEnabled = true;
            this.pbAfterHDown.IsResizable = false;
            this.pbAfterHDown.Location = new System.Drawing.Point(221, 30);
            this.pbAfterHDown.Name = "pbAfterHDown";
            this.pbAfterHDown.Size = new System.Drawing.Size(17, 10);
            this.pbAfterHDown.TabIndex = 60;
            this.pbAfterHDown.Tag = "";
            this.pbAfterHDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbAfterHDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // pbAfterHUp
            // 
            this.pbAfterHUp._BasePosition = "81; 5; 16; 8";
            this.pbAfterHUp._ClickPosition = "43; 5; 16; 8";
            this.pbAfterHUp._DisabledPosition = "43; 5; 16; 8";
            this.pbAfterHUp._OverPosition = "62; 5; 16; 8";
            this.pbAfterHUp._SourceImg = global::AdvancedSchedulePro.Properties.Resources.UpDown;
            this.pbAfterHUp.AllowRightClick = false;
            this.pbAfterHUp.BackColor = System.Drawing.Color.Transparent;
            this.pbAfterHUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.pbAfterHUp.IsDefault = false;
            this.pbAfterHUp.IsEnabled = true;
            this.pbAfterHUp.IsResizable = false;
            this.pbAfterHUp.Location = new System.Drawing.Point(221, 19);
            this.pbAfterHUp.Name = "pbAfterHUp";
            this.pbAfterHUp.Size = new System.Drawing.Size(16, 8);
            this.pbAfterHUp.TabIndex = 59;
            this.pbAfterHUp.Tag = "";
            this.pbAfterHUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseDown);
            this.pbAfterHUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbIncDec_MouseUp);
            // 
            // txtMinutesAt
            // 
            this.txtMinutesAt.Location = new System.Drawing.Point(303, 50);
            this.txtMinutesAt.MaxLength = 2;
            this.txtMinutesAt.Name = "txtMinutesAt";
            this.txtMinutesAt.Size = new System.Drawing.Size(27, 21);
            this.txtMinutesAt.TabIndex = 58;
            this.txtMinutesAt.Text = "10";
            this.txtMinutesAt.TextChanged += new System.EventHandler(this.NumericTextBox_TextChanged);
            // 
            // lblMinutesAt
            // 
            this.lblMinutesAt.AutoSize = true;
            this.lblMinutesAt.Location = new System.Drawing.Point(249, 54);
            this.lblMinutesAt.Name = "lblMinutesAt";
            this.lblMinutesAt.Size = new System.Drawing.Size(44, 13);
            this.lblMinutesAt.TabIndex = 57;
            this.lblMinutesAt.Text = "Minute";
            // 
            // txtHoursAt
            // 
            this.txtHoursAt.Location = new System.Drawing.Point(191, 50);
            this.txtHoursAt.MaxLength = 2;
            this.txtHoursAt.Name = "txtHoursAt";
            this.txtHoursAt.Size = new System.Drawing.Size(27, 21);
            this.txtHoursAt.TabIndex = 56;
            this.txtHoursAt.Text = "5";
            this.txtHoursAt.TextChanged += new System.EventHandler(this.NumericTextBox_TextChanged);
            // 
            // lblHoursAt
            // 
            this.lblHoursAt.AutoSize = true;
            this.lblHoursAt.Location = new System.Drawing.Point(146, 54);
            this.lblHoursAt.Name = "lblHoursAt";
            this.lblHoursAt.Size = new System.Drawing.Size(34, 13);
            this.lblHoursAt.TabIndex = 55;
            this.lblHoursAt.Text = "Hour";
            // 
            // txtMinutesAfter
            // 
            this.txtMinutesAfter.Location = new System.Drawing.Point(303, 18);
            this.txtMinutesAfter.MaxLength = 2;
            this.txtMinutesAfter.Name = "txtMinutesAfter";
            this.txtMinutesAfter.Size = new System.Drawing.Size(27, 21);
            this.txtMinutesAfter.TabIndex = 54;
            this.txtMinutesAfter.Text = "10";
            this.txtMinutesAfter.TextChanged += new System.EventHandler(this.NumericTextBox_TextChanged);
            // 
            // lblMinutesAfter
            // 
            this.lblMinutesAfter.AutoSize = true;
            this.lblMinutesAfter.Location = new System.Drawing.Point(249, 22);
            this.lblMinutesAfter.Name = "lblMinutesAfter";
            this.lblMinutesAfter.Size = new System.Drawing.Size(50, 13);
            this.lblMinutesAfter.TabIndex = 53;
            this.lblMinutesAfter.Text = "Minutes";
            // 
            // txtHoursAfter
            // 
            this.txtHoursAfter.Location = new System.Drawing.Point(191, 18);
            this.txtHoursAfter.MaxLength = 2;
            this.txtHoursAfter.Name = "txtHoursAfter";
            this.txtHoursAfter.Size = new System.Drawing.Size(27, 21);
            this.txtHoursAfter.TabIndex = 52;
            this.txtHoursAfter.Text = "0";
            this.txtHoursAfter.TextChanged += new System.EventHandler(this.NumericTextBox_TextChanged);
            // 
            // lblHoursAfter
            // 
            this.lblHoursAfter.AutoSize = true;
            this.lblHoursAfter.Location = new System.Drawing.Point(146, 22);
            this.lblHoursAfter.Name = "lblHoursAfter";
            this.lblHoursAfter.Size = new System.Drawing.Size(40, 13);
            this.lblHoursAfter.TabIndex = 51;
            this.lblHoursAfter.Text = "Hours";
            // 
            // rbAtTime
            // 
            this.rbAtTime.Location = new System.Drawing.Point(13, 52);
            this.rbAtTime.Name = "rbAtTime";
            this.rbAtTime.Size = new System.Drawing.Size(120, 17);
            this.rbAtTime.TabIndex = 50;
            this.rbAtTime.Text = "At specified time";
            this.rbAtTime.UseVisualStyleBackColor = true;
            this.rbAtTime.CheckedChanged += new System.EventHandler(this.ScheduleType_CheckedChanged);
            // 
            // rbAfterTime
            // 
            this.rbAfterTime.Checked = true;
            this.rbAfterTime.Location = new System.Drawing.Point(13, 20);
            this.rbAfterTime.Name = "rbAfterTime";
            this.rbAfterTime.Size = new System.Drawing.Size(128, 17);
            this.rbAfterTime.TabIndex = 49;
            this.rbAfterTime.TabStop = true;
            this.rbAfterTime.Text = "After time expires";
            this.rbAfterTime.UseVisualStyleBackColor = true;
            this.rbAfterTime.CheckedChanged += new System.EventHandler(this.ScheduleType_CheckedChanged);
            // 
            // StepScheduleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.gbScheduleType);
            this.Controls.Add(this.gbPeriod);
            this.Controls.Add(this.gbParameters);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "StepScheduleControl";
            this.Size = new System.Drawing.Size(373, 383);
            this.gbParameters.ResumeLayout(false);
            this.gbPeriod.ResumeLayout(false);
            this.gbPeriod.PerformLayout();
            this.gbScheduleType.ResumeLayout(false);
            this.gbScheduleType.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds only the layout; the timer's Tick is wired in the other constructor, so on this
        /// instance a press steps once, through the direct call in pbIncDec_MouseDown.
        /// </summary>
        public StepScheduleControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the task's values in edit mode; otherwise it presets the exact-time fields to the
        /// current hour and minute. Setting ScheduleMode and PeriodMode fires the radio handlers,
        /// so the enable state is refreshed mid-load and again at the end. If the task is in
        /// interval mode with period ONCE, rbOnce gets checked and the handler at once moves the
        /// choice to every day.
        /// </summary>
        public StepScheduleControl(bool isEdit, Task task)
            : this()
        {
            _isEdit = isEdit;
            _task = task;
            if (isEdit)
            {
                this.ScheduleMode = task.ScheduleMode;
                this.PeriodMode = task.PeriodMode;
                // This setter only checks boxes and never clears them, which works here because
                // all seven start unchecked.
                this.ChoosedWeekDays = task.WeekDays;
                this.BaloonNotificationFlag = task.BaloonNotificationFlag;
                this.HValueAfter = task.HValueAfter;
                this.MValueAfter = task.MValueAfter;
                this.HValueExact = task.HValueExact;
                this.MValueExact = task.MValueExact;
                this.HValueInterval = task.HValueInterval;
                this.MValueInterval = task.MValueInterval;
                this.WarningVisibilityFlag = task.WarningVisibilityFlag;
                this.WarningSecondsAmount = task.WarningSecondsAmount;
            }
            else
            {
                // The fields show the clock at the time the control is built, so a new task
                // defaults to "now" for the exact time.
                txtHoursAt.Text = DateTime.Now.Hour.ToString();
                txtMinutesAt.Text = DateTime.Now.Minute.ToString();
            }
            UpdateControlsEnableState();
            _incDecTimer.Interval = TIMER_INTERVAL;
            _incDecTimer.Tick += new EventHandler(IncDecTimer_Tick);
        }

        /// <summary>
        /// Returns true as soon as one action has WarningMessageFlag set. A null Actions list, or
        /// an empty one, gives false.
        /// </summary>
        private bool CheckForPowerActions(Task task)
        {
            bool isPowerActionExist = false;
            if (task.Actions != null)
            {
                foreach (ActionBase action in task.Actions)
                {
                    if (action.WarningMessageFlag)
                    {
                        isPowerActionExist = true;
                        break;
                    }
                }
            }
            return isPowerActionExist;
        }

        /// <summary>
        /// Compares exact runtime types, so an action of a subclass of AlarmClockAction does not
        /// count. A null list gives false.
        /// </summary>
        private bool CheckForOrganizer(Task task)
        {
            bool isOrganizerExist = false;
            if (task.Actions != null)
            {
                foreach (ActionBase action in task.Actions)
                {
                    if (action.GetType() == typeof(AlarmClockAction))
                    {
                        isOrganizerExist = true;
                        break;
                    }
                }
            }
            return isOrganizerExist;
        }

        public ScheduleMode ScheduleMode
        {
            // Falls back to AFTER_TIME_EXPIRES when no radio in the group is checked.
            get
            {
                ScheduleMode result = ScheduleMode.AFTER_TIME_EXPIRES;
                if (rbAfterTime.Checked)
                {
                    result = ScheduleMode.AFTER_TIME_EXPIRES;
                }
                else if (rbAtTime.Checked)
                {
                    result = ScheduleMode.AT_SPECIFIED_TIME;
                }
                else if (rbAtInterval.Checked)
                {
                    result = ScheduleMode.AT_INTERVAL;
                }
                return result;
            }
            set
            {
                // Each branch checks one radio, and the group unchecks the others. A value
                // matching no branch leaves the current choice as it is.
                if (value == ScheduleMode.AFTER_TIME_EXPIRES)
                {
                    rbAfterTime.Checked = true;
                    return;
                }
                if (value == ScheduleMode.AT_SPECIFIED_TIME)
                {
                    rbAtTime.Checked = true;
                    return;
                }
                if (value == ScheduleMode.AT_INTERVAL)
                {
                    rbAtInterval.Checked = true;
                }
            }
        }

        public PeriodMode PeriodMode
        {
            get
            {
                PeriodMode result = PeriodMode.ONCE;
                if (rbOnce.Checked)
                {
                    result = PeriodMode.ONCE;
                }
                else if (rbEveryDay.Checked)
                {
                    result = PeriodMode.EVERY_DAY;
                }
                else if (rbAtWeekDays.Checked)
                {
                    result = PeriodMode.AT_SPECIFIED_WEEK_DAYS;
                }
                return result;
            }
            // Any value other than ONCE or EVERY_DAY selects the weekday radio. In interval mode a
            // chosen ONCE is immediately replaced by every day, through UpdateControlsEnableState.
            set
            {
                RadioButton chosenRadioButton = null;
                if (value == PeriodMode.ONCE)
                {
                    chosenRadioButton = rbOnce;
                }
                else if (value == PeriodMode.EVERY_DAY)
                {
                    chosenRadioButton = rbEveryDay;
                }
                else
                {
                    chosenRadioButton = rbAtWeekDays;
                }
                chosenRadioButton.Checked = true;
            }
        }

        public List<DayOfWeek> ChoosedWeekDays
        {
            // Builds a new list from Sunday to Saturday on each read; it is empty when no box is
            // checked.
            get
            {
                List<DayOfWeek> result = new List<DayOfWeek>();
                if (cbSN.Checked) result.Add(DayOfWeek.Sunday);
                if (cbMN.Checked) result.Add(DayOfWeek.Monday);
                if (cbTU.Checked) result.Add(DayOfWeek.Tuesday);
                if (cbWD.Checked) result.Add(DayOfWeek.Wednesday);
                if (cbTH.Checked) result.Add(DayOfWeek.Thursday);
                if (cbFR.Checked) result.Add(DayOfWeek.Friday);
                if (cbSA.Checked) result.Add(DayOfWeek.Saturday);
                return result;
            }
            set
            {
                // A null value changes nothing. Days are added to the checked set, and a duplicate
                // simply checks the same box again.
                List<DayOfWeek> weekDays = value;
                if (weekDays != null)
                {
                    foreach (DayOfWeek item in weekDays)
                    {
                        if (item == DayOfWeek.Sunday)
                        {
                            cbSN.Checked = true;
                        }
                        if (item == DayOfWeek.Monday)
                        {
                            cbMN.Checked = true;
                        }
                        if (item == DayOfWeek.Tuesday)
                        {
                            cbTU.Checked = true;
                        }
                        if (item == DayOfWeek.Wednesday)
                        {
                            cbWD.Checked = true;
                        }
                        if (item == DayOfWeek.Thursday)
                        {
                            cbTH.Checked = true;
                        }
                        if (item == DayOfWeek.Friday)
                        {
                            cbFR.Checked = true;
                        }
                        if (item == DayOfWeek.Saturday)
                        {
                            cbSA.Checked = true;
                        }
                    }
                }
            }
        }

        public bool ActiveFlag
        {
            get
            {
                bool result = cbActive.Checked;
                return result;
            }
            set
            {
                cbActive.Checked = value;
            }
        }

        public bool BaloonNotificationFlag
        {
            get
            {
                bool result = cbBaloonNotification.Checked;
                return result;
            }
            set
            {
                cbBaloonNotification.Checked = value;
            }
        }

        public int HValueAfter
        {
            get
            {
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, so callers
                // should run IsValidationSuccess before reading any of these values.
                int result = Convert.ToInt32(txtHoursAfter.Text);
                return result;
            }
            set
            {
                // Setting Text raises TextChanged, so the box is recoloured against its range;
                // out-of-range values are stored but shown as wrong.
                txtHoursAfter.Text = value.ToString();
            }
        }

        public int MValueAfter
        {
            get
            {
                int result = Convert.ToInt32(txtMinutesAfter.Text);
                return result;
            }
            set
            {
                txtMinutesAfter.Text = value.ToString();
            }
        }

        public int HValueExact
        {
            get
            {
                int result = Convert.ToInt32(txtHoursAt.Text);
                return result;
            }
            set
            {
                txtHoursAt.Text = value.ToString();
            }
        }

        public int MValueExact
        {
            get
            {
                int result = Convert.ToInt32(txtMinutesAt.Text);
                return result;
            }
            set
            {
                txtMinutesAt.Text = value.ToString();
            }
        }

        public int HValueInterval
        {
            get
            {
                int result = Convert.ToInt32(txtHoursInterval.Text);
                return result;
            }
            set
            {
                txtHoursInterval.Text = value.ToString();
            }
        }

        public int MValueInterval
        {
            get
            {
                int result = Convert.ToInt32(txtMinutesInterval.Text);
                return result;
            }
            set
            {
                txtMinutesInterval.Text = value.ToString();
            }
        }

        public bool WarningVisibilityFlag
        {
            get
            {
                bool result = warningSettingControl.WarningVisibilityFlag;
                return result;
            }
            set
            {
                warningSettingControl.WarningVisibilityFlag = value;
            }
        }

        public int WarningSecondsAmount
        {
            get
            {
                int result = warningSettingControl.WarningSecondsAmount;
                return result;
            }
            set
            {
                warningSettingControl.WarningSecondsAmount = value;
            }
        }

        /// <summary>
        /// Enables each mode's labels, boxes and step buttons only for the checked schedule radio.
        /// The period group is active only for the exact-time and interval modes. Once is
        /// unavailable in interval mode, and the weekday boxes follow the weekday radio.
        /// </summary>
        public void UpdateControlsEnableState()
        {
            bool afterTimeChecked = rbAfterTime.Checked;
            bool atTimeChecked = rbAtTime.Checked;
            bool atInterval = rbAtInterval.Checked;

            List<Control> afterTimeControls = new List<Control>(new Control[] { lblHoursAfter, txtHoursAfter, pbAfterHUp, pbAfterHDown, 
                                                                                lblMinutesAfter, txtMinutesAfter, pbAfterMUp, pbAfterMDown});

            List<Control> atTimeControls = new List<Control>(new Control[] {lblHoursAt, txtHoursAt, pbAtHUp, pbAtHDown, lblMinutesAt, 
                                                                            txtMinutesAt, pbAtMUp, pbAtMDown});

            List<Control> atIntervalControls = new List<Control>(new Control[] {lblHoursInterval, txtHoursInterval, pbIntervalHUp, pbIntervalHDown, lblMinutesInterval, 
                                                                                txtMinutesInterval, pbIntervalMUp, pbIntervalMDown});


            afterTimeControls.ForEach(c => c.Enabled = afterTimeChecked);
            atTimeControls.ForEach(c => c.Enabled = atTimeChecked);
            atIntervalControls.ForEach(c => c.Enabled = atInterval);
            // "After time expires" is a single delay, so the whole period group is disabled for
            // it.
            gbPeriod.Enabled = (atTimeChecked || atInterval);
            rbOnce.Enabled = !atInterval;

            // Keeps a disabled radio from staying selected. Checking rbEveryDay fires
            // PeriodType_CheckedChanged, which re-enters this method once; that call finds rbOnce
            // unchecked and goes no further.
            if (rbOnce.Checked && (!rbOnce.Enabled) && rbEveryDay.Enabled)
            {
                rbEveryDay.Checked = true;
            }

            List<Control> weekDaysControls = new List<Control>(new Control[] {cbSN, cbMN, cbTU, cbWD, cbTH, cbFR, cbSA});

            // Reading Enabled later also reflects the parent, so these boxes read as disabled
            // whenever gbPeriod is disabled.
            weekDaysControls.ForEach(c => c.Enabled = rbAtWeekDays.Checked);

            Control[] allPeriodControls = new Control[] {rbOnce, rbEveryDay, rbAtWeekDays, cbSN, cbMN, cbTU, cbWD, cbTH, cbFR, cbSA};

            Color groupBoxBackColor = gbPeriod.BackColor;

            foreach (Control control in allPeriodControls)
            {
                // Enabled controls take the group box colour and disabled ones become transparent.
                control.BackColor = (control.Enabled ? groupBoxBackColor : Color.Transparent);
            }
        }

        /// <summary>
        /// Shows the warning setting only when some action of _task has WarningMessageFlag, and
        /// shrinks the parameters box from 95 to 71 when it is hidden. It reads _task.Actions, so
        /// it needs an instance built with a task.
        /// </summary>
        public void UpdateControlsVisibility()
        {
            bool isPowerActionExist = CheckForPowerActions(_task);
            warningSettingControl.Visible = isPowerActionExist;
            gbParameters.Height = (warningSettingControl.Visible ? 95 : 71);
        }

        /// <summary>
        /// First requires all six boxes to have the in-range colour, including those of inactive
        /// modes, and, when the warning is visible, a positive seconds amount. Then the delay and
        /// the interval modes must not be zero: hours "0" and minutes "0" fail, while "0" and "1"
        /// pass. An exact time of 0:00 is allowed.
        /// </summary>
        public bool IsValidationSuccess()
        {
            bool result = (txtHoursAfter.BackColor == _defaultTextBoxColor) && 
                          (txtHoursAt.BackColor == _defaultTextBoxColor) && 
                          (txtMinutesAfter.BackColor == _defaultTextBoxColor) && 
                          (txtMinutesAt.BackColor == _defaultTextBoxColor) &&
                          (txtHoursInterval.BackColor == _defaultTextBoxColor) &&
                          (txtMinutesInterval.BackColor == _defaultTextBoxColor) &&
                          ((!warningSettingControl.Visible) || (warningSettingControl.WarningSecondsAmount > 0));

            if (rbAfterTime.Checked)
            {
                int hoursCount = 0;
                int minutesCount = 0;
                bool parsingSuccess = (int.TryParse(txtHoursAfter.Text, out hoursCount) && int.TryParse(txtMinutesAfter.Text, out minutesCount));
                if ((!parsingSuccess) || ((hoursCount == 0) && (minutesCount == 0)))
                {
                    result = false;
                }
            }

            if (rbAtInterval.Checked)
            {
                int hInterval = 0;
                int mInterval = 0;
                bool parsingSuccess = (int.TryParse(txtHoursInterval.Text, out hInterval) && int.TryParse(txtMinutesInterval.Text, out mInterval));
                if ((!parsingSuccess) || ((hInterval == 0) && (mInterval == 0)))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the target box, adds or subtracts one while staying within _minValue.._maxValue,
        /// writes the result back and returns it. The delegate runs through Dispatcher.Invoke, and
        /// the captured local carries the result out. Example: up on "23" with a maximum of 23
        /// keeps 23.
        /// </summary>
        private int ChangeLabelValueThreadSafe()
        {
            int value = 0;
            Dispatcher.Invoke(MainForm.GetInstance(), delegate()
            {
                value = System.Convert.ToInt32(_targetControl.Text);
                if ((_actionNumber == 1) && (value < _maxValue))
                {
                    value = value + 1;
                }
                if ((_actionNumber == 2) && (value > _minValue))
                {
                    value = value - 1;
                }
                _targetControl.Text = value.ToString();
            });
            return value;
        }

        /// <summary>
        /// Steps on the first call, skips while _counter is 2..6, then steps on every tick from
        /// _counter 7 on. Repetition stops at either bound, for example when the value reaches 59
        /// while stepping minutes up, or 0 while stepping down.
        /// </summary>
        private void IncDecTimer_Tick(object sender, EventArgs e)
        {
            if (_counter == 0)
            {
                _currentValue = ChangeLabelValueThreadSafe();
            }
            _counter = _counter + 1;
            if (_counter > EMPTY_ITERATIONS_COUNT)
            {
                // Bounds are exclusive here, so a value pushed to a bound ends the repetition even
                // though the button is still down.
                if ((_currentValue > _minValue) && (_currentValue < _maxValue))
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
        /// Picks the target box, the direction and the bounds from the button name. The names must
        /// match those assigned in InitializeComponent; a name matching no branch leaves the
        /// previous press's settings in place.
        /// </summary>
        private void pbIncDec_MouseDown(object sender, MouseEventArgs e)
        {
            PNGButton currentButton = (PNGButton)sender;
            string currentButtonName = currentButton.Name;
            if ((currentButtonName == "pbAfterHUp") || (currentButtonName == "pbAfterHDown"))
            {
                _targetControl = txtHoursAfter;
            }
            if ((currentButtonName == "pbAfterMUp") || (currentButtonName == "pbAfterMDown"))
            {
                _targetControl = txtMinutesAfter;
            }
            if ((currentButtonName == "pbAtHUp") || (currentButtonName == "pbAtHDown"))
            {
                _targetControl = txtHoursAt;
            }
            if ((currentButtonName == "pbAtMUp") || (currentButtonName == "pbAtMDown"))
            {
                _targetControl = txtMinutesAt;
            }
            if ((currentButtonName == "pbIntervalHUp") || (currentButtonName == "pbIntervalHDown"))
            {
                _targetControl = txtHoursInterval;
            }
            if ((currentButtonName == "pbIntervalMUp") || (currentButtonName == "pbIntervalMDown"))
            {
                _targetControl = txtMinutesInterval;
            }
            if ((currentButtonName == "pbAfterHUp") || (currentButtonName == "pbAfterMUp") || 
                (currentButtonName == "pbAtHUp") || (currentButtonName == "pbAtMUp") || 
                (currentButtonName == "pbIntervalHUp") || (currentButtonName == "pbIntervalMUp"))
            {
                _actionNumber = 1;
            }
            if ((currentButtonName == "pbAfterHDown") || (currentButtonName == "pbAfterMDown") || 
                (currentButtonName == "pbAtHDown") || (currentButtonName == "pbAtMDown") ||
                (currentButtonName == "pbIntervalHDown") || (currentButtonName == "pbIntervalMDown"))
            {
                _actionNumber = 2;
            }
            if ((currentButtonName == "pbAfterHUp") || (currentButtonName == "pbAfterHDown"))
            {
                _minValue = H_MIN_VALUE;
                _maxValue = H_AFTER_MAX_VALUE;
            }
            if ((currentButtonName == "pbAtHUp") || (currentButtonName == "pbAtHDown"))
            {
                _minValue = H_MIN_VALUE;
                _maxValue = H_AT_MAX_VALUE;
            }
            if ((currentButtonName == "pbIntervalHUp") || (currentButtonName == "pbIntervalHDown"))
            {
                _minValue = H_MIN_VALUE;
                _maxValue = H_INTERVAL_MAX_VALUE;
            }
            if ((currentButtonName == "pbAfterMUp") || (currentButtonName == "pbAfterMDown") ||
                (currentButtonName == "pbAtMUp") || (currentButtonName == "pbAtMDown") ||
                (currentButtonName == "pbIntervalMUp") || (currentButtonName == "pbIntervalMDown"))
            {
                _minValue = M_MIN_VALUE;
                _maxValue = M_MAX_VALUE;
            }

            // A failed numeric check resets the text to "0", so Convert.ToInt32 in the step has
            // numeric text to read.
            if (!CommonUtils.CheckForNumeric(_targetControl.Text))
            {
                _targetControl.Text = "0";
            }

            // Clamps an oversized value before the first step. For example, "30" in the exact hour
            // box becomes "23", and a later increment keeps it at 23.
            if ((!CommonUtils.CheckForNumeric(_targetControl.Text)) || (int.Parse(_targetControl.Text) > _maxValue))
            {
                _targetControl.Text = _maxValue.ToString();
            }
            // Resets the counter, steps once through a direct call so a single click changes the
            // value, then starts the timer that repeats while the button is held.
            _counter = 0;
            IncDecTimer_Tick(this, EventArgs.Empty);
            _incDecTimer.Start();
        }

        /// <summary>
        /// Releasing the button ends repetition; the value already written stays.
        /// </summary>
        private void pbIncDec_MouseUp(object sender, MouseEventArgs e)
        {
            _incDecTimer.Stop();
        }

        private void ScheduleType_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlsEnableState();
        }

        private void PeriodType_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlsEnableState();
        }

        /// <summary>
        /// Maps the box name to its range and colours the box pink when the text is not an integer
        /// or lies outside that range. For example, "60" in a minute box or "24" in the exact hour
        /// box turns pink, while "99" in the delay hour box stays normal.
        /// </summary>
        private void NumericTextBox_TextChanged(object sender, EventArgs e)
        {
            int minValue = 0;
            int maxValue = 0;
            TextBox textBox = (TextBox)sender;
            string name = textBox.Name;
            if (name == "txtHoursAfter")
            {
                minValue = H_MIN_VALUE;
                maxValue = H_AFTER_MAX_VALUE;
            }
            if (name == "txtHoursAt")
            {
                minValue = H_MIN_VALUE;
                maxValue = H_AT_MAX_VALUE;
            }
            if (name == "txtHoursInterval")
            {
                minValue = H_MIN_VALUE;
                maxValue = H_INTERVAL_MAX_VALUE;
            }
            if ((name == "txtMinutesAfter") || (name == "txtMinutesAt") || (name == "txtMinutesInterval"))
            {
                minValue = M_MIN_VALUE;
                maxValue = M_MAX_VALUE;
            }
            int value;
            bool valueIsCorrect = int.TryParse(textBox.Text, out value);
            valueIsCorrect = valueIsCorrect && (value >= minValue) && (value <= maxValue);
            textBox.BackColor = (valueIsCorrect ? _defaultTextBoxColor : _wrongTextBoxColor);
        }
    }
}
