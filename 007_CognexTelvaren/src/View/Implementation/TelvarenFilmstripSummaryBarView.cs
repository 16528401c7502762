/*
 * Draws a horizontal strip of equal-width cells, one per entry in the attached filmstrip's
 * ResultsStatus, with a frame, a box around the thumbnails currently displayed and a highlight on
 * the selected cell. Cell count and width are recomputed at construction, on bounds changes, on
 * the filmstrip's selection change and at the start of every draw. A mouse press records its
 * button and location, and on release, when SupportClick is set, that recorded location is mapped
 * to a cell whose index becomes the filmstrip's SelectedIndex.
 */
using System;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View.Implementation
{	
	public class TelvarenFilmstripSummaryBarView : TelvarenView {

		private TelvarenFilmstripControlView _filmstrip = null;
		/// <summary>
		/// Cell width in pixels; this starting value only matters while no filmstrip is attached,
		/// where it sets how many cells fit.
		/// </summary>
		private int _summaryWidth = 10;
		private int _numSummaryItems = 10;
		/// <summary>
		/// Left offset of the first cell; it stays 0 here, yet every cell position and hit test
		/// adds it.
		/// </summary>
		private int _summaryHeader = 0;

		private TelvarenMouseButtons _lastMouseButton;
		private TelvarenVector2F _lastMouseDownLocation;
		private bool _supportClick = false;

        /// <summary>
        /// Index 0 is the frame pen, 1 the displayed-range box pen, 2 the selection brush and 3 the
        /// cell fill, where Empty selects per-slot brushes from the filmstrip.
        /// </summary>
        private TelvarenColor[] _themeColors;
        private bool _bold =false;
        private bool _highlightFilled = false;
        public TelvarenFilmstripSummaryBarView()
            : base(null)
        {
            _themeColors = new TelvarenColor[4];
            _themeColors[0] = TelvarenColors.Black;
            _themeColors[1] = TelvarenColors.LightGray;
            _themeColors[2] = TelvarenColors.Amber;
            _themeColors[3] = TelvarenColors.Empty;
			// With no filmstrip yet, the layout derives the cell count from the default width of
			// 10.
			LayoutControl();
		}

		/// <summary>
		/// Chains to the parameterless constructor so colors and layout exist before the event
		/// subscription.
		/// </summary>
		public TelvarenFilmstripSummaryBarView(TelvarenFilmstripControlView filmstrip) : this () {
			_filmstrip = filmstrip;
			if ( _filmstrip != null ) {
				_filmstrip.SelectedIndexChanged += new EventHandler(_filmstrip_SelectedIndexChanged);
			}
		}

        [System.ComponentModel.Browsable(false)]
		public TelvarenFilmstripControlView Filmstrip {
			get {
				return _filmstrip;
			}
			set {
				// The old filmstrip is unsubscribed first so it no longer triggers layout;
				// removing a new delegate instance works because delegates compare by target and
				// method.
				if ( _filmstrip != value ) {
					if ( _filmstrip != null ) {
						_filmstrip.SelectedIndexChanged -= new EventHandler(_filmstrip_SelectedIndexChanged);
					}
					_filmstrip = value;
					if ( _filmstrip != null ) {
						_filmstrip.SelectedIndexChanged += new EventHandler(_filmstrip_SelectedIndexChanged);
					}
				}
			}
		}
        [System.ComponentModel.Browsable(false)]
		public bool SupportClick {
			get {
				return _supportClick;
			}
			set {
				_supportClick = value;
			}
		}
        [System.ComponentModel.Browsable(false)]
        public TelvarenColor[] ThemeColors
        {
            get
            {
                return _themeColors;
            }
            set
            {
                // InternalDraw reads indices 0 to 3, so any other length is rejected; a null array
                // throws here when Length is read.
                if (value.Length != 4)
                {
                    throw new ArgumentException("The theme colors are in the wrong format.");
                }
                _themeColors = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public bool Bold
        {
            get
            {
                return _bold;
            }
            set
            {
                _bold = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public bool HilightFilled
        {
            get
            {
                return _highlightFilled;
            }
            set
            {
                _highlightFilled = value;
            }
        }
        public void Invalidate()
        {
            this.OnInvalidated();
        }
        protected override void InternalDraw(ITelvarenSurface surface) {
			LayoutSummaryItems();
			if ( _filmstrip != null && _filmstrip.ResultsStatus != null && _filmstrip.ResultsStatus.Length > 0 ) {
                // A bold bar uses a 2-pixel line, and the same value sets the insets of the range
                // box and selection marks.
                float lineRatio=_bold ? 2: 1;
                ITelvarenPen blackPen = TelvarenPen.Get(_themeColors[0]);
                ITelvarenPen lightGrayPen = TelvarenPen.Get(_themeColors[1], lineRatio, TelvarenDashStyle.Solid);
                ITelvarenBrush selectedBrush = TelvarenBrush.Get(Enabled ? _themeColors[2] : TelvarenColors.LightGray);
                ITelvarenBrush brush=TelvarenBrush.Get(_themeColors[3]);
                // A null brush for the fourth color means each cell is filled with the filmstrip's
                // brush for that slot.
                bool bByThumbStatus = brush == null;
				for (int i = 0; i < _numSummaryItems; i++) {
                    if (bByThumbStatus)
                    {
                        brush = _filmstrip.GetBrushAtSlot(i);
                    }
					// Cell i starts at header + i * width; with SizeX 205 and 20 results the width
					// truncates to 10, so the cells cover 200 pixels.
					surface.FillRectangle(brush, new TelvarenRectangleF(_summaryWidth * i + _summaryHeader + ClientBounds.X, 0.0f + ClientBounds.Y, _summaryWidth, ClientBounds.SizeY));
				}
				// The pixels after the last cell, 5 in the example above, get the background brush
				// or the default background.
				int nX = _summaryHeader + _numSummaryItems * _summaryWidth;
                if (BackBrush==null)
                {
                    FillBackground(surface, new TelvarenRectangleF(nX + ClientBounds.X, 0.0f + ClientBounds.Y, ClientBounds.SizeX - nX, ClientBounds.SizeY));
                }
                else
                {
                    surface.FillRectangle(BackBrush, new TelvarenRectangleF(nX + ClientBounds.X, 0f + ClientBounds.Y,
                        ClientBounds.SizeX - nX, ClientBounds.SizeY));
                }
				// draw frame
				surface.DrawRectangle(blackPen, new TelvarenRectangleF(_summaryHeader + ClientBounds.X, 0.0f + ClientBounds.Y, (_summaryWidth * _numSummaryItems) - 1, ClientBounds.SizeY - 1));
				int boxStart = _summaryHeader + (_filmstrip.FirstThumbnailIndex  * _summaryWidth);
				if ( _filmstrip.SelectedIndex >= 0 ) {
					// The displayed-range box appears only when there are more results than
					// displayed thumbnails, that is, when the filmstrip can scroll.
					if ( _filmstrip.ResultsStatus.Length > _filmstrip.ThumbnailsDisplayed ) {
						// The box is inset by half the line width, 1 pixel when bold and 0
						// otherwise, so a thicker pen stays inside the bar.
						surface.DrawRectangle(lightGrayPen, new TelvarenRectangleF(boxStart + (int)(lineRatio/2) + ClientBounds.X, (int)(lineRatio/2) + ClientBounds.Y,
                            (_filmstrip.ThumbnailsDisplayed * _summaryWidth) - lineRatio, ClientBounds.SizeY - lineRatio));
					}
					// draw selected item
					int nLeft = _summaryHeader + (_filmstrip.SelectedIndex * _summaryWidth);
                    int nRight = nLeft + _summaryWidth;
					// A selected cell at either end of the displayed range is narrowed by the line
					// width so its highlight does not cover the range box; bold with width 10
					// leaves 8 pixels.
					if ( _filmstrip.SelectedIndex == _filmstrip.FirstThumbnailIndex ) {
                        nLeft += (int)lineRatio;
					}
					if ( _filmstrip.SelectedIndex == _filmstrip.FirstThumbnailIndex + (_filmstrip.ThumbnailsDisplayed - 1) ) {
						nRight -= (int)lineRatio;
					}
                    // When filled, the selected cell is filled between the top and bottom edges.
                    // Otherwise marks are drawn along both the top and bottom edges.
                    if (_highlightFilled)
                    {
                        surface.FillRectangle(selectedBrush,
                                      new TelvarenRectangleF(nLeft + ClientBounds.X, (int)lineRatio + ClientBounds.Y,
                                           nRight -nLeft, ClientBounds.SizeY - 2 * (int)lineRatio));
                    }
                    else
                    {
                        surface.FillRectangle(selectedBrush,
                                      new TelvarenRectangleF(nLeft + ClientBounds.X, 0 + ClientBounds.Y,
                                           nRight - nLeft, (int)lineRatio));
                        surface.FillRectangle(selectedBrush,
                                  new TelvarenRectangleF(nLeft + ClientBounds.X, ClientBounds.SizeY - lineRatio + ClientBounds.Y,
                                       nRight - nLeft, (int)lineRatio));
                    }
				}
			}else{
                // With no filmstrip or no results, the whole bar is filled, gray unless a fourth
                // theme color is set.
                ITelvarenBrush brush;
                if (_themeColors[3] ==  TelvarenColors.Empty)
                {
                    brush=TelvarenBrush.Get (TelvarenColors.Gray);
                }else
                {
                    brush=TelvarenBrush.Get(_themeColors[3]);
                }
                ITelvarenPen blackPen = TelvarenPen.Get(_themeColors[0]);
				// fill it up to represent that there is nothing
				surface.FillRectangle(brush,new TelvarenRectangleF(_summaryHeader + ClientBounds.X, 0.0f + ClientBounds.Y, _summaryWidth * _numSummaryItems, ClientBounds.SizeY));
				// draw frame
				surface.DrawRectangle(blackPen, new TelvarenRectangleF(_summaryHeader + ClientBounds.X, 0.0f + ClientBounds.Y, (_summaryWidth * _numSummaryItems) - 1, ClientBounds.SizeY - 1));
			}	
			base.InternalDraw( surface );
		}

		protected override void OnClientBoundsChanged() {
			base.OnClientBoundsChanged();
			LayoutControl();
		}

		public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
		{
			// Selection uses the button and location recorded on mouse down, so the press, not the
			// release point, picks the cell.
			if (_supportClick)
			{
				int nIndex = -1;

				if (_filmstrip.ResultsStatus != null)
				{
					if (_lastMouseButton == TelvarenMouseButtons.Left)
					{
						nIndex = this.CheckForSummaryClick(_lastMouseDownLocation);
						ClickSummary(nIndex);
					}
				}
			}
			return (base.OnMouseUp (location, buttons, modifiers));
		}

        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
			_lastMouseButton = buttons;
			_lastMouseDownLocation = location;
			return (base.OnMouseDown(location, buttons, clicks, modifiers));
        }

		private void ClickSummary(int summaryIndex)
		{
			// An index of -1 also passes, so pressing outside every cell clears the selection; the
			// draw step highlights only indices of 0 or more.
			if (summaryIndex >= -1 && summaryIndex < _filmstrip.ResultsStatus.Length)
			{
				_filmstrip.SelectedIndex = summaryIndex;
			}
			OnInvalidated();
		}

		private int CheckForSummaryClick(TelvarenVector2F location)
		{
			int numSummaryMarkers = _filmstrip.ResultsStatus.Length;
			for (int i = 0; i < numSummaryMarkers; i++)
			{
				// These cell rectangles start at x equal to the header with no ClientBounds
				// offset. With width 10, a press at x 37 falls in cell 3.
				TelvarenRectangleF summaryRect = new TelvarenRectangleF(_summaryHeader + (i * _summaryWidth), 0, _summaryWidth, this.ClientBounds.SizeY);

				if (summaryRect.Contains(location.X, location.Y))
				{
					return i;
				}
			}
			return -1;
		}		
		/// <summary>
		/// A selection change reruns the layout and requests a repaint so the highlight follows the
		/// filmstrip.
		/// </summary>
		private void _filmstrip_SelectedIndexChanged(object sender, EventArgs e) {
			this.LayoutControl();
		}

		private void LayoutControl() {
			LayoutSummaryItems();
			OnInvalidated();
		}

		private void LayoutSummaryItems() {
			if ( _filmstrip != null ) {
				if ( _filmstrip.ResultsStatus != null && _filmstrip.ResultsStatus.Length > 0 ) {
					// When there are results, there is one cell per result.
					_numSummaryItems = (int)_filmstrip.ResultsStatus.Length;
				}
				else {
					_numSummaryItems = _filmstrip.MaxThumbnailsDisplayed;
				}
				// Keeping the count at least 1 prevents a division by zero in the width
				// calculation.
				_numSummaryItems = Math.Max( _numSummaryItems, 1 );
				// Integer width with a minimum of 1 pixel; leftover pixels are left for the
				// background fill in InternalDraw.
				_summaryWidth = (int)Math.Max( 1.0f, ClientBounds.SizeX / _numSummaryItems );
			}
			else {
				// Without a filmstrip, the count is how many cells of the current width fit, with
				// a minimum of one.
				_numSummaryItems = (int)Math.Max( 1.0f, ClientBounds.SizeX / _summaryWidth );
			}
		}
	}
}
