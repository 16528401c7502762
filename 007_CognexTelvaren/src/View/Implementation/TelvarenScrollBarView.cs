/*
 * Implements a one-axis scroll bar view that holds an integer Value within Minimum..Maximum and
 * draws two arrow buttons, a draggable thumb and the track areas on either side of it. The content
 * length comes from TotalSize, from a fixed per-item size (AllItemsSize) or from a per-item array
 * (ActualItemSizes). ComputeBounds combines that length with the client size to get the page step,
 * the highest value that still fills the view, and the rectangles for each part. Invalidation
 * clears _boundsValid, and drawing and mouse-down rebuild the layout lazily before they use it.
 * The mouse handlers map hits on those rectangles to small steps, page steps or a thumb drag that
 * captures the mouse.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Properties;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View.Implementation
{
    public class TelvarenScrollBarView : TelvarenView
    {
        #region Constructors

        /// <summary>
        /// Both buttons become children of this view and share the same look; only the icon depends
        /// on orientation, with left and right arrows for horizontal bars and up and down arrows
        /// for vertical ones.
        /// </summary>
        public TelvarenScrollBarView(ITelvarenNamedItem name, bool horizontal)
            : base(name)
        {
            this._horizontal = horizontal;

            Background = TelvarenColors.Gray;

            _decButton.Container = this;
            _decButton.Background = TelvarenColors.LightGray;
            _decButton.Border = CreateButtonBorder();
            _decButton.HorizontalIconAlignment = TelvarenHorizontalAlignment.Center;
            _decButton.VerticalIconAlignment = TelvarenVerticalAlignment.Center;
            _decButton.Icon = TelvarenImage.CacheBitmap(horizontal ? Resources.ScrollLeft : Resources.ScrollUp);

            _incButton.Container = this;
            _incButton.Background = TelvarenColors.LightGray;
            _incButton.Border = CreateButtonBorder();
            _incButton.HorizontalIconAlignment = TelvarenHorizontalAlignment.Center;
            _incButton.VerticalIconAlignment = TelvarenVerticalAlignment.Center;
            _incButton.Icon = TelvarenImage.CacheBitmap(horizontal ? Resources.ScrollRight : Resources.ScrollDown);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each call builds a new border, so the two buttons do not share one instance.
        /// </summary>
        private static TelvarenBorder CreateButtonBorder()
        {
            return new TelvarenBorder(TelvarenBorderShape.Square, TelvarenBorderEffect.Embossed, 6, 0, 0, false);
        }

        #region Dispose

        /// <summary>
        /// The buttons are disposed and set to null. ComputeBounds, drawing and the mouse handlers
        /// check them for null, so after disposal they skip all button work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_incButton != null)
                {
                    _incButton.Dispose();
                    _incButton = null;
                }

                if (_decButton != null)
                {
                    _decButton.Dispose();
                    _decButton = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #endregion Methods

        #region Properties

        /// <summary>
        /// The setter does nothing when the value is unchanged and throws when it lies outside
        /// Minimum..Maximum; otherwise it raises ValueChanged before invalidating. It accepts
        /// values above the highest scrollable value, and ComputeBounds pulls those back later.
        /// </summary>
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (_value != value)
                {
                    if (value < _minimum || value > _maximum)
                    {
                        throw new ArgumentOutOfRangeException("Value");
                    }
                    _value = value;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, EventArgs.Empty);
                    }
                    OnInvalidated();
                }
            }
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// Raising the minimum above Maximum moves Maximum up first, so the Value setter's range
        /// check passes when Value is then pulled up. That path raises ValueChanged and
        /// invalidates; otherwise the view is only invalidated. Example: Minimum 0, Maximum 5 and
        /// Value 2, then setting Minimum to 8, gives Maximum 8, Minimum 8 and Value 8.
        /// </summary>
        public int Minimum
        {
            get
            {
                return _minimum;
            }
            set
            {
                if (_minimum != value)
                {
                    if (_maximum < value)
                    {
                        _maximum = value;
                    }
                    _minimum = value;
                    if (Value < value)
                    {
                        Value = value;
                    }
                    else
                    {
                        OnInvalidated();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors Minimum: lowering the maximum below Minimum moves Minimum down first, and Value
        /// is then pulled down to the new maximum if it lies above it.
        /// </summary>
        public int Maximum
        {
            get
            {
                return _maximum;
            }
            set
            {
                if (_maximum != value)
                {
                    if (_minimum > value)
                    {
                        _minimum = value;
                    }
                    _maximum = value;
                    if (Value > value)
                    {
                        Value = value;
                    }
                    else
                    {
                        OnInvalidated();
                    }
                }
            }
        }

        /// <summary>
        /// Once AllItemsSize is set, the total is derived as item size times item count and the
        /// stored value is ignored; for example, item size 20 with Minimum 0 and Maximum 9 gives
        /// 200. The setter rejects values below 1.
        /// </summary>
        public int TotalSize
        {
            get
            {
                if (_allItemsSize != -1)
                {
                    return _allItemsSize * (Maximum - Minimum + 1);
                }
                else
                {
                    return _totalSize;
                }
            }
            set
            {
                if (_totalSize != value)
                {
                    if (value < 1)
                    {
                        throw new ArgumentOutOfRangeException("TotalSize");
                    }
                    _totalSize = value;
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// A value of -1 in _allItemsSize means no fixed size was set, and the getter then divides
        /// TotalSize by the item count with a floor of 1. For example, 1000 over 50 items gives 20,
        /// and 30 over 50 items gives 1. The zero-count branch breaks into an attached debugger and
        /// returns 1.
        /// </summary>
        public int AllItemsSize
        {
            get
            {
                if (_allItemsSize != -1)
                {
                    return _allItemsSize;
                }
                else if (Maximum - Minimum + 1 != 0)
                {
                    return Math.Max(1, TotalSize / (Maximum - Minimum + 1));
                }
                else
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                    return 1;
                }
            }
            set
            {
                if (_allItemsSize != value)
                {
                    if (value < 1)
                    {
                        throw new ArgumentOutOfRangeException("AllItemsHeight");
                    }
                    _allItemsSize = value;
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// The array needs exactly one entry per value in Minimum..Maximum, so the range has to be
        /// set before the sizes. TotalSize becomes the sum of the entries and throws if that sum is
        /// below 1. Assigning the same array instance again is ignored, even if its entries have
        /// changed.
        /// </summary>
        public int[] ActualItemSizes
        {
            get
            {
                return _actualItemSizes;
            }
            set
            {
                if (_actualItemSizes != value)
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException("ActualItemHeights");
                    }
                    if (value.Length < 1)
                    {
                        throw new ArgumentOutOfRangeException("ActualItemHeights");
                    }
                    if (value.Length != (Maximum - Minimum + 1))
                    {
                        throw new ArgumentException("", "ActualItemSizes");
                    }
                    _actualItemSizes = value;
                    int total = 0;
                    foreach (int size in _actualItemSizes)
                    {
                        total += size;
                    }
                    TotalSize = total;
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// SmallChange is the step used by the arrow buttons; values below 1 throw.
        /// </summary>
        public int SmallChange
        {
            get
            {
                return _smallChange;
            }
            set
            {
                if (_smallChange != value)
                {
                    if (value < 1)
                    {
                        throw new ArgumentOutOfRangeException("SmallChange");
                    }
                    _smallChange = value;
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Enabled is read from and written to EnabledProperty.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return EnabledProperty.Value;
            }
            set
            {
                EnabledProperty.Value = value;
            }
        }

        #endregion Properties

        #region Overridden methods

        /// <summary>
        /// Any non-null content throws, so this view never holds content.
        /// </summary>
        protected override bool ValidateContent(object value)
        {
            if (value != null)
            {
                throw new NotSupportedException("This view does not support Content.");
            }
            return true;
        }

        /// <summary>
        /// Every invalidation marks the layout stale, so the next draw or mouse-down rebuilds it.
        /// </summary>
        protected override void OnInvalidated(TelvarenRectangleF rect)
        {
            _boundsValid = false;
            base.OnInvalidated(rect);
        }

        /// <summary>
        /// Recomputes the page step, the highest scrollable value and the rectangles of the
        /// buttons, track areas and thumb from the client bounds, then clamps Value. It returns
        /// early once the buttons have been disposed.
        /// </summary>
        internal void ComputeBounds()
        {
            if (_incButton == null || _decButton == null)
            {
                return;
            }
            int size = (int)ClientBounds.SizeY;
            int sizeX = (int)ClientBounds.SizeX;
            // For a horizontal bar the two lengths swap, so from here on size is the length along
            // the scroll axis and sizeX the thickness across it.
            if (_horizontal)
            {
                int tmp = size;
                size = sizeX;
                sizeX = tmp;
            }
            // The buttons are square, so their length along the axis equals the bar's thickness.
            int buttonSize = sizeX;
            int total = Math.Max(1, _maximum - _minimum + 1);
            _largeChange = total - 1;
            // The page step is the number of items that fit in the view, less one. Example: size
            // 100, 50 items and TotalSize 1000 give 100 * 50 / 1000 - 1 = 4, with a floor of 1.
            if (TotalSize > 0)
            {
                _largeChange = Math.Max(1, size * total / TotalSize - 1);
            }

            // Without per-item sizes, the last start value is Maximum minus the number of whole
            // items that fit, plus one. Example: size 100, AllItemsSize 20 and Maximum 49 give 5
            // visible items and a result of 45, so values 45..49 fill the view.
            if (_actualItemSizes == null)
            {
                int visible = size / AllItemsSize;
                _maxScrollableValue = Maximum - visible + 1;
            }
            else
            {
                // Walks backward from the last item, summing sizes until the sum reaches the view
                // length, to find where the last screenful begins. Example: sizes 30, 30, 30, 30
                // with size 70 stop at index 1 with a sum of 90, so the start becomes Minimum + 2,
                // where items 2 and 3 fit.
                int index = _actualItemSizes.Length - 1;
                int itemSize = _actualItemSizes[index];
                if (itemSize < size && index > 0)
                {
                    do
                    {
                        if (--index >= 0)
                        {
                            itemSize += _actualItemSizes[index];
                        }
                    }
                    while (index > 0 && itemSize < size);
                }
                // Adds one to the start index only when the last screenful overflows the view, so
                // an exact fit starts at that index; the clamp below keeps it within Minimum..Maximum.
                _maxScrollableValue = Minimum + index + (itemSize > size ? 1 : 0);
            }
            _maxScrollableValue = Math.Max(Minimum, Math.Min(Maximum, _maxScrollableValue));

            // The track is whatever length remains after both buttons.
            int sliderSize = Math.Max(0, size - buttonSize * 2);

            int prevButtonSize, thumbSize, nextButtonSize;
            int prevSliderSize, nextSliderSize;
            // When the bar is too short for a track, the two buttons split its length, the
            // decrement button taking the odd pixel, and the thumb and track areas get zero
            // length. Example: size 25 gives 13 for decrement and 12 for increment.
            if (sliderSize == 0)
            {
                prevButtonSize = size / 2;
                thumbSize = prevSliderSize = nextSliderSize = 0;
                nextButtonSize = size - prevButtonSize;
            }
            else
            {
                prevButtonSize = nextButtonSize = buttonSize;
                // The thumb length is the track scaled by the visible fraction of the content. It
                // is at least the smaller of half the track and _minimumDesiredSliderSize, at
                // least 1, and at most the track. Example: size 200 and thickness 16 give a
                // 168-pixel track, and TotalSize 1000 gives 33.6, which is raised to the 50
                // minimum.
                if (TotalSize > size && size > 0)
                {
                    int minThumbSize = Math.Max(1, Math.Min(sliderSize / 2, _minimumDesiredSliderSize));
                    thumbSize = Math.Min(Math.Max((int)((double)size / TotalSize * sliderSize), minThumbSize), sliderSize);
                }
                else
                {
                    // When all the content fits, the thumb fills the whole track.
                    thumbSize = sliderSize;
                }

                // availRange is the free travel of the thumb within the track.
                int availRange = sliderSize - thumbSize;
                // At or beyond the highest scrollable value, all the free travel lies before the
                // thumb, so the thumb sits at the far end.
                if (Value >= _maxScrollableValue)
                {
                    nextSliderSize = availRange;
                    prevSliderSize = 0;
                }
                else
                {
                    // The free travel is spread over the scrollable values: each value gets
                    // availRange / maxRange pixels, and the remainder is shared in proportion to
                    // position. maxRange is at least 1 here because Value lies below
                    // _maxScrollableValue and not below Minimum. Example: availRange 118, maxRange
                    // 45 and Value 10 above Minimum give step 2 and remainder 28, so 20 +
                    // round(6.2) = 26 pixels before the thumb and 92 after it.
                    int posInRange = Value - Minimum;
                    int maxRange = _maxScrollableValue - Minimum;
                    double pos = (double)posInRange / (double)maxRange;
                    int step = availRange / maxRange;
                    int inc = availRange % maxRange;
                    nextSliderSize = step * posInRange + (int)Math.Round(inc * pos);
                    nextSliderSize = Math.Max(0, nextSliderSize);
                    prevSliderSize = availRange - nextSliderSize;
                }
            }

            // The parts are laid end to end along the axis, each starting at the previous one's
            // far edge: decrement button, track before the thumb, thumb, track after the thumb,
            // then increment button. The thumb is inset by one pixel on each side across the axis.
            if (_horizontal)
            {
                _decButton.ClientBounds = new TelvarenRectangleF(
                    ClientBounds.X, ClientBounds.Y,
                    nextButtonSize, ClientBounds.SizeY);
                _beforeSliderBounds = new TelvarenRectangleF(
                    _decButton.ClientBounds.LastX, ClientBounds.Y,
                    nextSliderSize, ClientBounds.SizeY);
                _sliderBounds = new TelvarenRectangleF(
                    _beforeSliderBounds.LastX, ClientBounds.Y + 1, thumbSize, ClientBounds.SizeY - 2);
                _afterSliderBounds = new TelvarenRectangleF(
                    _sliderBounds.LastX, ClientBounds.Y,
                    prevSliderSize, ClientBounds.SizeY);
                _incButton.ClientBounds = new TelvarenRectangleF(
                    _afterSliderBounds.LastX, ClientBounds.Y,
                    prevButtonSize, ClientBounds.SizeY);
            }
            else
            {
                _decButton.ClientBounds = new TelvarenRectangleF(
                    ClientBounds.X, ClientBounds.Y,
                    ClientBounds.SizeX, nextButtonSize);
                _beforeSliderBounds = new TelvarenRectangleF(
                    ClientBounds.X, _decButton.ClientBounds.LastY,
                    ClientBounds.SizeX, nextSliderSize);
                _sliderBounds = new TelvarenRectangleF(
                    ClientBounds.X + 1, _beforeSliderBounds.LastY, ClientBounds.SizeX - 2, thumbSize);
                _afterSliderBounds = new TelvarenRectangleF(
                    ClientBounds.X, _sliderBounds.LastY,
                    ClientBounds.SizeX, prevSliderSize);
                _incButton.ClientBounds = new TelvarenRectangleF(
                    ClientBounds.X, _afterSliderBounds.LastY,
                    ClientBounds.SizeX, prevButtonSize);
            }
            // Bounds are marked valid before Value is clamped. The clamp handles a highest
            // scrollable value that has shrunk, for example after a resize or a range change, and
            // goes through the Value setter with its event and invalidation.
            _boundsValid = true;
            if (Value > _maxScrollableValue)
            {
                Value = _maxScrollableValue;
            }
        }

        protected override float GetDrawingScale()
        {
            // Scroll bar views don't scale.
            return 1.0f;
        }

        /// <summary>
        /// The layout is rebuilt lazily here. The background is filled first, then both buttons are
        /// drawn, and the thumb is drawn last on top.
        /// </summary>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            if (!_boundsValid)
            {
                ComputeBounds();
            }
            if (BackBrush != null)
            {
                surface.FillRectangle(BackBrush, ClientBounds);
            }
            if (_incButton != null)
            {
                _incButton.Draw(surface);
            }
            if (_decButton != null)
            {
                _decButton.Draw(surface);
            }
            DrawSliderHandle(surface);
        }

        /// <summary>
        /// Draws the thumb as a raised 3D rectangle, then adds a grip of three ridges when the
        /// thumb is longer than 15 pixels along the axis. The grip lines run across the thumb:
        /// vertical lines on a horizontal bar and horizontal lines on a vertical bar. Each ridge is
        /// a white line followed by a dark gray line offset by deltaSeg, and deltaSeg2 moves on to
        /// the next ridge.
        /// </summary>
        private void DrawSliderHandle(ITelvarenSurface surface)
        {
            Drawing.TelvarenDrawing.Draw3DSquareRectangle(surface,
                _sliderBounds, 4, TelvarenColors.LightGray, true, true, true, false);

            TelvarenLineSegment segment = new TelvarenLineSegment();
            TelvarenLineSegment deltaSeg = new TelvarenLineSegment();
            TelvarenLineSegment deltaSeg2 = new TelvarenLineSegment();
            if (_horizontal && _sliderBounds.SizeX > 3 * 5)
            {
                // The first line starts 3 pixels from the thumb's center along the axis. It is
                // inset from the edges by a quarter of the thumb's thickness, and by two more
                // pixels at the far end.
                float startX = (float)Math.Floor(_sliderBounds.Center.X) + 3;
                float insideMargin = (float)Math.Floor(_sliderBounds.SizeY / 4);
                segment = new TelvarenLineSegment(startX,
                    _sliderBounds.Y + insideMargin,
                    startX,
                    _sliderBounds.LastY - insideMargin - 2);
                deltaSeg = new TelvarenLineSegment(-1, 1, -1, 1);
                deltaSeg2 = new TelvarenLineSegment(-1, -1, -1, -1);
            }
            else if (!_horizontal && _sliderBounds.SizeY > 3 * 5)
            {
                float startY = (float)Math.Floor(_sliderBounds.Center.Y) - 3;
                float insideMargin = (float)Math.Floor(_sliderBounds.SizeX / 4);
                segment = new TelvarenLineSegment(
                    _sliderBounds.X + insideMargin,
                    startY,
                    _sliderBounds.LastX - insideMargin - 2,
                    startY);
                deltaSeg = new TelvarenLineSegment(1, 1, 1, 1);
                deltaSeg2 = new TelvarenLineSegment(-1, 1, -1, 1);
            }
            const int Lines = 3;
            // The grip is skipped while segment still holds its default, that is, when the thumb
            // is too short.
            if (!segment.IsEmpty)
            {
                for (int i = 0; i < Lines; i++)
                {
                    surface.DrawLine(TelvarenPens.White, segment);
                    segment += deltaSeg;
                    surface.DrawLine(TelvarenPens.DarkGray, segment);
                    segment += deltaSeg2;
                }
            }
        }

        #region Mouse Interactions

        /// <summary>
        /// Rebuilds a stale layout and ends any drag left from a missed mouse-up, then tests the
        /// parts in order. A button hit presses that button and steps by SmallChange, a hit on the
        /// track before or after the thumb pages by the computed page step, and a hit on the thumb
        /// starts a drag. It returns true even when nothing was hit, so every click on the bar
        /// counts as handled.
        /// </summary>
        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons,
            int clicks, TelvarenModifierKeys modifiers)
        {
            if (!_boundsValid)
            {
                ComputeBounds();
            }
            if (MouseCaptured)
            {
                EndDrag(location);
            }
            if (_decButton != null)
            {
                TelvarenRectangleF bounds = _decButton.ClientBounds;
                if (bounds.Contains(location))
                {
                    _decButton.Value = TelvarenCondition.On;
                    DecrementSmall();
                    return true;
                }
            }
            if (_incButton != null)
            {
                if (_incButton.ClientBounds.Contains(location))
                {
                    _incButton.Value = TelvarenCondition.On;
                    IncrementSmall();
                    return true;
                }
            }
            if (_beforeSliderBounds.Contains(location))
            {
                DecrementLarge();
            }
            else if (_afterSliderBounds.Contains(location))
            {
                IncrementLarge();
            }
            else if (_sliderBounds.Contains(location))
            {
                BeginDrag(location);
            }
            return true;
        }

        /// <summary>
        /// During a drag, every move updates Value; otherwise the move is left unhandled.
        /// </summary>
        public override bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            if (MouseCaptured)
            {
                ExecuteDrag(location);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only one release is handled per call: a pressed button is released and redrawn first,
        /// and otherwise an active drag ends.
        /// </summary>
        public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            if (_decButton != null && _decButton.Value == TelvarenCondition.On)
            {
                _decButton.Value = TelvarenCondition.Off;
                OnInvalidated();
                return true;
            }
            if (_incButton != null && _incButton.Value == TelvarenCondition.On)
            {
                _incButton.Value = TelvarenCondition.Off;
                OnInvalidated();
                return true;
            }
            if (MouseCaptured)
            {
                EndDrag(location);
                return true;
            }
            return false;
        }

        private void DecrementSmall()
        {
            Value = Math.Max(Minimum, Value - SmallChange);
        }

        private void DecrementLarge()
        {
            Value = Math.Max(Minimum, Value - _largeChange);
        }

        /// <summary>
        /// Increments stop at the highest scrollable value rather than at Maximum, so the last
        /// screenful stays full; decrements stop at Minimum.
        /// </summary>
        private void IncrementSmall()
        {
            Value = Math.Min(_maxScrollableValue, Value + SmallChange);
        }

        private void IncrementLarge()
        {
            Value = Math.Min(_maxScrollableValue, Value + _largeChange);
        }

        /// <summary>
        /// The drag works relative to the press point and to the value at that moment, so grabbing
        /// the thumb away from its center does not change Value.
        /// </summary>
        private void BeginDrag(TelvarenVector2F location)
        {
            MouseCaptured = true;
            _initialDragLocation = location;
            _initialDragValue = _value;
        }

        /// <summary>
        /// Maps the pixel distance moved since the press to a value change by scaling the free
        /// track length onto Maximum minus Minimum, rounding to nearest by adding half the range.
        /// The result is kept between Minimum and the highest scrollable value. Example: 30 pixels
        /// on a 118-pixel range with a span of 49 gives (1470 + 59) / 118 = 12, which is added to
        /// the start value. A zero-length track or an empty range leaves Value unchanged.
        /// </summary>
        private void ExecuteDrag(TelvarenVector2F location)
        {
            int delta = 0;
            int range = 0;
            if (_horizontal)
            {
                delta = (int)(location.X - _initialDragLocation.X);
                range = (int)(_beforeSliderBounds.SizeX + _afterSliderBounds.SizeX);
            }
            else
            {
                delta = (int)(location.Y - _initialDragLocation.Y);
                range = (int)(_beforeSliderBounds.SizeY + _afterSliderBounds.SizeY);
            }
            int maxValue = _maximum - _minimum;
            if (range <= 0 || maxValue <= 0)
            {
                return;
            }
            int newValue = ((delta * maxValue + (range / 2)) / range) + _initialDragValue;
            Value = Math.Min(_maxScrollableValue, Math.Max(_minimum, newValue));
        }

        /// <summary>
        /// Only releases mouse capture; Value keeps whatever the last move set.
        /// </summary>
        private void EndDrag(TelvarenVector2F location)
        {
            MouseCaptured = false;
        }

        #endregion Mouse Interactions

        #endregion Overridden methods

        #region Private fields

        private int _value;
        private int _minimum;
        /// <summary>
        /// The highest start value that still fills the view, set by ComputeBounds and used as the
        /// upper clamp for steps and drags.
        /// </summary>
        private int _maxScrollableValue;
        private int _totalSize = 10;
        /// <summary>
        /// The page step, recomputed by ComputeBounds.
        /// </summary>
        private int _largeChange = 1;
        private int _smallChange = 1;
        private int _maximum = 100;

        private TelvarenVector2F _initialDragLocation;
        private int _initialDragValue;

        private TelvarenButtonView _incButton = new TelvarenButtonView();
        private TelvarenButtonView _decButton = new TelvarenButtonView();

        /// <summary>
        /// -1 means no fixed per-item size is set.
        /// </summary>
        private int _allItemsSize = -1;
        private int[] _actualItemSizes;
        /// <summary>
        /// Cleared by every invalidation and set again at the end of ComputeBounds.
        /// </summary>
        private bool _boundsValid;

        /// <summary>
        /// The preferred minimum thumb length, capped at half the track.
        /// </summary>
        internal int _minimumDesiredSliderSize = 50;
        private readonly bool _horizontal;
        /// <summary>
        /// These three rectangles are filled by ComputeBounds and used for both hit testing and
        /// drawing.
        /// </summary>
        internal TelvarenRectangleF _beforeSliderBounds;
        internal TelvarenRectangleF _sliderBounds;
        internal TelvarenRectangleF _afterSliderBounds;
        #endregion Private fields

        /// <summary>
        /// The automation provider is created once, by type name, on first access and then cached
        /// in ProviderFragment.
        /// </summary>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment Provider
        {
            get { return ProviderFragment ?? (ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenScrollBarViewProvider")); }
        }

        public bool Horizontal
        {
            get { return _horizontal; }
        }
    }
}
