/*
 * A fixed-size user control that shows summary.html from the app data directory in an embedded
 * browser, plus two labels for the next task and its remaining time. RefreshMainSummaryInfo
 * reloads the page and RefreshRealTimeSummaryInfo replaces the label texts; both touch WinForms
 * controls, so they must be called on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    public class SummaryPanel : UserControl
    {
        private IContainer components;
        private WebBrowser webBrowser;
        private Label lblNextExecutionTask;
        private Label lblNextExecutionTimeRemaining;

        public SummaryPanel()
        {
            InitializeComponent();
            // These fonts and colours replace the ones set in InitializeComponent.
            this.lblNextExecutionTask.Font = new Font("Verdana", 12.90F);
            // The int values carry no alpha byte, so FromArgb(255, ...) makes the colour fully
            // opaque.
            this.lblNextExecutionTask.ForeColor = Color.FromArgb(255, Color.FromArgb(5592405));
            this.lblNextExecutionTimeRemaining.Font = new Font("Verdana", 10.10F);
            this.lblNextExecutionTimeRemaining.ForeColor = Color.FromArgb(255, Color.FromArgb(39219));
        }

        public void RefreshMainSummaryInfo()
        {
            string relativeDir = CommonUtils.GetAppDataDir();
            string filePath = System.IO.Path.Combine(relativeDir, "summary.html");

            // If the file is absent, the browser keeps whatever page it has and Refresh just
            // reloads that.
            if (System.IO.File.Exists(filePath))
            {
                // A rooted file path parses as an absolute file URI.
                this.webBrowser.Url = new Uri(filePath, UriKind.Absolute);
            }
            this.webBrowser.Refresh();      
        }

        public void RefreshRealTimeSummaryInfo(string task, string time)
        {
            this.lblNextExecutionTask.Text = task;
            this.lblNextExecutionTimeRemaining.Text = time; 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.lblNextExecutionTask = new System.Windows.Forms.Label();
            this.lblNextExecutionTimeRemaining = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(23, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new System.Drawing.Size(520, 297);
            this.webBrowser.TabIndex = 18;
            // 
            // lblNextExecutionTask
            // 
            this.lblNextExecutionTask.AutoSize = true;
            this.lblNextExecutionTask.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lblNextExecutionTask.Font = new System.Drawing.Font("Verdana", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNextExecutionTask.Location = new System.Drawing.Point(182, 93);
            this.lblNextExecutionTask.Name = "lblNextExecutionTask";
            this.lblNextExecutionTask.Size = new System.Drawing.Size(38, 20);
            this.lblNextExecutionTask.TabIndex = 19;
            this.lblNextExecutionTask.Text = "n/a";
            // 
            // lblNextExecutionTimeRemaining
            // 
            this.lblNextExecutionTimeRemaining.AutoSize = true;
            this.lblNextExecutionTimeRemaining.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.lblNextExecutionTimeRemaining.Location = new System.Drawing.Point(301, 118);
            this.lblNextExecutionTimeRemaining.Name = "lblNextExecutionTimeRemaining";
            this.lblNextExecutionTimeRemaining.Size = new System.Drawing.Size(26, 13);
            this.lblNextExecutionTimeRemaining.TabIndex = 20;
            this.lblNextExecutionTimeRemaining.Text = "n/a";
            // 
            // SummaryPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblNextExecutionTimeRemaining);
            this.Controls.Add(this.lblNextExecutionTask);
            this.Controls.Add(this.webBrowser);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "SummaryPanel";
            this.Size = new System.Drawing.Size(608, 366);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
