using System.Collections.Generic;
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
            // The current tab is marked by its disabled button, and a press on it does nothing.
            Assert.False(UI.Get<PNGButton>(mainForm, "btnAbout").IsEnabled);
            Assert.True(UI.Get<PNGButton>(mainForm, "btnSummary").IsEnabled);

            UI.Click(mainForm, "btnBack");
            Assert.Equal(NavPanel.Summary, ShownPanel(mainForm));
            UI.Click(mainForm, "btnBack");
            Assert.Equal(NavPanel.ImportExport, ShownPanel(mainForm));
            UI.Click(mainForm, "btnNext");
            Assert.Equal(NavPanel.Summary, ShownPanel(mainForm));
            Assert.False(UI.Get<PNGButton>(mainForm, "btnSummary").IsEnabled);
            mainForm.Close();
        }
    }
}
