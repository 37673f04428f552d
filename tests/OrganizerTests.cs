using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AdvancedSchedulePro.Tests
{
    public class OrganizerTests : TestHome
    {
        public OrganizerTests()
        {
            AppDataUserSettingsUtils.WriteValue("CheckForNewVersionOnStartup", false);
        }

        private static StepOrganizerControl NewPage(Form host)
        {
            StepOrganizerControl page = new StepOrganizerControl(false, null);
            host.Controls.Add(page);
            // Shown so that Visible reports the buttons' own state and PerformClick, which needs a
            // visible, enabled button, acts.
            host.Show();
            return page;
        }

        [Fact]
        public void PlayButtonsTurnIntoStopAndComeBackWhenTheSoundEnds()
        {
            Form host = new Form();
            StepOrganizerControl page = NewPage(host);
            Assert.False(UI.Get<GroupBox>(page, "gbSoundOptions").Enabled);
            UI.Get<RadioButton>(page, "rbSoundStandard").Checked = true;
            Assert.True(UI.Get<GroupBox>(page, "gbSoundOptions").Enabled);
            Button play = UI.Get<Button>(page, "btnPlayStandard");
            Button stop = UI.Get<Button>(page, "btnStopStandard");

            // Notify 1 is an .mp3, which the media player plays for its second.
            UI.Get<ComboBox>(page, "comboSounds").SelectedIndex = 0;
            play.PerformClick();
            Assert.True(stop.Visible && !play.Visible);
            // Waits for the player to report the end of the sound.
            Assert.True(UI.PumpUntil(() => play.Visible && !stop.Visible));
            play.PerformClick();
            // Stopping before the sound ends swaps the buttons back at once.
            stop.PerformClick();
            Assert.True(play.Visible && !stop.Visible);
            host.Dispose();
        }

        [Fact]
        public void WavFilesPlayThroughTheSoundDeviceToTheirEnd()
        {
            MusicPlayer player = new MusicPlayer();
            bool ended = false;
            player.PlayEnded += (s, e) => ended = true;
            // Index 1 is expected to be a .wav file.
            player.Play(MusicUtils.GetStandardSoundFileNameByIndex(1));
            Assert.True(UI.PumpUntil(() => ended));
        }

        [Fact]
        public void RepeatAndPauseBoxesKeepToTheirRanges()
        {
            Form host = new Form();
            StepOrganizerControl page = NewPage(host);
            TextBox repeat = UI.Get<TextBox>(page, "txtRepeatSound");
            TextBox minutes = UI.Get<TextBox>(page, "txtPauseMinutes");
            TextBox seconds = UI.Get<TextBox>(page, "txtPauseSeconds");

            // Bad values: 0 repeats, 31 minutes, 60 seconds and no repeat count. Putting the old
            // text back must clear the error, so each case is checked alone.
            foreach (var bad in new[] { Tuple.Create(repeat, "0"), Tuple.Create(minutes, "31"), Tuple.Create(seconds, "60"), Tuple.Create(repeat, "") })
            {
                string before = bad.Item1.Text;
                bad.Item1.Text = bad.Item2;
                Assert.Equal(Color.LightPink, bad.Item1.BackColor);
                Assert.False(page.IsValidationSuccess());
                bad.Item1.Text = before;
                Assert.True(page.IsValidationSuccess());
            }

            // The spinners step within the range: repeats go no lower than 1, minutes no higher than 30.
            UI.Call(page, "pbIncDec_MouseDown", UI.Get<PNGButton>(page, "pbRNumberDown"), null);
            UI.Call(page, "pbIncDec_MouseUp", UI.Get<PNGButton>(page, "pbRNumberDown"), null);
            Assert.Equal("1", repeat.Text);
            minutes.Text = "30";
            UI.Call(page, "pbIncDec_MouseDown", UI.Get<PNGButton>(page, "pbPauseMUp"), null);
            UI.Call(page, "pbIncDec_MouseUp", UI.Get<PNGButton>(page, "pbPauseMUp"), null);
            Assert.Equal("30", minutes.Text);
            UI.Call(page, "pbIncDec_MouseDown", UI.Get<PNGButton>(page, "pbPauseSUp"), null);
            UI.Call(page, "pbIncDec_MouseUp", UI.Get<PNGButton>(page, "pbPauseSUp"), null);
            Assert.Equal("1", seconds.Text);
            host.Dispose();
        }

        [Fact]
        public void DueReminderOpensItsWindowPlaysTheSetTimesAndEndsWhenClosed()
        {
            Task task = Tasks.DueNow("reminder", new AlarmClockAction());
            task.OrganizerInfo = new OrganizerInfo { RemindAboutText = "Call Anna", SoundMode = SoundMode.Standard, StandardSoundIndex = 1, SoundRepeatAmount = 2, PauseSeconds = 1 };
            MainForm mainForm = UI.NewMainForm();
            mainForm.Tasks.Add(task);
            Assert.True(UI.PumpUntil(() =>
            {
                // Called directly instead of waiting for the timer's interval.
                UI.Call(mainForm, "Timer_Tick", null, EventArgs.Empty);
                return Application.OpenForms.OfType<OrganizerForm>().Any(f => f.Visible);
            }));
            OrganizerForm reminder = Application.OpenForms.OfType<OrganizerForm>().Single();
            Assert.Equal("Call Anna", UI.Get<Label>(reminder, "lblMessage").Text);
            // The task stays Working while the reminder window is open.
            Assert.Equal(TaskExecutionStep.Working, task.TaskExecutionStep);

            // Two plays of half a second with a pause of one second between them.
            Assert.Equal(1, UI.Get<int>(reminder, "_playedAmount"));
            // 5000 ms is room for a play, the pause and the second play.
            Assert.True(UI.PumpUntil(() => UI.Get<int>(reminder, "_playedAmount") == 2, 5000));
            // Waits past where a third play would fall, to show the count stops at
            // SoundRepeatAmount.
            UI.Pump(2500);
            Assert.Equal(2, UI.Get<int>(reminder, "_playedAmount"));

            UI.Click(reminder, "btnOk");
            // Closing the window is what finishes the task.
            Assert.True(UI.PumpUntil(() => task.TaskExecutionStep == TaskExecutionStep.Finished));
            Assert.True(reminder.IsDisposed);
            mainForm.Close();
        }
    }
}
