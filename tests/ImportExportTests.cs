using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AdvancedSchedulePro.Tests
{
    public class ImportExportTests : TestHome
    {
        private readonly string _file;

        public ImportExportTests()
        {
            // Turned off so that start-up does not go looking for a new version during the tests.
            AppDataUserSettingsUtils.WriteValue("CheckForNewVersionOnStartup", false);
            _file = Path.Combine(Home, "export.dat");
        }

        private static ImportExportPanel Panel(MainForm mainForm)
        {
            // The panels are private to MainForm, so the test reaches them by field name.
            return (ImportExportPanel)UI.Get<Dictionary<NavPanel, UserControl>>(mainForm, "_panels")[NavPanel.ImportExport];
        }

        /// <summary>
        /// Opens the dialog through the panel's button and answers it with the path and the parts.
        /// </summary>
        private static void Run(MainForm mainForm, string button, string path, bool tasks = true, bool settings = true)
        {
            // Registered before the click, because the dialog is modal and the click does not
            // return until the dialog closes.
            UI.WhenOpen<ImportExportForm>(dialog =>
            {
                UI.Get<TextBox>(dialog, "tbFilePath").Text = path;
                UI.Get<CheckBox>(dialog, "chbTasks").Checked = tasks;
                UI.Get<CheckBox>(dialog, "chbSettings").Checked = settings;
                UI.Click(dialog, "btnOK");
            });
            UI.Click(Panel(mainForm), button);
        }

        private static void MoveHome(string home)
        {
            // On Mono the per-user data and config folders follow these variables, so a new home
            // starts with no settings and no tasks.dat.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
        }

        [Fact]
        public void ExportedTasksAndSettingsComeBackInAFreshHome()
        {
            MainForm mainForm = UI.NewMainForm();
            mainForm.Tasks = new List<Task> { Tasks.New("one", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new ShutdownAction()),
                Tasks.New("two", ScheduleMode.AT_INTERVAL, PeriodMode.EVERY_DAY, new ClipboardAction()) };
            // Set before the export, so the exported settings carry false.
            AppDataUserSettingsUtils.WriteValue("ConfirmTaskDelete", false);
            Run(mainForm, "btnExport", _file);
            Assert.True(File.Exists(_file));
            mainForm.Close();

            MoveHome(Path.Combine(Home, "fresh"));
            mainForm = UI.NewMainForm();
            Assert.Empty(mainForm.Tasks);
            // Reading back the default true shows that the fresh home has no stored value.
            Assert.True(AppDataUserSettingsUtils.ReadValue("ConfirmTaskDelete", true));
            Run(mainForm, "btnImport", _file);

            Assert.Equal(new[] { "one", "two" }, mainForm.Tasks.Select(t => t.Name));
            Assert.Equal(2, UI.Get<DataGridView>(TaskListTests.TasksPanel(mainForm), "grdTasksList").Rows.Count);
            Assert.True(mainForm.Tasks[0].Actions[0].WarningMessageFlag);
            Assert.True(mainForm.Tasks[1].Actions[0].RequestActionReady());
            Assert.False(AppDataUserSettingsUtils.ReadValue("ConfirmTaskDelete", true));
            // The import remembers the file it read.
            Assert.Equal(_file, AppDataUserSettingsUtils.ReadValue("ImportExportFilePathCache", ""));
            // The imported tasks are saved into the new home.
            Assert.True(File.Exists(Path.Combine(AppDataDir, "tasks.dat")));
            mainForm.Close();
        }

        [Fact]
        public void ImportTakesOnlyTheChosenPart()
        {
            MainForm mainForm = UI.NewMainForm();
            mainForm.Tasks = new List<Task> { Tasks.New("exported", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction()) };
            AppDataUserSettingsUtils.WriteValue("MinimizeOnClose", false);
            Run(mainForm, "btnExport", _file);
            // Both parts are changed after the export, so the import shows which part it replaced.
            mainForm.Tasks = new List<Task> { Tasks.New("kept", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction()) };
            AppDataUserSettingsUtils.WriteValue("MinimizeOnClose", true);

            // Settings only, so the "kept" task must survive.
            Run(mainForm, "btnImport", _file, tasks: false);
            Assert.Equal("kept", mainForm.Tasks.Single().Name);
            Assert.False(AppDataUserSettingsUtils.ReadValue("MinimizeOnClose", true));
            mainForm.Close();
        }

        [Fact]
        public void DialogRefusesAnEmptyPathAndAsksBeforeOverwriting()
        {
            MainForm mainForm = UI.NewMainForm();
            File.WriteAllText(_file, "old");
            List<string> messages = new List<string>();
            UI.WhenOpen<ImportExportForm>(dialog =>
            {
                TextBox path = UI.Get<TextBox>(dialog, "tbFilePath");
                // Registered inside the dialog because the message box is modal too. The first box
                // is the refusal of the empty path.
                UI.WhenOpen(UI.IsMessageBox, box => { messages.Add(box.Text); box.Close(); });
                UI.Click(dialog, "btnOK");
                Assert.True(dialog.Visible);

                path.Text = _file;
                // Answering No to the overwrite question must leave the dialog open and the file
                // untouched.
                UI.WhenOpen(UI.IsMessageBox, box => { messages.Add(box.Text); box.DialogResult = DialogResult.No; });
                UI.Click(dialog, "btnOK");
                Assert.True(dialog.Visible);
                UI.Click(dialog, "btnCancel");
            });
            UI.Click(Panel(mainForm), "btnExport");

            Assert.Equal(2, messages.Count);
            Assert.Equal("old", File.ReadAllText(_file));
            // Nothing was exported, so no path is cached.
            Assert.Equal("", AppDataUserSettingsUtils.ReadValue("ImportExportFilePathCache", ""));
            mainForm.Close();
        }

        [Fact]
        public void FileThatIsNotAnExportIsReportedAndChangesNothing()
        {
            MainForm mainForm = UI.NewMainForm();
            mainForm.Tasks = new List<Task> { Tasks.New("kept", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction()) };
            File.WriteAllText(_file, "not an export");
            bool reported = false;
            UI.WhenOpen<ImportExportForm>(dialog =>
            {
                UI.Get<TextBox>(dialog, "tbFilePath").Text = _file;
                UI.WhenOpen(UI.IsMessageBox, box => { reported = true; box.Close(); });
                UI.Click(dialog, "btnOK");
            });
            UI.Click(Panel(mainForm), "btnImport");

            Assert.True(reported);
            Assert.Equal("kept", mainForm.Tasks.Single().Name);
            // The failed read is written to the exception log rather than thrown.
            Assert.Contains("SerializationException", File.ReadAllText(Path.Combine(AppDataDir, "exception_log.txt")));
            mainForm.Close();
        }
    }
}
