using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
public partial class ApplicationCloseNotifyForm : Form
{
    private const int MAX_SECONDS_AMOUNT = 10;
	/// <summary>
	/// {1:d2} pads the seconds to two digits, so 9 shows as "09".
	/// </summary>
	private const string SKYPE_MSG = "{0} will be closed in {1:d2} seconds and then reopened. Press OK to close it now or Skip to cancel the execution of corresponding actions";
	private const string OTHER_APP_MSG = "{0} will be closed in {1:d2} seconds. Press OK to close it now or Skip to cancel\r\nthe execution of corresponding actions";

    public Task Task { get; set; }
    public string ApplicationName { get; set; }
    Point _clickedPoint;
    bool _isDragging = false;
    Timer _timer = new Timer();
    int currSeconds = MAX_SECONDS_AMOUNT;

	public ApplicationCloseNotifyForm()
	{
		InitializeComponent();
	}

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        UpdateSecondsAmount(currSeconds);
        _timer.Interval = 1000;
        _timer.Tick += new EventHandler(Timer_Tick);
        // Ticking once at once shows 10 and moves to 9 without waiting a second. Ticks then show 9
        // down to 0. After 0 the count reaches -1 and the dialog closes with OK, about ten seconds
        // after load.
        Timer_Tick(this, EventArgs.Empty);

        _timer.Enabled = true;
    }
    protected override void OnClosed(EventArgs e)
    {
        // OK or Skip can close the form before the countdown ends; its timer ends with it.
        _timer.Dispose();
        base.OnClosed(e);
    }
	public void UpdateSecondsAmount(int secondsAmount)
	{
		// ApplicationName must be set before the form loads. A name containing "skype" in any case
		// gets the close-and-reopen wording.
		string sMsg = ApplicationName.ToLower().Contains("Skype".ToLower()) ? SKYPE_MSG : OTHER_APP_MSG;
        lblMessage.Text = string.Format(sMsg, ApplicationName, secondsAmount);
	}
    #region Form Events Handlers

    void Timer_Tick(object sender, EventArgs e)
    {
        UpdateSecondsAmount(currSeconds);
        currSeconds--;
        if (currSeconds < 0)
        {
            _timer.Enabled = false;
            DialogResult = DialogResult.OK;
        }
    }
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
			Point p = this.PointToScreen(new Point(e.X, e.Y));
			// Subtracting the grab offset keeps the clicked point under the cursor while dragging.
			p.Offset(-_clickedPoint.X, -_clickedPoint.Y - SystemInformation.BorderSize.Height);
			this.Location = p;
		}
	}
    #endregion
}
}
