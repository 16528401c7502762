/*
 * Edits the handles of the graphic held as Content. A full-width top button cycles through its
 * handles, and a grid of direction buttons nudges the selected one. Pressing a direction button
 * nudges once by 1 and starts a 200 ms timer; once the button has been held past one second, each
 * tick nudges again with a distance that doubles every further second. Which buttons are visible,
 * and the handle button's text, follow SelectedHandle, which is cleared whenever Content changes.
 * The buttons are laid out again from ClientBounds whenever those bounds change.
 */
namespace Cognex.Telvaren.View.Implementation
{
    #region Using Directives

    using System;
    using System.Windows.Forms;

    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Geometry;

    #endregion

    public class TelvarenGraphicAdjusterView
        : TelvarenAggregateView
    {
        #region Construction

        /// <summary>
        /// Order matters: index i here is the direction of _nudgeButtons[i], and both
        /// PositionButtons and btnNudge_ValueChanged look directions up by that shared index.
        /// </summary>
        private static readonly TelvarenCardinalDirections[] __nudgeDirections =
            new[] { TelvarenCardinalDirections.Center, TelvarenCardinalDirections.East, TelvarenCardinalDirections.Northeast, TelvarenCardinalDirections.North, TelvarenCardinalDirections.Northwest, TelvarenCardinalDirections.West, TelvarenCardinalDirections.Southwest, TelvarenCardinalDirections.South, TelvarenCardinalDirections.Southeast };

        public TelvarenGraphicAdjusterView()
            : base(new TelvarenNamedItem("Graphic", "Graphic", null))
        {
            this.BackBrush = TelvarenBrushes.Graphite;

            _handleButton = new TelvarenButtonView(new TelvarenNamedItem("btnHandle", "btnHandle", null));
            _handleButton.Click += this.btnHandle_Click;
            this.AddView(_handleButton);

            _nudgeButtons = new TelvarenButtonView[__nudgeDirections.Length];

            // Each nudge button is named and labelled with its direction's enum name, and all
            // share the same two handlers.
            for (var i = 0; i < __nudgeDirections.Length; i++)
            {
                var directionText = __nudgeDirections[i].ToString();

                var button = new TelvarenButtonView(new TelvarenNamedItem(directionText, directionText, null));

                button.Click += this.btnNudge_Click;
                button.ValueChanged += this.btnNudge_ValueChanged;

                button.Text = directionText;

                _nudgeButtons[i] = button;

                this.AddView(button);
            }

            _timer = new Timer();
            _timer.Interval = 200;
            _timer.Tick += this.Timer_Tick;

            // Gives the buttons bounds from the initial ClientBounds; later resizes go through
            // OnClientBoundsChanged.
            this.PositionButtons();
        }

        #endregion

        #region Overrides of TelvarenView

        /// <summary>
        /// Called after the <see cref="TelvarenView.Content"/> property has changed.
        /// </summary>
        protected override void OnContentChanged()
        {
            // Clearing the handle hides every button. ShowButtons is still called here because the
            // setter does nothing when the handle was already null.
            this.SelectedHandle = null;
            this.ShowButtons();
        }

        /// <summary>
        /// Button bounds come only from PositionButtons, which OnClientBoundsChanged calls.
        /// </summary>
        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
            // no need to reposition the buttons because the content never changes
        }

        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            // Returns true whatever the base call returned, so a press on this view is always
            // reported as handled.
            base.OnMouseDown(location, buttons, clicks, modifiers);
            return true;
        }

        #endregion

        #region Misc

        public ITelvarenEditableGraphicHandle SelectedHandle
        {
            get
            {
                return _selectedHandle;
            }

            set
            {
                // This compares references on the interface, so assigning the same handle again
                // neither refreshes the buttons nor raises SelectedHandleChanged.
                if (_selectedHandle != value)
                {
                    _selectedHandle = value;
                    this.ShowButtons();

                    if (this.SelectedHandleChanged != null)
                    {
                        this.SelectedHandleChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler SelectedHandleChanged;

        #endregion

        #region Private

        protected override void OnClientBoundsChanged()
        {
            this.PositionButtons();

            base.OnClientBoundsChanged();
        }

        private void btnHandle_Click(object sender, EventArgs e)
        {
            var handles = this.GetHandles();

            if (handles.Length != 0)
            {
                // IndexOf gives -1 when nothing is selected or the selection is not among the
                // current handles, so selection starts at index 0. Otherwise it advances and
                // wraps: with 3 handles, index 2 goes to 0.
                var selectedHandleIndex = Array.IndexOf(handles, this.SelectedHandle);
                this.SelectedHandle = handles[(selectedHandleIndex + 1) % handles.Length];
            }
        }

        private void btnNudge_Click(object sender, EventArgs e)
        {
        }

        private void btnNudge_ValueChanged(object sender, EventArgs e)
        {
            var button = (TelvarenButtonView)sender;

            // High means pressed: nudge once by 1 at once and start the timer for repeats. Any
            // other value stops the repeats.
            if (button.Value == TelvarenCondition.High)
            {
                _nudgeDistance = 1;
                var buttonIndex = Array.IndexOf(_nudgeButtons, button);
                _nudgeDirection = __nudgeDirections[buttonIndex];
                this.NudgeSelectedHandle();

                _downTime = DateTime.UtcNow;
                _timer.Enabled = true;
            }
            else
            {
                _timer.Enabled = false;
            }
        }

        private void NudgeSelectedHandle()
        {
            var handle = this.SelectedHandle;

            if (handle != null)
            {
                handle.Nudge(_nudgeDistance, _nudgeDirection);
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            var t = DateTime.UtcNow - _downTime;

            var ms = (int)t.TotalMilliseconds;

            // Nothing repeats in the first second. After that the distance is 2^(whole seconds −
            // 1): 1500 ms gives 1, 2500 ms gives 2 and 3200 ms gives 4. The timer fires every 200
            // ms, so each distance is applied about five times.
            if (ms > 1000)
            {
                _nudgeDistance = 1 << (ms / 1000 - 1);

                this.NudgeSelectedHandle();
            }
        }

        private void PositionButtons()
        {
            // Cells are one third of the width. The handle button spans the full width and one
            // cell of height at the top, and the centre cell sits at X + size, Y + 2*size. For
            // example, width 90 gives 30-pixel cells with the centre at (X+30, Y+60); each
            // direction button goes at TelvarenMath.OffsetPoint of that point, the cell size and
            // its direction.
            var size = this.ClientBounds.SizeX / 3;

            _handleButton.ClientBounds = new TelvarenRectangleF(this.ClientBounds.Location, new TelvarenVector2F(this.ClientBounds.SizeX, size));

            var location = new TelvarenVector2F(this.ClientBounds.X + this.ClientBounds.SizeX / 2 - size / 2, this.ClientBounds.Y + size * 2);

            for (var i = 0; i < _nudgeButtons.Length; i++)
            {
                _nudgeButtons[i].ClientBounds = new TelvarenRectangleF(TelvarenMath.OffsetPoint(location, size, __nudgeDirections[i]), new TelvarenVector2F(size, size));
            }
        }

        private ITelvarenEditableGraphicHandle[] GetHandles()
        {
            // Anything that is not an ITelvarenGraphic, null included, gives an empty array, which
            // btnHandle_Click ignores.
            var graphic = this.Content as ITelvarenGraphic;

            return graphic != null ? graphic.GetHandles() : new ITelvarenEditableGraphicHandle[0];
        }

        private void ShowButtons()
        {
            // The visibility changes are wrapped in BeginUpdate/EndUpdate, and the finally block
            // runs EndUpdate even if reading a handle property throws.
            this.BeginUpdate();

            try
            {
                var selectedHandle = this.SelectedHandle;

                if (selectedHandle == null)
                {
                    _handleButton.Visible = false;

                    for (var i = 0; i < _nudgeButtons.Length; i++)
                    {
                        _nudgeButtons[i].Visible = false;
                    }
                }
                else
                {
                    _handleButton.Visible = true;
                    _handleButton.Text = selectedHandle.DisplayName;

                    for (var i = 0; i < _nudgeButtons.Length; i++)
                    {
                        // A direction button is shown only when its flag is set in the handle's
                        // NudgeDirections.
                        _nudgeButtons[i].Visible = (selectedHandle.NudgeDirections & __nudgeDirections[i]) != 0;
                    }
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        private readonly TelvarenButtonView _handleButton;
        private readonly TelvarenButtonView[] _nudgeButtons;
        #endregion

        #region Fields
        private ITelvarenEditableGraphicHandle _selectedHandle;
        /// <summary>
        /// Distance passed to Nudge: 1 on a press, then raised by Timer_Tick while the button is
        /// held.
        /// </summary>
        private float _nudgeDistance;
        private TelvarenCardinalDirections _nudgeDirection;
        private readonly Timer _timer;
        /// <summary>
        /// UTC time of the last press; Timer_Tick measures the hold time from it.
        /// </summary>
        private DateTime _downTime;
        #endregion
    }
}
