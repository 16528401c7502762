using System;
using System.Drawing.Text;
using System.Linq;
using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// A implementation of TelvarenView that layouts child views based on
    /// a grid supporting columns and rows that can be absolute values
    /// or percentages.
    /// </summary>
    public class TelvarenGridView : TelvarenAutoArrangeAggregateView
    {
        private float[] _rowSizes;
        private float[] _columnSizes;
        private bool _annotate;
        private readonly TelvarenUIGrid.TelvarenUIRowDefinition _autoArrangeRowDef    = new TelvarenUIGrid.TelvarenUIRowDefinition();
        private readonly TelvarenUIGrid.TelvarenUIColumnDefinition _autoArrangeColumnDef = new TelvarenUIGrid.TelvarenUIColumnDefinition();

        /// <summary>
        /// TelvarenGridView constructor.
        /// </summary>
        /// <param name="name">The view name.</param>
        public TelvarenGridView(ITelvarenNamedItem name)
            : base(name)
        {
        }

        /// <see cref="Cognex.Telvaren.View.Implementation.TelvarenView"/>	
        protected override TelvarenUIElement CreateUIElement()
        {
            return new TelvarenUIGrid();
        }

        internal new TelvarenUIGrid UIElement
        {
            // The cast holds because both this class and the pick variant create an TelvarenUIGrid
            // from CreateUIElement.
            get { return (TelvarenUIGrid)base.UIElement; }
        }

        /// <summary>
        /// Property to turn on and off annotation in the grid.
        /// </summary>
        public bool Annotate
        {
            get { return _annotate; }
            set { _annotate = value; }
        }

        /// <summary>
        /// Gets the row assignment for a given child view
        /// </summary>
        /// <param name="view">Give child view.</param>
        protected internal int GetRow(ITelvarenView view)
        {
            // Children that are not TelvarenView have no grid properties and are treated as row 0,
            // column 0, with a span of 1.
            if (view is TelvarenView)
                return TelvarenUIGrid.GetRowProperty(((TelvarenView)view).UIElement).Value;
            else
                return 0;
        }

        /// <summary>
        /// Sets the row assignment for a given child view
        /// </summary>
        /// <param name="view">Given child view.</param>
        /// <param name="row">The row value.</param>
        protected void SetRow(ITelvarenView view, int row)
        {
            if (view is TelvarenView)
                TelvarenUIGrid.GetRowProperty(((TelvarenView)view).UIElement).Value = row;
        }

        /// <summary>
        /// Gets the column assignment for a given child view
        /// </summary>
        /// <param name="view">Give child view.</param>
        protected internal int  GetColumn(ITelvarenView view)
        {
            if (view is TelvarenView)
                return TelvarenUIGrid.GetColumnProperty(((TelvarenView)view).UIElement).Value;
            else
                return 0;
        }

        /// <summary>
        /// Sets the colum assignment for a given child view
        /// </summary>
        /// <param name="view">Given child view.</param>
        /// <param name="column">The column value.</param>
        protected void SetColumn(ITelvarenView view, int column)
        {
            if (view is TelvarenView)
                TelvarenUIGrid.GetColumnProperty(((TelvarenView)view).UIElement).Value = column;
        }

        /// <summary>
        /// Gets the row span assignment for a given child view
        /// </summary>
        /// <param name="view">Give child view.</param>
        internal int GetRowSpan(ITelvarenView view)
        {
            if (view is TelvarenView)
                return TelvarenUIGrid.GetRowSpanProperty(((TelvarenView)view).UIElement).Value;
            else
                return 1;
        }

        /// <summary>
        /// Gets the column span assignment for a given child view
        /// </summary>
        /// <param name="view">Give child view.</param>
        internal int GetColumnSpan(ITelvarenView  view)
        {
            if (view is TelvarenView)
                return TelvarenUIGrid.GetColumnSpanProperty(((TelvarenView)view).UIElement).Value;
            else
                return 1;
        }

        /// <summary>
        /// Gets the row sizes for this grid.  Internal calculation.
        /// </summary>
        protected float[] RowSizes
        {
            get { return _rowSizes; }
        }

        /// <summary>
        /// Gets the columns sizes for this grid.  Internal calculation.
        /// </summary>
        protected float[] ColumnSizes
        {
            get { return _columnSizes; }
        }

        /// <summary>
        /// Called to recalculate row and column positions.  This method will
        /// be called as a side effect of layout or drawing if the positions
        /// are invalidated manually.
        /// </summary>
        protected virtual void CalculateRowAndColumnPositions()
        {
            int numRows;
            int numColumns;

            ITelvarenView[] views = GetViews();

            // In auto-arrange modes, children are placed row-major in GetViews order and any row
            // or column they already had is overwritten.
            if (TileArrangment != TelvarenTileArrangePreference.TelvarenUIGridCalculated)
            {
                DetermineArrangement();
                numRows = NumRows;
                numColumns = NumColumns;

                int row = 0;
                int col = 0;
                foreach (ITelvarenView view in views)
                {
                    SetRow(view, row);
                    SetColumn(view, col);

                    // With 3 columns, child indexes 0 through 4 land at (0,0), (0,1), (0,2), (1,0)
                    // and (1,1).
                    col = (col + 1) % numColumns;
                    if (col == 0)
                        ++row;
                }

            }
            else
            {
                // In the calculated mode, the counts come from the declared definitions, and each
                // child's own row and column are used as set.
                numRows = UIElement.RowDefinitions.Components.Count();
                numColumns = UIElement.ColumnDefinitions.Components.Count();
            }

            // Fresh arrays start at zero, so a row or column with no fitting child keeps zero size
            // unless it stretches.
            _rowSizes = new float[numRows];
            _columnSizes = new float[numColumns];

            foreach (ITelvarenView view in views)
            {
                int column = GetColumn(view);
                int row = GetRow(view);
                // A child whose row or column lies outside the definitions adds nothing to the
                // size calculation.
                if (row < numRows && column < numColumns)
                {
                    float maxWidth = this.Container is ITelvarenView ? (this.Container as ITelvarenView).ClientBounds.SizeX : 0;

                    float grid_maxWidth = maxWidth;
                    TelvarenUIGrid.TelvarenUIColumnDefinition colDef = GetColumnDef(column);
                    if (colDef.HorizontalAlignment != TelvarenHorizontalAlignment.Stretch)
                    {
                        grid_maxWidth = colDef.MaxWidth;

                        // A limit of 1 or below is read as a fraction of the container size, for
                        // example 0.25 of 800 gives 200; a larger value is taken as absolute.
                        if (grid_maxWidth > 0 && grid_maxWidth <= 1 && maxWidth > 0)
                        {
                            grid_maxWidth *= maxWidth;
                        }
                    }

                    float maxHeight = this.Container is ITelvarenView ? (this.Container as ITelvarenView).ClientBounds.SizeY : 0;

                    float grid_maxHeight = maxHeight;
                    TelvarenUIGrid.TelvarenUIRowDefinition rowDef = GetRowDef(row);
                    if (rowDef.VerticalAlignment != TelvarenVerticalAlignment.Stretch)
                    {
                        grid_maxHeight = rowDef.MaxHeight;

                        if (grid_maxHeight > 0 && grid_maxHeight <= 1 && maxHeight > 0)
                        {
                            grid_maxHeight *= maxHeight;
                        }
                    }

                    // A negative scale falls back to 1.
                    float scale = (view.Scale >= 0 ? view.Scale : 1);
                    Geometry.TelvarenVector2F preferredSize = view.GetPreferredSize(scale, new Geometry.TelvarenVector2F( grid_maxWidth, grid_maxHeight));
                    preferredSize.X += view.Margin.Left + view.Margin.Right;
                    preferredSize.Y += view.Margin.Top + view.Margin.Bottom;

                    // if the column/row does not stretch, get actual size for it
                    if (preferredSize.X > 0 && colDef.HorizontalAlignment != TelvarenHorizontalAlignment.Stretch)
                    {
                        // A fixed column grows to fit its widest child, but is capped at the limit
                        // and raised to at least MinWidth.
                        float width = Math.Max(_columnSizes[column], preferredSize.X);

                        _columnSizes[column] = Math.Max(Math.Min(width, grid_maxWidth), colDef.MinWidth);
                    }
                    if (preferredSize.Y > 0 && rowDef.VerticalAlignment != TelvarenVerticalAlignment.Stretch)
                    {
                        float height = Math.Max(_rowSizes[row], preferredSize.Y);
                        _rowSizes[row] = Math.Max(Math.Min(height, grid_maxHeight), rowDef.MinHeight);
                    }

                }
            }
            // Calculate cell sizes for other columns
            float usedWidth = 0;
            int stretchColumns = 0;
            for (int column = 0; column < numColumns; column++)
            {
                if (GetColumnDef(column).HorizontalAlignment == TelvarenHorizontalAlignment.Stretch)
                {
                    stretchColumns++;
                }
                else
                {
                    usedWidth += _columnSizes[column];
                }
            }

            // Calculate cell sizes for other rows
            float usedHeight = 0;
            int stretchRows = 0;
            for (int row = 0; row < numRows; row++)
            {
                if (GetRowDef(row).VerticalAlignment == TelvarenVerticalAlignment.Stretch)
                {
                    stretchRows++;
                }
                else
                {
                    usedHeight += _rowSizes[row];
                }
            }

            // Stretch columns to reach client bounds width of the grid (minus used columns space)
            float availableWidth = Math.Max(0, ClientBounds.SizeX - usedWidth);
            for (int view = 0; view < numColumns; view++)
            {
                if (GetColumnDef(view).HorizontalAlignment == TelvarenHorizontalAlignment.Stretch)
                {
                    // Passing the remaining count and then decrementing it gives each stretched
                    // column an even share of what is left. For 301 across 2, the first gets 150
                    // and the second gets 151.
                    _columnSizes[view] = StretchColumnWidth(view, availableWidth, stretchColumns--);
                    availableWidth -= _columnSizes[view];
                }
            }

            // Stretch rows to reach client bounds height of the grid (minus used rows space)
            float availableHeight = Math.Max(0, ClientBounds.SizeY - usedHeight);
            for (int view = 0; view < numRows; view++)
            {
                if (GetRowDef(view).VerticalAlignment == TelvarenVerticalAlignment.Stretch)
                {
                    _rowSizes[view] = StretchRowHeight(view, availableHeight, stretchRows--);
                    availableHeight -= _rowSizes[view];
                }
            }

        }

        /// <summary>
        /// Called to stretch the width of a column to fill the available width.
        /// Override this method to implement a custom resizing behavior.
        /// </summary>
        /// <param name="column">The column index that is trying to stretch.</param>
        /// <param name="availableWidth">The available width in the grid, minus other columns being resized.</param>
        /// <param name="columnsToStretch">The number of columns left to stretch, including this one.</param>
        protected virtual float StretchColumnWidth(int column, float availableWidth, float columnsToStretch)
        {
            Cognex.Telvaren.UserInterface.TelvarenUIGrid.TelvarenUIColumnDefinition colDef = GetColumnDef(column);

            // The int cast drops fractions, and the remainder falls to the last stretched column.
            return Math.Max(Math.Min((int)(availableWidth / columnsToStretch), colDef.MaxWidth), colDef.MinWidth);
        }

        /// <summary>
        /// Called to stretch the height of a row to fill the available height.
        /// Override this method to implement a custom resizing behavior.
        /// </summary>
        /// <param name="row">The row index that is trying to stretch.</param>
        /// <param name="availableHeight">The available height in the grid, minus other rows being resized.</param>
        /// <param name="rowsToStretch">The number of rows left to stretch, including this one.</param>
        protected virtual float StretchRowHeight(int row, float availableHeight, float rowsToStretch)
        {
            Cognex.Telvaren.UserInterface.TelvarenUIGrid.TelvarenUIRowDefinition rowDef = GetRowDef(row);

            return Math.Max(Math.Min((int)(availableHeight / rowsToStretch), rowDef.MaxHeight), rowDef.MinHeight);
        }

        /// <summary>
        /// Gets the row definition for a given zero based row value.
        /// </summary>
        protected Cognex.Telvaren.UserInterface.TelvarenUIGrid.TelvarenUIRowDefinition GetRowDef(int row)
        {
            // Auto-arrange modes share one default definition for every row, so the index is
            // ignored there.
            if (TileArrangment != TelvarenTileArrangePreference.TelvarenUIGridCalculated)
                return _autoArrangeRowDef;
            else
                return (Cognex.Telvaren.UserInterface.TelvarenUIGrid.TelvarenUIRowDefinition)UIElement.RowDefinitions.Components.ElementAt(row);

        }

        /// <summary>
        /// Gets the column definition for a given zero based col value.
        /// </summary>
        protected Cognex.Telvaren.UserInterface.TelvarenUIGrid.TelvarenUIColumnDefinition GetColumnDef(int column)
        {
            if (TileArrangment != TelvarenTileArrangePreference.TelvarenUIGridCalculated)
                return _autoArrangeColumnDef;
            else
                return (Cognex.Telvaren.UserInterface.TelvarenUIGrid.TelvarenUIColumnDefinition)UIElement.ColumnDefinitions.Components.ElementAt(column);

        }

        /// <summary>
        /// Called when client bounds for this view changed.
        /// We therefore invalidate the  calculated grid sizes (rows and columns)
        /// </summary>
        protected override void OnClientBoundsChanged()
        {
            // The sizes are cleared here and recomputed lazily on the next layout or draw.
            _rowSizes = _columnSizes = null;

            base.OnClientBoundsChanged();
        }

        /// <summary>
        /// Called when child views bounds are updated.  The grid will layout
        /// the children in the rows and columns defined.
        /// </summary>
        /// <param name="view">Child view being updated.</param>
        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
            if (_rowSizes == null || _columnSizes == null)
            {
                CalculateRowAndColumnPositions();
            }

            int column = GetColumn(view);
            int row = GetRow(view);

            // Limit col/row to maximum possible column and row in the grid
            column = Math.Max(0, Math.Min(_columnSizes.Length - 1, column));
            row = Math.Max(0, Math.Min(_rowSizes.Length - 1, row));

            int columnSpan = Math.Max(1, GetColumnSpan(view));
            int rowSpan = Math.Max(1, GetRowSpan(view));

            // Column index of the last column that encompasses the view
            int lastColumn = Math.Min(column + columnSpan, _columnSizes.Length) - 1;

            // Row index of the last row that encompasses the view
            int lastRow = Math.Min(row + rowSpan, _rowSizes.Length) - 1;

            var viewBound = ClientBounds;

            for (int i = 0; i < column; i++)
            {
                viewBound.X += _columnSizes[i];
            }

            for (int i = 0; i < row; i++)
            {
                viewBound.Y += _rowSizes[i];
            }

            float width = 0;
            for (int i = column; i <= lastColumn; i++)
            {
                width += _columnSizes[i];
            }

            viewBound.SizeX = width;

            // The same variable is reused to accumulate the row heights.
            width = 0;
            for (int i = row; i <= lastRow; i++)
            {
                width += _rowSizes[i];
            }

            viewBound.SizeY = width;

            if (view is TelvarenView)
                ((TelvarenView)view).PositionView(viewBound);
            else
                view.ClientBounds = viewBound;
        }

        /// <summary>
        /// Called internally to render the contents of this TelvarenView to the 
        /// given surface.  Positions all children in the grid.
        /// </summary>
        /// <param name="surface">Surface to render the layout of this view.</param>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            // A draw without a preceding layout still needs sizes before children are positioned.
            if (_rowSizes == null || _columnSizes == null)
            {
                CalculateRowAndColumnPositions();
            }

            base.InternalDraw(surface);
        }
    }
}
