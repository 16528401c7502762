/*
 * Holds a ragged grid of views as a list of rows, and exposes it through a flat index laid out as
 * if every row were as wide as the widest one. TableRange, LocationOf, IndexOfLocation and IndexOf
 * all work out that column count again on each call, so indices move when a wider row is added.
 * Formatting is built on first read and cached. AddRow and Clear drop the cache and raise the
 * change event, so the next read rebuilds the band sizes.
 */
namespace Cognex.Telvaren.InSight.Controls.OCV
{
    using System.Collections;
    using System.Collections.Generic;
    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.View.Implementation;

    public class TelvarenOcvGridTable : TelvarenChangedEvent, ITelvarenTable
    {
        private readonly List<TelvarenOcvGridRow> _rows = new List<TelvarenOcvGridRow>();
        /// <summary>
        /// Null means the cached formatting is stale, and the next Formatting read rebuilds it from
        /// the current rows.
        /// </summary>
        private TelvarenTableFormatting _formatting;

        // Fixed column/row default formatting
        private float _formattedWidth = 100;
        private float _formattedRowHeight = 50;

        public bool AllowSelection
        {
            get => _allowSelection;
            set
            {
                // The field is kept so that AddRow can give views added later the same setting.
                _allowSelection = value;

                // The enumerator flattens every row, so every view already in the grid is updated.
                foreach (var item in this)
                {
                    ((TelvarenView)item).AllowSelection = value;
                }
            }
        }

        public List<TelvarenView[]> Rows
        {
            get
            {
                var rows = new List<TelvarenView[]>(_rows.Count);
                foreach (var column in _rows)
                {
                    rows.Add(column.ToArray());
                }

                return rows;
            }
        }

        public int Count
        {
            get
            {
                // Return the total number of elements in all rows
                var count = 0;
                // This counts only real elements, so it can be smaller than the padded grid. Rows
                // of 1 and 3 give 4 here, while LocationOf accepts indices up to 5.
                foreach (var column in _rows)
                {
                    count += column.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// Columns is the widest row's count. With no rows, columns stays 0 and the end
        /// location comes out as (-1, -1).
        /// </summary>
        public TelvarenTableRange TableRange
        {
            get
            {
                var rows = _rows.Count;

                // Return the maximum number of elements in a row
                var columns = 0;
                foreach (var column in _rows)
                {
                    columns = System.Math.Max(columns, column.Count);
                }

                return new TelvarenTableRange(new TelvarenTableLocation(0, 0), new TelvarenTableLocation(columns - 1, rows - 1));
            }
        }

        public ITelvarenTableFormatting Formatting
        {
            get
            {
                if (_formatting == null)
                {
                    CreateTableFormatting();
                }

                return _formatting;
            }
        }

        private bool _allowSelection;

        public object GetItem(int index)
        {
            return GetItem(LocationOf(index));
        }

        public object GetItem(TelvarenTableLocation location)
        {
            // In a row shorter than the widest one, a column inside the range can still be past
            // that row's end, which gives null.
            return TableRange.Contains(location) && location.Column < _rows[location.Row].Count ? _rows[location.Row][location.Column] : null;
        }

        public TelvarenTableLocation LocationOf(int index)
        {
            var location = TelvarenTableLocation.Invalid;
            // The index is checked against rows times columns, not the element count. With rows of
            // 1 and 3 elements, index 4 maps to row 1, column 1.
            if (-1 < index && index < _rows.Count * TableRange.Columns)
            {
                var range = TableRange;

                location.Row = index / range.Columns;
                location.Column = index % range.Columns;
            }

            return location;
        }

        public int IndexOfLocation(TelvarenTableLocation location)
        {
            var range = TableRange;

            // Not bounds-checked; this is the inverse of LocationOf. Column 2, row 1 with 3
            // columns gives 5.
            return location.Column + (location.Row * range.Columns);
        }

        public int IndexOf(object item)
        {
            var range = TableRange;

            var row = 0;
            foreach (var column in _rows)
            {
                var col = 0;

                foreach (var element in column)
                {
                    // Null slots are skipped, and the first match in row-major order wins. The
                    // result uses padded numbering, so LocationOf maps it back to the same cell.
                    if (element != null && element.Equals(item))
                    {
                        return col + (row * range.Columns);
                    }

                    col++;
                }

                row++;
            }

            return -1;
        }

        public IEnumerator GetEnumerator()
        {
            // The views are copied into a fresh list, so the grid can change while a caller is
            // still enumerating it.
            var table = new List<TelvarenView>();

            foreach (var row in _rows)
            {
                foreach (var item in row)
                {
                    table.Add(item);
                }
            }

            return table.GetEnumerator();
        }

        private void CreateTableFormatting()
        {
            var columns = new TelvarenTableBandCollection(0);
            var rows = new TelvarenTableBandCollection(0);

            try
            {
                var range = TableRange;

                // Width is declared outside the row loop and carries across rows. The last item's
                // explicit or default width, clamped to that item's limits, becomes the one width
                // for every column.
                var formattedWidth = _formattedWidth;

                // Compute the column width and row height
                foreach (var column in _rows)
                {
                    // Height resets to the default for each row. For a row with heights NaN then
                    // 30, the row gets 30, clamped to the second item's limits.
                    var formattedHeight = _formattedRowHeight;
                    foreach (var item in column)
                    {
                        // If the width and height exist use them instead
                        if (!float.IsNaN(item.Height))
                        {
                            formattedHeight = item.Height;
                        }

                        if (!float.IsNaN(item.Width))
                        {
                            formattedWidth = item.Width;
                        }

                        // Clamp the width and height to the max and min size.
                        formattedHeight = TelvarenOcvUtilities.Clamp(formattedHeight, item.MinHeight, item.MaxHeight);
                        formattedWidth = TelvarenOcvUtilities.Clamp(formattedWidth, item.MinWidth, item.MaxWidth);
                    }

                    var band = new TelvarenTableBand(formattedHeight, "ROW");

                    rows.Add(band);
                }

                // One column band is added per column of the widest row, and all of them share the
                // same width.
                for (var i = 0; i < range.Columns; i++)
                {
                    var band = new TelvarenTableBand(formattedWidth, "COLUMN");

                    columns.Add(band);
                }
            }
            catch (System.Exception exception)
            {
                // Bands added before the exception are kept, and the formatting below is still
                // built from them.
                TelvarenApplication.LogCriticalException(nameof(CreateTableFormatting), exception);
            }

            _formatting = new TelvarenTableFormatting(columns, rows);
        }

        public void AddRow(params TelvarenView[] views)
        {
            var row = new TelvarenOcvGridRow();
            foreach (var view in views)
            {
                // New views take the table's current selection setting.
                view.AllowSelection = _allowSelection;
                row.Add(view);
            }

            // The row count and possibly the column count change, so the cached bands no longer
            // fit.
            _formatting = null;
            _rows.Add(row);
            // The event is raised only after the row is in place, so listeners see the new
            // contents.
            OnChanged();
        }

        public void Clear()
        {
            // Drops the cached formatting so the next Formatting read rebuilds it for the empty table.
            _formatting = null;
            _rows.Clear();
            OnChanged();
        }
    }
}
