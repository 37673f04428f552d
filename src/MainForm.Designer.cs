namespace AdvancedSchedulePro
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            this.pbMainArea = new System.Windows.Forms.PictureBox();
            this.sysTrayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNext = new AdvancedSchedulePro.PNGButton();
            this.btnClose = new AdvancedSchedulePro.PNGButton();
            this.btnAbout = new AdvancedSchedulePro.PNGButton();
            this.btnBack = new AdvancedSchedulePro.PNGButton();
            this.btnSummary = new AdvancedSchedulePro.PNGButton();
            this.btnMinimize = new AdvancedSchedulePro.PNGButton();
            this.btnImportExport = new AdvancedSchedulePro.PNGButton();
            this.btnScheduledTasks = new AdvancedSchedulePro.PNGButton();
            this.btnSettings = new AdvancedSchedulePro.PNGButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).BeginInit();
            this.sysTrayContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbMainArea
            // 
            this.pbMainArea.BackColor = System.Drawing.Color.Transparent;
            this.pbMainArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbMainArea.Image = global::AdvancedSchedulePro.Properties.Resources.Background;
            this.pbMainArea.Location = new System.Drawing.Point(0, 0);
            this.pbMainArea.Name = "pbMainArea";
            this.pbMainArea.Size = new System.Drawing.Size(652, 590);
            this.pbMainArea.TabIndex = 25;
            this.pbMainArea.TabStop = false;
            this.pbMainArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseDown);
            this.pbMainArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseMove);
            this.pbMainArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMainArea_MouseUp);
            // 
            // sysTrayContextMenu
            // 
            this.sysTrayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.sysTrayContextMenu.Name = "sysTrayContextMenu";
            this.sysTrayContextMenu.Size = new System.Drawing.Size(93, 26);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // btnNext
            // 
            this.btnNext._BasePosition = "5; 34; 27;27";
            this.btnNext._ClickPosition = "65; 34; 27;27";
            this.btnNext._DisabledPosition = "95;34;27;27";
            this.btnNext._OverPosition = "35; 34; 27;27";
            this.btnNext._SourceImg = global::AdvancedSchedulePro.Properties.Resources.BackNext;
            this.btnNext.AllowRightClick = false;
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNext.IsDefault = false;
            this.btnNext.IsEnabled = true;
            this.btnNext.IsResizable = false;
            this.btnNext.Location = new System.Drawing.Point(57, 30);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(27, 27);
            this.btnNext.TabIndex = 34;
            this.btnNext.Click += new System.Windows.Forms.MouseEventHandler(this.btnNext_Click);
            // 
            // btnClose
            // 
            this.btnClose._BasePosition = "0; 44; 44;18";
            this.btnClose._ClickPosition = "94; 44; 44;18";
            this.btnClose._DisabledPosition = "0; 44; 44;18";
            this.btnClose._OverPosition = "47; 44; 44;18";
            this.btnClose._SourceImg = global::AdvancedSchedulePro.Properties.Resources.MinimizeCloseButtons;
            this.btnClose.AllowRightClick = false;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.IsDefault = false;
            this.btnClose.IsEnabled = true;
            this.btnClose.IsResizable = false;
            this.btnClose.Location = new System.Drawing.Point(598, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(44, 18);
            this.btnClose.TabIndex = 32;
            this.btnClose.Click += new System.Windows.Forms.MouseEventHandler(this.btnClose_Click);
            // 
            // btnAbout
            // 
            this.btnAbout._BasePosition = "7; 176; 161; 52";
            this.btnAbout._ClickPosition = "173; 176; 161; 52";
            this.btnAbout._DisabledPosition = "339; 176; 161; 52";
            this.btnAbout._OverPosition = "173; 176; 161; 52";
            this.btnAbout._SourceImg = global::AdvancedSchedulePro.Properties.Resources.MenuButtons;
            this.btnAbout.AllowRightClick = false;
            this.btnAbout.BackColor = System.Drawing.Color.Transparent;
            this.btnAbout.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAbout.IsDefault = false;
            this.btnAbout.IsEnabled = true;
            this.btnAbout.IsResizable = false;
            this.btnAbout.Location = new System.Drawing.Point(6, 255);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(161, 52);
            this.btnAbout.TabIndex = 30;
            this.btnAbout.Click += new System.Windows.Forms.MouseEventHandler(this.NavigationButton_Click);
            // 
            // btnBack
            // 
            this.btnBack._BasePosition = "5; 4; 27;27";
            this.btnBack._ClickPosition = "65; 4; 27;27";
            this.btnBack._DisabledPosition = "95;4;27;27";
            this.btnBack._OverPosition = "35; 4; 27;27";
            this.btnBack._SourceImg = global::AdvancedSchedulePro.Properties.Resources.BackNext;
            this.btnBack.AllowRightClick = false;
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnBack.IsDefault = false;
            this.btnBack.IsEnabled = true;
            this.btnBack.IsResizable = false;
            this.btnBack.Location = new System.Drawing.Point(24, 30);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(27, 27);
            this.btnBack.TabIndex = 33;
            this.btnBack.Click += new System.Windows.Forms.MouseEventHandler(this.btnBack_Click);
            // 
            // btnSummary
            // 
            this.btnSummary._BasePosition = "7; 120; 161; 52";
            this.btnSummary._ClickPosition = "173; 120; 161; 52";
            this.btnSummary._DisabledPosition = "339; 120; 161; 52";
            this.btnSummary._OverPosition = "173; 120; 161; 52";
            this.btnSummary._SourceImg = global::AdvancedSchedulePro.Properties.Resources.MenuButtons;
            this.btnSummary.AllowRightClick = false;
            this.btnSummary.BackColor = System.Drawing.Color.Transparent;
            this.btnSummary.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSummary.IsDefault = false;
            this.btnSummary.IsEnabled = true;
            this.btnSummary.IsResizable = false;
            this.btnSummary.Location = new System.Drawing.Point(6, 203);
            this.btnSummary.Name = "btnSummary";
            this.btnSummary.Size = new System.Drawing.Size(161, 52);
            this.btnSummary.TabIndex = 29;
            this.btnSummary.Click += new System.Windows.Forms.MouseEventHandler(this.NavigationButton_Click);
            // 
            // btnMinimize
            // 
            this.btnMinimize._BasePosition = "0; 0; 34;18";
            this.btnMinimize._ClickPosition = "76; 0; 34;18";
            this.btnMinimize._DisabledPosition = "0; 0; 34;18";
            this.btnMinimize._OverPosition = "38; 0; 34;18";
            this.btnMinimize._SourceImg = global::AdvancedSchedulePro.Properties.Resources.MinimizeCloseButtons;
            this.btnMinimize.AllowRightClick = false;
            this.btnMinimize.BackColor = System.Drawing.Color.Transparent;
            this.btnMinimize.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnMinimize.IsDefault = false;
            this.btnMinimize.IsEnabled = true;
            this.btnMinimize.IsResizable = false;
            this.btnMinimize.Location = new System.Drawing.Point(562, 3);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new System.Drawing.Size(34, 18);
            this.btnMinimize.TabIndex = 31;
            this.btnMinimize.Click += new System.Windows.Forms.MouseEventHandler(this.pbMinimize_Click);
            // 
            // btnImportExport
            // 
            this.btnImportExport._BasePosition = "7; 63; 161; 52";
            this.btnImportExport._ClickPosition = "173; 63; 161; 52";
            this.btnImportExport._DisabledPosition = "339; 63; 161; 52";
            this.btnImportExport._OverPosition = "173; 63; 161; 52";
            this.btnImportExport._SourceImg = global::AdvancedSchedulePro.Properties.Resources.MenuButtons;
            this.btnImportExport.AllowRightClick = false;
            this.btnImportExport.BackColor = System.Drawing.Color.Transparent;
            this.btnImportExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnImportExport.IsDefault = false;
            this.btnImportExport.IsEnabled = true;
            this.btnImportExport.IsResizable = false;
            this.btnImportExport.Location = new System.Drawing.Point(6, 151);
            this.btnImportExport.Name = "btnImportExport";
            this.btnImportExport.Size = new System.Drawing.Size(161, 52);
            this.btnImportExport.TabIndex = 28;
            this.btnImportExport.Click += new System.Windows.Forms.MouseEventHandler(this.NavigationButton_Click);
            // 
            // btnScheduledTasks
            // 
            this.btnScheduledTasks._BasePosition = "7; 7; 161; 52";
            this.btnScheduledTasks._ClickPosition = "173; 7; 161; 52";
            this.btnScheduledTasks._DisabledPosition = "339; 7; 161; 52";
            this.btnScheduledTasks._OverPosition = "173; 7; 161; 52";
            this.btnScheduledTasks._SourceImg = global::AdvancedSchedulePro.Properties.Resources.MenuButtons;
            this.btnScheduledTasks.AllowRightClick = false;
            this.btnScheduledTasks.BackColor = System.Drawing.Color.Transparent;
            this.btnScheduledTasks.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnScheduledTasks.IsDefault = false;
            this.btnScheduledTasks.IsEnabled = false;
            this.btnScheduledTasks.IsResizable = false;
            this.btnScheduledTasks.Location = new System.Drawing.Point(6, 100);
            this.btnScheduledTasks.Name = "btnScheduledTasks";
            this.btnScheduledTasks.Size = new System.Drawing.Size(161, 52);
            this.btnScheduledTasks.TabIndex = 27;
            this.btnScheduledTasks.Click += new System.Windows.Forms.MouseEventHandler(this.NavigationButton_Click);
            // 
            // btnSettings
            // 
            this.btnSettings._BasePosition = "8; 57; 96;37";
            this.btnSettings._ClickPosition = "210; 57; 96;37";
            this.btnSettings._DisabledPosition = "8; 57; 96;37";
            this.btnSettings._OverPosition = "109; 57; 96;37";
            this.btnSettings._SourceImg = global::AdvancedSchedulePro.Properties.Resources.Buy_Settings;
            this.btnSettings.AllowRightClick = false;
            this.btnSettings.BackColor = System.Drawing.Color.Transparent;
            this.btnSettings.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSettings.IsDefault = false;
            this.btnSettings.IsEnabled = true;
            this.btnSettings.IsResizable = false;
            this.btnSettings.Location = new System.Drawing.Point(557, 48);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(87, 37);
            this.btnSettings.TabIndex = 36;
            this.btnSettings.Click += new System.Windows.Forms.MouseEventHandler(this.btnSettings_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Yellow;
            this.ClientSize = new System.Drawing.Size(652, 590);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnSummary);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.btnImportExport);
            this.Controls.Add(this.btnScheduledTasks);
            this.Controls.Add(this.pbMainArea);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PC Cleanup Scheduler";
            this.TransparencyKey = System.Drawing.Color.Yellow;
            ((System.ComponentModel.ISupportInitialize)(this.pbMainArea)).EndInit();
            this.sysTrayContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbMainArea;
        private System.Windows.Forms.ContextMenuStrip sysTrayContextMenu;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private PNGButton btnScheduledTasks;
        private PNGButton btnImportExport;
        private PNGButton btnSummary;
        private PNGButton btnAbout;
        private PNGButton btnMinimize;
        private PNGButton btnClose;
        private PNGButton btnBack;
        private PNGButton btnNext;
        private PNGButton btnSettings;
    }
}
