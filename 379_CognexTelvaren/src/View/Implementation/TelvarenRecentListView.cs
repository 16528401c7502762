/*
 * Keeps a capped list of coloured single-line text items, draws the visible slice inside the
 * border, and adds or removes horizontal and vertical scroll bars as the content outgrows the
 * view. Items enter through Strings or AddItem, and AddItem drops the oldest items once
 * MaxItemCount is reached. UpdateViewGeometry is the central step: it measures content through
 * ListWidth and ItemHeight, shrinks _textRect for each needed bar, positions the bars and
 * invalidates. DrawText then reads the bar values to pick the first row and horizontal shift. Item
 * widths and the font height are cached, and OnFormatChanged clears both caches so the next
 * geometry pass measures again.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View.Implementation
{
	public class TelvarenRecentListView : TelvarenAggregateView
	{
		//===================================================================
		#region Private Types

		private struct ListItem
		{
			/// <summary>
			/// Caller-chosen id, compared with HighlightedItemId when drawing.
			/// </summary>
			public long _id;
			public string _text;
			public TelvarenColor _color;
			/// <summary>
			/// Cached measured pixel width; zero or less means not measured yet.
			/// </summary>
			public int _width;
		}

		#endregion
		//===================================================================
		#region Private Members

		private readonly TelvarenDynamicValue<int> _scrollBarWidth = new TelvarenDynamicValue<int>("ScrollBarWidth", 50);

		private TelvarenScrollBarView _hScroll;
		private TelvarenScrollBarView _vScroll;
		private float _measuredFontSize;
		private int _measuredFontHeight;
		private int _itemGap;
		private bool _updatingScrollBars;
		/// <summary>
		/// Whole rows that fit in _textRect, computed in UpdateViewGeometry.
		/// </summary>
		private int _nVisibleItems;

		private long _highlightedItemId = -1;
		private int _maxItemCount = 100;
		private readonly List<ListItem> _items = new List<ListItem>();
		private TelvarenRectangleF _textRect;
		/// <summary>
		/// Items below the last visible row, kept so that a relayout stays the same distance from
		/// the bottom of the list; zero keeps the newest item in view.
		/// </summary>
		private int _listBottomOffset;

		#endregion
		//===================================================================
		#region Constructors

		public TelvarenRecentListView()
		{
			// NoWrap keeps each item on one line, so its measured width is what drives the
			// horizontal scroll bar.
			var f = new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Top, TelvarenStringFormatFlags.NoWrap);

			DrawingFormat = new TelvarenDrawingFormat(f, TelvarenFonts.SansSerif4, TelvarenColors.White, TelvarenColors.Graphite);
			DisabledDrawingFormat = new TelvarenDrawingFormat(f, TelvarenFonts.SansSerif4, TelvarenColors.LightGray, new TelvarenColor(57, 57, 57));
			Border = new TelvarenBorder(TelvarenBorderShape.RoundedRectangle, TelvarenBorderEffect.Flat, 6, 4, 4, true);

			// Font changes alter widths and row height, so both format properties route to the
			// cache reset.
			DrawingFormatProperty.ValueChanged += OnFormatChanged;
			DisabledDrawingFormatProperty.ValueChanged += OnFormatChanged;
		}

		#endregion
		//===================================================================
		#region Properties

		public string[] Strings
		{
			get
			{
				var a = new string[_items.Count];
				for (int i = 0; i < _items.Count; i++)
				{
					a[i] = _items[i]._text;
				}
				return a;
			}
			set
			{
				_items.Clear();
				for (int i = 0; i < value.Length; i++)
				{
					var item = new ListItem();
					item._text = value[i];
					item._color = TelvarenColors.White;
					// Ids run from 1 to the array length. Widths stay 0 and are measured lazily.
					// The setter only invalidates and does not rerun the scroll bar layout.
					item._id = i + 1;
					_items.Add(item);
				}
				OnInvalidated(ClientBounds);
			}
		}

		/// <summary>
		/// Changing the gap changes every row height, so the layout is recomputed.
		/// </summary>
		public int ItemGap
		{
			get { return _itemGap; }
			set
			{
				_itemGap = value;
				UpdateViewGeometry();
			}
		}

		public long HighlightedItemId
		{
			get { return _highlightedItemId; }
			set
			{
				// Only repaints when the id actually changes.
				if (value != _highlightedItemId)
				{
					_highlightedItemId = value;
					OnInvalidated();
				}
			}
		}

		public int MaxItemCount
		{
			get { return _maxItemCount; }
			// The new limit is applied only by the next AddItem call, which trims the oldest
			// items.
			set
			{
				_maxItemCount = value;
				OnInvalidated();
			}
		}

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

		#endregion
		//===================================================================
		#region Protected Methods

		protected override void OnClientBoundsChanged()
		{
			UpdateViewGeometry();

			base.OnClientBoundsChanged();
		}


		/// <summary>
		/// Scroll bar bounds are set in UpdateViewGeometry, so this does nothing.
		/// </summary>
		protected override void UpdateSubViewBounds(ITelvarenView view)
		{
			// empty
		}

		/// <summary>
		/// Causes the scroll bars to get updated and the ui invalidated
		/// </summary>
		public void Resize()
		{
			UpdateViewGeometry();
		}

		public void AddItem(long id, string s, TelvarenColor color)
		{
			// Index 0 holds the oldest item. With a limit of 100 and 100 items, one is removed
			// before adding, leaving 100. A limit of zero or less empties the list, and the new
			// item is still added.
			while (_items.Count > 0 && _items.Count >= _maxItemCount)
			{
				_items.RemoveAt(0);
			}
			var item = new ListItem();
			item._id = id;
			item._text = s;
			item._color = color;
			item._width = 0;
			_items.Add(item);
			UpdateViewGeometry();
		}

		public void AddItem(string s)
		{
			AddItem(-1, s, TelvarenColors.White);
		}

		#endregion
		//===================================================================
		#region Drawing

		protected override void InternalDraw(ITelvarenSurface surface)
		{
			var f = GetDrawingFormat();

			// A transparent format background falls back to the view's background colour.
			if (f.Background.A > 0)
			{
				using (var b = TelvarenBrush.Get(f.Background))
				{
					DrawControlBody(surface, ClientBounds, b);
				}
			}
			else
			{
				using (var b = TelvarenBrush.Get(ViewDrawingBackgroundColor))
				{
					DrawControlBody(surface, ClientBounds, b);
				}
			}

			DrawText(surface);

			DrawViews(surface);
		}

		private void DrawText(ITelvarenSurface surface)
		{
			var f = GetDrawingFormat();

			// clip to the text rectangle, saving the clip bounds
			var oldClipBounds = surface.ClipBounds;
			// The extra pixel on each size keeps the last row and column of the text rectangle
			// inside the clip.
			surface.ClipBounds = new TelvarenRectangleF(_textRect.X, _textRect.Y, _textRect.SizeX + 1, _textRect.SizeY + 1);

			// The vertical bar value is the index of the first visible item. Without a bar,
			// drawing starts at item 0.
			int i1 = _vScroll == null ? 0 : _vScroll.Value;
			int i2 = Math.Min(i1 + _nVisibleItems, _items.Count);

			int dx = _hScroll == null ? 0 : _hScroll.Value;

			for (int i = i1; i < i2; i++)
			{
				string s = _items[i]._text;

				int itemHeight = ItemHeight;

				var r = new TelvarenRectangleF();
				// Shifting left by the horizontal value and widening by the same amount keeps the
				// right edge fixed while scrolled text slides out on the left.
				r.X = _textRect.X - dx;
				r.Y = (_textRect.Y + itemHeight * (i - i1));
				r.SizeX = _textRect.SizeX + dx;
				r.SizeY = itemHeight;

				TelvarenColor color = Enabled ? _items[i]._color : DisabledDrawingFormat.Foreground;
				// A highlighted row is drawn inverted: filled in the item colour, with text in the
				// background colour.
				if (_items[i]._id == _highlightedItemId)
				{
					// this one is highlighted
					using (var b = TelvarenBrush.Get(color))
					{
						surface.FillRectangle(b, r);
					}

					color = ViewDrawingBackgroundColor;
				}

				using (var b = TelvarenBrush.Get(color))
				{
					surface.DrawString(s, f.Font, b, r, f.StringFormat);
				}
			}

			// restore the clip bounds
			surface.ClipBounds = oldClipBounds;
		}

		private int MeasureStringWidth(ITelvarenSurface surface, string s)
		{
			var f = GetDrawingFormat();
			int width = (int)surface.MeasureString(s, f.Font).X;
			return width;
		}

		#endregion
		//===================================================================
		#region Private Methods

		private int ListWidth
		{
			get
			{
				int maxw = 0;
				for (int i = 0; i < _items.Count; i++)
				{
					int w = _items[i]._width;

					// see if the width needs to be computed
					if (w <= 0 && !string.IsNullOrEmpty(_items[i]._text))
					{
						// measure this string
						using (var surface = TelvarenDrawing.GetMeasureSurface(1f))
						{
							var item = _items[i];
							w = MeasureStringWidth(surface, _items[i]._text);
							item._width = w;
							_items.RemoveAt(i);
							_items.Insert(i, item);
						}
					}

					if (w > maxw)
					{
						maxw = w;
					}
				}

				return maxw;
			}
		}

		private int ItemHeight
		{
			get
			{
				var f = GetDrawingFormat().Font;
				float size = f.Size;

				// The font height is measured once per font size. If measuring throws, the
				// rounded-up point size is used instead. The finally block records the size either
				// way, so a failure is not retried.
				if (_measuredFontSize != size)
				{
					try
					{
						using (var surface = TelvarenDrawing.GetMeasureSurface(1f))
						{
							var sz = surface.MeasureString("X", f);
							_measuredFontHeight = (int)Math.Ceiling(sz.Y);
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
				// Example: border size 6 and margin 4 give an inset of 10 per side, so a 200-wide
				// client area yields a 180-wide inner rectangle.
				int di = Border.Size + Border.Margin;
				return new TelvarenRectangleF
				{
					X = ClientBounds.X + di,
					Y = ClientBounds.Y + di,
					SizeX = ClientBounds.SizeX - di * 2,
					SizeY = ClientBounds.SizeY - di * 2
				};
			}
		}


		private void UpdateViewGeometry()
		{
			// Layout is skipped until the view has a size. OnClientBoundsChanged reruns it later.
			if (ClientBounds.IsZeroSize)
				return;

			try
			{
				BeginUpdate();

				int contentWidth = ListWidth;
				int contentHeight = ItemHeight * _items.Count;

				// get the text rectangle by removing off inner border
				_textRect = InnerRect;
				int scrollBarSize = _scrollBarWidth.Value;

				// prevent scroll changed events from causing a redraw
				_updatingScrollBars = true;

				// potential for scrollbar interference:
				// width too big gets a horizontal scroller but then maybe the height doesnt fit any more
				// height too big gets a vertical scroller but then maybe the width doesnt fit any more
				bool needHorizontalScrollbar = false;
				// The horizontal bar is checked first, then the vertical one, which can make the
				// width too small. Example: a 180x100 rectangle, bars 50 wide, content 160x120.
				// There is no horizontal bar at first; the vertical bar narrows the width to 130 <
				// 160, so a horizontal bar is added and the height becomes 50.
				bool needVerticalScrollbar = false;
				if (contentWidth > _textRect.SizeX)
				{
					needHorizontalScrollbar = true;
					_textRect.SizeY -= scrollBarSize;
				}
				if (contentHeight > _textRect.SizeY)
				{
					needVerticalScrollbar = true;
					_textRect.SizeX -= scrollBarSize;
					if (contentWidth > _textRect.SizeX && !needHorizontalScrollbar)
					{
						// now we need a horizontal scrollbar as well
						needHorizontalScrollbar = true;
						_textRect.SizeY -= scrollBarSize;
					}
				}

				// compute the number of items we can see with the change(s) in bounds
				_nVisibleItems = (int)_textRect.SizeY / ItemHeight;

				// show or hide the horizontal scrollbar
				if (needHorizontalScrollbar)
				{
					if (_hScroll == null)
					{
						_hScroll = new TelvarenScrollBarView(null, true);
						_hScroll.ValueChanged += ScrollChanged;
						AddView(_hScroll);
					}

					// position the scroll bar
					_hScroll.ClientBounds = new TelvarenRectangleF(_textRect.X, _textRect.LastY, _textRect.SizeX, scrollBarSize);

					_hScroll.Visible = _hScroll.Enabled = true;
					_hScroll.Minimum = 0;
					_hScroll.Maximum = contentWidth + Border.Margin;
					_hScroll.TotalSize = contentWidth;
					// One small step is a tenth of the visible width, at least 1 pixel.
					_hScroll.SmallChange = Math.Max(1, (int)_textRect.SizeX / 10);
				}
				else if (_hScroll != null)
				{
					RemoveView(_hScroll);
					_hScroll.Dispose();
					_hScroll = null;
				}

				// show or hide the vertical scrollbar
				if (needVerticalScrollbar)
				{
					if (_vScroll == null)
					{
						_vScroll = new TelvarenScrollBarView(null, false);
						_vScroll.ValueChanged += ScrollChanged;
						AddView(_vScroll);
					}

					// position the scroll bar
					_vScroll.ClientBounds = new TelvarenRectangleF(_textRect.LastX, _textRect.Y, scrollBarSize, _textRect.SizeY);

					_vScroll.Visible = _vScroll.Enabled = true;
					_vScroll.Minimum = 0;
					_vScroll.Maximum = _items.Count - 1;
					_vScroll.TotalSize = contentHeight;
					// Keeps the same number of items below the view. With 30 items, 10 visible and
					// an offset of 0, the value is 20, showing items 20 to 29. After adding an
					// item, the newest one is still shown.
					int value = _items.Count - _listBottomOffset - _nVisibleItems;
					_vScroll.Value = Math.Min(_vScroll.Maximum, Math.Max(0, value));
				}
				else if (_vScroll != null)
				{
					RemoveView(_vScroll);
					_vScroll.Dispose();
					_vScroll = null;
					// Without a vertical bar the offset is cleared, so the next bar starts pinned
					// to the bottom.
					_listBottomOffset = 0;
				}

				OnInvalidated();
			}
			finally
			{
				// Runs even if the layout throws, so the flag and the update nesting are always
				// restored.
				_updatingScrollBars = false;
				EndUpdate();
			}
		}

		private void ScrollChanged(object sender, EventArgs e)
		{
			// During layout the redraw is skipped because UpdateViewGeometry invalidates once at
			// the end. The bottom offset is still recorded.
			if (!_updatingScrollBars)
			{
				OnInvalidated();
			}

			// cache off new items bottom offset
			if (_vScroll != null && sender == _vScroll)
			{
				// Example: 30 items, value 5, 10 visible gives 30 - 15 = 15 items below the view,
				// clamped to 0..Count.
				_listBottomOffset = Math.Max(0, Math.Min(_items.Count, _items.Count - (_vScroll.Value + _nVisibleItems)));
			}
		}

		private void OnFormatChanged(object sender, EventArgs e)
		{
			lock (_items)
			{
				// invalidate the widths of all the items
				_measuredFontHeight = 0;
				_measuredFontSize = 0;
				// Each pass moves the front item to the back with its width cleared. After Count
				// passes every item is reset and the original order is restored.
				for (int i = 0, n = _items.Count; i < n; i++)
				{
					var item = _items[0];
					item._width = 0;
					_items.RemoveAt(0);
					_items.Add(item);
				}

				UpdateViewGeometry();
			}
		}

		#endregion
	}
}
