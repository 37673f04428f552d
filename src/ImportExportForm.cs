/*
 * Dialog that collects what to import or export (tasks, settings) and a .dat file path. The mode
 * passed to the constructor picks the header text and image and whether Browse opens an open or a
 * save dialog. The path is prefilled from a cached user setting and written back only when OK is
 * confirmed. The OK handler vetoes closing by setting DialogResult to None. The borderless form is
 * moved by dragging its background or header pictures.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    public partial class ImportExportForm : Form
    {
        private const string IMPORT_HEADER = "Please select data to be imported";
        private const string EXPORT_HEADER = "Please select data to be exported";
        /// <summary>
        /// With the parameterless constructor this keeps the enum's default value, and LoadSettings
        /// is not called.
        /// </summary>
        private ImportExportMode _mode;

        private Point _clickedPoint;
        private bool _isDragging;

        /// <summary>
        /// Callers read this and the two flags after the dialog closes; the text comes back
        /// untrimmed.
        /// </summary>
        public string FileName
        {
            get { return tbFilePath.Text; }
        }

        public bool TasksFlag
        {
            get { return chbTasks.Checked; }
        }

        public bool SettingsFlag
        {
            get { return chbSettings.Checked; }
        }

        public ImportExportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so the label, header image and text
        /// box exist before they are set.
        /// </summary>
        public ImportExportForm(ImportExportMode mode)
            : this()
        {
            _mode = mode;
            lblHeader.Text = _mode == ImportExportMode.Import ? IMPORT_HEADER : EXPORT_HEADER;
            pbHeader.Image = _mode == ImportExportMode.Import ? Properties.Resources.HeaderImportData : Properties.Resources.HeaderExportData;
            LoadSettings();
        }

        private void LoadSettings()
        {
            tbFilePath.Text = AppDataUserSettingsUtils.ReadValue("ImportExportFilePathCache", string.Empty);
        }

        private void SaveSettings()
        {
            AppDataUserSettingsUtils.WriteValue("ImportExportFilePathCache", tbFilePath.Text);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FileDialog fileDlg = null;
            if (_mode == ImportExportMode.Import)
            {
                fileDlg = new OpenFileDialog();
                ((OpenFileDialog)fileDlg).Multiselect = false;
            }
            else
            {
                // The save dialog's own overwrite prompt is turned off because btnOK_Click asks
                // about overwriting itself, so the question is not asked twice.
                fileDlg = new SaveFileDialog();
                ((SaveFileDialog)fileDlg).OverwritePrompt = false;
            }
            
            fileDlg.DefaultExt = ".dat";
            fileDlg.Filter = "DAT files|*.dat";
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                string fileName = fileDlg.FileName;
                tbFilePath.Text = fileName;
            }
        }

        /// <summary>
        /// The final check expects DialogResult to already be OK when this runs. Each failed check
        /// sets it to None, which keeps the dialog open and skips SaveSettings.
        /// </summary>
        private void btnOK_Click(object sender, MouseEventArgs e)
        {
            // A path made only of spaces counts as empty.
            if (string.IsNullOrEmpty(tbFilePath.Text.Trim()))
            {
                MessageBox.Show("Please specify file name and try again", "PC Cleanup Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                DialogResult = DialogResult.None;
            }

            if (_mode == ImportExportMode.Export)
            {
                // An existing file matters only when exporting; in import mode it is expected to
                // exist.
                if (System.IO.File.Exists(tbFilePath.Text))
                {
                    DialogResult dlgRes = MessageBox.Show("File with specified name already exists. Do you want to overwrite?", "PC Cleanup Scheduler", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgRes != DialogResult.Yes)
                        DialogResult = DialogResult.None;
                }
            }

            if (DialogResult == DialogResult.OK)
            {
                SaveSettings();
            }
        }

        private void pbMainArea_MouseDown(object sender, MouseEventArgs e)
        {
            _isDragging = true;
            // Stores the grab point relative to the pressed control, so moving keeps the cursor at
            // the same spot on the form.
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
                // The form's new position is the cursor's screen position minus the grab offset,
                // adjusted by the system border height. For example, grabbing at (10, 5) and
                // moving to (30, 5) shifts the form 20 pixels right.
                Point screenPoint = this.PointToScreen(new Point(e.X, e.Y));
                screenPoint.Offset(_clickedPoint.X * -1, (_clickedPoint.Y + SystemInformation.BorderSize.Height) * -1);
                Location = screenPoint;
            }

        }
    }
}
