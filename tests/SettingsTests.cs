using Xunit;

namespace AdvancedSchedulePro.Tests
{
    public class SettingsTests : TestHome
    {
        [Fact]
        public void UnwrittenKeyGivesDefaultAndWrittenKeyGivesValue()
        {
            Assert.True(AppDataUserSettingsUtils.ReadValue("MinimizeOnClose", true));
            AppDataUserSettingsUtils.WriteValue("MinimizeOnClose", false);
            Assert.False(AppDataUserSettingsUtils.ReadValue("MinimizeOnClose", true));
            // A default of another type comes back unchanged, even though a bool is stored.
            Assert.Equal("x", AppDataUserSettingsUtils.ReadValue("MinimizeOnClose", "x"));
        }
    }
}
