/*
 * Provides an adjuster panel for the current content's graphic: a top button cycles through the
 * graphic's handles, and up to eight direction buttons nudge the selected handle. Pressing a
 * direction button nudges once and starts a 200 ms timer; while the button stays held, each tick
 * nudges again with a distance that doubles every second. Selecting a handle shows only the
 * direction buttons that the handle allows, and changing content clears the selection.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View.Implementation
{
    public class TelvarenGraphicAdjusterView : TelvarenAggregateView
    {
        /// <summary>
        /// Runs clockwise from NorthWest; index i here matches _nudgeButtons[i], which is how a
        /// pressed button maps back to its direction.
        /// </summary>
        static readonly TelvarenCardinalDirections[] __nudgeDirections = new[] { TelvarenCardinalDirections.NorthWest, TelvarenCardinalDirections.North, TelvarenCardinalDirections.NorthEast, TelvarenCardinalDirections.East, TelvarenCardinalDirections.SouthEast, TelvarenCardinalDirections.South, TelvarenCardinalDirections.SouthWest, TelvarenCardinalDirections.West };

        ITelvarenEditableGraphicHandle _selectedHandle;
        readonly TelvarenButtonView _handleButton;
        readonly TelvarenButtonView[] _nudgeButtons;
        /// <summary>
        /// Set to 1 on press and grown by Timer_Tick while held.
        /// </summary>
        float _nudgeDistance;
        TelvarenCardinalDirections _nudgeDirection;
        readonly Timer _timer;
        /// <summary>
        /// UTC time of the latest press, used to measure how long the button has been held.
        /// </summary>
        DateTime _downTime;
        
        public TelvarenGraphicAdjusterView()
            : base(new TelvarenNamedItem("Graphic", "Graphic"))
        {
            BackBrush = TelvarenBrushes.Graphite;

            _handleButton = new TelvarenButtonView(new TelvarenNamedItem("btnHandle", "btnHandle"));
            _handleButton.Click += btnHandle_Click;
            AddView(_handleButton);

            _nudgeButtons = new TelvarenButtonView[__nudgeDirections.Length];
            for (var xx = 0; xx < __nudgeDirections.Length; xx++)
            {
                var name = __nudgeDirections[xx].ToString();
                var nb = new TelvarenButtonView(new TelvarenNamedItem(name, name));
                nb.Click += btnNudge_Click;
                nb.ValueChanged += btnNudge_ValueChanged;
                nb.Text = name;
                _nudgeButtons[xx] = nb;
                AddView(nb);
            }

            _timer = new Timer();
            _timer.Interval = 200;
            _timer.Tick += Timer_Tick;

            PositionButtons();
        }

        protected override void OnContentChanged()
        {
            // Also calls ShowButtons directly, because the setter skips it when the selection was
            // already null.
            SelectedHandle = null;
            ShowButtons();
        }

        /// <summary>
        /// Left empty because PositionButtons sets every sub-view's bounds.
        /// </summary>
        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
        }

        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            base.OnMouseDown(location, buttons, clicks, modifiers);
            // Returns true whatever the base call returned.
            return true;
        }

        public ITelvarenEditableGraphicHandle SelectedHandle
        {
            get
            {
                return _selectedHandle;
            }
            set
            {
                // Uses reference equality, so SelectedHandleChanged fires only on a real change.
                if (!ReferenceEquals(_selectedHandle, value))
                {
                    _selectedHandle = value;
                    ShowButtons();
                    if (SelectedHandleChanged != null)
                        SelectedHandleChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler SelectedHandleChanged;

        protected override void OnClientBoundsChanged()
        {
            PositionButtons();
            base.OnClientBoundsChanged();
        }

        void btnHandle_Click(object sender, EventArgs e)
        {
            var handles = GetHandles();
            if (handles.Length > 0)
            {
                // IndexOf gives -1 when nothing is selected, so (−1+1) % n picks the first handle;
                // after the last handle it wraps back to the first.
                var index = Array.IndexOf(handles, SelectedHandle);
                SelectedHandle = handles[(index + 1) % handles.Length];
            }
        }

        void btnNudge_Click(object sender, EventArgs e)
        {
        }

        void btnNudge_ValueChanged(object sender, EventArgs e)
        {
            var button = (TelvarenButtonView)sender;
            // A press nudges at once by 1 and starts repeating; any other value stops the timer.
            if (button.Value == TelvarenCondition.Pressed)
            {
                _nudgeDistance = 1;
                var index = Array.IndexOf(_nudgeButtons, button);
                _nudgeDirection = __nudgeDirections[index];
                NudgeSelectedHandle();
                _downTime = DateTime.UtcNow;
                _timer.Enabled = true;
            }
            else
            {
                _timer.Enabled = false;
            }
        }

        void NudgeSelectedHandle()
        {
            var handle = SelectedHandle;
            if (handle != null)
                handle.Nudge(_nudgeDistance, _nudgeDirection);
        }

        void Timer_Tick(object sender, EventArgs e)
        {
            // For example, 1500 ms gives 1 << 0 = 1; 2500 ms gives 2; 3500 ms gives 4. Under 1000
            // ms no repeat nudge happens.
            var elapsed = DateTime.UtcNow - _downTime;
            var milli = (int)elapsed.TotalMilliseconds;
            if (milli > 1000)
            {
                _nudgeDistance = 1 << (milli / 1000 - 1);
                NudgeSelectedHandle();
            }
        }

        void PositionButtons()
        {
            // One button size is a third of the width. With a width of 90 this is 30: the handle
            // button fills the top 90×30, and the center point is (X+30, Y+60), with each nudge
            // button offset from it by 30 in its direction.
            var smallSize = (float)ClientBounds.SizeX / 3f;
            _handleButton.ClientBounds = new TelvarenRectangleF(ClientBounds.Location, new TelvarenVector2F(ClientBounds.SizeX, smallSize));
            var center = new TelvarenVector2F(ClientBounds.X + ClientBounds.SizeX / 2 - smallSize / 2, ClientBounds.Y + smallSize * 2);
            for (var xx = 0; xx < _nudgeButtons.Length; xx++)
                _nudgeButtons[xx].ClientBounds = new TelvarenRectangleF(TelvarenMath.OffsetPoint(center, smallSize, __nudgeDirections[xx]), new TelvarenVector2F(smallSize, smallSize));
        }

        ITelvarenEditableGraphicHandle[] GetHandles()
        {
            var graphic = Content as ITelvarenGraphic;
            if (graphic != null)
                return graphic.GetHandles();
            // Content that is not a graphic yields no handles, so the handle button does nothing.
            return new ITelvarenEditableGraphicHandle[] { };
        }

        void ShowButtons()
        {
            // Batches the visibility and text changes between BeginUpdate and EndUpdate; the
            // finally block ensures EndUpdate runs even if a handle property throws.
            BeginUpdate();
            try
            {
                var selected = SelectedHandle;
                if (selected == null)
                {
                    _handleButton.Visible = false;
                    for (var xx = 0; xx < _nudgeButtons.Length; xx++)
                        _nudgeButtons[xx].Visible = false;
                }
                else
                {
                    _handleButton.Visible = true;
                    _handleButton.Text = selected.DisplayName;
                    for (var xx = 0; xx < _nudgeButtons.Length; xx++)
                    {
                        // NudgeDirections is treated as a flags value, so each button shows only
                        // if its direction bit is set.
                        _nudgeButtons[xx].Visible = (selected.NudgeDirections & __nudgeDirections[xx]) != 0;
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
