using System;
using System.Drawing;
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
            // Reads the form's result inside the handler, which shows it was given before Click.
            button.Click += (s, e) => seen = form.DialogResult;
            button.PerformClick();
            Assert.Equal(DialogResult.OK, seen);

            // Runs after the first handler, so seen still records OK while the form's result is
            // cleared.
            button.Click += (s, e) => form.DialogResult = DialogResult.None;
            form.AcceptButton = button;
            bool stillOpen = false;
            UI.WhenOpen<Form>(f =>
            {
                button.PerformClick();
                UI.WhenOpen<Form>(g =>
                {
                    // The form seen next must be the same one, showing that the handler's None
                    // kept the dialog open.
                    stillOpen = g == f;
                    // Cancel closes the dialog to end this part.
                    g.DialogResult = DialogResult.Cancel;
                });
            });
            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            Assert.True(stillOpen);
            Assert.Equal(DialogResult.OK, seen);

            button.IsEnabled = false;
            seen = DialogResult.Abort;
            // Disabled, so no handler runs and seen keeps Abort.
            button.PerformClick();
            Assert.Equal(DialogResult.Abort, seen);
            form.Dispose();
        }

        [Fact]
        public void CheckBoxAndRadioButtonTakeAPressReleasedNearTheImageEdge()
        {
            Form form = new Form();
            // The padding puts the image at an offset; the check box has hover images but no click images.
            PNGCheckBox box = new PNGCheckBox { Padding = new Padding(8), Size = new Size(60, 40) };
            box._BasePosition = box._CheckedBasePosition = box._OverPosition = box._CheckedOverPosition = "0;0;40;20";
            box._ClickPosition = box._CheckedClickPosition = "0;0;0;0";
            box._SourceImg = new Bitmap(40, 20);
            PNGRadioButton radio = new PNGRadioButton { Padding = new Padding(8), Size = new Size(60, 40), Top = 50 };
            form.Controls.Add(box);
            form.Controls.Add(radio);
            form.Show();
            UI.Pump(100);
            int clicks = 0;
            box.Click += (s, e) => clicks++;
            radio.Click += (s, e) => clicks++;
            foreach (Control control in new Control[] { box, radio })
            {
                PictureBox image = UI.Get<PictureBox>(control, "image");
                Cursor.Position = image.PointToScreen(new Point(2, 2));
                // (2, 2) is inside the image but near its edge, which the padding moves away from
                // the control's corner.
                MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
                UI.Call(control, "image_MouseEnter", image, EventArgs.Empty);
                UI.Call(control, "image_MouseDown", image, left);
                UI.Call(control, "image_MouseUp", image, left);
            }
            // Each control must click exactly once.
            Assert.Equal(2, clicks);
            Assert.True(box.IsChecked && radio.IsSelected);
            form.Dispose();
        }
    }
}
