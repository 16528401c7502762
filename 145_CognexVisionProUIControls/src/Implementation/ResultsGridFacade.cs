/*
 * Wraps a WinForms DataGridView so it shows read-only result rows: it fixes the grid's styling and
 * behaviour in the constructor, then keeps the grid in line through event handlers for the rest of
 * its life. Columns built by the facade carry flags for ID, auto-resize and initial sizing, and
 * auto-resize columns are fitted to their contents as rows arrive. At most one ID column is
 * allowed. Its integer cells drive lookup and selection by result ID. Batch updates go through
 * StartUsingDataGridView, a reference-counted BeginInit/EndInit scope. When the outermost scope
 * closes, the grid resizes its columns and reapplies its current sort.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation
{
	/// <summary>
	/// A facade for configuring and using a <see cref="DataGridView"/>. This class can be used
    /// anywhere a DataGridView is used. Useful for displaying CogToolBlock and CogJob results.
	/// </summary>
	public class ResultsGridFacade : IDisposable
	{
        #region private class ResultsGridFacadeColumn

        /// <summary>
        /// Grid column that records whether it holds result IDs, whether it sizes itself to
        /// content, and whether that first fit has already been applied.
        /// </summary>
        private class ResultsGridFacadeColumn : DataGridViewTextBoxColumn
        {
            /// <summary>
            /// The parameterless form makes an ordinary auto-resize column that is not an ID
            /// column.
            /// </summary>
            public ResultsGridFacadeColumn()
                : this(false, true)
            {
            }

            public ResultsGridFacadeColumn(bool isIDColumn, bool autoResize)
            {
                IsIDColumn = isIDColumn;
                AutoResize = autoResize;
            }

            public bool AutoResize { get; }

            public bool IsIDColumn { get; }

            /// <summary>
            /// Set by SetInitiallySized only once the grid had rows and was visible, so a fit made
            /// against an empty or hidden grid is repeated later.
            /// </summary>
            internal bool IsInitiallySized { get; set; }
        }

        #endregion

        #region private class DataGridViewInUseFlag

        /// <summary>
        /// Disposable scope that nests: only the first of overlapping scopes calls BeginInit, and
        /// only the last one to be disposed runs the closing work. For example, with two nested
        /// scopes the inner Dispose drops the count from 2 to 1 and does nothing.
        /// </summary>
        private class DataGridViewInUseFlag : IDisposable
        {
            private readonly ResultsGridFacade _mFacade;

            public DataGridViewInUseFlag(ResultsGridFacade facade)
            {
                if (facade == null)
                {
                    throw new ArgumentNullException("facade");
                }
                _mFacade = facade;


                // The count and the BeginInit/EndInit pairing are changed under one lock, so two
                // scopes never both see themselves as first or last.
                lock (_mFacade._mUsingDataGridViewRefCountLock)
                {
                    _mFacade._mUsingDataGridViewRefCount++;
                    if (_mFacade._mUsingDataGridViewRefCount == 1)
                    {
                        ((ISupportInitialize)_mFacade._mResultsGrid).BeginInit();
                    }
                }
            }

            public void Dispose()
            {
                lock (_mFacade._mUsingDataGridViewRefCountLock)
                {
                    _mFacade._mUsingDataGridViewRefCount--;
                    if (_mFacade._mUsingDataGridViewRefCount == 0)
                    {
                        // Columns are fitted before the re-sort and EndInit, so the widths reflect
                        // every row added inside the scope.
                        _mFacade.AutoSizeColumnsIfAppropriate();

                        // Rows added or changed inside the scope are not placed by the active
                        // sort, so the sort is run again here with its current column and
                        // direction.
                        DataGridViewColumn sortedColumn = _mFacade._mResultsGrid.SortedColumn;
                        SortOrder sortOrder = _mFacade._mResultsGrid.SortOrder;
                        if ((sortedColumn != null) && (sortOrder != SortOrder.None))
                        {
                            // Recording an empty selection before sorting lets mResultsGrid_Sorted
                            // clear any selection the sort itself produces.
                            _mFacade._mClearSelectionAfterSort = _mFacade._mResultsGrid.SelectedRows.Count == 0;
                            _mFacade._mResultsGrid.Sort(
                                sortedColumn,
                                sortOrder == SortOrder.Ascending
                                    ? ListSortDirection.Ascending
                                    : ListSortDirection.Descending);
                        }
                        ((ISupportInitialize)_mFacade._mResultsGrid).EndInit();
                    }
                }
            }
        }

        #endregion

        #region Private member variables

        private readonly DataGridView _mResultsGrid;
        /// <summary>
        /// Declared but not read by the methods shown here.
        /// </summary>
        private readonly ArrayList _mColumnsToExplicitlyAutosize = new ArrayList();
        /// <summary>
        /// The single column whose int cells identify rows. It is set in mResultsGrid_ColumnAdded
        /// and cleared in mResultsGrid_ColumnRemoved, so columns added straight to the grid are
        /// tracked as well.
        /// </summary>
        private DataGridViewColumn _mResultIDColumn;
        /// <summary>
        /// When true, auto-resize columns that are already sized still widen to fit new content
        /// until the user resizes a column.
        /// </summary>
        private readonly bool _mAggressivelyResizeColumns;
        /// <summary>
        /// Set by any width change made outside _mColumnsBeingSetProgrammatically and never reset.
        /// After that, aggressive widening stops for good.
        /// </summary>
        private bool _mColumnsSizedByUser;
        private bool _mClearSelectionAfterSort;
        /// <summary>
        /// Selection captured when the handle is created. -1 means no row should start selected.
        /// </summary>
        private int _mDefaultSelectedResultID = -1;
        /// <summary>
        /// Wraps width changes made by this class, so mResultsGrid_ColumnWidthChanged can tell them
        /// apart from resizes done by the user.
        /// </summary>
        private InUseFlag _mColumnsBeingSetProgrammatically = new InUseFlag();
        private int _mUsingDataGridViewRefCount;
        private object _mUsingDataGridViewRefCountLock = new object();

        #endregion

        #region Constructor

        public ResultsGridFacade(DataGridView resultsGrid)
            : this(resultsGrid, false)
        {
        }

        public ResultsGridFacade(DataGridView resultsGrid, bool aggressivelyResizeColumns)
        {
            if (resultsGrid == null)
            {
                throw new ArgumentNullException("resultsGrid");
            }

            _mResultsGrid = resultsGrid;
            _mAggressivelyResizeColumns = aggressivelyResizeColumns;

            // The grid becomes a read-only display that selects whole rows. Users may resize
            // columns but not rows, and cannot add or delete rows.
            _mResultsGrid.AllowUserToAddRows = false;
            _mResultsGrid.AllowUserToDeleteRows = false;
            _mResultsGrid.AllowUserToResizeRows = false;
            _mResultsGrid.AllowUserToResizeColumns = true;
            _mResultsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Headers are hidden while the grid is empty. mResultsGridRows_CollectionChanged keeps
            // this in step with the row count afterwards.
            _mResultsGrid.ColumnHeadersVisible = _mResultsGrid.Rows.Count > 0;
            _mResultsGrid.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.TopCenter,
                BackColor = SystemColors.Control,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0))),
                ForeColor = SystemColors.WindowText,
                SelectionBackColor = SystemColors.Highlight,
                SelectionForeColor = SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.False
            };
            _mResultsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _mResultsGrid.DefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleRight,
                BackColor = SystemColors.Window,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0))),
                ForeColor = SystemColors.ControlText,
                NullValue = null,
                SelectionBackColor = SystemColors.Highlight,
                SelectionForeColor = SystemColors.HighlightText,
                WrapMode = DataGridViewTriState.False
            };
            _mResultsGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            _mResultsGrid.MultiSelect = true;
            _mResultsGrid.ReadOnly = true;
            _mResultsGrid.RowHeadersVisible = false;
            _mResultsGrid.RowTemplate.Height = 18;
            _mResultsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _mResultsGrid.ShowCellToolTips = false;

            AutoSizeColumnsIfAppropriate();

            // The selection-pinning handlers are attached only for a grid whose handle does not
            // exist yet. A grid that already has a handle skips that start-up phase.
            if (!_mResultsGrid.IsHandleCreated)
            {
                _mResultsGrid.HandleCreated += mResultsGrid_HandleCreated;
            }

            _mResultsGrid.RowsAdded += mResultsGrid_RowsAdded;
            _mResultsGrid.ColumnAdded += mResultsGrid_ColumnAdded;
            _mResultsGrid.ColumnRemoved += mResultsGrid_ColumnRemoved;
            _mResultsGrid.ColumnWidthChanged += mResultsGrid_ColumnWidthChanged;

            _mResultsGrid.Rows.CollectionChanged += mResultsGridRows_CollectionChanged;
            _mResultsGrid.SortCompare += mResultsGrid_SortCompare;
            _mResultsGrid.Sorted += mResultsGrid_Sorted;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Detaches every handler this class may have attached, including SelectionChanged and
        /// Paint, which exist only between handle creation and the first paint. The grid itself is
        /// not disposed.
        /// </summary>
        public void Dispose()
        {
            _mResultsGrid.RowsAdded -= mResultsGrid_RowsAdded;
            _mResultsGrid.ColumnAdded -= mResultsGrid_ColumnAdded;
            _mResultsGrid.ColumnRemoved -= mResultsGrid_ColumnRemoved;
            _mResultsGrid.ColumnWidthChanged -= mResultsGrid_ColumnWidthChanged;
            _mResultsGrid.Rows.CollectionChanged -= mResultsGridRows_CollectionChanged;
            _mResultsGrid.SortCompare -= mResultsGrid_SortCompare;
            _mResultsGrid.Sorted -= mResultsGrid_Sorted;
            _mResultsGrid.HandleCreated -= mResultsGrid_HandleCreated;
            _mResultsGrid.SelectionChanged -= mResultsGrid_SelectionChanged;
            _mResultsGrid.Paint -= mResultsGrid_Paint;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Reads the ID of the first selected row. Anything at or below -1 maps to -1, including
        /// the -2 that GetIDOfRow returns when there is no ID column or the cell is not an int.
        /// </summary>
        public int SelectedResultID
        {
            get
            {
                int id = (_mResultsGrid.SelectedRows.Count > 0)
                    ? GetIDOfRow(_mResultsGrid.SelectedRows[0])
                    : -1;
                if (id <= -1)
                {
                    return -1;
                }

                return id;
            }
            set
            {
                // Setting the property deselects every selected row whose ID differs from the
                // value. If no selected row matched, it then selects the first row carrying that
                // ID. A value of -1 or below finds no row, so it only clears the selection.
                bool selectedRowExists = false;
                foreach (DataGridViewRow row in _mResultsGrid.SelectedRows)
                {
                    bool newSelected = GetIDOfRow(row) == value;
                    if (row.Selected != newSelected)
                    {
                        row.Selected = newSelected;
                    }

                    if (newSelected)
                    {
                        selectedRowExists = true;
                    }
                }

                if (!selectedRowExists)
                {
                    DataGridViewRow row = GetRowWithID(value);
                    if (row != null)
                    {
                        row.Selected = true;
                    }
                }
            }
        }

        public DataGridViewColumn AddIDColumn(string colHeader)
        {
            // 40 is the default width for the ID column, which is therefore sized once and not
            // fitted to its content.
            return AddIDColumn(colHeader, 40);
        }

        public DataGridViewColumn AddIDColumn(string colHeader, int defaultWidth)
        {
            // Checked here as well as in the private AddColumn, so the error comes before any
            // column is created.
            if (_mResultIDColumn != null)
            {
                throw new ApplicationException("Cannot add more than one id column.");
            }

            // The ID column is always frozen and holds int values.
            AddColumn(true, true, colHeader, typeof(int), defaultWidth);

            return _mResultIDColumn;
        }

        /// <summary>
        /// Without a width, the column is created with -1 and so becomes an auto-resize column of
        /// doubles.
        /// </summary>
        public DataGridViewColumn AddColumn(string colHeader)
        {
            return AddColumn(colHeader, typeof(double));
        }

        public DataGridViewColumn AddColumn(string colHeader, int defaultWidth)
        {
            return AddColumn(false, colHeader, typeof(double), defaultWidth);
        }

        public DataGridViewColumn AddColumn(string colHeader, Type valueType)
        {
            return AddColumn(false, colHeader, valueType);
        }

        public DataGridViewColumn AddColumn(bool isFrozen, string colHeader)
        {
            return AddColumn(isFrozen, colHeader, typeof(double), -1);
        }

        public DataGridViewColumn AddColumn(bool isFrozen, string colHeader, Type valueType)
        {
            return AddColumn(isFrozen, colHeader, valueType, -1);
        }

        public DataGridViewColumn AddColumn(bool isFrozen, string colHeader, Type valueType, int defaultWidth)
        {
            return AddColumn(false, isFrozen, colHeader, valueType, defaultWidth);
        }

        /// <summary>
        /// The Create overloads build a configured column without adding it to the grid. If it is
        /// added later, mResultsGrid_ColumnAdded still records it as the ID column.
        /// </summary>
        public DataGridViewColumn CreateIDColumn(string colHeader)
        {
            return CreateIDColumn(colHeader, 40);
        }

        public DataGridViewColumn CreateIDColumn(string colHeader, int defaultWidth)
        {
            return CreateColumn(true, true, colHeader, typeof(int), defaultWidth);
        }

        public DataGridViewColumn CreateColumn(string colHeader)
        {
            return CreateColumn(colHeader, typeof(double));
        }

        public DataGridViewColumn CreateColumn(string colHeader, int defaultWidth)
        {
            return CreateColumn(false, colHeader, typeof(double), defaultWidth);
        }

        public DataGridViewColumn CreateColumn(string colHeader, Type valueType)
        {
            return CreateColumn(false, colHeader, valueType);
        }

        public DataGridViewColumn CreateColumn(bool isFrozen, string colHeader)
        {
            return CreateColumn(isFrozen, colHeader, typeof(double), -1);
        }

        public DataGridViewColumn CreateColumn(bool isFrozen, string colHeader, Type valueType)
        {
            return CreateColumn(isFrozen, colHeader, valueType, -1);
        }

        public DataGridViewColumn CreateColumn(bool isFrozen, string colHeader, Type valueType,
            int defaultWidth)
        {
            return CreateColumn(false, isFrozen, colHeader, valueType, defaultWidth);
        }

        public DataGridViewRow AddRow()
        {
            // Rows.Add() returns the new row's index, which is used here to fetch the row itself.
            return _mResultsGrid.Rows[_mResultsGrid.Rows.Add()];
        }

        /// <summary>
        /// Values are written in column order after the row exists, so mResultsGrid_RowsAdded has
        /// already deselected it.
        /// </summary>
        public DataGridViewRow AddRow(params object[] values)
        {
            DataGridViewRow row = AddRow();

            row.SetValues(values);

            return row;
        }

        /// <summary>
        /// Makes the grid hold exactly the rows of the array, reusing existing rows. For example, a
        /// 3x4 array on a grid with 5 rows and 4 columns removes rows 4 and 3 and then overwrites
        /// rows 0 to 2. With 2 rows, one row is added first.
        /// </summary>
        public void PopulateGrid(object[,] values)
        {
            if (values == null)
            {
                throw new ArgumentNullException();
            }

            // The array must have exactly one column per grid column, or an ArgumentException is
            // thrown before anything changes.
            if (values.GetLength(1) != _mResultsGrid.Columns.Count)
            {
                throw new ArgumentException();
            }

            using (StartUsingDataGridView())
            {
                if (_mResultsGrid.Rows.Count < values.GetLength(0))
                {
                    _mResultsGrid.Rows.Add(values.GetLength(0) - _mResultsGrid.Rows.Count);
                }
                else
                {
                    // Rows are removed from the end backwards, so each remaining index stays
                    // valid.
                    for (int i = _mResultsGrid.Rows.Count - 1; i >= values.GetLength(0); i--)
                    {
                        _mResultsGrid.Rows.RemoveAt(i);
                    }
                }

                // One buffer is reused for every row, because SetValues takes a flat array.
                object[] rowValues = new object[values.GetLength(1)];

                for (int i = 0; i < values.GetLength(0); i++)
                {
                    for (int j = 0; j < values.GetLength(1); j++)
                    {
                        rowValues[j] = values[i, j];
                    }

                    _mResultsGrid.Rows[i].SetValues(rowValues);
                }
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Callers wrap batches of changes in a using block. Columns are resized and the sort is
        /// reapplied once, when the outermost block ends.
        /// </summary>
        public IDisposable StartUsingDataGridView()
        {
            return new DataGridViewInUseFlag(this);
        }

        #region Event Handlers

        /// <summary>
        /// Records the selection present before the handle existed so SelectionChanged can hold it
        /// until the first paint. With nothing selected, SelectionMode is switched to
        /// RowHeaderSelect until that paint.
        /// </summary>
        private void mResultsGrid_HandleCreated(object sender, EventArgs e)
        {
            _mDefaultSelectedResultID = SelectedResultID;
            if (_mDefaultSelectedResultID == -1)
            {
                _mResultsGrid.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            }

            _mResultsGrid.SelectionChanged += mResultsGrid_SelectionChanged;
            _mResultsGrid.Paint += mResultsGrid_Paint;
        }

        /// <summary>
        /// Until the first paint, pins the selection to the row carrying the captured ID. With no
        /// such row the selection is cleared.
        /// </summary>
        private void mResultsGrid_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewRow defaultRow = GetRowWithID(_mDefaultSelectedResultID);
            if (defaultRow != null)
            {
                foreach (DataGridViewRow row in _mResultsGrid.SelectedRows)
                {
                    if (row.Selected != (GetIDOfRow(row) == _mDefaultSelectedResultID))
                    {
                        row.Selected = GetIDOfRow(row) == _mDefaultSelectedResultID;
                    }
                }

                if (!defaultRow.Selected)
                {
                    defaultRow.Selected = true;
                }
            }
            else
            {
                _mResultsGrid.ClearSelection();
            }
        }

        /// <summary>
        /// Runs once: it restores FullRowSelect if the handle handler changed it, then detaches the
        /// start-up handlers so selection is no longer pinned.
        /// </summary>
        private void mResultsGrid_Paint(object sender, PaintEventArgs e)
        {
            if (_mResultsGrid.SelectionMode == DataGridViewSelectionMode.RowHeaderSelect)
            {
                _mResultsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }

            _mResultsGrid.HandleCreated -= mResultsGrid_HandleCreated;
            _mResultsGrid.SelectionChanged -= mResultsGrid_SelectionChanged;
            _mResultsGrid.Paint -= mResultsGrid_Paint;
        }

        /// <summary>
        /// New rows start unselected, so adding results never changes what the user selected.
        /// Column widths are then refitted to the new content.
        /// </summary>
        private void mResultsGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                if (_mResultsGrid.Rows[i].Selected)
                {
                    _mResultsGrid.Rows[i].Selected = false;
                }
            }

            AutoSizeColumnsIfAppropriate();
        }

        /// <summary>
        /// Records the ID column, including one added directly to the grid, and throws on a second.
        /// Auto-resize columns are fitted on arrival; as in AutoSizeColumnsIfAppropriate, they are
        /// marked sized only when the grid has rows and is visible.
        /// </summary>
        private void mResultsGrid_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            DataGridViewColumn column = e.Column;
            if (IsIDColumn(column))
            {
                if (_mResultIDColumn != null)
                {
                    throw new ApplicationException("Cannot add more than one id column.");
                }

                _mResultIDColumn = column;
            }

            if (!IsInitiallySized(column))
            {
                // GetPreferredWidth with AllCells and true measures both cell contents and the
                // header. A result of 0 leaves the width unchanged and the column unsized.
                int width = column.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                if (width != 0)
                {
                    using (_mColumnsBeingSetProgrammatically.StartUsing())
                    {
                        column.Width = width;
                    }

                    if ((_mResultsGrid.RowCount > 0) && (_mResultsGrid.Visible))
                    {
                        SetInitiallySized(column);
                    }
                }
            }
        }

        private bool IsIDColumn(DataGridViewColumn col)
        {
            // Columns not made by this facade are never ID columns and never auto-resize.
            return (col is ResultsGridFacadeColumn) && ((ResultsGridFacadeColumn) col).IsIDColumn;
        }

        private bool IsAutoResize(DataGridViewColumn col)
        {
            return (col is ResultsGridFacadeColumn) && ((ResultsGridFacadeColumn) col).AutoResize;
        }

        /// <summary>
        /// False only for an auto-resize facade column that has not yet been marked sized. Every
        /// other column counts as already sized.
        /// </summary>
        private bool IsInitiallySized(DataGridViewColumn col)
        {
            return !IsAutoResize(col) ||
                   !(col is ResultsGridFacadeColumn) || ((ResultsGridFacadeColumn) col).IsInitiallySized;
        }

        private void SetInitiallySized(DataGridViewColumn col)
        {
            if (IsAutoResize(col))
            {
                ((ResultsGridFacadeColumn) col).IsInitiallySized = true;
            }
        }

        private void mResultsGrid_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            if (e.Column == _mResultIDColumn)
            {
                _mResultIDColumn = null;
            }
        }

        /// <summary>
        /// Programmatic width changes run inside _mColumnsBeingSetProgrammatically, so only resizes
        /// made elsewhere, normally by the user, set the flag.
        /// </summary>
        private void mResultsGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!_mColumnsBeingSetProgrammatically.InUse)
            {
                _mColumnsSizedByUser = true;
            }
        }

        private void mResultsGridRows_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            _mResultsGrid.ColumnHeadersVisible = _mResultsGrid.Rows.Count > 0;
        }

        /// <summary>
        /// Runs for each comparison of a sort. Once the flag is true it stays true until
        /// mResultsGrid_Sorted consumes it, so an empty selection at the start of the sort is what
        /// counts.
        /// </summary>
        private void mResultsGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (!_mClearSelectionAfterSort)
            {
                _mClearSelectionAfterSort = _mResultsGrid.SelectedRows.Count == 0;
            }
        }

        private void mResultsGrid_Sorted(object sender, EventArgs e)
        {
            if (_mClearSelectionAfterSort)
            {
                _mResultsGrid.ClearSelection();
                _mClearSelectionAfterSort = false;
            }
        }

        #endregion

        /// <summary>
        /// Unsized auto-resize columns are fitted and marked sized only once the grid has rows and
        /// is visible. Sized ones may still widen in aggressive mode, but are never narrowed.
        /// </summary>
        private void AutoSizeColumnsIfAppropriate()
        {
            using (_mColumnsBeingSetProgrammatically.StartUsing())
            {
                for (int i = 0; i < _mResultsGrid.Columns.Count; i++)
                {
                    DataGridViewColumn col = _mResultsGrid.Columns[i];
                    if (!IsInitiallySized(col))
                    {
                        col.Width = col.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);

                        if ((_mResultsGrid.RowCount > 0) && (_mResultsGrid.Visible))
                        {
                            SetInitiallySized(col);
                        }
                    }
                    else if (!_mColumnsSizedByUser && _mAggressivelyResizeColumns && IsAutoResize(col))
                    {
                        // For example, a column 60 wide whose content now needs 85 becomes 85,
                        // while content needing 50 leaves it at 60.
                        int width = col.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                        if (width > col.Width)
                        {
                            col.Width = width;
                        }
                    }
                }
            }
        }

        private int GetIDOfRow(DataGridViewRow row)
        {
            // The index is looked up each time because the ID column's position can change as
            // columns are added or removed.
            int columnIndex = _mResultIDColumn != null ? _mResultsGrid.Columns.IndexOf(_mResultIDColumn) : -1;

            // -2 marks "no usable ID", distinct from the -1 the public API uses for no selection.
            // Non-int cells, including empty ones, give -2.
            if ((columnIndex == -1) || !(row.Cells[columnIndex].Value is int))
            {
                return -2;
            }

            return (int) row.Cells[columnIndex].Value;
        }

        /// <summary>
        /// Linear scan that returns the first row with a matching ID. Negative IDs are never
        /// searched, so -1 and -2 always give null.
        /// </summary>
        private DataGridViewRow GetRowWithID(int id)
        {
            if (id > -1)
            {
                foreach (DataGridViewRow row in _mResultsGrid.Rows)
                {
                    if (GetIDOfRow(row) == id)
                    {
                        return row;
                    }
                }
            }

            return null;
        }

        private DataGridViewColumn AddColumn(bool isIDColumn, bool isFrozen, string colHeader, Type valueType, int defaultWidth)
        {
            DataGridViewColumn col = CreateColumn(isIDColumn, isFrozen, colHeader, valueType, defaultWidth);
            // The cast holds because CreateColumn always builds a ResultsGridFacadeColumn.
            AddColumn((ResultsGridFacadeColumn)col);

            return col;
        }

        private void AddColumn(ResultsGridFacadeColumn col)
        {
            if (col == null)
            {
                throw new ArgumentNullException();
            }

            if (col.IsIDColumn && (_mResultIDColumn != null))
            {
                throw new ApplicationException("Cannot add more than one id column.");
            }

            _mResultsGrid.Columns.Add(col);
        }

        private DataGridViewColumn CreateColumn(bool isIDColumn, bool isFrozen, string colHeader, Type valueType, int defaultWidth)
        {
            // A defaultWidth of -1 marks the column as auto-resize. Any other value is applied
            // once as a fixed width.
            ResultsGridFacadeColumn col = new ResultsGridFacadeColumn(isIDColumn, defaultWidth == -1);
            col.ReadOnly = true;
            col.Frozen = isFrozen;
            col.HeaderText = colHeader;
            col.ValueType = valueType;
            // Header alignment follows the ID flag, while cell alignment and the Control-colored,
            // non-highlighting look follow the frozen flag.
            col.HeaderCell.Style.Alignment = isIDColumn ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
            col.DefaultCellStyle.Alignment = isFrozen ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleRight;

            if (isFrozen)
            {
                col.DefaultCellStyle.BackColor = SystemColors.Control;
                col.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                col.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            }

            if (valueType == typeof(double))
            {
                // The g6 format shows doubles with at most six significant digits, so 3.14159265
                // displays as 3.14159.
                col.DefaultCellStyle.Format = "g6";
            }

            if (!col.AutoResize)
            {
                // The width is set inside the flag so this assignment is not mistaken for a user
                // resize.
                using (_mColumnsBeingSetProgrammatically.StartUsing())
                {
                    col.Width = defaultWidth;
                }
            }

            return col;
        }

        #endregion
	}
}
