using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
	/// <summary>
	/// Borderless reminder window opened by a running AlarmClockAction. It shows the reminder text
	/// and plays the chosen sound the set number of times, pausing between plays. Closing it stops
	/// the sound and sets WaitingEvent, which the performer thread waits on.
	/// </summary>
	public class OrganizerForm : Form
	{
		private MusicPlayer _musicPlayer = new MusicPlayer();
		/// <summary>
		/// A Windows Forms timer ticks on the form's thread, so PauseTimer_Tick and PlayNext run
		/// there.
		/// </summary>
		private System.Windows.Forms.Timer _pauseTimer = new System.Windows.Forms.Timer();
		private string _soundFileName;
		private int _playedAmount;

		private Point _clickedPoint;
		private bool _isDragging;

		public Task Task { get; set; }

		public ManualResetEvent WaitingEvent { get; set; }

		#region auto-generated

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblMessage;
		private PNGButton btnOk;
		private System.Windows.Forms.PictureBox pbMainArea;
		private System.Windows.Forms.PictureBox pbHeader;
		private PNGButton btnClose;

		public OrganizerForm()
		{
			InitializeComponent();
			_musicPlayer.PlayEnded += new EventHandler(PlayEnded);
			_pauseTimer.Tick += new EventHandler(PauseTimer_Tick);
		}

		/// <summary>
		/// Called right after Show(). Starts the reminder again from its first play, also when the
		/// window is reused by a later run of the same task.
		/// </summary>
		public void HandleFormLoad()
		{
			OrganizerInfo info = Task.OrganizerInfo;
			lblMessage.Text = info.RemindAboutText;

			// Stops any play or pause left from the last run, so it cannot sound again on top of
			// the new one.
			_pauseTimer.Stop();
			_musicPlayer.Stop();
			_playedAmount = 0;
			_soundFileName = null;
			if (info.SoundMode == SoundMode.Standard)
			{
				_soundFileName = MusicUtils.GetStandardSoundFileNameByIndex(info.StandardSoundIndex);
			}
			else if (info.SoundMode == SoundMode.Custom)
			{
				_soundFileName = info.CustomSoundFileName;
			}
			PlayNext();
		}

		/// <summary>
		/// Plays once more while fewer than SoundRepeatAmount plays were made. A missing file plays
		/// nothing.
		/// </summary>
		private void PlayNext()
		{
			// With SoundRepeatAmount 3: one play from HandleFormLoad, two more after pauses; 0 or
			// less plays nothing.
			if (_soundFileName != null && File.Exists(_soundFileName) && _playedAmount < Task.OrganizerInfo.SoundRepeatAmount)
			{
				_playedAmount++;
				_musicPlayer.Play(_soundFileName);
			}
		}

		/// <summary>
		/// Raised by the player's own thread, so the pause is started on the form's thread.
		/// </summary>
		private void PlayEnded(object sender, EventArgs e)
		{
			// A play that ends after the window is disposed is ignored; Invoke on a disposed
			// control would throw.
			if (IsDisposed)
			{
				return;
			}
			Dispatcher.Invoke(this, () =>
			{
				// For example, 1 minute 30 seconds gives 90, a 90000 ms interval.
				int pauseSeconds = Task.OrganizerInfo.PauseMinutes * 60 + Task.OrganizerInfo.PauseSeconds;
				// Interval must be positive, so with no pause the next play starts at once.
				if (pauseSeconds > 0)
				{
					_pauseTimer.Interval = pauseSeconds * 1000;
					_pauseTimer.Start();
				}
				else
				{
					PlayNext();
				}
			});
		}

		private void PauseTimer_Tick(object sender, EventArgs e)
		{
			// Stopped first so it ticks once per pause, not again while the sound plays.
			_pauseTimer.Stop();
			PlayNext();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Unhooked first so a play ending after close no longer calls into the form.
			_musicPlayer.PlayEnded -= new EventHandler(PlayEnded);
			_pauseTimer.Stop();
			_musicPlayer.Stop();
			base.OnFormClosed(e);
			// Set last, after the FormClosed handlers, so the waiting performer thread resumes
			// only then.
			if (WaitingEvent != null)
			{
				WaitingEvent.Set();
			}
		}

		private void btnClose_Click(object sender, MouseEventArgs e)
		{
			Close();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( (components != null) )
				{
					components.Dispose();
				}
				_pauseTimer.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOk = new PNGButton();
			this.pbMainArea = new System.Windows.Forms.PictureBox();
			this.pbHeader = new System.Windows.Forms.PictureBox();
			this.btnClose = new PNGButton();
			((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHeader)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
			this.lblMessage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblMessage.Location = new System.Drawing.Point(12, 33);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(376, 107);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOk
			// 
			this.btnOk._BasePosition = "5; 94; 60;23";
			this.btnOk._ClickPosition = "137; 94; 60;23";
			this.btnOk._DisabledPosition = "0;0;0;0";
			this.btnOk._OverPosition = "71; 94; 60;23";
			this.btnOk._SourceImg = AdvancedSchedulePro.Properties.Resources.DialogButtons;
			this.btnOk.AllowRightClick = false;
			this.btnOk.BackColor = System.Drawing.Color.Transparent;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.IsDefault = true;
			this.btnOk.IsEnabled = true;
			this.btnOk.IsResizable = false;
			this.btnOk.Location = new System.Drawing.Point(325, 155);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(59, 23);
			this.btnOk.TabIndex = 1;
			this.btnOk.Click += new System.Windows.Forms.MouseEventHandler(this.btnClose_Click);
			// 
			// pbMainArea
			// 
			this.pbMainArea.BackColor = System.Drawing.Color.Yellow;
			this.pbMainArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbMainArea.Image = global::AdvancedSchedulePro.Properties.Resources.OrganizerForm;
			this.pbMainArea.Location = new System.Drawing.Point(0, 0);
			this.pbMainArea.Name = "pbMainArea";
			this.pbMainArea.Size = new System.Drawing.Size(401, 190);
			this.pbMainArea.TabIndex = 2;
			this.pbMainArea.TabStop = false;
			this.pbMainArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
			this.pbMainArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
			this.pbMainArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
			// 
			// pbHeader
			// 
			this.pbHeader.BackgroundImage = global::AdvancedSchedulePro.Properties.Resources.HeaderSettings;
			this.pbHeader.Image = global::AdvancedSchedulePro.Properties.Resources.HeaderOrganizerNotification;
			this.pbHeader.Location = new System.Drawing.Point(41, 0);
			this.pbHeader.Name = "pbHeader";
			this.pbHeader.Size = new System.Drawing.Size(183, 30);
			this.pbHeader.TabIndex = 3;
			this.pbHeader.TabStop = false;
			this.pbHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
			this.pbHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
			this.pbHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
			// 
			// btnClose
			// 
			this.btnClose._BasePosition = "0; 0; 44;18";
			this.btnClose._ClickPosition = "97; 0; 44;18";
			this.btnClose._DisabledPosition = "0;0;0;0";
			this.btnClose._OverPosition = "49; 0; 44;18";
			this.btnClose._SourceImg = AdvancedSchedulePro.Properties.Resources.DialogCloseButton;
			this.btnClose.AllowRightClick = false;
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.IsDefault = false;
			this.btnClose.IsEnabled = true;
			this.btnClose.IsResizable = false;
			this.btnClose.Location = new System.Drawing.Point(349, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(44, 18);
			this.btnClose.TabIndex = 4;
			this.btnClose.Click += new System.Windows.Forms.MouseEventHandler(this.btnClose_Click);
			// 
			// OrganizerForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(401, 190);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.pbHeader);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.pbMainArea);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "OrganizerForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "OrganizerForm";
			this.TransparencyKey = System.Drawing.Color.Yellow;
			((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHeader)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// pbMainArea and pbHeader share these three handlers, so dragging on either one moves the
		/// borderless window.
		/// </summary>
		private void pbMainArea_MouseDown(object sender, MouseEventArgs e)
		{
			_isDragging = true;
			_clickedPoint = new System.Drawing.Point( e.X, e.Y );
		}

		private void pbMainArea_MouseUp(object sender, MouseEventArgs e)
		{
			_isDragging = false;
		}

		private void pbMainArea_MouseMove(object sender, MouseEventArgs e)
		{
			if ( _isDragging )
			{
				Point screenPoint = PointToScreen( new Point( e.X, e.Y ) );
				screenPoint.Offset( _clickedPoint.X * -1, ( _clickedPoint.Y + SystemInformation.BorderSize.Height ) * -1 );
				Location = screenPoint;
			}
		}
		#endregion // auto-generated
	}
}
