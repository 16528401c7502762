/*
 * Implements a WinForms horizontal slider that stretches an image across its track, draws tick
 * marks below it, and moves an integer value between a minimum and a maximum. Every layout
 * rectangle is derived on demand from ClientRectangle, Padding and the pixel constants, and
 * PositionFromValue and ValueFromPosition convert between pixels and values along the tick strip.
 * Mouse, key and property changes store state in the private fields, call Invalidate, and raise
 * ValueChanged when the value moves. OnPaint then redraws everything from that state, back to
 * front. ReverseDirection mirrors the layout, the image, the thumbs and the keys so that values
 * grow from right to left.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A slider-like control that has an ARGB image specified for its background with optional discrete value support.
    /// </summary>
    internal class ColorTrackBar : Control
    {
        /// <summary>
        /// Pixel sizes used by every layout rectangle: the gaps between thumb and ticks, track and
        /// thumb, and image and track, the thumb width, the track border thickness and the tick
        /// mark size.
        /// </summary>
        private const int _thumbTicksSpacing = 1;
        private const int _trackThumbSpacing = 2;
        private const int _imageTrackSpacing = 6;
        private const int _thumbWidth = 9;
        private const int _trackHeight = 2;
        private const int _tickHeight = 3;
        /// <summary>
        /// Win32 key-down message id, compared against Message.Msg in ProcessCmdKey.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;

        /// <summary>
        /// With the defaults the range is 0 to 5 with a tick at every value, so six ticks are
        /// drawn.
        /// </summary>
        private bool _showFixedThumb = true;
        private bool _reverseDirection;
        private bool _thumbClicked;
        private bool _thumbHovering;
        private Image _image;
        private int _minimumValue;
        private int _maximumValue = 5;
        private int _currentValue;
        private int _tickFrequency = 1;
        private int _smallChange = 1;
        private int _largeChange = 5;

        public event EventHandler ValueChanged;

        public int Mimimum
        {
            get { return _minimumValue; }
            // Raising the minimum pushes the maximum up to at least one more, so max - min stays
            // at least 1 and PositionFromValue never divides by zero. The current value is pulled
            // up as well. For example, with range 0..5 and value 0, setting 10 gives range 10..11
            // and value 10.
            set
            {
                if (_minimumValue != value)
                {
                    _minimumValue = value;
                    if (_maximumValue < _minimumValue + 1)
                    {
                        _maximumValue = _minimumValue + 1;
                    }
                    if (_currentValue < _minimumValue)
                    {
                        _currentValue = _minimumValue;
                    }
                    Invalidate();
                }
            }
        }

        public int Maximum
        {
            get { return _maximumValue; }
            // Mirrors the minimum setter. Lowering the maximum pulls the minimum down to one less
            // and caps the current value. For example, with range 0..5 and value 0, setting -3
            // gives range -4..-3 and value -3.
            set
            {
                if (_maximumValue != value)
                {
                    _maximumValue = value;
                    if (_minimumValue > _maximumValue - 1)
                    {
                        _minimumValue = _maximumValue - 1;
                    }
                    if (_currentValue > _maximumValue)
                    {
                        _currentValue = _maximumValue;
                    }
                    Invalidate();
                }
            }
        }

        public int Value
        {
            get { return _currentValue; }
            // The number is passed to SetValue as given, so ValueChanged is raised only when it
            // differs from the stored value.
            set { SetValue(value); }
        }

        public int TickFrequency
        {
            get { return _tickFrequency; }
            // Must be at least 1 because DrawTicks steps its loop by this amount, and zero or a
            // negative step would never reach the maximum. Ticks fall at min, min+freq and so on
            // up to max. With range 0..5 and a frequency of 2 they fall at 0, 2 and 4.
            set
            {
                if (value < 1)
                {
                    throw new ArgumentException();
                }
                if (_tickFrequency != value)
                {
                    _tickFrequency = value;
                    Invalidate();
                }
            }
        }

        public Image Image
        {
            get { return _image; }
            // Assigning the same image again still repaints; the control only draws the image and
            // never disposes it.
            set
            {
                _image = value;
                Invalidate();
            }
        }

        public int SmallChange
        {
            get { return _smallChange; }
            set { _smallChange = value; }
        }

        public int LargeChange
        {
            get { return _largeChange; }
            set { _largeChange = value; }
        }

        public bool ShowFixedThumb
        {
            get { return _showFixedThumb; }
            set { _showFixedThumb = value; }
        }

        public bool ReverseDirection
        {
            get { return _reverseDirection; }
            set { _reverseDirection = value; }
        }

        /// <summary>
        /// Client rectangle in which the image is drawn.
        /// </summary>
        private Rectangle ImageRectangle
        {
            // The left margin always reserves the movable thumb's width when reversed, because
            // that thumb hangs to the left of its position. Otherwise the margin is the fixed
            // thumb's width. With the default 100x50 size, padding 2 and the fixed thumb shown,
            // this gives X=11, Y=6, Width=78, Height=34.
            get
            {
                int fixedThumbWidth = (ShowFixedThumb) ? (_thumbWidth) : (0);
                return new Rectangle
                {
                    X = ClientRectangle.X + Padding.Left + ((ReverseDirection) ? _thumbWidth : fixedThumbWidth),
                    Y = ClientRectangle.Y + Padding.Top + _trackThumbSpacing + _trackHeight,
                    Width = ClientRectangle.Width - Padding.Horizontal - _thumbWidth - fixedThumbWidth,
                    // NOTE: Set the height to the padded client height minus tick, spacing and track on both sides.
                    //   Don't subtract at the end because then the result may go negative (e.g. - padding > height).
                    Height = ClientRectangle.Height - Padding.Vertical - _tickHeight - _thumbTicksSpacing - (_trackHeight + _trackThumbSpacing) - (_trackHeight + _trackThumbSpacing)
                };
            }
        }

        /// <summary>
        /// Client rectangle in which the ticks are drawn.
        /// </summary>
        private Rectangle TicksRectangle
        {
            // Shares X and Width with ImageRectangle, so value positions line up with the image.
            // It is a 3-pixel strip at the bottom of the padded area; with the defaults it is
            // X=11, Y=45, Width=78.
            get
            {
                var fixedThumbWidth = (ShowFixedThumb) ? (_thumbWidth) : (0);
                return new Rectangle
                {
                    X = ClientRectangle.X + Padding.Left + ((ReverseDirection) ? _thumbWidth : fixedThumbWidth),
                    Y = ClientRectangle.Bottom - Padding.Bottom - _tickHeight,
                    Width = ClientRectangle.Width - Padding.Horizontal - _thumbWidth - fixedThumbWidth,
                    Height = _tickHeight
                };
            }
        }

        /// <summary>
        /// Client rectangle in which a sunken track is drawn.
        /// </summary>
        private Rectangle TrackRectangle
        {
            get
            {
                // Grows the image rectangle by 2 pixels on each side so the sunken border
                // surrounds the image. With the defaults it is X=9, Y=4, Width=82, Height=38.
                Rectangle imageRect = ImageRectangle;
                imageRect.Inflate(_trackThumbSpacing, _trackThumbSpacing);
                return imageRect;
            }
        }

        /// <summary>
        /// Client rectangle in which the selected portion of image is drawn.
        /// </summary>
        private Rectangle SelectedRectangle
        {
            get
            {
                Rectangle imageRect = ImageRectangle;
                // Despite the local's name, this is the x coordinate of the current value, not a
                // width.
                int selectedWidth = PositionFromValue(_currentValue);
                // The selected span runs from the image's left edge up to one pixel before the
                // value position. When reversed, it runs from the value position to one pixel
                // before the image's right edge.
                if (!ReverseDirection)
                {
                    imageRect.Width = selectedWidth - imageRect.X - 1;
                }
                else
                {
                    imageRect.X = selectedWidth;
                    imageRect.Width = ImageRectangle.Right - selectedWidth - 1;
                }
                return imageRect;
            }
        }

        /// <summary>
        /// Client rectangle in which to register a mouse click.
        /// </summary>
        private Rectangle ClickRectangle
        {
            get
            {
                // Covers the whole padded width and everything above the ticks, so clicks on the
                // thumbs, track or image count but clicks on the tick strip do not. With the
                // defaults it is X=2, Y=2, Width=96, Height=42.
                return new Rectangle
                {
                    X = ClientRectangle.X + Padding.Left,
                    Y = ClientRectangle.Y + Padding.Top,
                    Width = ClientRectangle.Width - Padding.Horizontal,
                    // NOTE: Set the height to the padded client height minus tick height and spacing.
                    //   Don't subtract at the end because then the result may go negative (e.g. - padding > height).
                    Height = ClientRectangle.Height - Padding.Vertical - _tickHeight - _thumbTicksSpacing
                };
            }
        }

        /// <summary>
        /// Fixed thumb client rectangle.
        /// </summary>
        private Rectangle FixedThumbRectangle
        {
            get
            {
                // Sits at the left padding edge normally and at the right padding edge when
                // reversed. This is the end that holds the minimum value. It has zero width when
                // ShowFixedThumb is false.
                var fixedThumbWidth = (ShowFixedThumb) ? (_thumbWidth) : (0);
                return new Rectangle
                {
                    X = (!ReverseDirection) ? (ClientRectangle.X + Padding.Left) : (ClientRectangle.Right - Padding.Right - fixedThumbWidth),
                    Width = fixedThumbWidth,
                    Y = ClientRectangle.Y + Padding.Top,
                    Height = ClientRectangle.Height - Padding.Vertical - _tickHeight - _thumbTicksSpacing
                };
            }
        }

        /// <summary>
        /// Movable thumb client rectangle.
        /// </summary>
        private Rectangle MovableThumbRectangle
        {
            get
            {
                // The thumb's left edge is the value position, or 9 pixels before it when
                // reversed. For example, with range 0..5 and value 3, PositionFromValue gives 57,
                // so the thumb spans x 57..65.
                return new Rectangle
                {
                    X = PositionFromValue(_currentValue) - ((ReverseDirection) ? (_thumbWidth) : (0)),
                    Y = ClientRectangle.Y + Padding.Top,
                    Width = _thumbWidth,
                    // NOTE: Set the height to the padded client height minus tick height and spacing.
                    //   Don't subtract at the end because then the result may go negative (e.g. - padding > height).
                    Height = ClientRectangle.Height - Padding.Vertical - _tickHeight - _thumbTicksSpacing
                };
            }
        }

        public ColorTrackBar()
        {
            // DoubleBuffered avoids flicker, since every state change invalidates and repaints the
            // whole control.
            Size = new Size(100, 50);
            Padding = new Padding(2, 2, 2, 2);
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting goes back to front: the image, then the sunken track around it, the
            // selection outline over the image, the ticks below, and the two thumbs last so they
            // lie on top.
            Graphics graphics = e.Graphics;
            //device context borrowed from e
            DrawBorder(graphics);
            DrawImage(graphics);
            DrawTrack(graphics);
            DrawSelection(graphics);
            DrawTicks(graphics);
            DrawFixedThumb(graphics);
            DrawMovableThumb(graphics);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // The focus rectangle and the Hot thumb state both depend on Focused, so focus changes
            // must trigger a repaint.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled)
            {
                return;
            }
            // Taking focus here lets the arrow and page keys work right after a click.
            Focus();
            // A press on the thumb starts a drag, which OnMouseMove follows until OnMouseUp. A
            // press elsewhere in ClickRectangle moves the value instead.
            if (MovableThumbRectangle.Contains(e.Location))
            {
                SetThumbClicked(true);
            }
            else if (ClickRectangle.Contains(e.Location))
            {
                // NOTE: MouseDown clicked outside the thumb - i.e.e inside the click rectangle but outside the thumb.  Adjust the thumb by the large change.
                bool largeDown = true;
                // A click to the right of the thumb selects the increasing branch unless reversed.
                // A click to the left selects it only when reversed.
                if (e.Location.X > MovableThumbRectangle.Right)
                {
                    largeDown = !ReverseDirection;
                }
                else
                {
                    largeDown = ReverseDirection;
                }

                // The step is at most LargeChange and never passes the value under the cursor. For
                // example, with range 0..20, value 2 and LargeChange 5, a click at value 15 gives
                // min(7, 15) = 7, while a click at value 4 gives 4.
                var newValue = ValueFromPosition(e.Location.X);
                if (largeDown)
                {
                    int large = Math.Min(_currentValue + _largeChange, _maximumValue);
                    SetValue(Math.Min(large, newValue));
                }
                else
                {
                    int large = Math.Max(_currentValue - _largeChange, _minimumValue);
                    SetValue(Math.Max(large, newValue));
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (Enabled)
            {
                // Ends any drag; this also repaints the thumb out of its Pressed state.
                SetThumbClicked(false);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!Enabled)
            {
                // Do nothing
            }
            else if (_thumbClicked)
            {
                var newValue = ValueFromPosition(e.Location.X);
                SetValue(newValue);
            }
            else if (MovableThumbRectangle.Contains(e.Location))
            {
                SetThumbHovering(true);
            }
            else
            {
                SetThumbHovering(false);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (Enabled)
            {
                SetThumbHovering(false);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys are handled here rather than in OnKeyDown so that arrows, Home, End and the
            // page keys are consumed before the form uses them for focus navigation. Returning
            // true stops further processing.
            if (msg.Msg == WM_KEYDOWN)
            {
                if (ProcessKeyData(keyData))
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Return the value corresponding to the specified horizontal position inside the client.
        /// </summary>
        private int ValueFromPosition(int position)
        {
            // Positions before the tick strip map to the value at the left end, and positions at
            // or past its Right map to the value at the right end. Reversal swaps which end is the
            // minimum.
            Rectangle clientRect = TicksRectangle;
            if (position < clientRect.Left)
            {
                if (!ReverseDirection)
                {
                    return _minimumValue;
                }
                return _maximumValue;
            }
            if (position >= clientRect.Right)
            {
                if (!ReverseDirection)
                {
                    return _maximumValue;
                }
                return _minimumValue;
            }
            // NOTE: Discrete steps around the ticks on click event, not value
            int deltaValue = _maximumValue - _minimumValue;
            int deltaWidth = position - clientRect.Left;
            // The pixel offset is scaled to the value range and rounded to the nearest step.
            // Math.Round rounds halves to even. With the defaults and range 0..5, position 60
            // gives 49 * 5 / 78 = 3.14, so the value is 3.
            int deltaSteps = (int)Math.Round((float)deltaWidth * (float)deltaValue / clientRect.Width);
            if (!ReverseDirection)
            {
                return _minimumValue + deltaSteps;
            }
            return _maximumValue - deltaSteps;
        }

        /// <summary>
        /// Return the horizontal position corresponding to the specified tick value.
        /// </summary>
        private int PositionFromValue(int tick)
        {
            Rectangle clientRect = TicksRectangle;
            var value = _maximumValue - _minimumValue;
            // Integer math truncates. With the defaults and range 0..5, value 3 gives 78 * 3 / 5 =
            // 46, so the position is 11 + 46 = 57. When reversed, the same offset is measured back
            // from the Right edge. The min/max setters keep the divisor at least 1.
            var position = clientRect.Width * (tick - _minimumValue) / value;
            if (!ReverseDirection)
            {
                return clientRect.Left + position;
            }
            return clientRect.Right - position;
        }

        /// <summary>
        /// Increment the current value by the specified delta, but not higher than the max.
        /// </summary>
        private void IncrementValue(int delta)
        {
            // Does nothing at the maximum. Otherwise it adds the delta, caps the result at the
            // maximum, repaints and raises ValueChanged.
            if (_currentValue < _maximumValue)
            {
                _currentValue += delta;
                if (_currentValue > _maximumValue)
                {
                    _currentValue = _maximumValue;
                }
                Invalidate();
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Decrement the current value by the specified delta, but not lower than the min.
        /// </summary>
        private void DecrementValue(int delta)
        {
            // Mirror of IncrementValue: does nothing at the minimum, otherwise subtracts the delta
            // and clamps the result at the minimum.
            if (_currentValue > _minimumValue)
            {
                _currentValue -= delta;
                if (_currentValue < _minimumValue)
                {
                    _currentValue = _minimumValue;
                }
                Invalidate();
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Set the current value to the specified value.
        /// </summary>
        private void SetValue(int value)
        {
            // Repaints and raises ValueChanged only when the stored value changes; mouse and Value
            // assignments both come through here.
            if (_currentValue != value)
            {
                _currentValue = value;
                Invalidate();
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Set the current value to the minimum value.
        /// </summary>
        private void FirstValue()
        {
            if (_currentValue != _minimumValue)
            {
                _currentValue = _minimumValue;
                Invalidate();
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Set the current value to the maximum value.
        /// </summary>
        private void LastValue()
        {
            if (_currentValue != _maximumValue)
            {
                _currentValue = _maximumValue;
                Invalidate();
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        private void SetThumbHovering(bool hover)
        {
            // Changing only on a real transition avoids a repaint on every mouse move.
            if (_thumbHovering != hover)
            {
                _thumbHovering = hover;
                Invalidate();
            }
        }

        private void SetThumbClicked(bool clicked)
        {
            if (_thumbClicked != clicked)
            {
                _thumbClicked = clicked;
                Invalidate();
            }
        }

        private bool ProcessKeyData(Keys keyData)
        {
            // Returning false when disabled lets ProcessCmdKey pass the key to the base handling.
            if (!Enabled)
            {
                return false;
            }
            // keyData includes modifier flags, so a key pressed with Shift, Ctrl or Alt matches no
            // case and falls through to false.
            switch (keyData)
            {
                // The page keys always raise or lower the value. Only the arrow keys follow
                // ReverseDirection, so that Left always moves the thumb left on screen.
                case Keys.PageUp:
                    IncrementValue(_largeChange);
                    return true;
                case Keys.PageDown:
                    DecrementValue(_largeChange);
                    return true;
                case Keys.Left:
                case Keys.Up:
                    if (!ReverseDirection)
                    {
                        DecrementValue(_smallChange);
                    }
                    else
                    {
                        IncrementValue(_smallChange);
                    }
                    return true;
                case Keys.Right:
                case Keys.Down:
                    if (!ReverseDirection)
                    {
                        IncrementValue(_smallChange);
                    }
                    else
                    {
                        DecrementValue(_smallChange);
                    }
                    return true;
                case Keys.Home:
                    FirstValue();
                    return true;
                case Keys.End:
                    LastValue();
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Draw border.
        /// </summary>
        private void DrawBorder(Graphics graphics)
        {
            Rectangle clientRect = ClientRectangle;
            // Skips drawing when the control has no area, for example when it is collapsed to zero
            // size.
            if (clientRect.Width <= 0 || clientRect.Height <= 0)
            {
                return;
            }
            if (Focused)
            {
                // The only border drawn is the focus rectangle, and only while the control has
                // focus.
                ControlPaint.DrawFocusRectangle(graphics, clientRect);
            }
        }

        /// <summary>
        /// Draw image.
        /// </summary>
        private void DrawImage(Graphics graphics)
        {
            if (_image == null)
            {
                return;
            }
            Rectangle imageRect = ImageRectangle;
            if (imageRect.Width <= 0 || imageRect.Height <= 0)
            {
                return;
            }
            // NOTE: Flip the horizontal rectangle so that the image appears flipped.
            if (ReverseDirection)
            {
                imageRect = new Rectangle(imageRect.Right, imageRect.Top, -imageRect.Width, imageRect.Height);
            }
            // The previous pixel offset and interpolation modes are saved and restored so that
            // later drawing on the same Graphics is unaffected. Nearest-neighbour scaling keeps
            // the image's pixels sharp when it is stretched.
            PixelOffsetMode oldPOM = graphics.PixelOffsetMode;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            InterpolationMode oldIM = graphics.InterpolationMode;
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.DrawImage(_image, imageRect);
            graphics.PixelOffsetMode = oldPOM;
            graphics.InterpolationMode = oldIM;
        }

        /// <summary>
        /// Draw track.
        /// </summary>
        private void DrawTrack(Graphics graphics)
        {
            Rectangle trackRect = TrackRectangle;
            if (trackRect.Width <= 0)
            {
                return;
            }
            ControlPaint.DrawBorder3D(graphics, trackRect, Border3DStyle.Sunken);
        }

        /// <summary>
        /// Draw selection.
        /// </summary>
        private void DrawSelection(Graphics graphics)
        {
            // Draws a dark outline with a light one just inside it, so the selected part of the
            // image stays visible through the outline.
            Rectangle selectedRect = SelectedRectangle;
            if (selectedRect.Width <= 0)
            {
                return;
            }
            graphics.DrawRectangle(Pens.DarkCyan, selectedRect);
            selectedRect.Inflate(-1, -1);
            graphics.DrawRectangle(Pens.LightCyan, selectedRect);
        }

        /// <summary>
        /// Draw ticks.
        /// </summary>
        private void DrawTicks(Graphics graphics)
        {
            Rectangle tickRect = TicksRectangle;
            if (tickRect.Width <= 0)
            {
                return;
            }
            // Each tick is a 3-pixel-wide raised block. When reversed it is moved left by its
            // width, so that the tick for the minimum, at the strip's Right, stays inside the
            // strip.
            for (int tick = _minimumValue; tick <= _maximumValue; tick += _tickFrequency)
            {
                int position = PositionFromValue(tick);
                if (ReverseDirection)
                {
                    position -= _tickHeight;
                }
                Rectangle tickRectangle = new Rectangle(position, tickRect.Top, _tickHeight, tickRect.Height);
                ControlPaint.DrawBorder3D(graphics, tickRectangle);
            }
        }

        /// <summary>
        /// Movable thumb state.
        /// </summary>
        private TrackBarThumbState MovableThumbState
        {
            get
            {
                TrackBarThumbState state;
                // Pressed takes precedence over Hot, and Hot over Normal. A disabled control
                // always shows as Disabled.
                if (Enabled && _thumbClicked)
                {
                    state = TrackBarThumbState.Pressed;
                }
                else if (Enabled && (Focused || _thumbHovering))
                {
                    state = TrackBarThumbState.Hot;
                }
                else if (Enabled)
                {
                    state = TrackBarThumbState.Normal;
                }
                else
                {
                    state = TrackBarThumbState.Disabled;
                }
                return state;
            }
        }

        /// <summary>
        /// Swap the Y coordinates of the two specified points.
        /// </summary>
        private void SwapY(ref Point p1, ref Point p2)
        {
            // Swapping Y between a left point and its right partner mirrors the thumb outline
            // horizontally; the draw methods use this when ReverseDirection is set.
            var y = p1.Y;
            p1.Y = p2.Y;
            p2.Y = y;
        }

        /// <summary>
        /// Draw fixed thumb.
        /// </summary>
        private void DrawFixedThumb(Graphics graphics)
        {
            if (!ShowFixedThumb)
            {
                return;
            }
            Rectangle thumbRect = FixedThumbRectangle;
            // NOTE: Don't draw if there's not enough room for thickness on both ends.
            if (thumbRect.Height <= _thumbWidth + _thumbWidth)
            {
                return;
            }
            // The right edge spans the full height and the left corners are inset by 8 pixels at
            // top and bottom. The fixed thumb therefore slants the opposite way to the movable one
            // and always uses the Disabled look.
            Point tl = new Point(thumbRect.Left, thumbRect.Top + _thumbWidth - 1);
            Point tr = new Point(thumbRect.Right - 1, thumbRect.Top);
            Point ml = new Point(thumbRect.Left, thumbRect.Top + thumbRect.Height / 2);
            Point mr = new Point(thumbRect.Right - 1, thumbRect.Top + thumbRect.Height / 2);
            Point bl = new Point(thumbRect.Left, thumbRect.Bottom - _thumbWidth + 1);
            Point br = new Point(thumbRect.Right - 1, thumbRect.Bottom);
            if (ReverseDirection)
            {
                SwapY(ref tl, ref tr);
                SwapY(ref ml, ref mr);
                SwapY(ref bl, ref br);
            }
            DrawThumb(graphics, tl, tr, ml, mr, bl, br, TrackBarThumbState.Disabled);
        }

        /// <summary>
        /// Draw movable thumb.
        /// </summary>
        private void DrawMovableThumb(Graphics graphics)
        {
            Rectangle thumbRect = MovableThumbRectangle;
            // NOTE: Don't draw if there's not enough room for thickness on both ends.
            if (thumbRect.Height <= _thumbWidth + _thumbWidth)
            {
                return;
            }
            // The left edge spans the full height and the right corners are inset by 8 pixels at
            // top and bottom. With reversal the Y swaps put the full-height edge on the right
            // instead.
            Point tl = new Point(thumbRect.Left, thumbRect.Top);
            Point tr = new Point(thumbRect.Right - 1, thumbRect.Top + _thumbWidth - 1);
            Point ml = new Point(thumbRect.Left, thumbRect.Top + thumbRect.Height / 2);
            Point mr = new Point(thumbRect.Right - 1, thumbRect.Top + thumbRect.Height / 2);
            Point bl = new Point(thumbRect.Left, thumbRect.Bottom);
            Point br = new Point(thumbRect.Right - 1, thumbRect.Bottom - _thumbWidth + 1);
            if (ReverseDirection)
            {
                SwapY(ref tl, ref tr);
                SwapY(ref ml, ref mr);
                SwapY(ref bl, ref br);
            }
            DrawThumb(graphics, tl, tr, ml, mr, bl, br, MovableThumbState);
        }

        /// <summary>
        /// Draw thumb.
        /// </summary>
        private void DrawThumb(Graphics graphics, Point tl, Point tr, Point ml, Point mr, Point bl, Point br, TrackBarThumbState state)
        {
            // These offsets build the inner outline. Each corner moves 1 pixel inward
            // horizontally, and corners on the slanted edge also move 2 pixels vertically. Which
            // corner gets the vertical step depends on which top corner is higher, so the inner
            // outline follows both slant directions.
            Size pt = (tl.Y <= tr.Y) ? (new Size(1, 2)) : (new Size(1, 0));
            Size tp = (tl.Y <= tr.Y) ? (new Size(-1, 0)) : (new Size(-1, 2));
            Size pb = (bl.Y >= br.Y) ? (new Size(1, -2)) : (new Size(1, 0));
            Size bp = (bl.Y >= br.Y) ? (new Size(-1, 0)) : (new Size(-1, -2));
            // The outline is the four corners. The middle points only split the fill into an upper
            // polygon, filled with fillLeft, and a lower one, filled with fillRight.
            var leftPts1 = new[] { tl, tr, mr, ml };
            var leftPts2 = new[] { ml, mr, br, bl };
            var outlinePts = new[] { tl, tr, br, bl };
            var insideRightPts = new[] { tl + pt, tr + tp, br + bp, bl + pb };
            Pen innerLeft, innerRight;
            Brush fillLeft, fillRight;
            // Pressed and Hot use fixed cyan tones; Normal and Disabled use system colours. Any
            // other state is drawn like Disabled.
            switch (state)
            {
                case TrackBarThumbState.Pressed:
                    fillLeft = Brushes.PaleTurquoise;
                    fillRight = Brushes.Turquoise;
                    innerLeft = Pens.Black;
                    innerRight = Pens.White;
                    break;
                case TrackBarThumbState.Hot:
                    fillLeft = Brushes.LightCyan;
                    fillRight = Brushes.PaleTurquoise;
                    innerLeft = Pens.DarkCyan;
                    innerRight = Pens.White;
                    break;
                case TrackBarThumbState.Normal:
                    fillLeft = SystemBrushes.Control;
                    fillRight = SystemBrushes.ControlLight;
                    innerLeft = SystemPens.ControlDarkDark;
                    innerRight = SystemPens.ControlLightLight;
                    break;
                case TrackBarThumbState.Disabled:
                default:
                    fillLeft = SystemBrushes.Control;
                    fillRight = SystemBrushes.Control;
                    innerLeft = SystemPens.ControlDark;
                    innerRight = SystemPens.ControlLightLight;
                    break;
            }
            // Both halves are filled first so the two outlines drawn afterwards stay visible on
            // top.
            graphics.FillPolygon(fillLeft, leftPts1);
            graphics.FillPolygon(fillRight, leftPts2);
            graphics.DrawPolygon(innerLeft, outlinePts);
            graphics.DrawPolygon(innerRight, insideRightPts);
        }
    }
}
