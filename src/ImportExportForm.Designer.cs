namespace AdvancedSchedulePro
{
    partial class ImportExportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chbTasks = new System.Windows.Forms.CheckBox();
            this.chbSettings = new System.Windows.Forms.CheckBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.tbFilePath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.pbMainArea = new System.Windows.Forms.PictureBox();
            this.pbClose = new AdvancedSchedulePro.PNGButton();
            this.btnCancel = new AdvancedSchedulePro.PNGButton();
            this.btnOK = new AdvancedSchedulePro.PNGButton();
            this.pbHeader = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // chbTasks
            // 
            this.chbTasks.AutoSize = true;
            this.chbTasks.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
            this.chbTasks.Checked = true;
            this.chbTasks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbTasks.Location = new System.Drawing.Point(22, 71);
            this.chbTasks.Name = "chbTasks";
            this.chbTasks.Size = new System.Drawing.Size(204, 17);
            this.chbTasks.TabIndex = 0;
            this.chbTasks.Text = "Scheduled tasks (active and inactive)";
            this.chbTasks.UseVisualStyleBackColor = false;
            // 
            // chbSettings
            // 
            this.chbSettings.AutoSize = true;
            this.chbSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
            this.chbSettings.Checked = true;
            this.chbSettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbSettings.Location = new System.Drawing.Point(22, 94);
            this.chbSettings.Name = "chbSettings";
            this.chbSettings.Size = new System.Drawing.Size(64, 17);
            this.chbSettings.TabIndex = 1;
            this.chbSettings.Text = "Settings";
            this.chbSettings.UseVisualStyleBackColor = false;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
            this.lblHeader.Location = new System.Drawing.Point(19, 44);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(165, 13);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "Please select data to be exported";
            // 
            // lblFilePath
            // 
            this.lblFilePath.AutoSize = true;
            this.lblFilePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
            this.lblFilePath.Location = new System.Drawing.Point(19, 120);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(47, 13);
            this.lblFilePath.TabIndex = 5;
            this.lblFilePath.Text = "File path";
            // 
            // tbFilePath
            // 
            this.tbFilePath.Location = new System.Drawing.Point(22, 136);
            this.tbFilePath.Name = "tbFilePath";
            this.tbFilePath.Size = new System.Drawing.Size(259, 20);
            this.tbFilePath.TabIndex = 6;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(287, 134);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(23, 23);
            this.btnBrowse.TabIndex = 7;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // pbMainArea
            // 
            this.pbMainArea.BackColor = System.Drawing.Color.Yellow;
            this.pbMainArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbMainArea.Image = global::AdvancedSchedulePro.Properties.Resources.ImportExportForm;
            this.pbMainArea.Location = new System.Drawing.Point(0, 0);
            this.pbMainArea.Name = "pbMainArea";
            this.pbMainArea.Size = new System.Drawing.Size(330, 221);
            this.pbMainArea.TabIndex = 39;
            this.pbMainArea.TabStop = false;
            this.pbMainArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
            this.pbMainArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
            this.pbMainArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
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
            this.pbClose.Location = new System.Drawing.Point(280, 3);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(44, 18);
            this.pbClose.TabIndex = 41;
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
            this.btnCancel.Location = new System.Drawing.Point(254, 186);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(59, 23);
            this.btnCancel.TabIndex = 38;
            // 
            // btnOK
            // 
            this.btnOK._BasePosition = "5; 94; 60;23";
            this.btnOK._ClickPosition = "137; 94; 60;23";
            this.btnOK._DisabledPosition = "0;0;0;0";
            this.btnOK._OverPosition = "71; 94; 60;23";
            this.btnOK._SourceImg = global::AdvancedSchedulePro.Properties.Resources.DialogButtons;
            this.btnOK.AllowRightClick = false;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.IsDefault = true;
            this.btnOK.IsEnabled = true;
            this.btnOK.IsResizable = false;
            this.btnOK.Location = new System.Drawing.Point(189, 186);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(59, 23);
            this.btnOK.TabIndex = 37;
            this.btnOK.Click += new System.Windows.Forms.MouseEventHandler(this.btnOK_Click);
            // 
            // pbHeader
            // 
            this.pbHeader.BackgroundImage = global::AdvancedSchedulePro.Properties.Resources.HeaderSettings;
            this.pbHeader.Image = global::AdvancedSchedulePro.Properties.Resources.HeaderImportData;
            this.pbHeader.Location = new System.Drawing.Point(41, 0);
            this.pbHeader.Name = "pbHeader";
            this.pbHeader.Size = new System.Drawing.Size(110, 30);
            this.pbHeader.TabIndex = 42;
            this.pbHeader.TabStop = false;
            this.pbHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
            this.pbHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
            this.pbHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
            // 
            // ImportExportForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 221);
            this.Controls.Add(this.pbHeader);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.tbFilePath);
            this.Controls.Add(this.lblFilePath);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.chbSettings);
            this.Controls.Add(this.chbTasks);
            this.Controls.Add(this.pbMainArea);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportExportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImportExportForm";
            this.TransparencyKey = System.Drawing.Color.Yellow;
            ((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chbTasks;
        private System.Windows.Forms.CheckBox chbSettings;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblFilePath;
        private System.Windows.Forms.TextBox tbFilePath;
        private System.Windows.Forms.Button btnBrowse;
        private PNGButton btnCancel;
        private PNGButton btnOK;
        private System.Windows.Forms.PictureBox pbMainArea;
        private PNGButton pbClose;
        private System.Windows.Forms.PictureBox pbHeader;
    }
}
