using System;
using System.IO;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    /// <summary>
    /// The Import/Export tab: writes the tasks and/or the settings to a file, or puts them back
    /// from such a file.
    /// </summary>
    public class ImportExportPanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private PNGButton btnImport;
        private PNGButton btnExport;

        public ImportExportPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes a StoreObject that holds only the parts chosen in the dialog.
        /// </summary>
        private void btnExport_Click(object sender, MouseEventArgs e)
        {
            ImportExportForm form = new ImportExportForm(ImportExportMode.Export);
            if (form.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Parts not chosen stay null in the StoreObject; import checks for null and
                    // skips them.
                    StoreObject storeObject = new StoreObject();
                    if (form.TasksFlag)
                    {
                        storeObject.Tasks = MainForm.GetInstance().Tasks;
                    }
                    if (form.SettingsFlag)
                    {
                        // A missing or unreadable settings file exports as an empty dictionary,
                        // not as an error.
                        storeObject.Settings = AppDataUserSettingsUtils.ReadSettings();
                    }
                    File.WriteAllBytes(form.FileName, SerializationUtils.Serialize(storeObject));
                }
                catch (Exception ex)
                {
                    CommonUtils.LogError(ex.ToString());
                    MessageBox.Show("Data could not be exported to the specified file", "PC Cleanup Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The whole file is read before anything is replaced, so a file that is not an export
        /// changes nothing. A part chosen but missing from the file is left as it is.
        /// </summary>
        private void btnImport_Click(object sender, MouseEventArgs e)
        {
            ImportExportForm form = new ImportExportForm(ImportExportMode.Import);
            if (form.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A file holding another type fails this cast and lands in the catch before
                    // anything is replaced.
                    StoreObject storeObject = (StoreObject)SerializationUtils.Deserialize(File.ReadAllBytes(form.FileName));
                    // Tasks go in before settings, so a failure writing the settings leaves the
                    // imported tasks in place.
                    if (form.TasksFlag && storeObject.Tasks != null)
                    {
                        // The setter raises TasksChanged, which refreshes the task list.
                        MainForm.GetInstance().Tasks = storeObject.Tasks;
                        // Saved after the setter so the stored tasks match the list now shown.
                        MainForm.GetInstance().SaveTasksToAppData();
                    }
                    if (form.SettingsFlag && storeObject.Settings != null)
                    {
                        // Replaces the whole settings file: keys missing from the import are
                        // dropped, not kept.
                        AppDataUserSettingsUtils.WriteSettings(storeObject.Settings);
                    }
                }
                catch (Exception ex)
                {
                    CommonUtils.LogError(ex.ToString());
                    MessageBox.Show("Data could not be imported from the specified file", "PC Cleanup Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnImport = new AdvancedSchedulePro.PNGButton();
            this.btnExport = new AdvancedSchedulePro.PNGButton();
            this.SuspendLayout();
            // 
            // btnImport
            // 
            this.btnImport._BasePosition = "5; 5; 150; 60";
            this.btnImport._ClickPosition = "315; 5; 150; 60";
            this.btnImport._DisabledPosition = "5; 5; 150; 60";
            this.btnImport._OverPosition = "160; 5; 150; 60";
            this.btnImport._SourceImg = global::AdvancedSchedulePro.Properties.Resources.ImportExportButtons;
            this.btnImport.AllowRightClick = false;
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnImport.IsDefault = false;
            this.btnImport.IsEnabled = true;
            this.btnImport.IsResizable = false;
            this.btnImport.Location = new System.Drawing.Point(20, 20);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(150, 60);
            this.btnImport.TabIndex = 0;
            this.btnImport.Click += new System.Windows.Forms.MouseEventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport._BasePosition = "5; 70; 150; 60";
            this.btnExport._ClickPosition = "315; 70; 150; 60";
            this.btnExport._DisabledPosition = "5; 70; 150; 60";
            this.btnExport._OverPosition = "160; 70; 150; 60";
            this.btnExport._SourceImg = global::AdvancedSchedulePro.Properties.Resources.ImportExportButtons;
            this.btnExport.AllowRightClick = false;
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExport.IsDefault = false;
            this.btnExport.IsEnabled = true;
            this.btnExport.IsResizable = false;
            this.btnExport.Location = new System.Drawing.Point(20, 100);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(150, 60);
            this.btnExport.TabIndex = 1;
            this.btnExport.Click += new System.Windows.Forms.MouseEventHandler(this.btnExport_Click);
            // 
            // ImportExportPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ImportExportPanel";
            this.Size = new System.Drawing.Size(462, 480);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
