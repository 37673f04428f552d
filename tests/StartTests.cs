using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using Xunit;

namespace AdvancedSchedulePro.Tests
{
    public class StartTests : TestHome
    {
        public StartTests()
        {
            AppDataUserSettingsUtils.WriteValue("CheckForNewVersionOnStartup", false);
        }

        /// <summary>
        /// Exactly one panel may be visible at a time; the assertion checks this.
        /// </summary>
        private static NavPanel ShownPanel(MainForm mainForm)
        {
            NavPanel shown = NavPanel.ScheduledTasks;
            int count = 0;
            foreach (KeyValuePair<NavPanel, UserControl> pair in UI.Get<Dictionary<NavPanel, UserControl>>(mainForm, "_panels"))
            {
                if (pair.Value.Visible)
                {
                    shown = pair.Key;
                    count++;
                }
            }
            Assert.Equal(1, count);
            return shown;
        }

        [Fact]
        public void TabButtonsSwitchPanelsAndBackAndNextWalkTheVisitedTabs()
        {
            MainForm mainForm = UI.NewMainForm();
            Assert.Equal(NavPanel.ScheduledTasks, ShownPanel(mainForm));

            UI.Click(mainForm, "btnImportExport");
            Assert.Equal(NavPanel.ImportExport, ShownPanel(mainForm));
            UI.Click(mainForm, "btnSummary");
            Assert.Equal(NavPanel.Summary, ShownPanel(mainForm));
            UI.Click(mainForm, "btnAbout");
            Assert.Equal(NavPanel.About, ShownPanel(mainForm));
            // The current tab is marked by its disabled button.
            Assert.False(UI.Get<PNGButton>(mainForm, "btnAbout").IsEnabled);
            Assert.True(UI.Get<PNGButton>(mainForm, "btnSummary").IsEnabled);

            // Back walks the visited tabs in reverse (About, Summary, ImportExport), and Next
            // walks forward again.
            UI.Click(mainForm, "btnBack");
            Assert.Equal(NavPanel.Summary, ShownPanel(mainForm));
            UI.Click(mainForm, "btnBack");
            Assert.Equal(NavPanel.ImportExport, ShownPanel(mainForm));
            UI.Click(mainForm, "btnNext");
            Assert.Equal(NavPanel.Summary, ShownPanel(mainForm));
            Assert.False(UI.Get<PNGButton>(mainForm, "btnSummary").IsEnabled);
            mainForm.Close();
        }

        private static string StartupEntry()
        {
            RegistryKey run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
            // Null when either the Run key or the value is missing.
            return run == null ? null : run.GetValue("PCCleanupScheduler") as string;
        }

        [Fact]
        public void MinimizeHidesAndCloseHidesOrClosesAsTheSettingSays()
        {
            MainForm mainForm = UI.NewMainForm();
            UI.Click(mainForm, "btnMinimize");
            Assert.False(mainForm.Visible);
            mainForm.ExecuteBringToFrontCommand();
            Assert.True(mainForm.Visible);
            // With MinimizeOnClose on by default, Close only hides the form.
            UI.Click(mainForm, "btnClose");
            Assert.False(mainForm.Visible);
            Assert.False(mainForm.IsDisposed);

            AppDataUserSettingsUtils.WriteValue("MinimizeOnClose", false);
            mainForm.ExecuteBringToFrontCommand();
            mainForm.Tasks.Add(Tasks.New("saved on close", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction()));
            UI.Click(mainForm, "btnClose");
            // Once the setting is off, Close disposes the form and saves the tasks.
            Assert.True(mainForm.IsDisposed);
            Assert.True(File.Exists(Path.Combine(AppDataDir, "tasks.dat")));
        }

        [Fact]
        public void SettingsOkSavesTheFiveSettingsAndCancelLeavesThem()
        {
            MainForm mainForm = UI.NewMainForm();
            // The path is quoted so that a path with spaces stays one argument.
            Assert.StartsWith("\"" + typeof(MainForm).Assembly.Location + "\" /minimized", StartupEntry());
            UI.WhenOpen<SettingsForm>(settings =>
            {
                foreach (string box in new[] { "cbRunOnStartup", "cbOpenRecentTasks", "cbConfirmTaskDelete", "cbMinimizeOnClose" })
                {
                    System.Windows.Forms.CheckBox checkBox = UI.Get<System.Windows.Forms.CheckBox>(settings, box);
                    // These four boxes start checked; the new-version box starts unchecked because
                    // of the constructor.
                    Assert.True(checkBox.Checked);
                    checkBox.Checked = false;
                }
                UI.Get<System.Windows.Forms.CheckBox>(settings, "cbCheckForNewVersion").Checked = true;
                UI.Click(settings, "btnOk");
            });
            UI.Click(mainForm, "btnSettings");
            Assert.False(AppDataUserSettingsUtils.ReadValue("RunOnStartup", true) || AppDataUserSettingsUtils.ReadValue("OpenRecentTasksOnStartup", true)
                || AppDataUserSettingsUtils.ReadValue("ConfirmTaskDelete", true) || AppDataUserSettingsUtils.ReadValue("MinimizeOnClose", true));
            Assert.True(AppDataUserSettingsUtils.ReadValue("CheckForNewVersionOnStartup", false));
            // Unticking RunOnStartup removes the Run entry on OK.
            Assert.Null(StartupEntry());

            UI.WhenOpen<SettingsForm>(settings =>
            {
                UI.Get<System.Windows.Forms.CheckBox>(settings, "cbRunOnStartup").Checked = true;
                UI.Click(settings, "btnCancel");
            });
            UI.Click(mainForm, "btnSettings");
            Assert.False(AppDataUserSettingsUtils.ReadValue("RunOnStartup", true));
            Assert.Null(StartupEntry());
            mainForm.Close();
        }

        private static void RunProgram(string home, string arguments)
        {
            // Runs the program under mono with HOME pointing at the test home. XDG_CONFIG_HOME is
            // removed so the application data folder resolves to HOME/.config.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(MainForm).Assembly.Location + "\" " + arguments) { UseShellExecute = false };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            Process program = Process.Start(start);
            Assert.True(program.WaitForExit(30000));
        }

        [Fact]
        public void PostInstallStoresThePathAndPostUninstallRemovesDataAndStartupEntry()
        {
            // The "?" in the argument is stored as a space, as the next assertion shows.
            RunProgram(Home, "-PostInstall /opt/My?Apps/Scheduler.exe");
            // Mono keeps the registry as values.xml files under HOME/.mono/registry, with key
            // names in lower case.
            string values = Path.Combine(Home, ".mono", "registry", "CurrentUser", "software", "pc cleanup scheduler", "values.xml");
            Assert.Contains("/opt/My Apps/Scheduler.exe", File.ReadAllText(values));

            string appData = Path.Combine(Home, ".config", "PC Cleanup Scheduler");
            Directory.CreateDirectory(appData);
            string run = Path.Combine(Home, ".mono", "registry", "CurrentUser", "software", "microsoft", "windows", "currentversion", "run", "values.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(run));
            // Writes the Run entry by hand, so uninstall has one to remove.
            File.WriteAllText(run, "<values><value name=\"PCCleanupScheduler\" type=\"string\">x</value></values>");
            RunProgram(Home, "-PostUninstall");
            Assert.False(Directory.Exists(appData));
            Assert.DoesNotContain("PCCleanupScheduler", File.ReadAllText(run));
        }
    }
}
