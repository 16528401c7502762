using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Summary Bar control that works conjunction with a TelvarenFilmstripControl
    /// </summary>
    public class TelvarenFilmstripSummaryBar : TelvarenControl
    {
        /// <summary>
        /// Creates the summary bar with the default theme colors.
        /// </summary>
        public TelvarenFilmstripSummaryBar()
        {
            // Theme slots are fixed by position: 0 outline pen, 1 visible-range pen, 2 selection
            // highlight, 3 tile background. Empty in slot 3 makes painting ask the filmstrip for a
            // brush per slot.
            _themeColors = new TelvarenColor[4] { TelvarenColors.Black, TelvarenColors.LightGray, TelvarenColors.Amber, TelvarenColors.Empty };

            InitializeComponent();
        }

        /// <summary>
        /// Constructor allows registration with a TelvarenFilmstripControl
        /// </summary>
        /// <param name="filmstrip">The TelvarenFilmstripControl instance</param>
        public TelvarenFilmstripSummaryBar(TelvarenFilmstripControl filmstrip) : this()
        {
            _filmstrip = filmstrip;

            // A null filmstrip is allowed; the bar then paints a plain background and ignores
            // clicks.
            if(_filmstrip != null)
            {
                _filmstrip.SelectedIndexChanged += this._filmstrip_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Gets or sets the registered filmstrip
        /// </summary>
        /// <value>
        /// Filmstrip to sync with
        /// </value>
        [System.ComponentModel.Browsable(false)]
        public TelvarenFilmstripControl Filmstrip
        {
            set
            {
                // Reassigning the same filmstrip is skipped so the handler is not attached twice.
                if(_filmstrip != value)
                {
                    if(_filmstrip != null)
                    {
                        // Detach from the old filmstrip first so it stops repainting this bar
                        // after the swap.
                        _filmstrip.SelectedIndexChanged -= this._filmstrip_SelectedIndexChanged;
                    }

                    _filmstrip = value;
                    
                    if(_filmstrip != null)
                    {
                        _filmstrip.SelectedIndexChanged += this._filmstrip_SelectedIndexChanged;
                    }
                }
            }
            get { return _filmstrip; }
        }

        /// <summary>
        /// Gets or sets whether the summary bar supports click.  
        /// This is needed because FilmstripControl may have only one image.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool SupportClick
        {
            set { _supportClick = value; }
            get { return _supportClick; }
        }

        /// <summary>
        /// Gets or sets the colors which are used to render the filmstrip   
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TelvarenColor[] ThemeColors
        {
            set
            {
                // Painting indexes slots 0 to 3 directly, so any other length is rejected here
                // rather than failing during paint. A null value throws NullReferenceException,
                // not ArgumentException.
                if (value.Length != 4)
                {
                    throw new ArgumentException("The theme colors are in the wrong format.");
                }
                _themeColors = value;
            }
            get { return _themeColors; }
        }

        /// <summary>
        /// Gets or sets a value indicating if bold rendering is used
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Bold
        {
            set
            {
                _bold = value;
            }
            get
            {
                return _bold;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if highlight is drawn filled or outlined
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HilightFilled
        {
            set
            {
                _highlightFilled = value;
            }
            get
            {
                return _highlightFilled;
            }
        }

        /// <summary>
        /// Paints the control
        /// </summary>
        /// <param name="surface">Surface onto which to paint</param>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            // Layout runs on every paint so tile width follows the current result count even if no
            // event reported the change.
            LayoutSummaryItems();

            if (_filmstrip != null && _filmstrip.ResultsStatus != null && _filmstrip.ResultsStatus.Length > 0)
            {
                float borderWidth = _bold ? 2 : 1;

                ITelvarenPen blackPen = TelvarenPen.Get(_themeColors[0]);
                ITelvarenPen grayPen = TelvarenPen.Get(_themeColors[1], borderWidth, TelvarenDashStyle.Solid);
                ITelvarenBrush amberBrush = TelvarenBrush.Get(Enabled ? _themeColors[2] : TelvarenColors.LightGray);
                ITelvarenBrush backgroundBrush = TelvarenBrush.Get(_themeColors[3]);
                // A null brush for slot 3 switches to per-slot brushes taken from the filmstrip.
                bool getBrushAtThumbnail = backgroundBrush == null;

                // Draw colored results
                for (int slot = 0; slot < _numSummaryItems; slot++)
                {
                    if (getBrushAtThumbnail)
                    {
                        backgroundBrush = _filmstrip.GetBrushAtSlot(slot);
                    }

                    // Tiles use integer widths, so the strip can end short of the right edge; with
                    // Width 105 and 10 results each tile is 10 px and 5 px remain.
                    surface.FillRectangle(backgroundBrush, new TelvarenRectangleF(_summaryHeader + slot * _summaryWidth, 0, _summaryWidth, Height));
                }

                // The leftover strip right of the last tile is filled separately so stale pixels
                // do not show there.
                int right = _summaryHeader + _numSummaryItems * _summaryWidth;

                if(TelvarenBackBrush == null)
                {
                    PaintControlBackground(new TelvarenRectangleF(right, 0, Width - right, Height), new TelvarenVector2F(0, 0), surface);
                }
                else
                {
                    // Just paint in the back color
                    surface.FillRectangle(TelvarenBackBrush, new TelvarenRectangleF(right, 0, Width - right, Height));
                }

                // Draw outline
                surface.DrawRectangle(blackPen, new TelvarenRectangleF(_summaryHeader, 0, _summaryWidth * _numSummaryItems - 1, Height - 1));

                int left = 0;

                // Draw selections if an image is selected
                if (_filmstrip.SelectedIndex >= 0)
                {
                    left = _summaryHeader + _filmstrip.FirstThumbnailIndex * _summaryWidth;

                    // Draw outline around slice shown
                    if (_filmstrip.ResultsStatus.Length > _filmstrip.ThumbnailsDisplayed)
                    {
                        // The visible-range frame is drawn only when not every result fits in the
                        // filmstrip. It is inset by half the pen width so a 2 px pen stays inside
                        // the bar.
                        surface.DrawRectangle(grayPen, new TelvarenRectangleF(left + (int)(borderWidth/2.0f), (int)(borderWidth / 2.0f), _filmstrip.ThumbnailsDisplayed * _summaryWidth - borderWidth, Height - borderWidth));
                    }

                    // Draw highlight
                    left = _summaryHeader + _filmstrip.SelectedIndex * _summaryWidth;
                    int right2 = left + _summaryWidth;

                    // At the edges of the visible range the highlight is pulled in by the border
                    // width so it does not cover the gray frame.
                    if (_filmstrip.SelectedIndex == _filmstrip.FirstThumbnailIndex)
                    {
                        left += (int)borderWidth;
                    }
                    if (_filmstrip.SelectedIndex == _filmstrip.FirstThumbnailIndex + _filmstrip.ThumbnailsDisplayed - 1)
                    {
                        right2 -= (int)borderWidth;
                    }

                    if (_highlightFilled)
                    {
                        // With a filled highlight the rectangle fills the selected cell between the
                        // top and bottom borders.
                        surface.FillRectangle(amberBrush, new TelvarenRectangleF(left, borderWidth, right2 - left, Height - 2 * borderWidth));
                    }
                    else
                    {
                        // Draw highlight on top and bottom
                        surface.FillRectangle(amberBrush, new TelvarenRectangleF(left, 0, right2 - left, borderWidth));
                        surface.FillRectangle(amberBrush, new TelvarenRectangleF(left, Height - borderWidth, right2 - left, borderWidth));
                    }
                }

            }
            else // No FilmstripControl.  Just paint the control 
            {
                ITelvarenBrush backgroundBrush;
                // Without a filmstrip an Empty background colour falls back to gray, because there
                // is no filmstrip to supply per-slot brushes.
                if(_themeColors[3] == TelvarenColors.Empty)
                {
                    backgroundBrush = TelvarenBrush.Get(TelvarenColors.Gray);
                }
                else
                {
                    backgroundBrush = TelvarenBrush.Get(_themeColors[3]);
                }
                ITelvarenPen blackPen = TelvarenPen.Get(_themeColors[0]);

                surface.FillRectangle(backgroundBrush, new TelvarenRectangleF(_summaryHeader, 0, Width, Height));
                surface.DrawRectangle(blackPen, new TelvarenRectangleF(_summaryHeader, 0, Width - 1, Height - 1));
            }

            base.OnPaint(surface);
        }

        /// <summary>
        /// Respond to resize event
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            LayoutControl();
        }

        /// <summary>
        /// Respond to click depending on SupportClick flag
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void InternalClick(EventArgs e)
        {
            if (_supportClick)
            {
                // -1 means the click hit no tile; ClickSummary then sets SelectedIndex to -1,
                // which clears the selection.
                int newHit = -1;

                // Only left clicks select. The location comes from the matching mouse down,
                // because click events carry no coordinates.
                if (_filmstrip != null && _filmstrip.ResultsStatus != null && _lastMouseButton == MouseButtons.Left)
                {
                    newHit = CheckForSummaryClick(_lastMouseDownLocation);

                    ClickSummary(newHit);
                }
            }

            base.InternalClick(e);
        }

        /// <summary>
        /// Saves off the mouse info
        /// </summary>
        /// <param name="e">Event info</param>
        protected override void InternalMouseDown(MouseEventArgs e)
        {
            _lastMouseButton = e.Button;
            _lastMouseDownLocation = new Point(e.X, e.Y);

            base.InternalMouseDown(e);
        }

        private void ClickSummary(int summaryIndex)
        {
            // -1 passes this check on purpose, so a click past the last tile deselects. The bar
            // repaints even when the index is out of range.
            if ((summaryIndex >= -1) && (summaryIndex < _filmstrip.ResultsStatus.Length))
            {
                _filmstrip.SelectedIndex = summaryIndex;
            }

            Invalidate();
        }

        private int CheckForSummaryClick(Point location)
        {
            int count = _filmstrip.ResultsStatus.Length;

            for (int slot = 0; slot < count; slot++)
            {
                // Hit testing uses the same geometry as painting, so a click in the leftover strip
                // past the last tile returns -1.
                TelvarenRectangleF click = new TelvarenRectangleF(_summaryHeader + slot * _summaryWidth, 0, _summaryWidth, Height);

                if (click.Contains(location.X, location.Y))
                {
                    return slot;
                }
            }

            return -1;
        }

        private void _filmstrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection change can scroll the filmstrip's visible range, so the bar lays out
            // again and repaints.
            LayoutControl();
        }

        private void LayoutControl()
        {
            LayoutSummaryItems();
            Invalidate();
        }

        private void LayoutSummaryItems()
        {
            if (_filmstrip != null)
            {
                if (_filmstrip.ResultsStatus != null && _filmstrip.ResultsStatus.Length > 0)
                {
                    _numSummaryItems = _filmstrip.ResultsStatus.Length;
                }
                else
                {
                    // With no results yet, the bar is split into as many tiles as the filmstrip
                    // can display at once.
                    _numSummaryItems = _filmstrip.MaxThumbnailsDisplayed;
                }

                // Clamped to at least 1 so the division below cannot divide by zero.
                _numSummaryItems = Math.Max(_numSummaryItems, 1);

                // The width never drops below 1 pixel, so with more results than pixels the tiles
                // run past the right edge.
                _summaryWidth = Math.Max(1, Width / _numSummaryItems);
            }
            else
            {
                // Without a filmstrip the tile width stays as it was and only the count follows
                // the control width.
                _numSummaryItems = Math.Max(1, Width / _summaryWidth);
            }
        }

        /// <summary>
        /// Override to dispose of child windows and manually added components
        /// </summary>
        /// <param name="disposing">Whether this being called inside of Dispose</param>
        protected override void Dispose(bool disposing)
        {
            // Don't dispose of the filmstrip since we don't own it

            if (disposing)
            {
                // The filmstrip is only released, not disposed, because this bar does not own it.
                // Its SelectedIndexChanged handler is removed first.
                if (_filmstrip != null)
                {
                    _filmstrip.SelectedIndexChanged -= this._filmstrip_SelectedIndexChanged;
                }
                _filmstrip = null;

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Private Implementation 

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TelvarenFilmstripSummaryBar
            // 
            this.Name = "TelvarenFilmstripSummaryBar";
            this.Size = new System.Drawing.Size(100, 6);
            this.ResumeLayout(false);
        }

        private TelvarenFilmstripControl _filmstrip = null;
        private int _summaryWidth = 10;            // Width of each summary in pixels
        private int _summaryHeader = 0;            // Width of summary header in pixels
        private int _numSummaryItems = 10;         // Number of tiles being drawn
        private MouseButtons _lastMouseButton = MouseButtons.None;
        private Point _lastMouseDownLocation;
        private bool _supportClick = false;
        private TelvarenColor[] _themeColors;
        private bool _bold;
        private bool _highlightFilled;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        #endregion
    }
}
