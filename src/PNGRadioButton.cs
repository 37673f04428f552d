using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    /// <summary>
    /// A simple image-based radio button control.
    /// </summary>
    [DefaultEvent("Click")]
    public partial class PNGRadioButton : UserControl
    {

        #region Class Methods

        #region Constructors

        public PNGRadioButton()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Fires a OnMouseEnter event for the buttons image sprite.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void image_MouseEnter(object sender, EventArgs e)
        {
            // The hover flag is set before the redraw, so ChangeState shows the over sprite unless
            // the button is also pressed.
            _onMouseMove = true;

            ChangeState();
        }
        /// <summary>
        /// Fires a OnMouseLeave event for the buttons image sprite.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void image_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the image cancels a press, so MouseUp returns early and releasing the button
            // outside the image never counts as a click.
            if (_onMouseDown) _onMouseDown = false;
            _onMouseMove = false;

            ChangeState();
        }
        /// <summary>
        /// Fires a OnMouseDown event for the buttons image sprite.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Arguments for the event.</param>
        public void image_MouseDown(object sender, MouseEventArgs e)
        {
            // A disabled button never enters the pressed state, which also keeps MouseUp from
            // raising Click.
            if (!_isEnabled) return;

            // Only the left button presses; right or middle clicks leave the sprite unchanged.
            if (e.Button == MouseButtons.Left)
            {
                _onMouseDown = true;

                ChangeState();
            }
        }
        /// <summary>
        /// Fires a OnMouseUp event for the buttons image sprite.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Arguments for the event.</param>
        public void image_MouseUp(object sender, MouseEventArgs e)
        {
            // A release with no matching left press on this button is ignored.
            if (!_onMouseDown) return;

            // Convert the local coords to screen coords; image.Location is in this control's.
            Point t = PointToScreen(image.Location);
            // Cursor.Position is in screen coordinates, like the converted image origin, so both
            // points compare in the same space.
            Point m = Cursor.Position;

            // Bounds are inclusive at both ends, hence the minus one: with t.X = 100 and Width =
            // 20 the accepted range is 100 to 119.
            bool x = (m.X >= t.X) && (m.X <= (t.X + image.Width - 1));
            bool y = (m.Y >= t.Y) && (m.Y <= (t.Y + image.Height - 1));
            // A click needs the press, a release inside the image and the hover flag all at once.
            if (x && y && _onMouseMove)
            {
                // This is cleared before IsSelected so that the redraw it triggers shows the over
                // sprite, not the pressed one.
                _onMouseDown = false;

                // Force an update to the appropriate state, as well as firing a 
                // event stating the button was pushed
                IsSelected = true;
                // Click comes after Selected, because the IsSelected setter raises Selected first;
                // the release's MouseEventArgs are passed on.
                if (Click != null) Click(this, e);

            }
        }

        #region Helper Methods

        /// <summary>
        /// Changes the control to show the appropriate sprite.
        /// </summary>
        private void ChangeState()
        {
            // Pressed takes priority over hover, and hover over idle.
            if (!_onMouseMove && !_onMouseDown)
            {
                // Both the normal and the selected sprite of a state must exist, or the image is
                // left as it was; the selected sprite always sets the size, so both should share
                // dimensions.
                if (_baseImage != null && _selectedBaseImage != null)
                {
                    image.Image = (_isSelected ? _selectedBaseImage : _baseImage);
                    image.Width = _selectedBaseImage.Width;
                    image.Height = _selectedBaseImage.Height;
                }
            }
            else if (_onMouseDown)
            {
                if (_clickImage != null && _selectedClickImage != null)
                {
                    image.Image = (_isSelected ? _selectedClickImage : _clickImage);
                    image.Width = _selectedClickImage.Width;
                    image.Height = _selectedClickImage.Height;
                }
            }
            else
            {
                if (_overImage != null && _selectedOverImage != null)
                {
                    image.Image = (_isSelected ? _selectedOverImage : _overImage);
                    image.Width = _selectedOverImage.Width;
                    image.Height = _selectedOverImage.Height;
                }
            }
        }
        /// <summary>
        /// Notifies listeners the group of radio buttons have had selection changed.
        /// </summary>
        private void GenerateSelected()
        {
            if (Selected != null) Selected(this, EventArgs.Empty);
        }
        /// <summary>
        /// Unselect all the controls in the same holding container
        /// </summary>
        private void UnselectAll()
        {
            // Only siblings under the same Parent form a group; a button with no parent unselects
            // nothing.
            Control parent = Parent;

            if (parent != null)
            {
                foreach (Control c in parent.Controls)
                {
                    PNGRadioButton rb = c as PNGRadioButton;
                    // Unselecting a sibling does not raise its Selected event, since that fires
                    // only when true is assigned.
                    if (rb != null && rb != this && rb.IsSelected)
                    {
                        // The flag stops the sibling's setter from calling UnselectAll itself,
                        // which would walk the group again; finally resets it even if the setter
                        // throws.
                        rb._selectionSyncFlag = true;
                        try
                        {
                            rb.IsSelected = false;
                        }
                        finally
                        {
                            rb._selectionSyncFlag = false;
                        }
                    }
                }
            }
        }
        
        #endregion

        #endregion

        #region Class Delegates

        /// <summary>
        /// Contains the method to fire when the user clicks the graphical button.
        /// </summary>
        public new event MouseEventHandler Click;
        /// <summary>
        /// Contains the method to fire when the state of the checkbox has changed.
        /// </summary>
        public event EventHandler Selected;

        #endregion

        #region Class Variables

        #region Base Data

        /// <summary>
        /// Element: <see cref="IsSelected"/>.<br />
        /// If set to true the checkbox is checked, else it is unchecked.
        /// </summary>
        private bool _isSelected;
        /// <summary>
        /// True while the cursor is over the image, from MouseEnter until MouseLeave, not only
        /// while it moves.
        /// </summary>
        private bool _onMouseMove;
        private bool _onMouseDown;
        /// <summary>
        /// If set to true the checkbox is able to be used (received mouse events).
        /// Otherwise it is ignoring all the events.
        /// </summary>
        private bool _isEnabled = true;

        /// <summary>
        /// Element: <see cref="_selectionSyncFlag"/>.<br />
        /// Set while another button of the group unselects this one, so that
        /// the unselection does not cascade.
        /// </summary>
        internal bool _selectionSyncFlag = false;

        /// <summary>
        /// Sprites cropped from _sourceImg; each is rebuilt when its position string or the source
        /// image changes.
        /// </summary>
        private Image _baseImage;
        private Image _overImage;
        private Image _clickImage;
        private Image _selectedBaseImage;
        private Image _selectedOverImage;
        private Image _selectedClickImage;
        private Image _sourceImg;

        /// <summary>
        /// Position strings handed to GUIUtils.GetImage to pick each sprite out of _sourceImg.
        /// </summary>
        private string _basePosition;
        private string _overPosition;
        private string _clickPosition;
        private string _selectedBasePosition;
        private string _selectedOverPosition;
        private string _selectedClickPosition;

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Element: <see cref="_SourceImg"/>.<br />
        /// Container for the Source Image. Its either a sprite the checkbox will
        /// crop from or an image of the static checkbox.
        /// </summary>
        public Image _SourceImg
        {
            get { return _sourceImg; }
            set
            {
                // All six sprites are rebuilt here, so position strings may be set before or after
                // the source image.
                _sourceImg = value;

                //Attempt to update the images with the new source image
                _baseImage = GUIUtils.GetImage(_basePosition, _sourceImg);
                _overImage = GUIUtils.GetImage(_overPosition, _sourceImg);
                _clickImage = GUIUtils.GetImage(_clickPosition, _sourceImg);
                _selectedBaseImage = GUIUtils.GetImage(_selectedBasePosition, _sourceImg);
                _selectedOverImage = GUIUtils.GetImage(_selectedOverPosition, _sourceImg);
                _selectedClickImage = GUIUtils.GetImage(_selectedClickPosition, _sourceImg);

                // Redraw at once so the current state shows the new sprites.
                ChangeState();
            }
        }
        /// <summary>
        /// Element: <see cref="_BasePosition"/>.<br />
        /// Requests and returns the portion of the source image position string
        /// that controls the like named portion of the checkbox.
        /// </summary>
        public String _BasePosition
        {
            get { return _basePosition; }
            set
            {
                _basePosition = value;
                // Only this sprite is rebuilt; the others keep their current crops.
                _baseImage = GUIUtils.GetImage(_basePosition, _sourceImg);
                ChangeState();
            }
        }
        /// <summary>
        /// Element: <see cref="_OverPosition"/>.<br />
        /// Requests and returns the portion of the source image position string
        /// that controls the like named portion of the checkbox.
        /// </summary>
        public String _OverPosition
        {
            get { return _overPosition; }
            set
            {
                _overPosition = value;
                _overImage = GUIUtils.GetImage(_overPosition, _sourceImg);
                ChangeState();
            }
        }
        /// <summary>
        /// Element: <see cref="_ClickPosition"/>.<br />
        /// Requests and returns the portion of the source image position string
        /// that controls the like named portion of the checkbox.
        /// </summary>
        public String _ClickPosition
        {
            get { return _clickPosition; }
            set
            {
                _clickPosition = value;
                _clickImage = GUIUtils.GetImage(_clickPosition, _sourceImg);
                ChangeState();
            }
        }
        /// <summary>
        /// Element: <see cref="_SelectedBasePosition"/>.<br />
        /// Requests and returns the portion of the source image position string
        /// that controls the like named portion of the checkbox.
        /// </summary>
        public String _SelectedBasePosition
        {
            get { return _selectedBasePosition; }
            set
            {
                _selectedBasePosition = value;
                _selectedBaseImage = GUIUtils.GetImage(_selectedBasePosition, _sourceImg);
                ChangeState();
            }
        }
        /// <summary>
        /// Element: <see cref="_SelectedOverPosition"/>.<br />
        /// Requests and returns the portion of the source image position string
        /// that controls the like named portion of the checkbox.
        /// </summary>
        public String _SelectedOverPosition
        {
            get { return _selectedOverPosition; }
            set
            {
                _selectedOverPosition = value;
                _selectedOverImage = GUIUtils.GetImage(_selectedOverPosition, _sourceImg);
                ChangeState();
            }
        }
        /// <summary>
        /// Element: <see cref="_SelectedClickPosition"/>.<br />
        /// Requests and returns the portion of the source image position string
        /// that controls the like named portion of the checkbox.
        /// </summary>
        public String _SelectedClickPosition
        {
            get { return _selectedClickPosition; }
            set
            {
                _selectedClickPosition = value;
                _selectedClickImage = GUIUtils.GetImage(_selectedClickPosition, _sourceImg);
                ChangeState();
            }
        }

        /// <summary>
        /// Element: <see cref="IsEnabled"/>.<br />
        /// Controls whether the control is able to received event notification.
        /// </summary>
        public Boolean IsEnabled
        {
            get { return _isEnabled; }
            // This only gates MouseDown; it neither changes the sprite nor blocks setting
            // IsSelected from code.
            set { _isEnabled = value; }
        }
        /// <summary>
        /// Element: <see cref="IsSelected"/>.<br />
        /// Property to expose the _isSelected element to controlling interfaces.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // The value is stored first so that the redraw and the Selected event see the new
                // state.
                _isSelected = value;
                // Only a selection unselects the siblings, and not while a sibling is doing the
                // unselecting.
                if (_isSelected && !_selectionSyncFlag) UnselectAll();

                ChangeState();
                // Selected fires every time true is assigned, even if the button was already
                // selected.
                if (_isSelected) GenerateSelected();
            }
        }

        #endregion
    }
}
