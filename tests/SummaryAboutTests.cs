using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace AdvancedSchedulePro.Tests
{
    public class SummaryAboutTests : TestHome
    {
        /// <summary>
        /// The stubs folder sits four levels above the test binaries' folder.
        /// </summary>
        private static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs"));

        /// <summary>
        /// The button is clicked first so the panel gets shown, then it is read from the main
        /// form's private _panels map.
        /// </summary>
        private static SummaryPanel Summary(MainForm mainForm)
        {
            UI.Click(mainForm, "btnSummary");
            return (SummaryPanel)UI.Get<Dictionary<NavPanel, UserControl>>(mainForm, "_panels")[NavPanel.Summary];
        }

        [Fact]
        public void SummaryShowsTheTotalsTheLastRunAndTheRunsByPeriod()
        {
            AppDataUserSettingsUtils.WriteValue("CheckForNewVersionOnStartup", false);
            Func<int, string> day = days => DateTime.Now.AddDays(-days).ToString("yyyy.MM.dd");
            // Days back and runs: 0→2, 1→3, 6→4, 7→7, 20→5, 40→6. Last week counts days 0 to 6
            // (2+3+4 = 9), leaving day 7 out. Last month counts 2+3+4+7+5 = 21, leaving day 40
            // out.
            File.WriteAllText(Path.Combine(AppDataDir, "StatsByDay.csv"), string.Format("{0},2\n{1},3\n{2},4\n{3},5\n{4},6\n{5},7\n", day(0), day(1), day(6), day(20), day(40), day(7)));
            // This name has 32 characters, so the summary cuts it to its first 25 plus "...".
            AppDataUserSettingsUtils.WriteValue("RecentTaskName", "A task with a name of thirty-two");
            AppDataUserSettingsUtils.WriteValue("RecentTaskDate", new DateTime(2026, 3, 4, 5, 6, 7));
            AppDataUserSettingsUtils.WriteValue("RecentTaskAbortFlag", true);
            MainForm mainForm = UI.NewMainForm();
            Task inactive = Tasks.New("b", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction());
            inactive.IsActive = false;
            // The same inactive task is listed twice, and both entries count: 3 tasks, 2 inactive.
            mainForm.Tasks = new List<Task> { Tasks.New("a", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction()), inactive, inactive };
            Summary(mainForm);

            string html = File.ReadAllText(Path.Combine(AppDataDir, "summary.html"));
            Assert.Contains("Tasks: 3 (active: 1, inactive: 2)", html);
            Assert.Contains("Last run: A task with a name of thi..., Mar 04, 2026 05:06:07 (aborted)", html);
            Assert.Contains("Runs today: 2, yesterday: 3, last week: 9, last month: 21", html);
            mainForm.Close();
        }

        [Fact]
        public void NextTaskLabelsShowTheComingTaskOrNa()
        {
            AppDataUserSettingsUtils.WriteValue("CheckForNewVersionOnStartup", false);
            MainForm mainForm = UI.NewMainForm();
            SummaryPanel summary = Summary(mainForm);
            Label name = UI.Get<Label>(summary, "lblNextExecutionTask");
            Label time = UI.Get<Label>(summary, "lblNextExecutionTimeRemaining");
            // With no tasks in the list, a tick shows n/a in both labels.
            UI.Call(mainForm, "Timer_Tick", null, EventArgs.Empty);
            Assert.Equal(new[] { "n/a", "n/a" }, new[] { name.Text, time.Text });

            Task task = Tasks.New("Thirty characters in this name", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new LockAction());
            DateTime now = DateTime.Now;
            // Seconds are truncated so the remaining time is whole. 1 day 2:05:09 shows as
            // 26:05:09, since hours don't roll into days; 08 allows for a second passing before
            // the read.
            mainForm.RefreshRealTimeSummaryInfo(task, new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second).Add(new TimeSpan(1, 2, 5, 9)));
            // A 30-character name is cut to 25 plus "...", while the 29-character name below shows
            // whole.
            Assert.Equal("Thirty characters in this...", name.Text);
            Assert.Matches("^26:05:0[89]$", time.Text);

            task.Name = "Twenty-nine characters in it.";
            mainForm.Tasks.Add(task);
            UI.Call(mainForm, "Timer_Tick", null, EventArgs.Empty);
            Assert.Equal("Twenty-nine characters in it.", name.Text);
            // Tasks.New sets 10 minutes after activation; 09:58 and 09:59 allow for time passing
            // before the tick.
            Assert.Matches("^00:(09:5[89]|10:00)$", time.Text);
            mainForm.Close();
        }

        private static Process StartVendor(string newerVersion, out int port)
        {
            // Port 0 lets the OS pick a free port, which is released again so the server can bind
            // it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Arguments: the port, the version to report, and the file to serve as the download
            // (compared byte for byte in the update test).
            Process vendor = Process.Start("python3", string.Format("\"{0}\" {1} {2} \"{3}\"", Path.Combine(Stubs, "vendor_server.py"), port, newerVersion, typeof(MainForm).Assembly.Location));
            int listening = port;
            // Waits until the server accepts connections, so the check at startup does not run
            // before it is up.
            Assert.True(UI.PumpUntil(() =>
            {
                try
                {
                    new TcpClient("127.0.0.1", listening).Close();
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }));
            // Every WebRequest goes through the server as a proxy, whatever host it names.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            return vendor;
        }

        [Fact]
        public void NewerVersionIsOfferedAndDontShowAgainTurnsTheCheckOff()
        {
            int port;
            Process vendor = StartVendor("1.9", out port);
            try
            {
                string offered = null;
                UI.WhenOpen<NewVersionAvailableForm>(dialog =>
                {
                    offered = UI.Get<Label>(dialog, "lblMessage").Text;
                    UI.Get<CheckBox>(dialog, "chbDontShowAgain").Checked = true;
                    UI.Click(dialog, "btnNo");
                });
                MainForm mainForm = UI.NewMainForm();
                // The check runs after the first show, so the loop is pumped until the setting
                // turns off.
                Assert.True(UI.PumpUntil(() => !AppDataUserSettingsUtils.ReadValue("CheckForNewVersionOnStartup", true)));
                Assert.StartsWith("A new version 1.9 is available (you have version 1.8).", offered);
                mainForm.Close();
            }
            finally
            {
                vendor.Kill();
            }
        }

        [Fact]
        public void SameVersionIsNotOffered()
        {
            int port;
            // The same version as the program, 1.8. Three seconds give the check time to run; no
            // dialog may appear.
            Process vendor = StartVendor("1.8", out port);
            try
            {
                MainForm mainForm = UI.NewMainForm();
                UI.Pump(3000);
                Assert.Empty(Application.OpenForms.OfType<NewVersionAvailableForm>());
                mainForm.Close();
            }
            finally
            {
                vendor.Kill();
            }
        }

        [Fact]
        public void UpdateNowDownloadsTheNewVersionStartsTheUpdaterAndCloses()
        {
            // The updater gets the folder of this ExePath as its last argument.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\PC Cleanup Scheduler").SetValue("ExePath", "/opt/Scheduler/Scheduler.exe");
            File.Copy(Path.Combine(Stubs, "app_updater.exe"), Path.Combine(AppDataDir, "app_updater.exe"));
            int port;
            Process vendor = StartVendor("2.0", out port);
            try
            {
                UI.WhenOpen<NewVersionAvailableForm>(dialog => UI.Click(dialog, "btnYes"));
                MainForm mainForm = UI.NewMainForm();
                Assert.True(UI.PumpUntil(() => mainForm.IsDisposed));
                string newVersion = Path.Combine(AppDataDir, "new_version.exe");
                Assert.Equal(File.ReadAllBytes(typeof(MainForm).Assembly.Location), File.ReadAllBytes(newVersion));
                // The updater runs as its own process and writes its command line to the log, so
                // the test waits for it.
                Assert.True(UI.PumpUntil(() => StubsLog != ""));
                Assert.Equal("app_updater.exe " + newVersion + " /opt/Scheduler\n", StubsLog);
            }
            finally
            {
                vendor.Kill();
            }
        }
    }
}
