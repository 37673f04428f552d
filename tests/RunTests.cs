using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.SQLite;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace AdvancedSchedulePro.Tests
{
    public class RunTests : TestHome
    {
        public RunTests()
        {
            // Every main form these tests open reads this setting, so it is written before any of
            // them starts.
            AppDataUserSettingsUtils.WriteValue("CheckForNewVersionOnStartup", false);
        }

        private static void Tick(MainForm mainForm)
        {
            // Calls the form's timer handler by its name as a string, so the tests move the
            // schedule on without waiting for the real timer. Renaming the handler breaks this
            // only at run time.
            UI.Call(mainForm, "Timer_Tick", null, EventArgs.Empty);
        }

        /// <summary>
        /// Ticks the main window's timer until the task has run.
        /// </summary>
        private static void RunUntil(MainForm mainForm, Func<bool> done)
        {
            // Each poll ticks once before checking, so the schedule keeps moving while the test
            // waits. The assertion fails if done() is still false after 15000.
            Assert.True(UI.PumpUntil(() =>
            {
                Tick(mainForm);
                return done();
            }, 15000));
        }

        [Fact]
        public void DueOneShotTaskRunsItsActionAndEndsFinished()
        {
            Task task = Tasks.DueNow("restart", new RestartAction());
            MainForm mainForm = UI.MainFormWith(task);
            RunUntil(mainForm, () => task.TaskExecutionStep == TaskExecutionStep.Finished);

            // The stub records each command it is given as one line ending in "\n".
            Assert.Equal("shutdown -f -t 0 -r\n", StubsLog);
            Assert.False(task.IsActive);
            string today = DateTime.Now.ToString("yyyy.MM.dd");
            // The stats file holds one "yyyy.MM.dd,count" line per day, so a single run today
            // gives, for example, "2026.12.14,1".
            Assert.Equal(today + ",1", File.ReadAllText(Path.Combine(AppDataDir, "StatsByDay.csv")).Trim());
            Assert.Equal("restart", AppDataUserSettingsUtils.ReadValue("RecentTaskName", ""));
            // The default is true, so reading false proves the value was actually written.
            Assert.False(AppDataUserSettingsUtils.ReadValue("RecentTaskAbortFlag", true));
            Assert.True(File.Exists(Path.Combine(AppDataDir, "tasks.dat")));
            mainForm.Close();
        }

        [Fact]
        public void DueIntervalTaskRunsAndAwaitsItsNextInterval()
        {
            Task task = Tasks.New("interval", ScheduleMode.AT_INTERVAL, PeriodMode.EVERY_DAY, new DNSCacheAction());
            // Ten minutes back makes the task due now under the 10-minute interval that the
            // assertion on the next date relies on.
            task.ActivationDate = DateTime.Now.AddMinutes(-10);
            MainForm mainForm = UI.MainFormWith(task);
            // An interval task never reaches Finished; it goes back to Awaiting, so the wait is
            // for its logged call and the end of its execution.
            RunUntil(mainForm, () => StubsLog != "" && !task.IsExecuting);

            Assert.Equal("ipconfig /flushdns\n", StubsLog);
            Assert.True(task.IsActive);
            Assert.Equal(TaskExecutionStep.Awaiting, task.TaskExecutionStep);
            // One more tick before NextExecutionDate is read.
            Tick(mainForm);
            // The next run is one interval from now, 10 minutes. The lower bound of 9 allows for
            // the time the run and the ticks took.
            Assert.InRange(task.NextExecutionDate.Value.Subtract(DateTime.Now).TotalMinutes, 9, 10);
            mainForm.Close();
        }

        [Fact]
        public void PowerActionsMakeTheirCalls()
        {
            MainForm mainForm = UI.NewMainForm();
            foreach (ActionBase action in new ActionBase[] { new ShutdownAction(), new RestartAction(), new LogoffAction(), new LockAction(),
                new TurnDisplayOffAction(), new StandByAction(), new HibernateAction() })
            {
                Assert.True(action.WarningMessageFlag);
                Assert.True(action.Execute());
            }
            // Seven actions leave five lines, since standby and hibernate write nothing to the
            // stub log. Five lines ending in "\n" split into six parts.
            Assert.True(UI.PumpUntil(() => StubsLog.Split('\n').Length > 5));
            // The calls may land in any order, so the lines are sorted ordinally. The SendMessage
            // line carries the form's handle as a decimal number.
            Assert.Equal(new[] { "Rundll32.exe User32.dll,LockWorkStation", "SendMessage " + (int)mainForm.Handle + " 0x112 0xf170 2",
                "shutdown -f -l", "shutdown -f -t 0 -r", "shutdown -f -t 0 -s" }, StubsLog.Trim().Split('\n').OrderBy(l => l, StringComparer.Ordinal));
            mainForm.Close();
        }
    
        private static PowerActionWarningForm WarningForm(MainForm mainForm)
        {
            // Reads a private field by its name as a string, so a rename breaks this only at run
            // time.
            return UI.Get<PowerActionWarningForm>(mainForm, "_powerActionWarningForm");
        }

        [Fact]
        public void WarningOpensInTimeAndAbortSwitchesAOneShotTaskOff()
        {
            Task task = Tasks.New("shutdown", ScheduleMode.AFTER_TIME_EXPIRES, PeriodMode.ONCE, new ShutdownAction());
            task.MValueAfter = 1;
            // One minute after an activation 40 s ago leaves 20 s. That is inside the warning
            // window but not yet due.
            task.ActivationDate = DateTime.Now.AddSeconds(-40);
            task.WarningVisibilityFlag = true;
            MainForm mainForm = UI.MainFormWith(task);
            // Registered before the tick that opens the warning, so the handler is already waiting
            // when it appears.
            UI.WhenOpen<PowerActionWarningForm>(warning =>
            {
                // 19 allows for a second passing before the label is read.
                Assert.Matches("Action will be performed in (19|20) seconds", UI.Get<Label>(warning, "lblMessage").Text);
                UI.Click(warning, "btnAbort");
            });
            Tick(mainForm);
            Assert.True(UI.PumpUntil(() => task.TaskExecutionStep == TaskExecutionStep.Aborted));
            Assert.False(task.IsActive);
            Assert.False(WarningForm(mainForm).Visible);
            // The default is false, so reading true proves the abort was recorded.
            Assert.True(AppDataUserSettingsUtils.ReadValue("RecentTaskAbortFlag", false));
            mainForm.Close();
        }

        [Fact]
        public void AbortOfACyclicTaskSkipsOneRunOnly()
        {
            Task task = Tasks.New("lock", ScheduleMode.AT_INTERVAL, PeriodMode.EVERY_DAY, new LockAction());
            // 590 s into a 10-minute interval leaves 10 s, which raises the warning but not the
            // run.
            task.ActivationDate = DateTime.Now.AddSeconds(-590);
            task.WarningVisibilityFlag = true;
            MainForm mainForm = UI.MainFormWith(task);
            UI.WhenOpen<PowerActionWarningForm>(warning => UI.Click(warning, "btnAbort"));
            Tick(mainForm);
            // Aborting a cyclic task only marks the pending run; the task stays active.
            Assert.True(UI.PumpUntil(() => task.TaskExecutionStep == TaskExecutionStep.Aborting));
            Assert.True(task.IsActive);

            // The due tick skips the run and starts the next interval.
            task.ActivationDate = DateTime.Now.AddMinutes(-10);
            Tick(mainForm);
            Assert.Equal(TaskExecutionStep.Awaiting, task.TaskExecutionStep);
            Assert.False(task.IsExecuting);
            // Gives a run that was wrongly started time to reach the stub log.
            UI.Pump(500);
            Assert.Equal("", StubsLog);

            // The run after that happens; OK on its warning only hides the warning.
            task.ActivationDate = DateTime.Now.AddSeconds(-590);
            task.LastExecutionDate = null;
            UI.WhenOpen<PowerActionWarningForm>(warning => UI.Click(warning, "btnOk"));
            Tick(mainForm);
            // OK hides the warning while the task keeps the fact that it was opened.
            Assert.True(UI.PumpUntil(() => !WarningForm(mainForm).Visible && task.IsWarningAlreadyHasBeenOpened));
            task.ActivationDate = DateTime.Now.AddMinutes(-10);
            RunUntil(mainForm, () => StubsLog != "" && !task.IsExecuting);
            Assert.Equal("Rundll32.exe User32.dll,LockWorkStation\n", StubsLog);
            mainForm.Close();
        }
    
        [Fact]
        public void WarningsOfTwoTasksAtOnceOpenOneAfterTheOther()
        {
            Task first = Tasks.New("lock 1", ScheduleMode.AT_INTERVAL, PeriodMode.EVERY_DAY, new LockAction());
            Task second = Tasks.New("lock 2", ScheduleMode.AT_INTERVAL, PeriodMode.EVERY_DAY, new LockAction());
            // First is due in 20 s and second in 30 s, so both fall inside the warning window on
            // the same tick.
            first.ActivationDate = DateTime.Now.AddSeconds(-580);
            second.ActivationDate = DateTime.Now.AddSeconds(-570);
            first.WarningVisibilityFlag = second.WarningVisibilityFlag = true;
            MainForm mainForm = UI.MainFormWith(first, second);
            List<string> warned = new List<string>();
            List<string> otherCountdown = new List<string>();
            Action<Form> answer = null;
            answer = form =>
            {
                // Each warning counts down to its own task's run.
                PowerActionWarningForm warning = (PowerActionWarningForm)form;
                Func<int> shown = () => int.Parse(Regex.Match(UI.Get<Label>(warning, "lblMessage").Text, "in (\\d+) seconds").Groups[1].Value);
                // The shown seconds must match this task's own remaining time (activation + 10 min
                // - now) within 2 s. A label showing the other task's countdown never matches and
                // is recorded.
                if (!UI.PumpUntil(() => Math.Abs(shown() - warning.Task.ActivationDate.AddMinutes(10).Subtract(DateTime.Now).TotalSeconds) < 2, 2500))
                {
                    otherCountdown.Add(warning.Task.Name);
                }
                warned.Add(warning.Task.Name);
                // The next warning opens only after this one closes, so its handler is registered
                // before OK is clicked. Names already answered are excluded so the same task is
                // not counted twice.
                UI.WhenOpen(f => f is PowerActionWarningForm && !warned.Contains(((PowerActionWarningForm)f).Task.Name), answer);
                UI.Click(warning, "btnOk");
            };
            UI.WhenOpen(f => f is PowerActionWarningForm, answer);
            Tick(mainForm);
            Assert.True(UI.PumpUntil(() => warned.Count == 2));
            // Opening order is not fixed, so the names are compared sorted.
            Assert.Equal(new[] { "lock 1", "lock 2" }, warned.OrderBy(n => n));
            Assert.Empty(otherCountdown);
            mainForm.Close();
        }

        [Fact]
        public void TaskDueWhileTheSecondQueuedTaskRunsWaitsForIt()
        {
            // Running "chrome" and "firefox" processes make both cache actions prompt before
            // closing them.
            StartFake(Home, "chrome");
            StartFake(Home, "firefox");
            Task later = Tasks.DueNow("dns", new DNSCacheAction());
            MainForm mainForm = UI.MainFormWith(Tasks.DueNow("chrome", new GH_InternetCacheAction()), Tasks.DueNow("firefox", new FF_InternetCacheAction()));
            string logWhileSecondRuns = null;
            UI.WhenOpen<ApplicationCloseNotifyForm>(prompt =>
            {
                // Registered inside the first handler so that it catches only the second prompt.
                UI.WhenOpen(f => f is ApplicationCloseNotifyForm && f != prompt, secondPrompt =>
                {
                    // The first task is done and the second waits on its prompt when a third falls due.
                    mainForm.Tasks.Add(later);
                    Tick(mainForm);
                    UI.Pump(1000);
                    // An empty log here shows the third task did not run while the second task was
                    // still waiting on its prompt.
                    logWhileSecondRuns = StubsLog;
                    UI.Click(secondPrompt, "btnOk");
                });
                UI.Click(prompt, "btnOk");
            });
            RunUntil(mainForm, () => later.TaskExecutionStep == TaskExecutionStep.Finished);
            Assert.Equal("", logWhileSecondRuns);
            Assert.True(UI.PumpUntil(() => StubsLog != ""));
            Assert.Equal("ipconfig /flushdns\n", StubsLog);
            mainForm.Close();
        }

        [Fact]
        public void WarningLeftOpenEndsWithTheRunAndOpensAgainForTheNextRun()
        {
            Task task = Tasks.New("lock", ScheduleMode.AT_INTERVAL, PeriodMode.EVERY_DAY, new LockAction());
            task.WarningVisibilityFlag = true;
            MainForm mainForm = UI.MainFormWith(task);
            for (int run = 1; run <= 2; run++)
            {
                bool warned = false;
                UI.WhenOpen<PowerActionWarningForm>(warning => warned = true);
                task.ActivationDate = DateTime.Now.AddSeconds(-597);
                task.LastExecutionDate = null;
                Assert.True(UI.PumpUntil(() => StubsLog.Split('\n').Length > run && !task.IsExecuting));
                Assert.True(warned);
                Assert.False(WarningForm(mainForm).Visible);
                Assert.True(mainForm.Enabled);
            }
            mainForm.Close();
        }

        [Fact]
        public void WipeFilesOverwritesEachFileAsOftenAsItsPassCount()
        {
            string file = Path.Combine(Home, "secret.bin");
            // 1 << 20 bytes is 1 MiB of zeros.
            File.WriteAllBytes(file, new byte[1 << 20]);
            Task task = Tasks.DueNow("wipe", new FSWipeFilesAction());
            task.WipeInfo.PassesNumber = 3;
            task.WipeInfo.WipeEntries.Add(new WipeEntry { FileSystemEntryType = FileSystemEntryType.FILE, Path = file });
            MainForm mainForm = UI.MainFormWith(task);
            // Read before the run so that only the run's writes are counted.
            long written = BytesWritten();
            RunUntil(mainForm, () => task.TaskExecutionStep == TaskExecutionStep.Finished);

            Assert.False(File.Exists(file));
            // Three passes of 1 MiB give at least 3 MiB. The 4 MiB bound leaves room for the
            // process's other writes.
            Assert.InRange(BytesWritten() - written, 3 << 20, 4 << 20);
            mainForm.Close();
        }

        [Fact]
        public void WipeFilesReportsAFileItCouldNotWipe()
        {
            string file = Path.Combine(Home, "held.bin");
            File.WriteAllText(file, "data");
            Task task = Tasks.DueNow("wipe", new FSWipeFilesAction());
            task.WipeInfo.WipeEntries.Add(new WipeEntry { FileSystemEntryType = FileSystemEntryType.FILE, Path = file });
            // FileShare.None holds the file exclusively, so the wipe cannot open it.
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.False(task.Actions[0].Execute());
            }
            Assert.Equal("data", File.ReadAllText(file));
            // Once the stream is closed, the same action wipes the file.
            Assert.True(task.Actions[0].Execute());
            Assert.False(File.Exists(file));
        }

        /// <summary>
        /// Bytes this process has written so far, as Linux counts them.
        /// </summary>
        private static long BytesWritten()
        {
            // Substring(6) drops "wchar:". long.Parse accepts the leading space that remains.
            return long.Parse(File.ReadAllLines("/proc/self/io").First(l => l.StartsWith("wchar:")).Substring(6));
        }

        private static string MakeFile(params string[] path)
        {
            string file = Path.Combine(path);
            // Creates every missing parent folder.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "data");
            return file;
        }

        private static Process StartFake(string home, string name)
        {
            string program = Path.Combine(home, name);
            // A copy of /bin/sleep gives a process with the browser's name that lasts 60 s.
            // File.Copy throws if the copy already exists.
            File.Copy("/bin/sleep", program);
            return Process.Start(program, "60");
        }

        [Fact]
        public void RunningBrowserIsClosedOnOkAndKeptOnSkip()
        {
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string cache = MakeFile(local, "Google", "Chrome", "User Data", "Default", "Cache", "f_000001");
            Process chrome = StartFake(Home, "chrome");
            Task task = Tasks.DueNow("chrome", new GH_InternetCacheAction(), new GH_MediaCacheAction());
            MainForm mainForm = UI.MainFormWith(task);
            int asked = 0;
            UI.WhenOpen<ApplicationCloseNotifyForm>(prompt =>
            {
                asked++;
                // The countdown is two digits, 10 or 09, depending on when the label is read.
                Assert.Matches("^Google Chrome will be closed in (10|09) seconds\\. Press OK", UI.Get<Label>(prompt, "lblMessage").Text);
                UI.Click(prompt, "btnOk");
            });
            RunUntil(mainForm, () => task.TaskExecutionStep == TaskExecutionStep.Finished);
            // A task with two Chrome actions prompts once.
            Assert.Equal(1, asked);
            Assert.True(chrome.WaitForExit(5000));
            Assert.False(File.Exists(cache));

            // A later run asks again, and Skip leaves Chrome and its cache alone.
            cache = MakeFile(local, "Google", "Chrome", "User Data", "Default", "Cache", "f_000002");
            // The copy from the first run is reused, because StartFake would fail to copy over it.
            chrome = Process.Start(Path.Combine(Home, "chrome"), "60");
            Task again = Tasks.DueNow("chrome again", new GH_InternetCacheAction());
            mainForm.Tasks.Add(again);
            UI.WhenOpen<ApplicationCloseNotifyForm>(prompt => UI.Click(prompt, "btnSkip"));
            RunUntil(mainForm, () => again.TaskExecutionStep == TaskExecutionStep.Finished);
            Assert.True(File.Exists(cache));
            Assert.False(chrome.HasExited);
            // Killed so it does not outlive the test.
            chrome.Kill();
            mainForm.Close();
        }

        private static string MakeDatabase(string file, params string[] tables)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + file))
            {
                connection.Open();
                foreach (string table in tables)
                {
                    SQLiteCommand command = connection.CreateCommand();
                    // Each table is created with one row, so an emptied table proves the action
                    // cleared it.
                    command.CommandText = "CREATE TABLE \"" + table + "\" (value TEXT); INSERT INTO \"" + table + "\" VALUES ('row');";
                    command.ExecuteNonQuery();
                }
            }
            return file;
        }

        private static long Rows(string file, string table)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + file))
            {
                connection.Open();
                SQLiteCommand command = connection.CreateCommand();
                command.CommandText = "SELECT COUNT(*) FROM \"" + table + "\"";
                // SQLite returns COUNT(*) as a long.
                return (long)command.ExecuteScalar();
            }
        }

        [Fact]
        public void CleanUpActionsClearWhatTheyTarget()
        {
            string roaming = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string chromeProfile = Path.Combine(local, "Google", "Chrome", "User Data", "Default");
            string history = MakeDatabase(Path.Combine(chromeProfile, "History"), "urls", "visits", "downloads");
            string cookies = MakeDatabase(Path.Combine(chromeProfile, "Cookies"), "cookies");
            string logins = MakeDatabase(Path.Combine(chromeProfile, "Login Data"), "logins");
            string favicons = MakeDatabase(Path.Combine(chromeProfile, "Favicons"), "favicons");
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + favicons))
            {
                connection.Open();
                SQLiteCommand command = connection.CreateCommand();
                // 500 rows of 2000 hex characters are inserted and then deleted. The deleted space
                // stays in the file, so only compaction can shrink it.
                command.CommandText = "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 500) INSERT INTO favicons SELECT hex(randomblob(1000)) FROM n; DELETE FROM favicons;";
                command.ExecuteNonQuery();
            }
            long faviconsLength = new FileInfo(favicons).Length;
            string firefoxProfile = Path.Combine(roaming, "Mozilla", "Firefox", "Profiles", "a1b2.default");
            string[] files =
            {
                MakeFile(chromeProfile, "History Index 2026-12"),
                MakeFile(chromeProfile, "Media Cache", "f_000001"),
                MakeFile(firefoxProfile, "cookies.sqlite"),
                MakeFile(firefoxProfile, "downloads.sqlite"),
                MakeFile(firefoxProfile, "formhistory.sqlite"),
                MakeFile(firefoxProfile, "signons.sqlite"),
                MakeFile(local, "Mozilla", "Firefox", "Profiles", "a1b2.default", "Cache", "entry"),
                MakeFile(roaming, "Skype", "someone", "chatsync", "0a", "1.dat"),
                MakeFile(local, "Microsoft", "Windows", "History", "index.dat"),
                MakeFile(local, "Microsoft", "Internet Explorer", "DOMStore", "store.xml"),
                MakeFile(roaming, "Microsoft", "Windows", "IEDownloadHistory", "index.dat"),
                MakeFile(roaming, "Microsoft", "Windows", "PrivacIE", "entry"),
                MakeFile(Home, "Windows", "Logs", "setup.log"),
                MakeFile(local, "Microsoft", "Windows", "WER", "Report.wer"),
                MakeFile(Home, "wipe", "file.txt"),
                MakeFile(Home, "wipe", "folder", "inner", "file.txt")
            };
            // A chatsync folder under "Content" must survive the chat clean-up.
            string kept = MakeFile(roaming, "Skype", "Content", "chatsync", "0a", "1.dat");
            Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs").SetValue("url1", "http://example.org");
            Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\PrnPortsMRU").SetValue("a", "LPT1");
            Clipboard.SetText("secret");

            Task task = Tasks.DueNow("clean-up", new GH_InternetHistoryAction(), new GH_DownloadHistoryAction(), new GH_CookiesAction(),
                new GH_SavedPasswordsAction(), new GH_MediaCacheAction(), new FF_CookiesAction(), new FF_DownloadHistoryAction(),
                new FF_SavedFormInformationAction(), new FF_SavedPasswordsAction(), new FF_InternetCacheAction(), new DeleteChatSyncFilesAction(),
                new IE_IndexDatFilesAction(), new IE_AutocompleteFormHistoryAction(), new IE_LastDownloadLocationAction(), new IE_SavedPasswordsAction(),
                new IE_RecentlyTypedURLsAction(), new OtherExplorerMRUsAction(), new WindowsLogFilesAction(), new WindowsErrorReportingAction(),
                new ClipboardAction(), new DNSCacheAction(), new NetworkPasswordsAction(), new EmptyRecycleBinAction(), new FSWipeFilesAction(), new GH_CompactDatabasesAction());
            // files[14] is wipe/file.txt.
            task.WipeInfo.WipeEntries.Add(new WipeEntry { FileSystemEntryType = FileSystemEntryType.FILE, Path = files[14] });
            // A folder entry must remove the folder together with its nested files.
            task.WipeInfo.WipeEntries.Add(new WipeEntry { FileSystemEntryType = FileSystemEntryType.FOLDER, Path = Path.Combine(Home, "wipe", "folder") });
            MainForm mainForm = UI.MainFormWith(task);
            RunUntil(mainForm, () => task.TaskExecutionStep == TaskExecutionStep.Finished);

            // The tables must still exist but be empty.
            Assert.Equal(new long[] { 0, 0, 0, 0, 0 }, new[] { Rows(history, "urls"), Rows(history, "visits"), Rows(history, "downloads"), Rows(cookies, "cookies"), Rows(logins, "logins") });
            Assert.DoesNotContain(files, File.Exists);
            Assert.False(Directory.Exists(Path.Combine(Home, "wipe", "folder")));
            Assert.True(File.Exists(kept));
            // Compaction must bring the file down to at most a tenth of its size before the run.
            Assert.InRange(new FileInfo(favicons).Length, 1, faviconsLength / 10);
            Assert.Empty(Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs").GetValueNames());
            Assert.Empty(Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\PrnPortsMRU").GetValueNames());
            Assert.False(Clipboard.ContainsText());
            // Three lines ending in "\n" split into four parts.
            Assert.True(UI.PumpUntil(() => StubsLog.Split('\n').Length > 3));
            Assert.Equal(new[] { "NET use * /delete", "SHEmptyRecycleBin (all drives) 0x7", "ipconfig /flushdns" }, StubsLog.Trim().Split('\n').OrderBy(l => l, StringComparer.Ordinal));
            mainForm.Close();
        }

        [Fact]
        public void SkypeIsClosedForItsCleanUpAndReopenedAfterIt()
        {
            // Only the account listed last has chat files, so the accounts before it have none.
            string accounts = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Skype");
            Directory.CreateDirectory(Path.Combine(accounts, "someone"));
            Directory.CreateDirectory(Path.Combine(accounts, "another"));
            string chatSync = MakeFile(Directory.GetDirectories(accounts).Last(), "chatsync", "0a", "1.dat");
            Process skype = StartFake(Home, "skype");
            Task task = Tasks.DueNow("skype", new DeleteChatSyncFilesAction());
            MainForm mainForm = UI.MainFormWith(task);
            UI.WhenOpen<ApplicationCloseNotifyForm>(prompt =>
            {
                Assert.StartsWith("Skype will be closed in 10 seconds and then reopened.", UI.Get<Label>(prompt, "lblMessage").Text);
                UI.Click(prompt, "btnOk");
            });
            RunUntil(mainForm, () => task.TaskExecutionStep == TaskExecutionStep.Finished);

            Assert.True(skype.WaitForExit(5000));
            Assert.False(File.Exists(chatSync));
            Assert.True(UI.PumpUntil(() => StubsLog != ""));
            // Reopening Skype is logged by the stub.
            Assert.Equal("Skype.exe /nosplash /minimized\n", StubsLog);
            mainForm.Close();
        }
    }
}
