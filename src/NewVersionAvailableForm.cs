using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
	/// <summary>
	/// Borderless dialog that offers a newer version. ShowDialog returns Yes to update now and No
	/// otherwise; the "don't show again" box is read after it closes.
	/// </summary>
	public class NewVersionAvailableForm : Form
	{
		private Point _clickedPoint;
		private bool _isDragging;

		public string CurrentVersion { get; set; }

		public string NewVersion { get; set; }

		#region auto-generated

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.CheckBox chbDontShowAgain;
		private PNGButton btnYes;
		private PNGButton btnNo;
		private System.Windows.Forms.PictureBox pbMainArea;
		private System.Windows.Forms.PictureBox pbHeader;
		private PNGButton btnClose;

		public NewVersionAvailableForm()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Filled here, not in the constructor, because the versions are set after construction
			// and before ShowDialog.
			lblMessage.Text = string.Format("A new version {0} is available (you have version {1}).{2}Do you want to update now?", NewVersion, CurrentVersion, Environment.NewLine);
		}

		public bool GetDontShowAgainFlag()
		{
			// Still readable after ShowDialog returns, since closing a modal form hides it rather
			// than disposing it.
			return chbDontShowAgain.Checked;
		}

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
			this.chbDontShowAgain = new System.Windows.Forms.CheckBox();
			this.btnYes = new PNGButton();
			this.btnNo = new PNGButton();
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
			this.lblMessage.Size = new System.Drawing.Size(376, 85);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chbDontShowAgain
			// 
			this.chbDontShowAgain.AutoSize = true;
			this.chbDontShowAgain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
			this.chbDontShowAgain.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.chbDontShowAgain.Location = new System.Drawing.Point(15, 125);
			this.chbDontShowAgain.Name = "chbDontShowAgain";
			this.chbDontShowAgain.Size = new System.Drawing.Size(150, 17);
			this.chbDontShowAgain.TabIndex = 1;
			this.chbDontShowAgain.Text = "Don't show this again";
			this.chbDontShowAgain.UseVisualStyleBackColor = false;
			// 
			// btnYes
			// 
			this.btnYes._BasePosition = "5; 94; 60;23";
			this.btnYes._ClickPosition = "137; 94; 60;23";
			this.btnYes._DisabledPosition = "0;0;0;0";
			this.btnYes._OverPosition = "71; 94; 60;23";
			this.btnYes._SourceImg = AdvancedSchedulePro.Properties.Resources.DialogButtons;
			this.btnYes.AllowRightClick = false;
			this.btnYes.BackColor = System.Drawing.Color.Transparent;
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.IsDefault = true;
			this.btnYes.IsEnabled = true;
			this.btnYes.IsResizable = false;
			this.btnYes.Location = new System.Drawing.Point(260, 155);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(59, 23);
			this.btnYes.TabIndex = 2;
			// 
			// btnNo
			// 
			this.btnNo._BasePosition = "5; 123; 60;23";
			this.btnNo._ClickPosition = "137; 123; 60;23";
			this.btnNo._DisabledPosition = "0;0;0;0";
			this.btnNo._OverPosition = "71; 123; 60;23";
			this.btnNo._SourceImg = AdvancedSchedulePro.Properties.Resources.DialogButtons;
			this.btnNo.AllowRightClick = false;
			this.btnNo.BackColor = System.Drawing.Color.Transparent;
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.IsDefault = false;
			this.btnNo.IsEnabled = true;
			this.btnNo.IsResizable = false;
			this.btnNo.Location = new System.Drawing.Point(325, 155);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(59, 23);
			this.btnNo.TabIndex = 3;
			// 
			// pbMainArea
			// 
			this.pbMainArea.BackColor = System.Drawing.Color.Yellow;
			this.pbMainArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbMainArea.Image = global::AdvancedSchedulePro.Properties.Resources.NewVersionAvailableForm;
			this.pbMainArea.Location = new System.Drawing.Point(0, 0);
			this.pbMainArea.Name = "pbMainArea";
			this.pbMainArea.Size = new System.Drawing.Size(401, 190);
			this.pbMainArea.TabIndex = 4;
			this.pbMainArea.TabStop = false;
			this.pbMainArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
			this.pbMainArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
			this.pbMainArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
			// 
			// pbHeader
			// 
			this.pbHeader.BackgroundImage = global::AdvancedSchedulePro.Properties.Resources.HeaderSettings;
			this.pbHeader.Image = global::AdvancedSchedulePro.Properties.Resources.HeaderUpdateAvailable;
			this.pbHeader.Location = new System.Drawing.Point(41, 0);
			this.pbHeader.Name = "pbHeader";
			this.pbHeader.Size = new System.Drawing.Size(183, 30);
			this.pbHeader.TabIndex = 5;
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
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnClose.IsDefault = false;
			this.btnClose.IsEnabled = true;
			this.btnClose.IsResizable = false;
			this.btnClose.Location = new System.Drawing.Point(349, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(44, 18);
			this.btnClose.TabIndex = 6;
			// 
			// NewVersionAvailableForm
			// 
			this.AcceptButton = this.btnYes;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.btnNo;
			this.ClientSize = new System.Drawing.Size(401, 190);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.pbHeader);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.chbDontShowAgain);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.pbMainArea);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "NewVersionAvailableForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "NewVersionAvailableForm";
			this.TransparencyKey = System.Drawing.Color.Yellow;
			((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHeader)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// pbMainArea and pbHeader share these three handlers, so dragging on either one moves the
		/// borderless window.
		/// </summary>
		private void pbMainArea_MouseDown(object sender, MouseEventArgs e)
		{
			// Mouse capture keeps later moves on the pressed control, so click and move points
			// share its coordinates.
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
				// Moves the window by the pointer's travel since MouseDown: pressed at (10, 5),
				// now at (14, 8), it moves 4 right and 3 down, less the border height.
				screenPoint.Offset( _clickedPoint.X * -1, ( _clickedPoint.Y + SystemInformation.BorderSize.Height ) * -1 );
				Location = screenPoint;
			}
		}
		#endregion // auto-generated
	}
}
