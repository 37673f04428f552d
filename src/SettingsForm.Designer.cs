namespace AdvancedSchedulePro
{
partial class SettingsForm
{
	private System.ComponentModel.IContainer components = null;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	private void InitializeComponent()
	{
		this.pbHeader = new System.Windows.Forms.PictureBox();
		this.cbMinimizeOnClose = new System.Windows.Forms.CheckBox();
		this.cbConfirmTaskDelete = new System.Windows.Forms.CheckBox();
		this.cbOpenRecentTasks = new System.Windows.Forms.CheckBox();
		this.cbRunOnStartup = new System.Windows.Forms.CheckBox();
		this.pbMainArea = new System.Windows.Forms.PictureBox();
		this.btnCancel = new AdvancedSchedulePro.PNGButton();
		this.btnOk = new AdvancedSchedulePro.PNGButton();
		this.pbClose = new AdvancedSchedulePro.PNGButton();
		this.cbCheckForNewVersion = new System.Windows.Forms.CheckBox();
		((System.ComponentModel.ISupportInitialize)(this.pbHeader)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).BeginInit();
		this.SuspendLayout();
		// 
		// pbHeader
		// 
		this.pbHeader.BackgroundImage = global::AdvancedSchedulePro.Properties.Resources.HeaderSettings;
		this.pbHeader.Location = new System.Drawing.Point(41, 0);
		this.pbHeader.Name = "pbHeader";
		this.pbHeader.Size = new System.Drawing.Size(74, 30);
		this.pbHeader.TabIndex = 47;
		this.pbHeader.TabStop = false;
		this.pbHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
		this.pbHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
		this.pbHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
		// 
		// cbMinimizeOnClose
		// 
		this.cbMinimizeOnClose.AutoSize = true;
		this.cbMinimizeOnClose.BackColor = System.Drawing.Color.Transparent;
		this.cbMinimizeOnClose.Location = new System.Drawing.Point(21, 114);
		this.cbMinimizeOnClose.Name = "cbMinimizeOnClose";
		this.cbMinimizeOnClose.Size = new System.Drawing.Size(126, 17);
		this.cbMinimizeOnClose.TabIndex = 41;
		this.cbMinimizeOnClose.Text = "Minimize on close";
		this.cbMinimizeOnClose.UseVisualStyleBackColor = false;
		// 
		// cbConfirmTaskDelete
		// 
		this.cbConfirmTaskDelete.AutoSize = true;
		this.cbConfirmTaskDelete.BackColor = System.Drawing.Color.Transparent;
		this.cbConfirmTaskDelete.Location = new System.Drawing.Point(21, 91);
		this.cbConfirmTaskDelete.Name = "cbConfirmTaskDelete";
		this.cbConfirmTaskDelete.Size = new System.Drawing.Size(139, 17);
		this.cbConfirmTaskDelete.TabIndex = 40;
		this.cbConfirmTaskDelete.Text = "Confirm task delete";
		this.cbConfirmTaskDelete.UseVisualStyleBackColor = false;
		// 
		// cbOpenRecentTasks
		// 
		this.cbOpenRecentTasks.AutoSize = true;
		this.cbOpenRecentTasks.BackColor = System.Drawing.Color.Transparent;
		this.cbOpenRecentTasks.Location = new System.Drawing.Point(21, 68);
		this.cbOpenRecentTasks.Name = "cbOpenRecentTasks";
		this.cbOpenRecentTasks.Size = new System.Drawing.Size(192, 17);
		this.cbOpenRecentTasks.TabIndex = 39;
		this.cbOpenRecentTasks.Text = "Open recent tasks on startup";
		this.cbOpenRecentTasks.UseVisualStyleBackColor = false;
		// 
		// cbRunOnStartup
		// 
		this.cbRunOnStartup.AutoSize = true;
		this.cbRunOnStartup.BackColor = System.Drawing.Color.Transparent;
		this.cbRunOnStartup.Location = new System.Drawing.Point(21, 45);
		this.cbRunOnStartup.Name = "cbRunOnStartup";
		this.cbRunOnStartup.Size = new System.Drawing.Size(110, 17);
		this.cbRunOnStartup.TabIndex = 38;
		this.cbRunOnStartup.Text = "Run on startup";
		this.cbRunOnStartup.UseVisualStyleBackColor = false;
		// 
		// pbMainArea
		// 
		this.pbMainArea.BackColor = System.Drawing.Color.Yellow;
		this.pbMainArea.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pbMainArea.Image = global::AdvancedSchedulePro.Properties.Resources.SettingsForm;
		this.pbMainArea.Location = new System.Drawing.Point(0, 0);
		this.pbMainArea.Name = "pbMainArea";
		this.pbMainArea.Size = new System.Drawing.Size(251, 221);
		this.pbMainArea.TabIndex = 44;
		this.pbMainArea.TabStop = false;
		this.pbMainArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
		this.pbMainArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
		this.pbMainArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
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
		this.btnCancel.Location = new System.Drawing.Point(175, 185);
		this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(59, 23);
		this.btnCancel.TabIndex = 46;
		// 
		// btnOk
		// 
		this.btnOk._BasePosition = "5; 94; 60;23";
		this.btnOk._ClickPosition = "137; 94; 60;23";
		this.btnOk._DisabledPosition = "0;0;0;0";
		this.btnOk._OverPosition = "71; 94; 60;23";
		this.btnOk._SourceImg = global::AdvancedSchedulePro.Properties.Resources.DialogButtons;
		this.btnOk.AllowRightClick = false;
		this.btnOk.BackColor = System.Drawing.Color.Transparent;
		this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnOk.IsDefault = true;
		this.btnOk.IsEnabled = true;
		this.btnOk.IsResizable = false;
		this.btnOk.Location = new System.Drawing.Point(110, 185);
		this.btnOk.Name = "btnOk";
		this.btnOk.Size = new System.Drawing.Size(59, 23);
		this.btnOk.TabIndex = 45;
		this.btnOk.Click += new System.Windows.Forms.MouseEventHandler(this.btnOk_Click);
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
		this.pbClose.Location = new System.Drawing.Point(200, 3);
		this.pbClose.Name = "pbClose";
		this.pbClose.Size = new System.Drawing.Size(44, 18);
		this.pbClose.TabIndex = 43;
		// 
		// cbCheckForNewVersion
		// 
		this.cbCheckForNewVersion.AutoSize = true;
		this.cbCheckForNewVersion.BackColor = System.Drawing.Color.Transparent;
		this.cbCheckForNewVersion.Location = new System.Drawing.Point(21, 137);
		this.cbCheckForNewVersion.Name = "cbCheckForNewVersion";
		this.cbCheckForNewVersion.Size = new System.Drawing.Size(217, 17);
		this.cbCheckForNewVersion.TabIndex = 42;
		this.cbCheckForNewVersion.Text = "Check for new version on startup";
		this.cbCheckForNewVersion.UseVisualStyleBackColor = false;
		// 
		// SettingsForm
		// 
		this.AcceptButton = this.btnOk;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
		this.CancelButton = this.btnCancel;
		this.ClientSize = new System.Drawing.Size(251, 221);
		this.Controls.Add(this.pbHeader);
		this.Controls.Add(this.btnCancel);
		this.Controls.Add(this.btnOk);
		this.Controls.Add(this.pbClose);
		this.Controls.Add(this.cbCheckForNewVersion);
		this.Controls.Add(this.cbMinimizeOnClose);
		this.Controls.Add(this.cbConfirmTaskDelete);
		this.Controls.Add(this.cbOpenRecentTasks);
		this.Controls.Add(this.cbRunOnStartup);
		this.Controls.Add(this.pbMainArea);
		this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "SettingsForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "SettingsForm";
		this.TransparencyKey = System.Drawing.Color.Yellow;
		((System.ComponentModel.ISupportInitialize)(this.pbHeader)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	#endregion

	private System.Windows.Forms.PictureBox pbHeader;
	private AdvancedSchedulePro.PNGButton btnCancel;
	private AdvancedSchedulePro.PNGButton btnOk;
	private AdvancedSchedulePro.PNGButton pbClose;
	private System.Windows.Forms.CheckBox cbMinimizeOnClose;
	private System.Windows.Forms.CheckBox cbConfirmTaskDelete;
	private System.Windows.Forms.CheckBox cbOpenRecentTasks;
	private System.Windows.Forms.CheckBox cbRunOnStartup;
	private System.Windows.Forms.PictureBox pbMainArea;
	private System.Windows.Forms.CheckBox cbCheckForNewVersion;
}
}
