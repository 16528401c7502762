namespace Cognex.Telvaren.View.Implementation
{
    using System;
    using System.Collections.Generic;

    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Drawing.Implementation;
    using Cognex.Telvaren.Geometry;
    
    /// <summary>
    /// Class for displaying a recent list of strings.
    /// </summary>
    /// <remarks>
    /// <para>Both horizontal and vertical scroll bars appear (and disappear)
    /// as needed to display the recent list.</para>
    /// <para>The recent list does its own internal buffering, so no additional
    /// buffering is done.</para>
    /// </remarks>
    public class TelvarenRecentListView : TelvarenAggregateView
    {
        private float _measuredFontSize;
        private int _measuredFontHeight;
        private int _itemGap;
        private readonly TelvarenDynamicValue<int> _scrollBarWidth = new TelvarenDynamicValue<int>("ScrollBarWidth", 50);
        /// <summary>
        /// -1 means no item is highlighted, as long as no item is added with id -1. The
        /// single-argument AddItem uses -1, so those items count as highlighted while this value is
        /// -1.
        /// </summary>
        private long _highlightedItemId = -1;
        private bool _updatingScrollBars;
        private TelvarenScrollBarView _hScroll;
        private TelvarenScrollBarView _vScroll;
        /// <summary>
        /// Enforced only in AddItem. Lowering it does not trim the list until the next item is
        /// added.
        /// </summary>
        private int _maxItemCount = 100;
        private int _nVisibleItems;
        private TelvarenRectangleF _textRect;
        private readonly List<ListItem> _items = new List<ListItem>();
        /// <summary>
        /// Number of items below the last visible row. It is kept so the vertical scroll position
        /// can be rebuilt after geometry changes, and 0 keeps the newest item in view.
        /// </summary>
        private int _listBottomOffset;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TelvarenRecentListView()
        {
            TelvarenStringFormat fmt = new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Top, TelvarenStringFormatFlags.NoWrap);
            DrawingFormat = new TelvarenDrawingFormat(
                fmt,
                TelvarenFonts.SansSerif4,
                TelvarenColors.White,
                TelvarenColors.Graphite);
            DisabledDrawingFormat = new TelvarenDrawingFormat(
                fmt,
                TelvarenFonts.SansSerif4,
                TelvarenColors.LightGray,
                new TelvarenColor(57, 57, 57));
            Border = new TelvarenBorder(TelvarenBorderShape.Rounded, TelvarenBorderEffect.Recessed, 6, 4, 4, true);
            ((ITelvarenDynamicValue)DrawingFormatProperty).ValueChanged += OnFormatChanged;
            ((ITelvarenDynamicValue)DisabledDrawingFormatProperty).ValueChanged += OnFormatChanged;
        }

        /// <summary>
        /// A value type, so a changed copy must be written back into _items to stick. ListWidth and
        /// OnFormatChanged do this.
        /// </summary>
        private struct ListItem
        {
            public long _id;
            public string _text;
            public TelvarenColor _color;
            /// <summary>
            /// Cached measured text width in pixels. Zero or less means not measured yet, and
            /// ListWidth fills it in.
            /// </summary>
            public int _width;
        }

        /// <summary>
        /// Gets or sets the strings to be displayed.
        /// </summary>
        /// <value>An array of strings.</value>
        public string[] Strings
        {
            // Returns a new array each time, so changing it does not change the list.
            get
            {
                string[] strs = new string[_items.Count];
                for (int i = 0; i < _items.Count; ++i)
                {
                    strs[i] = _items[i]._text;
                }

                return strs;
            }

            // Replaces all items with white entries whose ids are 1 to N. MaxItemCount is not
            // applied here, and scroll bars are not recalculated until the next geometry update.
            set
            {
                _items.Clear();
                for (int i = 0; i < value.Length; ++i)
                {
                    ListItem item = new ListItem();
                    item._text = value[i];
                    item._color = TelvarenColors.White;
                    item._id = i + 1;
                    _items.Add(item);
                }
                OnInvalidated(ClientBounds);
            }
        }

        /// <summary>
        /// Gets or sets how much space goes between items.
        /// </summary>
        /// <value>The extra space between items.</value>
        public int ItemGap
        {
            get
            {
                return _itemGap;
            }

            set
            {
                // Item height includes the gap, so the visible row count and scroll ranges must be
                // rebuilt.
                _itemGap = value;
                UpdateViewGeometry();
            }
        }

        /// <summary>
        /// Gets or sets the highlight state of the item in the recent list with the given id.
        /// </summary>
        /// <value>The id of an item in the recent list.</value>
        public long HighlightedItemId
        {
            get
            {
                return _highlightedItemId;
            }

            set
            {
                if (value != _highlightedItemId)
                {
                    _highlightedItemId = value;
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Gets or sets how many entries are stored in the recent list.
        /// </summary>
        /// <value>The maximum number of items to keep.</value>
        public int MaxItemCount
        {
            get
            {
                return _maxItemCount;
            }

            set
            {
                // Existing items are not trimmed here; only the next AddItem drops the oldest
                // entries down to the new limit.
                _maxItemCount = value;
                OnInvalidated();
            }
        }

        /// <inheritdoc/>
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

        /// <inheritdoc/>
        protected override void OnClientBoundsChanged()
        {
            // Geometry must be rebuilt before the base class raises its change so the scroll bars
            // and text rectangle match the new bounds.
            UpdateViewGeometry();
            base.OnClientBoundsChanged();
        }

        /// <inheritdoc/>
        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
            // do nothing
        }

        /// <summary>
        /// Re-sizes the control.
        /// </summary>
        public void Resize()
        {
            UpdateViewGeometry();
        }

        /// <summary>
        /// Adds an item to the Recent List.
        /// </summary>
        /// <remarks>
        /// If the number of items is greater than the 'MaxItemCount' then the new item replaces the oldest item.
        /// </remarks>
        /// <param name="id">The unique id of this item.</param>
        /// <param name="s">The item's text.</param>
        /// <param name="color">The item's color.</param>
        public void AddItem(long id, string s, TelvarenColor color)
        {
            // A loop rather than a single removal, so a lowered MaxItemCount trims several old
            // entries at once. If MaxItemCount is zero or less, this empties the list and the new
            // item is still added, so one item remains.
            while (_items.Count > 0 && _items.Count >= _maxItemCount)
            {
                _items.RemoveAt(0);
            }

            ListItem item = new ListItem();
            item._id = id;
            item._text = s;
            item._color = color;
            // Zero width marks the item for measuring on the next ListWidth read.
            item._width = 0;
            _items.Add(item);
            UpdateViewGeometry();
        }

        /// <summary>
        /// Adds an item to the Recent List.
        /// </summary>
        /// <remarks>
        /// If the number of items is greater than the 'MaxItemCount' then the new item replaces the oldest item.
        /// </remarks>
        /// <param name="s">The item's text.</param>
        public void AddItem(string s)
        {
            AddItem(-1, s, TelvarenColors.White);
        }

        /// <inheritdoc/>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            ITelvarenDrawingFormat fmt = GetDrawingFormat();
            // A transparent format background falls back to the view's background color, and
            // either brush is disposed after drawing.
            if (fmt.Background.A > 0)
            {
                using (ITelvarenBrush brush = TelvarenBrush.Get(fmt.Background))
                {
                    DrawControlBody(surface, ClientBounds, brush);
                }
            }
            else
            {
                using (ITelvarenBrush brush = TelvarenBrush.Get(ViewDrawingBackgroundColor))
                {
                    DrawControlBody(surface, ClientBounds, brush);
                }
            }
            DrawText(surface);
            DrawViews(surface);
        }

        private void DrawText(ITelvarenSurface surface)
        {
            // The rows drawn are yOffset to yEnd. For example, with 30 items, scroll value 20 and
            // 15 visible rows, yEnd is 30, so only rows 20 to 29 are drawn.
            ITelvarenDrawingFormat fmt = GetDrawingFormat();

            // get the original clipping rectangle
            TelvarenRectangleF origClipBounds = surface.ClipBounds;

            // and temporarily clip to a slightly larger rect that includes the right bits (including anti-aliasing)
            surface.ClipBounds = new TelvarenRectangleF(_textRect.X, _textRect.Y, _textRect.SizeX + 1, _textRect.SizeY + 1);

            int yOffset = _vScroll == null ? 0 : _vScroll.Value;
            int yEnd = Math.Min(yOffset + _nVisibleItems, _items.Count);
            int xOffset = _hScroll == null ? 0 : _hScroll.Value;

            for (int i = yOffset; i < yEnd; ++i)
            {
                string s = _items[i]._text;
                int itemHeight = ItemHeight;

                // put each item in its own rect to be clipped
                TelvarenRectangleF rect = new TelvarenRectangleF();
                // Shifting left by the horizontal scroll value and widening by the same amount
                // keeps the right edge fixed while scrolled text slides under the clip.
                rect.X = _textRect.X - xOffset;
                rect.Y = _textRect.Y + (itemHeight * (i - yOffset));
                rect.SizeX = _textRect.SizeX + xOffset;
                rect.SizeY = itemHeight;

                // When disabled, every item uses the disabled foreground and its own color is
                // ignored.
                TelvarenColor foreground = Enabled ? _items[i]._color : DisabledDrawingFormat.Foreground;

                // A highlighted row is filled in its own text color, and its text is then drawn in
                // the background color to invert it.
                if (_items[i]._id == _highlightedItemId)
                {
                    using (ITelvarenBrush brush = TelvarenBrush.Get(foreground))
                    {
                        surface.FillRectangle(brush, rect);
                    }
                    foreground = ViewDrawingBackgroundColor;
                }
                using (ITelvarenBrush brush = TelvarenBrush.Get(foreground))
                {
                    surface.DrawString(s, fmt.Font, brush, rect, fmt.StringFormat);
                }
            }

            // put the clipping rect back the way it was
            surface.ClipBounds = origClipBounds;
        }

        private int MeasureStringWidth(ITelvarenSurface surface, string s)
        {
            return (int)surface.MeasureString(s, GetDrawingFormat().Font).X;
        }
        
        /// <summary>
        /// Widest item in pixels. Unmeasured items are measured once on a scale-1 surface and
        /// cached back into the list. Empty or null text counts as width 0.
        /// </summary>
        private int ListWidth
        {
            get
            {
                int listWidth = 0;
                for (int i = 0; i < _items.Count; ++i)
                {
                    int width = _items[i]._width;
                    if (width <= 0 && !string.IsNullOrEmpty(_items[i]._text))
                    {
                        using (ITelvarenSurface surface = TelvarenDrawing.GetMeasureSurface(1f))
                        {
                            ListItem item = _items[i];
                            width = MeasureStringWidth(surface, _items[i]._text);
                            item._width = width;
                            // Replaced in place, by remove and insert, because the struct copy
                            // must be stored back.
                            _items.RemoveAt(i);
                            _items.Insert(i, item);
                        }
                    }
                    if (width > listWidth)
                    {
                        listWidth = width;
                    }
                }
                return listWidth;
            }
        }

        /// <summary>
        /// Cached by font size. A measure failure falls back to the point size rounded up. The gap
        /// is added on every read, so for a 13.2-pixel "X" and a gap of 4 it gives 14 + 4 = 18.
        /// </summary>
        private int ItemHeight
        {
            get
            {
                ITelvarenFont font = GetDrawingFormat().Font;
                float size = font.Size;

                // A comparison with 0 forces a remeasure on the first call.
                if (_measuredFontSize != size)
                {
                    try
                    {
                        using (ITelvarenSurface surface = TelvarenDrawing.GetMeasureSurface(1f))
                        {
                            _measuredFontHeight = (int)Math.Ceiling(surface.MeasureString("X", font).Y);
                        }
                    }
                    catch
                    {
                        _measuredFontHeight = (int)Math.Ceiling(size);
                    }
                    finally
                    {
                        _measuredFontSize = size;
                    }
                }
                return _measuredFontHeight + _itemGap;
            }
        }

        private TelvarenRectangleF InnerRect
        {
            get
            {
                // Border width and margin are removed from every side. For example, with size 4
                // and margin 4, a 200-wide client area gives 184.
                int shift = Border.Size + Border.Margin;
                TelvarenRectangleF rect = new TelvarenRectangleF();
                rect.X = ClientBounds.X + shift;
                rect.Y = ClientBounds.Y + shift;
                rect.SizeX = ClientBounds.SizeX - (2 * shift);
                rect.SizeY = ClientBounds.SizeY - (2 * shift);
                return rect;
            }
        }

        /// <summary>
        /// Decides scroll bar need in two passes because each bar takes space from the other axis.
        /// A bar added for height can narrow the text area enough that a width bar is then needed
        /// too.
        /// </summary>
        private void UpdateViewGeometry()
        {
            // Leaves the previous geometry and scroll bars in place until a non-empty size
            // arrives.
            if (ClientBounds.IsZeroSize)
            {
                return; // We're too small to display anything useful, so get on with life
            }

            try
            {
                BeginUpdate();

                int listWidth = ListWidth;
                int listHeight = ItemHeight * _items.Count;
                _textRect = InnerRect;
                int scrollWidth = _scrollBarWidth.Value;
                // Stops ScrollChanged from invalidating on each property set below; a single
                // OnInvalidated is issued at the end.
                _updatingScrollBars = true;

                bool verticalScrollbarNeeded = false;
                bool horizontalScrollbarNeeded = false;
                // The flag names are the reverse of the bars they control: verticalScrollbarNeeded
                // drives _hScroll and horizontalScrollbarNeeded drives _vScroll.
                if (listWidth > _textRect.SizeX)	// too wide for space available, need opposite scroll bar
                {
                    verticalScrollbarNeeded = true;
                    _textRect.SizeY -= scrollWidth;	// horizontal scrollbar shrinks height
                }

                if (listHeight > _textRect.SizeY)
                {
                    horizontalScrollbarNeeded = true;
                    _textRect.SizeX -= scrollWidth; // vertical scrollbar shrinks width
                    if (listWidth > _textRect.SizeX && !verticalScrollbarNeeded)
                    {
                        // if still too wide, (and we didn't already get a horizontal scroll bar), need a horizontal scrollbar now
                        verticalScrollbarNeeded = true;
                        _textRect.SizeY -= scrollWidth; // horizontal scrollbar shrinks height
                    }
                }

                // Integer division drops a partly visible last row. For example, a height of 100
                // with 18-pixel rows gives 5.
                _nVisibleItems = (int)_textRect.SizeY / ItemHeight;

                if (verticalScrollbarNeeded)
                {
                    if (_hScroll == null)
                    {
                        _hScroll = new TelvarenScrollBarView(null, true);
                        _hScroll.ValueChanged += ScrollChanged;
                        AddView(_hScroll);
                    }
                    // Placed directly under the shrunk text rectangle, on the space taken away
                    // from SizeY above.
                    _hScroll.ClientBounds = new TelvarenRectangleF(_textRect.X, _textRect.LastY, _textRect.SizeX, scrollWidth);
                    _hScroll.Visible = _hScroll.Enabled = true;
                    _hScroll.Minimum = 0;
                    // Scrolls in pixels, up to the widest item plus the border margin.
                    _hScroll.Maximum = listWidth + Border.Margin;
                    _hScroll.TotalSize = listWidth;
                    _hScroll.SmallChange = Math.Max(1, (int)_textRect.SizeX / 10);
                }
                else
                {
                    if (_hScroll != null)
                    {
                        RemoveView(_hScroll);
                        _hScroll.Dispose();
                        _hScroll = null;
                    }
                }

                if (horizontalScrollbarNeeded)
                {
                    if (_vScroll == null)
                    {
                        _vScroll = new TelvarenScrollBarView(null, false);
                        _vScroll.ValueChanged += ScrollChanged;
                        AddView(_vScroll);
                    }
                    _vScroll.ClientBounds = new TelvarenRectangleF(_textRect.LastX, _textRect.Y, scrollWidth, _textRect.SizeY);
                    _vScroll.Visible = _vScroll.Enabled = true;
                    _vScroll.Minimum = 0;
                    // The vertical bar scrolls in whole item rows rather than pixels.
                    _vScroll.Maximum = _items.Count - 1;
                    _vScroll.TotalSize = listHeight;
                    // Restores the same distance from the bottom as before. When that distance is
                    // 0, the newest items stay in view as the list grows.
                    int value = _items.Count - _listBottomOffset - _nVisibleItems;
                    _vScroll.Value = Math.Min(_vScroll.Maximum, Math.Max(0, value));
                }
                else
                {
                    if (_vScroll != null)
                    {
                        RemoveView(_vScroll);
                        _vScroll.Dispose();
                        _vScroll = null;
                        // With no vertical bar, the next bar that appears starts pinned to the
                        // bottom.
                        _listBottomOffset = 0;
                    }
                }

                OnInvalidated();
            }
            finally
            {
                _updatingScrollBars = false;
                EndUpdate();
            }
        }

        private void ScrollChanged(object sender, EventArgs e)
        {
            if (!_updatingScrollBars)
            {
                OnInvalidated();
            }

            if (_vScroll != null && ReferenceEquals(sender, _vScroll))
            {
                // Records how far above the bottom the view sits, clamped to 0..Count, so the next
                // geometry update can restore it.
                _listBottomOffset = Math.Max(0, Math.Min(_items.Count, _items.Count - (_vScroll.Value + _nVisibleItems)));
            }
        }

        private void OnFormatChanged(object sender, EventArgs e)
        {
            // Widths depend on the font, so every item is reset by rotating each one from the
            // front to the back. After Count steps the original order is restored.
            lock (_items)
            {
                // Clearing _measuredFontSize forces the row height to be remeasured on the next
                // read.
                _measuredFontHeight = 0;
                _measuredFontSize = 0;
                int count = _items.Count;
                for (int i = 0; i < count; ++i)
                {
                    ListItem item = _items[0];
                    item._width = 0;
                    _items.RemoveAt(0);
                    _items.Add(item);
                }

                UpdateViewGeometry();
            }
        }
    }
}
