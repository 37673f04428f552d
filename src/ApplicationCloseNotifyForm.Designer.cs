namespace AdvancedSchedulePro
{
partial class ApplicationCloseNotifyForm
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
		this.lblMessage = new System.Windows.Forms.Label();
		this.pbMainArea = new System.Windows.Forms.PictureBox();
		this.btnClose = new AdvancedSchedulePro.PNGButton();
		this.btnOk = new AdvancedSchedulePro.PNGButton();
		this.pbHeader = new System.Windows.Forms.PictureBox();
		this.btnSkip = new AdvancedSchedulePro.PNGButton();
		((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pbHeader)).BeginInit();
		this.SuspendLayout();
		// 
		// lblMessage
		// 
		this.lblMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
		this.lblMessage.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this.lblMessage.Location = new System.Drawing.Point(12, 35);
		this.lblMessage.Name = "lblMessage";
		this.lblMessage.Size = new System.Drawing.Size(376, 103);
		this.lblMessage.TabIndex = 0;
		this.lblMessage.Text = "-";
		this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// pbMainArea
		// 
		this.pbMainArea.BackColor = System.Drawing.Color.Yellow;
		this.pbMainArea.Dock = System.Windows.Forms.DockStyle.Fill;
		this.pbMainArea.Image = global::AdvancedSchedulePro.Properties.Resources.OrganizerForm;
		this.pbMainArea.Location = new System.Drawing.Point(0, 0);
		this.pbMainArea.Name = "pbMainArea";
		this.pbMainArea.Size = new System.Drawing.Size(400, 189);
		this.pbMainArea.TabIndex = 49;
		this.pbMainArea.TabStop = false;
		this.pbMainArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
		this.pbMainArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
		this.pbMainArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
		// 
		// btnClose
		// 
		this.btnClose._BasePosition = "0; 0; 44;18";
		this.btnClose._ClickPosition = "97; 0; 44;18";
		this.btnClose._DisabledPosition = "0;0;0;0";
		this.btnClose._OverPosition = "49; 0; 44;18";
		this.btnClose._SourceImg = global::AdvancedSchedulePro.Properties.Resources.DialogCloseButton;
		this.btnClose.AllowRightClick = false;
		this.btnClose.BackColor = System.Drawing.Color.Transparent;
		this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
		this.btnClose.IsDefault = false;
		this.btnClose.IsEnabled = true;
		this.btnClose.IsResizable = false;
		this.btnClose.Location = new System.Drawing.Point(349, 4);
		this.btnClose.Name = "btnClose";
		this.btnClose.Size = new System.Drawing.Size(44, 18);
		this.btnClose.TabIndex = 50;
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
		this.btnOk.Location = new System.Drawing.Point(259, 155);
		this.btnOk.Name = "btnOk";
		this.btnOk.Size = new System.Drawing.Size(59, 23);
		this.btnOk.TabIndex = 47;
		// 
		// pbHeader
		// 
		this.pbHeader.BackgroundImage = global::AdvancedSchedulePro.Properties.Resources.HeaderSettings;
		this.pbHeader.Image = global::AdvancedSchedulePro.Properties.Resources.HeaderCloseConfirmation;
		this.pbHeader.Location = new System.Drawing.Point(41, 0);
		this.pbHeader.Name = "pbHeader";
		this.pbHeader.Size = new System.Drawing.Size(160, 30);
		this.pbHeader.TabIndex = 51;
		this.pbHeader.TabStop = false;
		this.pbHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
		this.pbHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
		this.pbHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
		// 
		// btnSkip
		// 
		this.btnSkip._BasePosition = "5; 181; 60;23";
		this.btnSkip._ClickPosition = "137; 181; 60;23";
		this.btnSkip._DisabledPosition = "0;0;0;0";
		this.btnSkip._OverPosition = "71; 181; 60;23";
		this.btnSkip._SourceImg = global::AdvancedSchedulePro.Properties.Resources.DialogButtons2;
		this.btnSkip.AllowRightClick = false;
		this.btnSkip.BackColor = System.Drawing.Color.Transparent;
		this.btnSkip.DialogResult = System.Windows.Forms.DialogResult.Abort;
		this.btnSkip.IsDefault = false;
		this.btnSkip.IsEnabled = true;
		this.btnSkip.IsResizable = false;
		this.btnSkip.Location = new System.Drawing.Point(324, 155);
		this.btnSkip.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
		this.btnSkip.Name = "btnSkip";
		this.btnSkip.Size = new System.Drawing.Size(59, 23);
		this.btnSkip.TabIndex = 52;
		// 
		// ApplicationCloseNotifyForm
		// 
		this.AcceptButton = this.btnOk;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.LightSteelBlue;
		this.CancelButton = this.btnSkip;
		this.ClientSize = new System.Drawing.Size(400, 189);
		this.Controls.Add(this.btnSkip);
		this.Controls.Add(this.pbHeader);
		this.Controls.Add(this.btnClose);
		this.Controls.Add(this.btnOk);
		this.Controls.Add(this.lblMessage);
		this.Controls.Add(this.pbMainArea);
		this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.Name = "ApplicationCloseNotifyForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "PowerActionWarningForm";
		this.TransparencyKey = System.Drawing.Color.Yellow;
		((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pbHeader)).EndInit();
		this.ResumeLayout(false);
	}

	#endregion

	private System.Windows.Forms.Label lblMessage;
	private AdvancedSchedulePro.PNGButton btnOk;
	private System.Windows.Forms.PictureBox pbMainArea;
	private AdvancedSchedulePro.PNGButton btnClose;
	private System.Windows.Forms.PictureBox pbHeader;
	private AdvancedSchedulePro.PNGButton btnSkip;
}
}
