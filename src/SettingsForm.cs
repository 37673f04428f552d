using System.Drawing;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
public partial class SettingsForm : Form
{
	Point _clickedPoint;
	bool _isDragging = false;

	public SettingsForm()
	{
		InitializeComponent();
		// Must run after InitializeComponent, because the checkboxes are created there.
		LoadSettings();
	}

	private void LoadSettings()
	{
		// A setting that has never been saved reads as checked.
		cbRunOnStartup.Checked = AppDataUserSettingsUtils.ReadValue<bool>("RunOnStartup", true);
		cbOpenRecentTasks.Checked = AppDataUserSettingsUtils.ReadValue<bool>("OpenRecentTasksOnStartup", true);
		cbConfirmTaskDelete.Checked = AppDataUserSettingsUtils.ReadValue<bool>("ConfirmTaskDelete", true);
		cbMinimizeOnClose.Checked = AppDataUserSettingsUtils.ReadValue<bool>("MinimizeOnClose", true);
        cbCheckForNewVersion.Checked = AppDataUserSettingsUtils.ReadValue<bool>("CheckForNewVersionOnStartup", true);
	}
	private void SaveSettings()
	{
		AppDataUserSettingsUtils.WriteValue<bool>("RunOnStartup", cbRunOnStartup.Checked);
		AppDataUserSettingsUtils.WriteValue<bool>("OpenRecentTasksOnStartup", cbOpenRecentTasks.Checked);
		AppDataUserSettingsUtils.WriteValue<bool>("ConfirmTaskDelete", cbConfirmTaskDelete.Checked);
		AppDataUserSettingsUtils.WriteValue<bool>("MinimizeOnClose", cbMinimizeOnClose.Checked);
        AppDataUserSettingsUtils.WriteValue<bool>("CheckForNewVersionOnStartup", cbCheckForNewVersion.Checked);
	}
	/// <summary>
	/// Settings are written only through OK. Cancel and the close button leave the stored values
	/// unchanged.
	/// </summary>
	private void btnOk_Click(object sender, MouseEventArgs e)
	{
		SaveSettings();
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
			// Same drag rule as the notify form: the grab offset keeps the clicked point under the
			// cursor.
			p.Offset(-_clickedPoint.X, -_clickedPoint.Y - SystemInformation.BorderSize.Height);
			this.Location = p;
		}
	}
}
}
