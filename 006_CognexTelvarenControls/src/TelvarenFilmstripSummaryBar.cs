using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Shows a timeline-based summary of image results.
    /// </summary>
    public class TelvarenFilmstripSummaryBar : TelvarenControl
    {
        private TelvarenFilmstripControl _filmstrip;

        // width in pixels of summary cells
        private int _summaryWidth = 10;

        // x position of left edge of 1st summary cell
        private int _summaryHeader = 0;

        // # of summary cells.. 1 cell for every result in the filmstrip
        // controlls scaling of summary cells.
        private int _numSummaryItems = 10;

        // stores button that was last clicked
        private MouseButtons _lastMouseButton;

        // stores point of last mouse downs
        private Point _lastMouseDownLocation;

        private bool _supportClick;

        private TelvarenColor[] _themeColors;

        // For standard filmstrip style theme properties
        private bool _bold;
        private bool _highlightFilled;

        private IContainer components;

        public TelvarenFilmstripSummaryBar() : base()
        {
            // Slot order must follow TelvarenFilmstripColorIndex, which OnPaint uses to index this
            // array; the setter only accepts arrays of exactly four.
            _themeColors = new TelvarenColor[4];
            _themeColors[0] = TelvarenColors.Black;
            _themeColors[1] = TelvarenColors.LightGray;
            _themeColors[2] = TelvarenColors.Amber;
            _themeColors[3] = TelvarenColors.Empty;

            // Standard component InitializeComponent call
            InitializeComponent();
        }
      
        public TelvarenFilmstripSummaryBar(TelvarenFilmstripControl filmstrip)
            : this()
        {
            _filmstrip = filmstrip;
            if (_filmstrip != null)
            {
                _filmstrip.SelectedIndexChanged += new EventHandler(_filmstrip_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Gets or sets the filmstrip control that this control is associated with
        /// </summary>
        [Browsable(false)]
        public TelvarenFilmstripControl Filmstrip
        {
            get
            {
                return _filmstrip;
            }
            set
            {
                // The handler is moved from the old filmstrip to the new one so selection changes
                // from only the current filmstrip trigger a repaint.
                if (_filmstrip != value)
                {
                    if (_filmstrip != null)
                    {
                        _filmstrip.SelectedIndexChanged
                            -= new EventHandler(_filmstrip_SelectedIndexChanged);
                    }
                    _filmstrip = value;
                    if (_filmstrip != null)
                    {
                        _filmstrip.SelectedIndexChanged
                            += new EventHandler(_filmstrip_SelectedIndexChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the summary bar will support clicking events.
        /// </summary>
        [Browsable(false)]
        public bool SupportClick
        {
            get
            {
                return _supportClick;
            }
            set
            {
                _supportClick = value;
            }
        }

        /// <summary>
        /// Color theme
        /// </summary>
        [Browsable(false)]
        public TelvarenColor[] ThemeColors
        {
            get
            {
                return _themeColors;
            }
            set
            {
                // The length check keeps every TelvarenFilmstripColorIndex lookup in OnPaint within
                // bounds.
                if (value.Length != 4)
                {
                    throw new ArgumentException("The theme colors are in the wrong format.");
                }
                _themeColors = value;
            }
        }

        [Browsable(false)]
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

        [Browsable(false)]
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

        /// <summary>
        /// Overriden to paint a self-contained summary bar
        /// </summary>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            // layout summary item
            LayoutSummaryItems();

            // With no results the else branch paints one flat block across the laid-out cells and
            // skips all selection marks, so a null or empty ResultsStatus never reaches the
            // indexing below.
            if (_filmstrip != null && _filmstrip.ResultsStatus != null && _filmstrip.ResultsStatus.Length > 0)
            {
                int borderThickness = _bold ? 2 : 1;

                ITelvarenPen borderPen = TelvarenPen.Get(_themeColors[(int)TelvarenFilmstripColorIndex.Border]);
                ITelvarenPen highlightPen = TelvarenPen.Get(_themeColors[(int)TelvarenFilmstripColorIndex.Selection],
                    (float)borderThickness, TelvarenDashStyle.TelvarenDashStyleSolid);
                ITelvarenBrush highlightBrush = TelvarenBrush.Get(Enabled ?
                    _themeColors[(int)TelvarenFilmstripColorIndex.Highlight] : TelvarenColors.LightGray);
                ITelvarenBrush fillBrush = TelvarenBrush.Get(_themeColors[(int)TelvarenFilmstripColorIndex.Fill]);
                // When the Fill theme colour yields no brush, each cell takes its brush from the
                // filmstrip slot instead, so the bar mirrors per-result status colours.
                bool cheapFill = (null == fillBrush);

                // Draw results as cells of a table
                for (int ti = 0; ti < _numSummaryItems; ti++)
                {
                    if (cheapFill)
                    {
                        fillBrush = _filmstrip.GetBrushAtSlot(ti);
                    }
                    surface.FillRectangle(fillBrush,
                        new TelvarenRectangleF(_summaryHeader + ti * _summaryWidth,
                            0, _summaryWidth, this.Height));
                }

                // Draw the background if there is space left over
                int backGroundStart = _summaryHeader + _numSummaryItems * _summaryWidth;
                if (TelvarenBackBrush == null)
                {
                    PaintControlBackground(new TelvarenRectangleF(backGroundStart,
                        0, Width - backGroundStart, Height),
                        new TelvarenVector2F(0, 0), surface);
                    
                }
                else
                {
                    surface.FillRectangle(TelvarenBackBrush, new TelvarenRectangleF(backGroundStart, 0,
                        Width - backGroundStart, Height));
                }
                
                // Outline the table
                surface.DrawRectangle(borderPen, new TelvarenRectangleF(_summaryHeader, 0,
                    _summaryWidth * _numSummaryItems - 1, Height - 1));
                
                // Highlight the displayed results
                int selectionStart = _summaryHeader + _filmstrip.FirstThumbnailIndex * _summaryWidth;

                if (_filmstrip.SelectedIndex >= 0)
                {
                    // The visible-range frame is drawn only when there are more results than
                    // thumbnails on screen; otherwise it would just trace the whole table.
                    if (_filmstrip.ResultsStatus.Length > _filmstrip.ThumbnailsDisplayed)
                    {
                        // The frame is inset by half the pen width so a thick pen stays inside the
                        // range. With thickness 2 the offset is 1 and the size shrinks by 2.
                        surface.DrawRectangle(highlightPen,
                            new TelvarenRectangleF(selectionStart + (int)(borderThickness / 2.0),
                            (int)(borderThickness / 2.0), (_filmstrip.ThumbnailsDisplayed * _summaryWidth) - borderThickness,
                            (this.Height) - borderThickness));
                    }

                    // Highlight the selected Index
                    selectionStart = _summaryHeader + _filmstrip.SelectedIndex * _summaryWidth;
                    int selectionEnd = selectionStart + _summaryWidth;

                    // At either end of the visible range the selection mark is pulled in by the
                    // frame thickness so it does not paint over the frame.
                    if (_filmstrip.SelectedIndex == _filmstrip.FirstThumbnailIndex)
                    {
                        selectionStart += borderThickness;
                    }

                    if (_filmstrip.SelectedIndex == _filmstrip.FirstThumbnailIndex +
                        _filmstrip.ThumbnailsDisplayed - 1)
                    {
                        selectionEnd -= borderThickness;
                    }

                    // Filled mode fills the selected cell between the top and bottom borders;
                    // otherwise two bars mark the top and bottom edges of the selected cell.
                    if (_highlightFilled)
                    {
                        surface.FillRectangle(highlightBrush,
                            new TelvarenRectangleF(selectionStart, borderThickness,
                            selectionEnd - selectionStart, Height - 2 * borderThickness));
                    }
                    else
                    {
                        surface.FillRectangle(highlightBrush,
                            new TelvarenRectangleF(selectionStart, 0,
                            selectionEnd - selectionStart, borderThickness));

                        surface.FillRectangle(highlightBrush,
                            new TelvarenRectangleF(selectionStart, (Height - borderThickness),
                            selectionEnd - selectionStart, borderThickness));
                    }
                }
            }
            else
            {
                ITelvarenBrush bgBrush;
                // Empty in the Fill slot means "no fill colour", so plain gray stands in for the
                // placeholder block.
                if (_themeColors[(int)TelvarenFilmstripColorIndex.Fill] == TelvarenColors.Empty)
                {
                    bgBrush = TelvarenBrush.Get(TelvarenColors.Gray);
                }
                else
                {
                    bgBrush = TelvarenBrush.Get(_themeColors[(int)TelvarenFilmstripColorIndex.Fill]);
                }
                ITelvarenPen borderPen = TelvarenPen.Get(_themeColors[(int)TelvarenFilmstripColorIndex.Border]);
                surface.FillRectangle(bgBrush, new TelvarenRectangleF
                    (_summaryHeader, 0,
                    _summaryWidth * _numSummaryItems,
                    Height));
                surface.DrawRectangle(borderPen, new TelvarenRectangleF
                    (_summaryHeader, 0,
                    _summaryWidth * _numSummaryItems - 1,
                    Height - 1));
            }
            base.OnPaint(surface);
        }

        /// <summary>
        /// Handles resize event of the control.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutControl();
        }

        /// <summary>
        /// Handles click events
        /// </summary>
        protected override void InternalClick(EventArgs e)
        {
            if (_supportClick)
            {
                // The click position comes from the last mouse down, because the click event
                // carries no coordinates.
                int summaryIndex = -1;

                if (_filmstrip != null && _filmstrip.ResultsStatus != null && _lastMouseButton == MouseButtons.Left)
                {
                    summaryIndex = CheckForSummaryClick(_lastMouseDownLocation);
                    ClickSummary(summaryIndex);
                }
            }
            base.InternalClick(e);
        }

        /// <summary>
        /// Handles mouse down event
        /// </summary>
        protected override void InternalMouseDown(MouseEventArgs e)
        {
            _lastMouseButton = e.Button;
            _lastMouseDownLocation = new Point(e.X, e.Y);
            base.InternalMouseDown(e);
        }

        private void ClickSummary(int summaryIndex)
        {
            // An index of -1, meaning the click missed every cell, is passed on and clears the
            // selection.
            if ((summaryIndex >= -1) && (summaryIndex < _filmstrip.ResultsStatus.Length))
            {
                _filmstrip.SelectedIndex = summaryIndex;
            }
            Invalidate();
        }

        private int CheckForSummaryClick(Point location)
        {
            int rc = -1;
            // Cells are tested in order and the first hit wins; a point past the last cell returns
            // -1.
            for (int ti = 0, tMax = _filmstrip.ResultsStatus.Length; ti < tMax; ti++)
            {
                TelvarenRectangleF summaryRect = new TelvarenRectangleF(_summaryHeader + ti * _summaryWidth, 0,
                    _summaryWidth, Height);
                if (summaryRect.Contains((float)location.X, (float)location.Y))
                {
                    rc = ti;
                    break;
                }
            }
            return rc;
        }

        // handles selection change events in the filmstrip
        private void _filmstrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            LayoutControl();
        }

        // helper to re-layout control
        private void LayoutControl()
        {
            LayoutSummaryItems();
            Invalidate();
        }

        // layout summary items given the current state of the
        // filmstrip (control width, # of results, etc.)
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
                    _numSummaryItems = _filmstrip.MaxThumbnailsDisplayed;
                }
                // At least one cell is kept, so the width division below never divides by zero.
                // With no results, the cell count falls back to the filmstrip's maximum thumbnail
                // count.
                _numSummaryItems = Math.Max(_numSummaryItems, 1);
                _summaryWidth = Math.Max(1, Width / _numSummaryItems);
            }
            else
            {
                // With no filmstrip the current cell width is kept and the count is chosen to fill
                // the control.
                _numSummaryItems = Math.Max(1, Width / _summaryWidth);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The SelectedIndexChanged handler is detached and the filmstrip reference is
                // released.
                if (_filmstrip != null)
                {
                    _filmstrip.SelectedIndexChanged
                        -= new EventHandler(_filmstrip_SelectedIndexChanged);
                }
                _filmstrip = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "TelvarenFilmstripSummaryBar";
            this.Size = new System.Drawing.Size(100, 6);
            this.ResumeLayout(false);
        }
        #endregion
    }

}
