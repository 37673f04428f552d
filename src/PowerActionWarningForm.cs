using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace AdvancedSchedulePro
{
	/// <summary>
	/// Borderless countdown dialog shown before a power action runs. The caller updates the
	/// seconds; the user can hide the dialog, or raise TaskAbortRequested to cancel.
	/// </summary>
	public class PowerActionWarningForm : Form
	{
		private EventHandler _abortRequested;

		public event EventHandler TaskAbortRequested
		{
			// Subscribing uses a compare-and-swap loop so that concurrent add and remove calls
			// never overwrite each other's handler lists. The loop retries until _abortRequested
			// still holds the value that was combined.
			add 
			{
				EventHandler handler;
				EventHandler prev;
				do
				{
					prev = _abortRequested;
					handler = (EventHandler)Delegate.Combine(prev, value);
				} while ( Interlocked.CompareExchange( ref _abortRequested, handler, prev ) != prev );
			}
			remove
			{
				EventHandler handler;
				EventHandler prev;
				do
				{
					prev = _abortRequested;
					handler = (EventHandler)Delegate.Remove(prev, value);
				} while ( Interlocked.CompareExchange( ref _abortRequested, handler, prev ) != prev );
			}
		}

		public Task Task { get; set; }

		private Point _clickedPoint;
		private bool _isDragging;

		#region auto-generated

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblMessage;
		private PNGButton btnAbort;
		private PNGButton btnOk;
		private System.Windows.Forms.PictureBox pbMainArea;
		private System.Windows.Forms.PictureBox pbHeader;
		private PNGButton btnClose;

		public PowerActionWarningForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		/// <summary>
		/// This only rewrites the label text; the countdown itself is driven by the caller.
		/// </summary>
		public void UpdateSecondsAmount( int secondsAmount )
		{
			lblMessage.Text = string.Format("Action will be performed in {0} seconds.{1}Click Abort to cancel the execution.", secondsAmount.ToString(), Environment.NewLine );
		}

		/// <summary>
		/// OK, and the hidden close button, only hide the form and keep it alive. Owner must be set
		/// before the form is shown, because it is dereferenced here.
		/// </summary>
		private void btnClose_Click(object sender, MouseEventArgs e)
		{
			Visible = false;
			if (Owner.Visible)
			{
				Owner.BringToFront();
			}
		}
		
		private void btnAbort_Click(object sender, MouseEventArgs e)
		{
			// The handler is copied to a local first, so an unsubscribe between the null check and
			// the call cannot leave a null delegate to invoke.
			EventHandler handler = _abortRequested;
			if ( handler != null )
				handler( this, EventArgs.Empty );

			Visible = false;
			if (Owner.Visible)
			{
				Owner.BringToFront();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( (components != null) )
				{
					components.Dispose();
				}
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
			this.btnAbort = new PNGButton();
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
			this.lblMessage.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblMessage.Location = new System.Drawing.Point(12, 33);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(376, 107);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "Action will be performed in 10 seconds.\r\nClick Abort to cancel the execution.";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// btnAbort
			// 
			this.btnAbort._BasePosition = "5; 36; 60;23";
			this.btnAbort._ClickPosition = "137; 36; 60;23";
			this.btnAbort._DisabledPosition = "0;0;0;0";
			this.btnAbort._OverPosition = "71; 36; 60;23";
			this.btnAbort._SourceImg = AdvancedSchedulePro.Properties.Resources.DialogButtons;
			this.btnAbort.AllowRightClick = false;
			this.btnAbort.BackColor = System.Drawing.Color.Transparent;
			this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnAbort.IsDefault = false;
			this.btnAbort.IsEnabled = true;
			this.btnAbort.IsResizable = false;
			this.btnAbort.Location = new System.Drawing.Point(325, 155);
			this.btnAbort.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(59, 23);
			this.btnAbort.TabIndex = 48;
			this.btnAbort.Click += new System.Windows.Forms.MouseEventHandler(this.btnAbort_Click);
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
			this.btnOk.Location = new System.Drawing.Point(260, 155);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(59, 23);
			this.btnOk.TabIndex = 47;
			this.btnOk.Click += new System.Windows.Forms.MouseEventHandler(this.btnClose_Click);
			// pbMainArea
			// 
			this.pbMainArea.BackColor = System.Drawing.Color.Yellow;
			this.pbMainArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbMainArea.Image = global::AdvancedSchedulePro.Properties.Resources.OrganizerForm;
			this.pbMainArea.Location = new System.Drawing.Point(0, 0);
			this.pbMainArea.Name = "pbMainArea";
			this.pbMainArea.Size = new System.Drawing.Size(401, 190);
			this.pbMainArea.TabIndex = 49;
			this.pbMainArea.TabStop = false;
			this.pbMainArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
			this.pbMainArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
			this.pbMainArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
			// 
			// pbHeader
			// 
			this.pbHeader.BackgroundImage = global::AdvancedSchedulePro.Properties.Resources.HeaderSettings;
			this.pbHeader.Image = global::AdvancedSchedulePro.Properties.Resources.HeaderPowerActionWarning;
			this.pbHeader.Location = new System.Drawing.Point(41, 0);
			this.pbHeader.Name = "pbHeader";
			this.pbHeader.Size = new System.Drawing.Size(183, 30);
			this.pbHeader.TabIndex = 50;
			this.pbHeader.TabStop = false;
			this.pbHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
			this.pbHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
			this.pbHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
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
			this.btnClose.TabIndex = 51;
			this.btnClose.Visible = false;
			this.btnClose.Click += new System.Windows.Forms.MouseEventHandler(this.btnClose_Click);
			// 
			// PowerActionWarningForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(401, 190);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.pbHeader);
			this.Controls.Add(this.btnAbort);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.pbMainArea);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PowerActionWarningForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PowerActionWarningForm";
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
				// e and _clickedPoint are relative to the same control, so the form moves by the
				// cursor's travel since MouseDown.
				screenPoint.Offset( _clickedPoint.X * -1, ( _clickedPoint.Y + SystemInformation.BorderSize.Height ) * -1 );
				Location = screenPoint;
			}
		}	
		#endregion // auto-generated
	}
}
