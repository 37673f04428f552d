using System.Windows.Forms;
using Xunit;

namespace AdvancedSchedulePro.Tests
{
    public class PNGButtonTests : TestHome
    {
        [Fact]
        public void ClickGivesTheFormItsResultFirstAndAHandlerCanTakeItBack()
        {
            Form form = new Form();
            PNGButton button = new PNGButton { DialogResult = DialogResult.OK };
            form.Controls.Add(button);
            DialogResult seen = DialogResult.None;
            button.Click += (s, e) => seen = form.DialogResult;
            button.PerformClick();
            Assert.Equal(DialogResult.OK, seen);

            button.Click += (s, e) => form.DialogResult = DialogResult.None;
            form.AcceptButton = button;
            bool stillOpen = false;
            UI.WhenOpen<Form>(f =>
            {
                button.PerformClick();
                UI.WhenOpen<Form>(g =>
                {
                    stillOpen = g == f;
                    g.DialogResult = DialogResult.Cancel;
                });
            });
            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            Assert.True(stillOpen);
            Assert.Equal(DialogResult.OK, seen);

            button.IsEnabled = false;
            seen = DialogResult.Abort;
            button.PerformClick();
            Assert.Equal(DialogResult.Abort, seen);
            form.Dispose();
        }
    }
}
