using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    /// <summary>
    /// An image button whose base, over, click and disabled sprites are cut from one source
    /// image. It can be a form's AcceptButton or CancelButton.
    /// </summary>
    [DefaultEvent("Click")]
    public partial class PNGButton : UserControl, IButtonControl
    {
        #region Fields

        /// <summary>
        /// Mono's own field behind Form.DialogResult; null on .NET.
        /// </summary>
        private static readonly FieldInfo MonoDialogResult = typeof(Form).GetField("dialog_result", BindingFlags.NonPublic | BindingFlags.Instance);

        private bool _isEnabled = true;
        private bool _onMouseMove;
        private bool _onMouseDown;
        private bool _isResizable;
        private DialogResult _dialogResult = DialogResult.None;

        private Image _baseImage;
        private Image _overImage;
        private Image _clickImage;
        private Image _disabledImage;

        private Image _sourceImg;

        private string _basePosition;
        private string _overPosition;
        private string _clickPosition;
        private string _disabledPosition;

        #endregion

        #region Public properties

        /// <summary>
        /// Setting it re-cuts all four sprites, so the source and the positions can be set in any
        /// order.
        /// </summary>
        public Image _SourceImg
        {
            get { return _sourceImg; }
            set
            {
                _sourceImg = value;

                _baseImage = GUIUtils.GetImage(_basePosition, _sourceImg);
                _overImage = GUIUtils.GetImage(_overPosition, _sourceImg);
                _clickImage = GUIUtils.GetImage(_clickPosition, _sourceImg);
                _disabledImage = GUIUtils.GetImage(_disabledPosition, _sourceImg);

                ChangeState();
            }
        }
        public string _BasePosition
        {
            get { return _basePosition; }
            set
            {
                _basePosition = value;
                _baseImage = GUIUtils.GetImage(_basePosition, _sourceImg);
                ChangeState();
            }
        }
        public string _OverPosition
        {
            get { return _overPosition; }
            set
            {
                _overPosition = value;
                _overImage = GUIUtils.GetImage(_overPosition, _sourceImg);
                ChangeState();
            }
        }
        public string _ClickPosition
        {
            get { return _clickPosition; }
            set
            {
                _clickPosition = value;
                _clickImage = GUIUtils.GetImage(_clickPosition, _sourceImg);
                ChangeState();
            }
        }
        public string _DisabledPosition
        {
            get { return _disabledPosition; }
            set
            {
                _disabledPosition = value;
                _disabledImage = GUIUtils.GetImage(_disabledPosition, _sourceImg);
                ChangeState();
            }
        }
        /// <summary>
        /// False shows the disabled sprite and ignores presses.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                if (!_isEnabled)
                {
                    _onMouseDown = false;
                }
                ChangeState();
            }
        }
        /// <summary>
        /// Lets the right mouse button press the button as well as the left one.
        /// </summary>
        public bool AllowRightClick { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>
        /// True stretches the sprite over the whole button; false draws it at its own size.
        /// </summary>
        public bool IsResizable
        {
            get { return _isResizable; }
            set
            {
                _isResizable = value;
                image.SizeMode = _isResizable ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
            }
        }
        /// <summary>
        /// Given to the owning form when the button is clicked, before Click is raised.
        /// </summary>
        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }

        /// <summary>
        /// Hides the inherited Control.Click. Raised with the MouseUp arguments of a press
        /// released inside the image.
        /// </summary>
        public new event MouseEventHandler Click;

        #endregion

        #region Public methods

        public PNGButton()
        {
            InitializeComponent();
        }

        public void NotifyDefault(bool value)
        {
            IsDefault = value;
        }

        /// <summary>
        /// Clicks the button from code, as the form does for its AcceptButton and CancelButton.
        /// </summary>
        public void PerformClick()
        {
            if (_isEnabled)
            {
                RaiseClick(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The form gets the button's result before Click, so a handler can read it or set it
        /// back to None to keep a dialog open. Mono closes a modal form as soon as a result is
        /// set, so there the result is stored in Mono's own field first and given through the
        /// property only once Click has run and left one.
        /// </summary>
        private void RaiseClick(MouseEventArgs e)
        {
            Form form = FindForm();
            bool deferred = form != null && form.Modal && MonoDialogResult != null;
            if (deferred)
            {
                MonoDialogResult.SetValue(form, _dialogResult);
            }
            else if (form != null)
            {
                form.DialogResult = _dialogResult;
            }

            if (Click != null)
                Click(this, e);

            if (deferred && form.DialogResult != DialogResult.None)
            {
                DialogResult result = form.DialogResult;
                MonoDialogResult.SetValue(form, DialogResult.None);
                form.DialogResult = result;
            }
        }

        /// <summary>
        /// Disabled wins over pressed, pressed over hover, and hover over idle. A state whose
        /// sprite was not cut keeps the current image.
        /// </summary>
        private void ChangeState()
        {
            Image state = _baseImage;
            if (!_isEnabled)
            {
                state = _disabledImage ?? _baseImage;
            }
            else if (_onMouseDown)
            {
                state = _clickImage;
            }
            else if (_onMouseMove)
            {
                state = _overImage;
            }

            if (state != null)
            {
                image.Image = state;
            }
        }

        private void image_MouseEnter(object sender, EventArgs e)
        {
            _onMouseMove = true;
            ChangeState();
        }

        private void image_MouseLeave(object sender, EventArgs e)
        {
            // Leaving while pressed cancels the press, so a release outside never clicks.
            _onMouseDown = false;
            _onMouseMove = false;
            ChangeState();
        }

        private void image_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_isEnabled)
            {
                return;
            }

            if (e.Button == MouseButtons.Left || (AllowRightClick && e.Button == MouseButtons.Right))
            {
                _onMouseDown = true;
                ChangeState();
                // Raised with this button as the sender, so handlers can read its Name.
                OnMouseDown(e);
            }
        }

        private void image_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_onMouseDown)
            {
                return;
            }

            _onMouseDown = false;
            ChangeState();
            OnMouseUp(e);

            // MouseUp reaches the image even when the press is released elsewhere, so the
            // release point is checked against its bounds.
            if (image.ClientRectangle.Contains(e.Location))
            {
                RaiseClick(e);
            }
        }

        #endregion
    }
}
