/*
 * Draws a check box from six slices of one source image, shown in a PictureBox that fills the
 * control. Setting _SourceImg or any position string rebuilds the matching slice through
 * GUIUtils.GetImage and calls ChangeState. ChangeState picks base, hover or pressed art from the
 * mouse flags and picks the checked or unchecked variant from IsChecked. A left press followed by
 * a release inside the image while the pointer still hovers toggles IsChecked and raises Click.
 * Setting IsChecked in code only redraws and does not raise Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    [DefaultEvent("Click")]
    public partial class PNGCheckBox : UserControl
    {
        #region Fields

        /// <summary>
        /// Read only on mouse down. When false, presses are ignored, but hover images still change.
        /// </summary>
        private bool _isEnabled = true;
        private bool _isChecked;
        /// <summary>
        /// Set by MouseEnter and cleared by MouseLeave, so it means "hovering" rather than
        /// "moving".
        /// </summary>
        private bool _onMouseMove;
        /// <summary>
        /// Set by an accepted left press. It is cleared by leaving the image or by a release that
        /// toggles.
        /// </summary>
        private bool _onMouseDown;

        private Image _baseImage;
        private Image _overImage;
        private Image _clickImage;
        private Image _checkedBaseImage;
        private Image _checkedOverImage;
        private Image _checkedClickImage;

        /// <summary>
        /// The whole source image from which all six state images are cut.
        /// </summary>
        private Image _sourceImg;

        /// <summary>
        /// Each position string goes with _sourceImg to GUIUtils.GetImage, which defines its
        /// format.
        /// </summary>
        private string _basePosition;
        private string _overPosition;
        private string _clickPosition;
        private string _checkedBasePosition;
        private string _checkedOverPosition;
        private string _checkedClickPosition;

        #endregion

        #region Public properties

        public Image _SourceImg
        {
            get { return _sourceImg; }
            // Re-cuts all six slices from the new source, so positions assigned earlier take
            // effect once the source arrives.
            set {
                _sourceImg = value;

                _baseImage = GUIUtils.GetImage(_basePosition, _sourceImg);
                _overImage = GUIUtils.GetImage(_overPosition, _sourceImg);
                _clickImage = GUIUtils.GetImage(_clickPosition, _sourceImg);
                _checkedBaseImage = GUIUtils.GetImage(_checkedBasePosition, _sourceImg);
                _checkedOverImage = GUIUtils.GetImage(_checkedOverPosition, _sourceImg);
                _checkedClickImage = GUIUtils.GetImage(_checkedClickPosition, _sourceImg);

                ChangeState();
            }
        }
        public string _BasePosition
        {
            get
            {
                return _basePosition;
            }
            set
            {
                _basePosition = value;
                // Only this slice is rebuilt. The other five keep their current images.
                _baseImage = GUIUtils.GetImage(_basePosition, _sourceImg);
                ChangeState();                
            }
        }
        public string _OverPosition
        {
            get
            {
                return _overPosition;
            }
            set
            {
                _overPosition = value;
                _overImage = GUIUtils.GetImage(_overPosition, _sourceImg);
                ChangeState();
            }
        }
        public string _ClickPosition
        {
            get
            {
                return _clickPosition;
            }
            set
            {
                _clickPosition = value;
                _clickImage = GUIUtils.GetImage(_clickPosition, _sourceImg);
                ChangeState();
            }
        }
        public string _CheckedBasePosition
        {
            get
            {
                return _checkedBasePosition;
            }
            set
            {
                _checkedBasePosition = value;
                _checkedBaseImage = GUIUtils.GetImage(_checkedBasePosition, _sourceImg);
                ChangeState();
            }
        }
        public string _CheckedOverPosition
        {
            get
            {
                return _checkedOverPosition;
            }
            set
            {
                _checkedOverPosition = value;
                _checkedOverImage = GUIUtils.GetImage(_checkedOverPosition, _sourceImg);
                ChangeState();
            }
        }
        public string _CheckedClickPosition
        {
            get
            {
                return _checkedClickPosition;
            }
            set
            {
                _checkedClickPosition = value;
                _checkedClickImage = GUIUtils.GetImage(_checkedClickPosition, _sourceImg);
                ChangeState();
            }
        }
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                ChangeState();
            }
        }

        /// <summary>
        /// Uses MouseEventHandler and is raised only by image_MouseUp after a toggle, passing that
        /// mouse-up's arguments.
        /// </summary>
        public event MouseEventHandler Click;

        #endregion

        #region Public methods

        public PNGCheckBox()
        {
            InitializeComponent();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Without hover or press it shows the base pair, and a press outranks hover. Each branch
        /// changes the picture only when both the checked and unchecked slices of its pair exist;
        /// otherwise the current image stays.
        /// </summary>
        private void ChangeState()
        {
            if (!_onMouseMove &&
                !_onMouseDown)
            {
                if ((_baseImage != null) &&
                    (_checkedBaseImage != null))
                {                    
                    image.Image = _isChecked ? _checkedBaseImage : _baseImage;

                    // The PictureBox is sized from the checked slice, whichever variant is shown.
                    image.Width = _checkedBaseImage.Width;
                    image.Height = _checkedBaseImage.Height;
                }
            }
            else if (_onMouseDown)
            {
                if ((_clickImage != null) &&
                    (_checkedClickImage != null))
                {
                    image.Image = _isChecked ? _checkedClickImage : _clickImage;

                    image.Width = _checkedClickImage.Width;
                    image.Height = _checkedClickImage.Height;
                }
            }
            else
            {
                if ((_overImage != null) &&
                    (_checkedOverImage != null))
                {
                    image.Image = _isChecked ? _checkedOverImage : _overImage;

                    image.Width = _checkedOverImage.Width;
                    image.Height = _checkedOverImage.Height;
                }
            }
        }

        private void image_MouseEnter(object sender, EventArgs e)
        {
            _onMouseMove = true;
            ChangeState();
        }

        private void image_MouseLeave(object sender, EventArgs e)
        {
            // Leaving while pressed cancels the press, so a release outside the image cannot
            // toggle.
            if (_onMouseDown)
            {
                _onMouseDown = false;
            }
            _onMouseMove = false;
            ChangeState();
        }

        private void image_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_isEnabled)
            {
                return;
            }

            MouseButtons button = e.Button;

            bool triggerIt = false;

            // Only the left button starts a press. Other buttons leave the state unchanged.
            triggerIt = (button == MouseButtons.Left);

            if (triggerIt)
            {
                _onMouseDown = true;
                ChangeState();
            }
        }

        private void image_MouseUp(object sender, MouseEventArgs e)
        {
            // Ignores releases with no accepted press, for example when disabled, after another
            // button, or after the press was cancelled by leaving.
            if (!_onMouseDown)
            {
                return;
            }

            // Converts the image's top-left corner to screen coordinates. The image fills the
            // control, so its Location is (0,0).
            Point pControlToScreen = PointToScreen(image.Location);

            Point screen = Cursor.Position;
            // The bounds are inclusive, so for an image 20 pixels wide at screen X 100, X values
            // 100 through 119 count as inside.
            bool xOk = (screen.X >= pControlToScreen.X) &&
                (screen.X <= (pControlToScreen.X + image.Width - 1));
            bool yOk = (screen.Y >= pControlToScreen.Y) &&
                (screen.Y <= (pControlToScreen.Y + image.Height - 1));

            bool trigger = xOk && yOk;

            // The press flag is cleared before ChangeState so that the hover image is shown after
            // the toggle. A release outside the bounds leaves the press pending.
            if (trigger && _onMouseMove)
            {
                _onMouseDown = false;
                _isChecked = !_isChecked;
                ChangeState();
                if(Click != null)
                    Click(this, e);
            }
        }

        #endregion
    }
}
