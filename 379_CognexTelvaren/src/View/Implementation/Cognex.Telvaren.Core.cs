/*
 * Provides scroll bar, text-scrolling, selection, stacked-list and status views for the Telvaren
 * view layer. The scroll bar view keeps Minimum <= Value <= Maximum and lays out two button views,
 * the track space before and after the slider, and the slider itself. That layout is rebuilt
 * lazily: invalidation clears a flag, and the next draw or mouse-down recomputes it before use.
 * Mouse input moves Value by small or large steps or by dragging under mouse capture. The scroll
 * controller tracks a horizontal pixel offset for content wider than its area. The remaining views
 * forward child selection, host a list table as content, or color and draw status indicators from
 * Content.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Automation.Provider;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Properties;
namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Vertical or horizontal scroll bar whose layout depends on Value, the item range, the sizes
    /// of items and the client bounds; the layout is cached until the next invalidation.
    /// </summary>
    public class TelvarenScrollBarView : TelvarenView
    {
        /// <summary>
        /// Both buttons get this view as Container, so they are drawn and hit-tested inside it; the
        /// decrement button shows the left or up icon and the increment button the right or down
        /// icon, depending on orientation.
        /// </summary>
        public TelvarenScrollBarView(ITelvarenNamedItem name, bool horizontal)
            : base(name)
        {
            this._horizontal = horizontal;
            base.Background = TelvarenColors.Gray;
            this._decButton.Container = this;
            this._decButton.Background = TelvarenColors.LightGray;
            this._decButton.Border = CreateButtonBorder();
            this._decButton.HorizontalIconAlignment = TelvarenHorizontalAlignment.Center;
            this._decButton.VerticalIconAlignment = TelvarenVerticalAlignment.Center;
            this._decButton.Icon = TelvarenImage.CacheBitmap(horizontal ? Resources.ScrollLeft : Resources.ScrollUp);
            this._incButton.Container = this;
            this._incButton.Background = TelvarenColors.LightGray;
            this._incButton.Border = CreateButtonBorder();
            this._incButton.HorizontalIconAlignment = TelvarenHorizontalAlignment.Center;
            this._incButton.VerticalIconAlignment = TelvarenVerticalAlignment.Center;
            this._incButton.Icon = TelvarenImage.CacheBitmap(horizontal ? Resources.ScrollRight : Resources.ScrollDown);
        }

        private static TelvarenBorder CreateButtonBorder()
        {
            return new TelvarenBorder(TelvarenBorderShape.Rectangle, TelvarenBorderEffect.Round3DOut, 6, 0, 0, false);
        }

        /// <summary>
        /// Buttons are set to null after disposal so that ComputeBounds, drawing and the mouse
        /// handlers skip them through their null checks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._incButton != null)
                {
                    this._incButton.Dispose();
                    this._incButton = null;
                }
                if (this._decButton != null)
                {
                    this._decButton.Dispose();
                    this._decButton = null;
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Setting a value outside [Minimum, Maximum] throws; setting the current value again does
        /// nothing, so ValueChanged fires only on real changes.
        /// </summary>
        public int Value
        {
            get
            {
                return this._value;
            }
            set
            {
                if (this._value != value)
                {
                    if (value < this._minimum || value > this._maximum)
                    {
                        throw new ArgumentOutOfRangeException("Value");
                    }
                    this._value = value;
                    if (this.ValueChanged != null)
                    {
                        this.ValueChanged(this, EventArgs.Empty);
                    }
                    this.OnInvalidated();
                }
            }
        }
        public event EventHandler ValueChanged;
        /// <summary>
        /// Raising Minimum above Maximum pulls Maximum up with it. For example, with a range of
        /// 0..100 and Value 50, setting 200 gives 200..200 and Value 200; the Value setter already
        /// invalidates, so the early return skips a second invalidation.
        /// </summary>
        public int Minimum
        {
            get
            {
                return this._minimum;
            }
            set
            {
                if (this._minimum != value)
                {
                    if (this._maximum < value)
                    {
                        this._maximum = value;
                    }
                    this._minimum = value;
                    if (this.Value < value)
                    {
                        this.Value = value;
                        return;
                    }
                    this.OnInvalidated();
                }
            }
        }
        /// <summary>
        /// Mirror of Minimum: lowering Maximum below Minimum pulls Minimum down, and Value is
        /// clamped down through its setter, which raises ValueChanged.
        /// </summary>
        public int Maximum
        {
            get
            {
                return this._maximum;
            }
            set
            {
                if (this._maximum != value)
                {
                    if (this._minimum > value)
                    {
                        this._minimum = value;
                    }
                    this._maximum = value;
                    if (this.Value > value)
                    {
                        this.Value = value;
                        return;
                    }
                    this.OnInvalidated();
                }
            }
        }
        /// <summary>
        /// When AllItemsSize is unset (-1), the stored size is returned; otherwise the size is
        /// derived from the uniform item size, e.g. item size 20 over 0..9 gives 200, and the
        /// stored value is ignored.
        /// </summary>
        public int TotalSize
        {
            get
            {
                if (this._allItemsSize == -1)
                {
                    return this._totalSize;
                }
                return this._allItemsSize * (this.Maximum - this.Minimum + 1);
            }
            set
            {
                if (this._totalSize != value)
                {
                    // Values below 1 are rejected because ComputeBounds divides by TotalSize.
                    if (value < 1)
                    {
                        throw new ArgumentOutOfRangeException("TotalSize");
                    }
                    this._totalSize = value;
                    this.OnInvalidated();
                }
            }
        }
        /// <summary>
        /// When unset, the size of one item is estimated from TotalSize. With the defaults
        /// (TotalSize 10, range 0..100, 101 items), 10/101 is 0 and the floor of 1 is returned.
        /// </summary>
        public int AllItemsSize
        {
            get
            {
                if (this._allItemsSize != -1)
                {
                    return this._allItemsSize;
                }
                if (this.Maximum - this.Minimum + 1 != 0)
                {
                    return Math.Max(1, this.TotalSize / (this.Maximum - this.Minimum + 1));
                }
                // An item count of zero only arises when Maximum is exactly one below Minimum;
                // this breaks into an attached debugger and still returns 1 so callers can divide
                // by the result.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                return 1;
            }
            set
            {
                if (this._allItemsSize != value)
                {
                    if (value < 1)
                    {
                        throw new ArgumentOutOfRangeException("AllItemsHeight");
                    }
                    this._allItemsSize = value;
                    this.OnInvalidated();
                }
            }
        }
        /// <summary>
        /// Holds one size per item in [Minimum, Maximum]; when set, ComputeBounds uses these sizes
        /// instead of AllItemsSize to find the last scrollable value.
        /// </summary>
        public int[] ActualItemSizes
        {
            get
            {
                return this._actualItemSizes;
            }
            set
            {
                // The check compares array references, so changing elements of the array already
                // assigned does not recompute TotalSize.
                if (this._actualItemSizes != value)
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException("ActualItemHeights");
                    }
                    if (value.Length < 1)
                    {
                        throw new ArgumentOutOfRangeException("ActualItemHeights");
                    }
                    if (value.Length != this.Maximum - this.Minimum + 1)
                    {
                        throw new ArgumentException("", "ActualItemSizes");
                    }
                    this._actualItemSizes = value;
                    int total = 0;
                    int[] actualItemSizes = this._actualItemSizes;
                    for (int i = 0; i < actualItemSizes.Length; i++)
                    {
                        int size = actualItemSizes[i];
                        total += size;
                    }
                    // The sum goes through the TotalSize setter, which throws if the sizes add up
                    // to less than 1.
                    this.TotalSize = total;
                    this.OnInvalidated();
                }
            }
        }
        public int SmallChange
        {
            get
            {
                return this._smallChange;
            }
            set
            {
                if (this._smallChange != value)
                {
                    if (value < 1)
                    {
                        throw new ArgumentOutOfRangeException("SmallChange");
                    }
                    this._smallChange = value;
                    this.OnInvalidated();
                }
            }
        }
        public override bool Enabled
        {
            get
            {
                return this.EnabledProperty.Value;
            }
            set
            {
                this.EnabledProperty.Value = value;
            }
        }
        /// <summary>
        /// The scroll bar draws only its own parts, so any non-null Content is rejected.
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
        /// Clearing the flag makes the next InternalDraw or OnMouseDown call ComputeBounds before
        /// it uses the cached rectangles.
        /// </summary>
        protected override void OnInvalidated(TelvarenRectangleF rect)
        {
            this._boundsValid = false;
            base.OnInvalidated(rect);
        }
        /// <summary>
        /// Computes the large step, the highest value that can be scrolled to, and the rectangles
        /// of the buttons, track parts and slider along the scroll axis.
        /// </summary>
        internal void ComputeBounds()
        {
            if (this._incButton == null || this._decButton == null)
            {
                return;
            }
            // Length runs along the scroll axis and thickness across it; for a horizontal bar the
            // two are swapped below.
            int length = (int)base.ClientBounds.SizeY;
            int thickness = (int)base.ClientBounds.SizeX;
            if (this._horizontal)
            {
                int temp = length;
                length = thickness;
                thickness = temp;
            }
            // Buttons are square, so each takes one thickness of the length.
            int buttonSize = thickness;
            int incButtonSize;
            int sliderSize;
            int afterSliderSize;
            int beforeSliderSize;
            int decButtonSize;
            int itemCount = Math.Max(1, this._maximum - this._minimum + 1);
            // Large change is the number of items that fit in the length, minus one, with a
            // minimum of 1. For example, length 200, 101 items and TotalSize 1010 give
            // 200*101/1010 - 1 = 19.
            this._largeChange = itemCount - 1;
            if (this.TotalSize > 0)
            {
                this._largeChange = Math.Max(1, length * itemCount / this.TotalSize - 1);
            }
            if (this._actualItemSizes == null)
            {
                // With uniform sizes the last page starts at the value that leaves exactly the
                // visible items below it. For example, Maximum 100, item size 10 and length 200
                // give 20 visible items and 81.
                int visibleItems = length / this.AllItemsSize;
                this._maxScrollableValue = this.Maximum - visibleItems + 1;
            }
            else
            {
                // With variable sizes, this walks back from the last item until the accumulated
                // size covers the length. For example, sizes {10,10,10,10} and length 25 stop at
                // index 1 with 30 accumulated, giving Minimum + 2; an exact fit (length 30) gives
                // Minimum + 1.
                int lastIndex = this._actualItemSizes.Length - 1;
                int accumulatedSize = this._actualItemSizes[lastIndex];
                if (accumulatedSize < length && lastIndex > 0)
                {
                    do
                    {
                        if (--lastIndex < 0)
                        {
                            break;
                        }
                        accumulatedSize += this._actualItemSizes[lastIndex];
                    }
                    while (lastIndex > 0 && accumulatedSize < length);
                }
                // The +1 on overshoot keeps the last item fully visible. With sizes {10,10,10,10}
                // and length 25, starting at Minimum + 1 would show 30 pixels and cut off the last
                // item.
                this._maxScrollableValue = this.Minimum + lastIndex + (accumulatedSize > length ? 1 : 0);
            }
            // Clamping keeps the value in range when everything fits or the length is negative or
            // zero.
            this._maxScrollableValue = Math.Max(this.Minimum, Math.Min(this.Maximum, this._maxScrollableValue));
            // Track space is what remains for the slider and the area around it once both buttons
            // are placed.
            int trackSpace = Math.Max(0, length - buttonSize * 2);
            // When the bar is too short for two full buttons, the length is split between them and
            // no slider is shown. For example, length 15 gives the increment button 7 and the
            // decrement button 8.
            if (trackSpace == 0)
            {
                incButtonSize = length / 2;
                int zero;
                sliderSize = (zero = 0);
                beforeSliderSize = (afterSliderSize = zero);
                decButtonSize = length - incButtonSize;
            }
            else
            {
                incButtonSize = (decButtonSize = buttonSize);
                // The slider's share of the track is the visible fraction of the content, held
                // between the minimum slider size and the whole track. For example, length 200,
                // TotalSize 1010 and trackSpace 168 give 33, which is raised to min(84, 50) = 50.
                if (this.TotalSize > length && length > 0)
                {
                    int minSliderSize = Math.Max(1, Math.Min(trackSpace / 2, this._minimumDesiredSliderSize));
                    sliderSize = Math.Min(Math.Max((int)((double)length / (double)this.TotalSize * (double)trackSpace), minSliderSize), trackSpace);
                }
                else
                {
                    sliderSize = trackSpace;
                }
                // Free space is how far the slider can travel; it is split into the space before
                // and the space after the slider.
                int freeSpace = trackSpace - sliderSize;
                // At or past the largest scrollable value the slider sits flush against the increment
                // button. This also covers the case where the range is zero, which would otherwise
                // divide by zero below.
                if (this.Value >= this._maxScrollableValue)
                {
                    beforeSliderSize = freeSpace;
                    afterSliderSize = 0;
                }
                else
                {
                    // Each value step gets an equal integer share of the free space, and the
                    // remainder is spread in proportion. For example, free space 118, range 0..81
                    // and Value 40 give a step of 1 and a remainder of 37, so 40 + round(37*40/81)
                    // = 58 before and 60 after.
                    int offset = this.Value - this.Minimum;
                    int range = this._maxScrollableValue - this.Minimum;
                    double fraction = (double)offset / (double)range;
                    int step = freeSpace / range;
                    int remainder = freeSpace % range;
                    beforeSliderSize = step * offset + (int)Math.Round((double)remainder * fraction);
                    beforeSliderSize = Math.Max(0, beforeSliderSize);
                    afterSliderSize = freeSpace - beforeSliderSize;
                }
            }
            // The parts are placed end to end along the axis: decrement button, space before,
            // slider, space after, increment button. The slider is inset by 1 pixel on each side
            // across the axis.
            if (this._horizontal)
            {
                this._decButton.ClientBounds = new TelvarenRectangleF(base.ClientBounds.X, base.ClientBounds.Y, (float)decButtonSize, base.ClientBounds.SizeY);
                this._beforeSliderBounds = new TelvarenRectangleF(this._decButton.ClientBounds.LastX, base.ClientBounds.Y, (float)beforeSliderSize, base.ClientBounds.SizeY);
                this._sliderBounds = new TelvarenRectangleF(this._beforeSliderBounds.LastX, base.ClientBounds.Y + 1f, (float)sliderSize, base.ClientBounds.SizeY - 2f);
                this._afterSliderBounds = new TelvarenRectangleF(this._sliderBounds.LastX, base.ClientBounds.Y, (float)afterSliderSize, base.ClientBounds.SizeY);
                this._incButton.ClientBounds = new TelvarenRectangleF(this._afterSliderBounds.LastX, base.ClientBounds.Y, (float)incButtonSize, base.ClientBounds.SizeY);
            }
            else
            {
                this._decButton.ClientBounds = new TelvarenRectangleF(base.ClientBounds.X, base.ClientBounds.Y, base.ClientBounds.SizeX, (float)decButtonSize);
                this._beforeSliderBounds = new TelvarenRectangleF(base.ClientBounds.X, this._decButton.ClientBounds.LastY, base.ClientBounds.SizeX, (float)beforeSliderSize);
                this._sliderBounds = new TelvarenRectangleF(base.ClientBounds.X + 1f, this._beforeSliderBounds.LastY, base.ClientBounds.SizeX - 2f, (float)sliderSize);
                this._afterSliderBounds = new TelvarenRectangleF(base.ClientBounds.X, this._sliderBounds.LastY, base.ClientBounds.SizeX, (float)afterSliderSize);
                this._incButton.ClientBounds = new TelvarenRectangleF(base.ClientBounds.X, this._afterSliderBounds.LastY, base.ClientBounds.SizeX, (float)incButtonSize);
            }
            this._boundsValid = true;
            // A Value beyond the last page is pulled back through the setter, which raises
            // ValueChanged; the slider was already placed flush at the end by the branch above, so
            // the layout stays consistent.
            if (this.Value > this._maxScrollableValue)
            {
                this.Value = this._maxScrollableValue;
            }
        }
        protected override float GetDrawingScale()
        {
            return 1f;
        }
        /// <summary>
        /// Parts are drawn in a fixed order: background, buttons, then the slider on top. The track
        /// areas before and after the slider are covered only by the background fill.
        /// </summary>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            if (!this._boundsValid)
            {
                this.ComputeBounds();
            }
            if (this.BackBrush != null)
            {
                surface.FillRectangle(this.BackBrush, base.ClientBounds);
            }
            if (this._incButton != null)
            {
                this._incButton.Draw(surface);
            }
            if (this._decButton != null)
            {
                this._decButton.Draw(surface);
            }
            this.DrawSliderHandle(surface);
        }

        /// <summary>
        /// Draws the raised slider. When it is longer than 15 pixels along its axis, it also draws
        /// a grip of three ridges, each a white line followed by a dark gray line offset by 1
        /// pixel.
        /// </summary>
        private void DrawSliderHandle(ITelvarenSurface surface)
        {
            TelvarenDrawing.Draw3DSquareRectangle(surface, this._sliderBounds, 4, TelvarenColors.LightGray, true, true, true, false);
            TelvarenLineSegment gripLine = default(TelvarenLineSegment);
            TelvarenLineSegment shadowOffset = default(TelvarenLineSegment);
            TelvarenLineSegment nextOffset = default(TelvarenLineSegment);
            // Horizontal grip: the vertical lines start 3 pixels right of the center and are inset
            // by a quarter of the thickness. Each pass moves the line left by 2 pixels in total:
            // -1 for the shadow and -1 for the next ridge.
            if (this._horizontal && this._sliderBounds.SizeX > 15f)
            {
                float x = (float)Math.Floor((double)this._sliderBounds.Center.X) + 3f;
                float inset = (float)Math.Floor((double)(this._sliderBounds.SizeY / 4f));
                gripLine = new TelvarenLineSegment(x, this._sliderBounds.Y + inset, x, this._sliderBounds.LastY - inset - 2f);
                shadowOffset = new TelvarenLineSegment(-1f, 1f, -1f, 1f);
                nextOffset = new TelvarenLineSegment(-1f, -1f, -1f, -1f);
            }
            else if (!this._horizontal && this._sliderBounds.SizeY > 15f)
            {
                // Vertical grip: the horizontal lines start 3 pixels above the center. The two
                // offsets add up to a move of 2 pixels down per pass, with no net move across.
                float y = (float)Math.Floor((double)this._sliderBounds.Center.Y) - 3f;
                float inset = (float)Math.Floor((double)(this._sliderBounds.SizeX / 4f));
                gripLine = new TelvarenLineSegment(this._sliderBounds.X + inset, y, this._sliderBounds.LastX - inset - 2f, y);
                shadowOffset = new TelvarenLineSegment(1f, 1f, 1f, 1f);
                nextOffset = new TelvarenLineSegment(-1f, 1f, -1f, 1f);
            }
            // Smaller sliders leave the segment at its default value, so this test decides whether
            // the grip is drawn.
            if (!gripLine.IsEmpty)
            {
                for (int i = 0; i < 3; i++)
                {
                    surface.DrawLine(TelvarenPens.White, gripLine);
                    gripLine += shadowOffset;
                    surface.DrawLine(TelvarenPens.DarkGray, gripLine);
                    gripLine += nextOffset;
                }
            }
        }
        /// <summary>
        /// The cached rectangles are refreshed first because hit testing relies on them. The event
        /// is always reported as handled, even outside every part.
        /// </summary>
        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            if (!this._boundsValid)
            {
                this.ComputeBounds();
            }
            // A capture still held from a drag is released first, so a new press never continues
            // an old drag.
            if (base.MouseCaptured)
            {
                this.EndDrag(location);
            }
            // Setting the button's Value to True shows it pressed until OnMouseUp clears it; each
            // press moves by exactly one SmallChange and does not repeat.
            if (this._decButton != null && this._decButton.ClientBounds.Contains(location))
            {
                this._decButton.Value = TelvarenCondition.True;
                this.DecrementSmall();
                return true;
            }
            if (this._incButton != null && this._incButton.ClientBounds.Contains(location))
            {
                this._incButton.Value = TelvarenCondition.True;
                this.IncrementSmall();
                return true;
            }
            // Clicking the track before or after the slider pages by the large change computed in
            // ComputeBounds.
            if (this._beforeSliderBounds.Contains(location))
            {
                this.DecrementLarge();
            }
            else if (this._afterSliderBounds.Contains(location))
            {
                this.IncrementLarge();
            }
            else if (this._sliderBounds.Contains(location))
            {
                this.BeginDrag(location);
            }
            return true;
        }
        public override bool OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            if (base.MouseCaptured)
            {
                this.ExecuteDrag(location);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only one pressed button is released per call, and the redraw shows it raised again; drag
        /// capture is ended only when no button was pressed.
        /// </summary>
        public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            if (this._decButton != null && this._decButton.Value == TelvarenCondition.True)
            {
                this._decButton.Value = TelvarenCondition.False;
                this.OnInvalidated();
                return true;
            }
            if (this._incButton != null && this._incButton.Value == TelvarenCondition.True)
            {
                this._incButton.Value = TelvarenCondition.False;
                this.OnInvalidated();
                return true;
            }
            if (base.MouseCaptured)
            {
                this.EndDrag(location);
                return true;
            }
            return false;
        }
        private void DecrementSmall()
        {
            this.Value = Math.Max(this.Minimum, this.Value - this.SmallChange);
        }
        private void DecrementLarge()
        {
            this.Value = Math.Max(this.Minimum, this.Value - this._largeChange);
        }
        /// <summary>
        /// Increments stop at the last scrollable value rather than Maximum, so the last page never
        /// scrolls past its end; decrements stop at Minimum.
        /// </summary>
        private void IncrementSmall()
        {
            this.Value = Math.Min(this._maxScrollableValue, this.Value + this.SmallChange);
        }
        private void IncrementLarge()
        {
            this.Value = Math.Min(this._maxScrollableValue, this.Value + this._largeChange);
        }
        /// <summary>
        /// The drag start position and Value are kept so that each move is measured from the start
        /// and not added up from step to step.
        /// </summary>
        private void BeginDrag(TelvarenVector2F location)
        {
            base.MouseCaptured = true;
            this._initialDragLocation = location;
            this._initialDragValue = this._value;
        }
        /// <summary>
        /// Converts the pixel distance from the drag start into value units, using the slider's
        /// travel (space before plus after) against Maximum - Minimum, rounded to the nearest unit.
        /// </summary>
        private void ExecuteDrag(TelvarenVector2F location)
        {
            int delta = 0;
            int trackLength = 0;
            if (this._horizontal)
            {
                delta = (int)(location.X - this._initialDragLocation.X);
                trackLength = (int)(this._beforeSliderBounds.SizeX + this._afterSliderBounds.SizeX);
            }
            else
            {
                delta = (int)(location.Y - this._initialDragLocation.Y);
                trackLength = (int)(this._beforeSliderBounds.SizeY + this._afterSliderBounds.SizeY);
            }
            // A zero range or a slider with no room to move would make the division meaningless,
            // so the drag is ignored.
            int range = this._maximum - this._minimum;
            if (trackLength <= 0 || range <= 0)
            {
                return;
            }
            // For example, a 30 pixel drag with range 100 and travel 118 gives (3000 + 59) / 118 =
            // 25 added to the starting value, then clamped to [Minimum, last scrollable value].
            int newValue = (delta * range + trackLength / 2) / trackLength + this._initialDragValue;
            this.Value = Math.Min(this._maxScrollableValue, Math.Max(this._minimum, newValue));
        }
        private void EndDrag(TelvarenVector2F location)
        {
            base.MouseCaptured = false;
        }
        public override IRawElementProviderFragment Provider
        {
            get
            {
                // The UI Automation provider is created by type name on first access and reused
                // after that.
                return this.ProviderFragment ?? (this.ProviderFragment = this.CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenScrollBarViewProvider"));
            }
        }
        public bool Horizontal
        {
            get
            {
                return this._horizontal;
            }
        }
        private int _value;
        private int _minimum;
        /// <summary>
        /// Defaults give the range 0..100 with TotalSize 10 until the owner sets real sizes.
        /// </summary>
        private int _maximum = 100;
        private int _totalSize = 10;
        private TelvarenButtonView _incButton = new TelvarenButtonView();
        private TelvarenButtonView _decButton = new TelvarenButtonView();
        /// <summary>
        /// Overwritten on every ComputeBounds; the initial 1 applies only before the first layout.
        /// </summary>
        private int _largeChange = 1;
        private int _smallChange = 1;
        /// <summary>
        /// Upper limit for the slider's minimum length; ComputeBounds also caps it at half the
        /// track.
        /// </summary>
        internal int _minimumDesiredSliderSize = 50;
        /// <summary>
        /// Highest Value reachable by buttons, paging or dragging; it is valid only after
        /// ComputeBounds.
        /// </summary>
        private int _maxScrollableValue;
        private TelvarenVector2F _initialDragLocation;
        private int _initialDragValue;
        /// <summary>
        /// -1 means no uniform item size is set; TotalSize and AllItemsSize then switch to their
        /// stored or derived values.
        /// </summary>
        private int _allItemsSize = -1;
        private int[] _actualItemSizes;
        private bool _boundsValid;
        private readonly bool _horizontal;
        internal TelvarenRectangleF _beforeSliderBounds;
        internal TelvarenRectangleF _sliderBounds;
        internal TelvarenRectangleF _afterSliderBounds;
    }
}
namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Tracks how far, in whole pixels, content wider than its area is scrolled to the left. Setup
    /// must run first: MouseDown starts a drag only when Setup found a positive maximum offset.
    /// </summary>
    public class TelvarenScrollController
    {
        public TelvarenScrollController()
        {

        }

        public int StartOffset
        {
            get
            {
                return this._startOffset;
            }
        }
        public int TextWidth
        {
            get
            {
                return this._textWidth;
            }
        }
        /// <summary>
        /// When the content fits, the maximum offset is 0 and both AtBeginning and AtEnd are true.
        /// </summary>
        public bool AtBeginning
        {
            get
            {
                return this._startOffset <= 0;
            }
        }
        public bool AtEnd
        {
            get
            {
                return this._startOffset >= this._maxStartOffset;
            }
        }
        public void Reset()
        {
            this._startOffset = 0;
            this._endLock = false;
        }
        /// <summary>
        /// Records the drag anchor; it returns false so the caller can go on handling the press.
        /// </summary>
        public bool MouseDown(TelvarenVector2F location)
        {
            if (this._maxStartOffset > 0)
            {
                this._startOffset0 = this._startOffset;
                this._startPos = location;
                this._scrolling = true;
                this._endLock = false;
            }
            return false;
        }
        /// <summary>
        /// Dragging right lowers the offset so the content follows the pointer. For example, an
        /// anchor offset of 50 and a 20 pixel move right give 30. The result is true only when the
        /// offset changed, which tells the caller to redraw.
        /// </summary>
        public bool MouseMove(TelvarenVector2F location)
        {
            int startOffset = this._startOffset;
            if (this._scrolling)
            {
                int delta = (int)(location.X - this._startPos.X);
                this._startOffset = Math.Max(0, Math.Min(this._startOffset0 - delta, this._maxStartOffset));
            }
            return this._startOffset != startOffset;
        }
        public bool MouseUp(TelvarenVector2F location)
        {
            this._scrolling = false;
            // The end lock is set only when the drag stops at the end of content that actually
            // scrolls, so content that fits is never locked.
            this._endLock = (this.AtEnd && !this.AtBeginning);
            return false;
        }
        /// <summary>
        /// Call this whenever the content width or the visible size changes. For example, width 300
        /// and size 120 give a maximum offset of 180. A locked view jumps to the new end, so
        /// growing content stays scrolled to its tail.
        /// </summary>
        public void Setup(float textWidth, float size)
        {
            this._textWidth = (int)textWidth;
            this._maxStartOffset = (int)(textWidth - size);
            if (this._maxStartOffset < 0)
            {
                this._maxStartOffset = 0;
            }
            if (this._startOffset > this._maxStartOffset || this._endLock)
            {
                this._startOffset = this._maxStartOffset;
            }
        }
        /// <summary>
        /// Moves by a percentage of the visible size (width minus maximum offset, e.g. 300 - 180 =
        /// 120, so 50 percent moves 60 pixels). Negative percentages scroll back, and the result is
        /// clamped.
        /// </summary>
        public bool Step(int percent)
        {
            int startOffset = this._startOffset;
            int delta = (int)Math.Round(Math.Max(0, this._textWidth - this._maxStartOffset) * percent / 100.0);
            this._startOffset = Math.Min(this._maxStartOffset, Math.Max(0, this._startOffset + delta));
            this._endLock = (this.AtEnd && !this.AtBeginning);
            return this._startOffset != startOffset;
        }

        private TelvarenVector2F _startPos;
        private bool _scrolling;
        private int _startOffset;
        private int _startOffset0;
        private int _textWidth;
        private int _maxStartOffset;
        /// <summary>
        /// True while the offset should stay pinned to the end across calls to Setup; Reset and
        /// MouseDown clear it.
        /// </summary>
        private bool _endLock;
    }
}
namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Aggregate view that chooses which child is selected from mouse presses and re-raises the
    /// children's selection changes as one SelectionChanged event.
    /// </summary>
    public class TelvarenSelectionView : TelvarenAggregateView
    {
        public event EventHandler SelectionChanged;
        public event EventHandler DoubleMouseDown;
        public TelvarenSelectionView(ITelvarenNamedItem name) : base(name)
        {

        }

        /// <summary>
        /// Lists the content of every selected child, in child order.
        /// </summary>
        public object[] SelectedContents
        {
            get
            {
                List<object> list = new List<object>();
                foreach (ITelvarenView telvarenView in this.GetViews())
                {
                    if (telvarenView.Selected)
                    {
                        list.Add(telvarenView.Content);
                    }
                }
                return list.ToArray();
            }
        }
        /// <summary>
        /// Indices are positions in the GetViews array; unlike the other two lists, null children
        /// and children that disallow selection are skipped.
        /// </summary>
        public int[] SelectedIndices
        {
            get
            {
                List<int> list = new List<int>();
                ITelvarenView[] views = this.GetViews();
                for (int i = 0; i < views.Length; i++)
                {
                    ITelvarenView telvarenView = views[i];
                    if (telvarenView != null && telvarenView.AllowSelection && telvarenView.Selected)
                    {
                        list.Add(i);
                    }
                }
                return list.ToArray();
            }
        }
        public ITelvarenView[] SelectedViews
        {
            get
            {
                List<ITelvarenView> list = new List<ITelvarenView>();
                foreach (ITelvarenView current in this.GetViews())
                {
                    if (current.Selected)
                    {
                        list.Add(current);
                    }
                }
                return list.ToArray();
            }
        }
        /// <summary>
        /// Only the first child under the pointer that allows selection and is enabled takes part;
        /// if none does, or this view disallows selection, the base handler runs.
        /// </summary>
        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            if (this.AllowSelection)
            {
                ITelvarenView[] views = this.GetViews();
                int i = 0;
                while (i < views.Length)
                {
                    ITelvarenView telvarenView = views[i];
                    if (!telvarenView.ClientBounds.Contains(location) || !telvarenView.AllowSelection || !telvarenView.Enabled)
                    {
                        i++;
                        continue;
                    }
                    // The child gets first refusal, so a child that handles the press itself keeps
                    // the selection unchanged.
                    if (telvarenView.OnMouseDown(location, buttons, clicks, modifiers))
                    {
                        return true;
                    }
                    int deselectedCount = 0;
                    // Without Control, every other child is deselected. With Control, only the
                    // clicked child is toggled, which allows several to be selected.
                    if ((modifiers & TelvarenModifierKeys.Control) == 0)
                    {
                        for (int j = 0; j < views.Length; j++)
                        {
                            ITelvarenView otherView = views[j];
                            if (otherView != null && telvarenView != otherView && otherView.Selected)
                            {
                                otherView.Selected = false;
                                deselectedCount++;
                            }
                        }
                    }
                    if (clicks > 1)
                    {
                        telvarenView.Selected = true;
                        this.OnDoubleMouseDown();
                    }
                    else
                    {
                        // A single click selects the child if it cleared other selections, and
                        // otherwise toggles it. For example, clicking the only selected child
                        // deselects it, and clicking another child moves the selection there.
                        telvarenView.Selected = (deselectedCount > 0 || !telvarenView.Selected);
                    }
                    return true;
                }
            }
            return base.OnMouseDown(location, buttons, clicks, modifiers);
        }
        protected virtual void View_SelectedChanged(object sender, EventArgs e)
        {
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(this, EventArgs.Empty);
            }
        }
        protected virtual void OnDoubleMouseDown()
        {
            if (this.DoubleMouseDown != null)
            {
                this.DoubleMouseDown(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Subscribing on insert and unsubscribing before removal keeps only current children
        /// forwarding their SelectedChanged.
        /// </summary>
        protected override void OnInserted(int index, ITelvarenView view)
        {
            base.OnInserted(index, view);
            view.SelectedChanged += this.View_SelectedChanged;
        }
        protected override void OnRemoving(int index, ITelvarenView view)
        {
            view.SelectedChanged -= this.View_SelectedChanged;
            base.OnRemoving(index, view);
        }
    }
}
namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Table view whose content is a private list table; the table's width follows the client
    /// width.
    /// </summary>
    public class TelvarenStackView : TelvarenTableView
    {
        public TelvarenStackView() : this(null)
        {

        }
        public TelvarenStackView(ITelvarenNamedItem name) : base(name)
        {
            // The list table becomes the table content once and stays for the view's lifetime.
            base.Content = this._listTable;
        }
        /// <summary>
        /// A disposed child is taken out of the list table before the base handles the disposal.
        /// </summary>
        protected override void View_Disposed(object sender, EventArgs e)
        {
            this._listTable.Remove(sender);
            base.View_Disposed(sender, e);
        }
        protected override void OnClientBoundsChanged()
        {
            base.OnClientBoundsChanged();
            // The scroll bar's width is subtracted so rows do not run under it; the width is never
            // negative.
            this._listTable.FormattedWidth = Math.Max(0f, base.ClientBounds.SizeX - base.ScrollBarWidth);
        }
        protected override TelvarenVector2F ComputePreferredSize(float scale)
        {
            TelvarenVector2F result = base.ComputePreferredSize(scale);
            // The largest float value is reported as the preferred width, so the view asks for all
            // horizontal space offered.
            result.X = 3.40282347E+38f;
            return result;
        }
        /// <summary>
        /// Begin and end nest in opposite orders (base then table, table then base), so the table's
        /// update sits inside the base's.
        /// </summary>
        public override void BeginUpdate()
        {
            base.BeginUpdate();
            this._listTable.BeginUpdate();
        }
        public override void EndUpdate()
        {
            this._listTable.EndUpdate();
            base.EndUpdate();
        }

        private readonly TelvarenListTable<object> _listTable = new TelvarenListTable<object>();
    }
}
namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Text view that picks an icon and a text color from the status level found in its Content.
    /// </summary>
    public class TelvarenStatusLevelView : TelvarenTextView
    {
        public TelvarenStatusLevelView()
        {
            base.HorizontalIconAlignment = TelvarenHorizontalAlignment.Left;
            base.Border.Margin = 4;
        }
        /// <summary>
        /// Recomputed on every content change, so the icon and color always match the current
        /// content.
        /// </summary>
        protected override void OnContentChanged()
        {
            this.UpdateIconAndColor();
        }
        private void UpdateIconAndColor()
        {
            TelvarenStatusLevel statusLevel = this.GetStatusLevel();
            base.Icon = TelvarenDrawing.GetStatusImage(TelvarenDrawing.StatusLevelStyle, statusLevel, 40);
            base.EnsureLocalDrawingFormats();
            // Pass, Fail and Warning get fixed colors; any other level falls back to the empty
            // color.
            switch (statusLevel)
            {
                case TelvarenStatusLevel.Pass:
                    base.Foreground = new TelvarenColor(83, 210, 71);
                    return;
                case TelvarenStatusLevel.Fail:
                    base.Foreground = new TelvarenColor(178, 30, 30);
                    return;
                case TelvarenStatusLevel.Warning:
                    base.Foreground = TelvarenColors.Amber;
                    return;
                default:
                    base.Foreground = TelvarenColors.Empty;
                    return;
            }
        }
        /// <summary>
        /// Accepts either a status level or a tool result carrying one; any other content,
        /// including null, counts as None.
        /// </summary>
        private TelvarenStatusLevel GetStatusLevel()
        {
            object content = base.Content;
            if (content is TelvarenStatusLevel)
            {
                return (TelvarenStatusLevel)content;
            }
            if (content is ITelvarenToolResult)
            {
                return ((ITelvarenToolResult)content).StatusLevel;
            }
            return TelvarenStatusLevel.None;
        }
    }
}
namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Text view that draws a row of LEDs, one per color in Content, then the text of its binding's
    /// source to their right.
    /// </summary>
    public class TelvarenMultiStatusView : TelvarenTextView
    {
        private const int BitWidth = 16;

        public TelvarenMultiStatusView(ITelvarenNamedItem name) : base(name)
        {

        }

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            base.ComputeDrawingBounds(0);
            this.FillBackground(surface, base.ClientBounds);
            // The LED slot is 16 pixels scaled, rounded down to an even number by clearing the low
            // bit (for example, scale 1.3 gives 20.8, which becomes 20), and capped at the client
            // height.
            int ledSize = (int)(16f * base.DrawingScale) & 65534;
            if (ledSize > (int)base.ClientBounds.SizeY)
            {
                ledSize = ((int)base.ClientBounds.SizeY & 65534);
            }
            if (ledSize < 1)
            {
                ledSize = 1;
            }
            // Each LED is 2 pixels smaller than its slot, which leaves gaps between them; the LEDs
            // are vertically centered, 2 pixels from the left edge.
            TelvarenRectangleF ledBounds = new TelvarenRectangleF(base.ClientBounds.X + 2f, base.ClientBounds.Y + (base.ClientBounds.SizeY - (float)ledSize) / 2f, (float)(ledSize - 2), (float)(ledSize - 2));
            TelvarenColor[] colors = base.Content as TelvarenColor[];
            if (colors != null)
            {
                for (int i = 0; i < colors.Length; i++)
                {
                    TelvarenColor color = colors[i];
                    // When the view is disabled, colors are muted; colors with zero alpha are
                    // drawn unchanged.
                    if (!this.Enabled && color.A > 0)
                    {
                        color = color.Mute(4);
                    }
                    TelvarenDrawing.Draw3DLED(surface, ledBounds, color, true);
                    ledBounds.X += (float)ledSize;
                }
            }
            // The text starts 1 pixel after the last LED slot, or just inside the left edge when
            // there are no colors, and fills the rest of the client area minus a 1 pixel margin.
            if (this.ContentBinding != null && this.ContentBinding.Source != null)
            {
                string text = this.ContentBinding.Source.ToString();
                if (!string.IsNullOrEmpty(text))
                {
                    int textX = (int)ledBounds.X + 1;
                    TelvarenRectangleF layoutArea = new TelvarenRectangleF((float)textX, base.ClientBounds.Y + 1f, base.ClientBounds.LastX - (float)textX - 1f, base.ClientBounds.SizeY - 2f);
                    ITelvarenDrawingFormat drawingFormat = this.GetDrawingFormat();
                    surface.DrawString(text, drawingFormat.Font, TelvarenBrush.Get(drawingFormat.Foreground), layoutArea, drawingFormat.StringFormat);
                }
            }
        }
    }
}
