/*
 * Wraps a caller-supplied WinForms DataGridView as a read-only, full-row-select results table. The
 * constructor forces grid settings and styles and subscribes to grid events, and the Add/Create
 * column methods build facade columns that are either fixed-width or fitted to their content. At
 * most one column can be the ID column, and its int cell values identify rows for
 * SelectedResultID. Bulk edits go through StartUsingDataGridView, a ref-counted scope that
 * suspends layout and, when the outermost scope ends, refits columns and re-applies the current
 * sort. A shared in-use flag marks width changes made by this code, so only other width changes
 * count as user resizing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation
{
  public class CogResultsGridFacade : IDisposable
  {
    /// <summary>
    /// Grid column that records three things: whether it is the ID column, whether its width
    /// follows its content, and whether the one-time fit to content has already happened.
    /// </summary>
    private class CogResultsGridFacadeColumn : DataGridViewTextBoxColumn
    {
      private readonly bool mIsIDColumn;
      private readonly bool mAutoResize;
      /// <summary>
      /// Only SetInitiallySized sets this, and only after a fit done while the grid had rows and
      /// was visible. A fit on an empty or hidden grid therefore gets retried later.
      /// </summary>
      private bool mIsInitiallySized;

      /// <summary>
      /// The parameterless form gives a non-ID column whose width is fitted to its content.
      /// </summary>
      public CogResultsGridFacadeColumn() : this(false, true)
      {
      }

      public CogResultsGridFacadeColumn(bool isIDColumn, bool autoResize)
      {
        mIsIDColumn = isIDColumn;
        mAutoResize = autoResize;
      }

      public bool IsIDColumn
      {
        get { return mIsIDColumn; }
      }

      public bool AutoResize
      {
        get { return mAutoResize; }
      }

      internal bool IsInitiallySized
      {
        get { return mIsInitiallySized; }
        set { mIsInitiallySized = value; }
      }
    }

    /// <summary>
    /// Scope object for programmatic grid edits. The constructor increments the facade's shared
    /// counter and Dispose decrements it, so each instance must be disposed exactly once; a using
    /// block guarantees this.
    /// </summary>
    private class CogDataGridViewInUseFlag : IDisposable
    {
      private readonly CogResultsGridFacade mFacade;

      public CogDataGridViewInUseFlag(CogResultsGridFacade facade)
      {
        if (facade == null)
        {
          throw new ArgumentNullException("facade");
        }
        mFacade = facade;

        // The lock guards the counter, and nested scopes share one BeginInit. For example, a
        // selection change made inside PopulateGrid raises the count from 1 to 2 without
        // suspending layout again.
        lock (mFacade.mUsingDataGridViewRefCountLock)
        {
          mFacade.mUsingDataGridViewRefCount++;
          if (mFacade.mUsingDataGridViewRefCount == 1)
          {
            // Only turn auto sizing off if we are the first one who has wanted to turn things off.
            ((ISupportInitialize)mFacade.mResultsGrid).BeginInit();
          }
        }
      }

      /// <summary>
      /// Only the dispose that brings the count to 0 does the final work, in this order: fit the
      /// columns, re-sort, then EndInit.
      /// </summary>
      public void Dispose()
      {
        lock (mFacade.mUsingDataGridViewRefCountLock)
        {
          mFacade.mUsingDataGridViewRefCount--;
          if (mFacade.mUsingDataGridViewRefCount == 0)
          {
            // We are the last one who has been using the DataGridView programmatically.
            mFacade.AutoSizeColumnsIfAppropriate();

            // Re-apply the current sort, if any, now that the contents have changed.
            DataGridViewColumn sortColumn = mFacade.mResultsGrid.SortedColumn;
            SortOrder sortOrder = mFacade.mResultsGrid.SortOrder;
            if (sortColumn != null && sortOrder != SortOrder.None)
            {
              // If nothing is selected before the re-sort, the Sorted handler clears the selection
              // afterwards, so an empty selection stays empty.
              mFacade.mClearSelectionAfterSort = mFacade.mResultsGrid.SelectedRows.Count == 0;
              mFacade.mResultsGrid.Sort(sortColumn, sortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
            }

            // Turn auto sizing of column widths back on.
            ((ISupportInitialize)mFacade.mResultsGrid).EndInit();
          }
        }
      }
    }

    private readonly DataGridView mResultsGrid;
    /// <summary>
    /// The ColumnAdded handler sets this and the ColumnRemoved handler clears it; no other code
    /// assigns it.
    /// </summary>
    private DataGridViewColumn mResultIDColumn;
    /// <summary>
    /// When true, auto-resize columns keep widening to fit new content until the user resizes any
    /// column.
    /// </summary>
    private readonly bool mAggressivelyResizeColumns;
    /// <summary>
    /// Only the ColumnWidthChanged handler sets this, always to true, so after the first user
    /// resize, aggressive widening stops for good.
    /// </summary>
    private bool mColumnsSizedByUser = false;
    /// <summary>
    /// Set before a sort (in the scope's Dispose or in SortCompare), then consumed and reset by the
    /// Sorted handler.
    /// </summary>
    private bool mClearSelectionAfterSort = false;

    private readonly ArrayList mColumnsToExplicitlyAutosize = new ArrayList();

    /// <summary>
    /// -1 means no remembered row. It holds the ID the startup selection logic keeps selected.
    /// </summary>
    private int mDefaultSelectedResultID = -1;

    // need a lock and a counter here instead of a boolean because you can make programatic
    // selections inside of someone else's block of code that uses the DataGridView
    // programatically.
    // We need to run the code below only the last time someone actually wants to toggle off.
    private int mUsingDataGridViewRefCount;
    private object mUsingDataGridViewRefCountLock = new object();

    // We need this flag in case the control's programatic column width changes are
    // occurring while we are using the datagrid programmatically.
    private CogInUseFlag mColumnsBeingSetProgrammatically = new CogInUseFlag();

    public CogResultsGridFacade(DataGridView resultsGrid) : this(resultsGrid, false)
    {
    }

    /// <summary>
    /// The grid stays owned by the caller. The facade only changes the grid's settings and attaches
    /// handlers, which Dispose detaches again.
    /// </summary>
    public CogResultsGridFacade(DataGridView resultsGrid, bool aggressivelyResizeColumns)
    {
      if (resultsGrid == null)
      {
        throw new ArgumentNullException("resultsGrid");
      }

      mResultsGrid = resultsGrid;
      mAggressivelyResizeColumns = aggressivelyResizeColumns;

      // Set default values that won't be set the way we want by default, just in case they were
      // previously overridden in the designer.
      mResultsGrid.AllowUserToAddRows = false;
      mResultsGrid.AllowUserToDeleteRows = false;
      mResultsGrid.AllowUserToResizeRows = false;
      mResultsGrid.AllowUserToResizeColumns = true;
      mResultsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

      // Column headers are shown only while there are rows. The Rows.CollectionChanged handler
      // keeps this rule after every row change.
      mResultsGrid.ColumnHeadersVisible = mResultsGrid.Rows.Count > 0;
      DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
      headerStyle.Alignment = DataGridViewContentAlignment.TopCenter;
      headerStyle.BackColor = SystemColors.Control;
      headerStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      headerStyle.ForeColor = SystemColors.WindowText;
      headerStyle.SelectionBackColor = SystemColors.Highlight;
      headerStyle.SelectionForeColor = SystemColors.HighlightText;
      headerStyle.WrapMode = DataGridViewTriState.False;
      mResultsGrid.ColumnHeadersDefaultCellStyle = headerStyle;
      mResultsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
      cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      cellStyle.BackColor = SystemColors.Window;
      cellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      cellStyle.ForeColor = SystemColors.ControlText;
      cellStyle.NullValue = null;
      cellStyle.SelectionBackColor = SystemColors.Highlight;
      cellStyle.SelectionForeColor = SystemColors.HighlightText;
      cellStyle.WrapMode = DataGridViewTriState.False;
      mResultsGrid.DefaultCellStyle = cellStyle;
      mResultsGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
      mResultsGrid.MultiSelect = true;
      mResultsGrid.ReadOnly = true;
      mResultsGrid.RowHeadersVisible = false;
      // All rows get a fixed height of 18, and the user cannot resize rows.
      mResultsGrid.RowTemplate.Height = 18;
      mResultsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      mResultsGrid.ShowCellToolTips = false;

      // Columns that are not facade columns count as already sized and are not auto-resize, so
      // this leaves columns that already exist on the grid at their current widths.
      AutoSizeColumnsIfAppropriate();

      // The startup selection logic runs only if the grid's handle does not exist yet. For a grid
      // that is already shown it is skipped.
      if (!mResultsGrid.IsHandleCreated)
      {
        mResultsGrid.HandleCreated += mResultsGrid_HandleCreated;
      }
      mResultsGrid.RowsAdded += mResultsGrid_RowsAdded;
      mResultsGrid.ColumnAdded += mResultsGrid_ColumnAdded;
      mResultsGrid.ColumnRemoved += mResultsGrid_ColumnRemoved;
      mResultsGrid.ColumnWidthChanged += mResultsGrid_ColumnWidthChanged;
      mResultsGrid.Rows.CollectionChanged += mResultsGridRows_CollectionChanged;
      mResultsGrid.SortCompare += mResultsGrid_SortCompare;
      mResultsGrid.Sorted += mResultsGrid_Sorted;
    }

    public int SelectedResultID
    {
      get
      {
        // Any value below -1 becomes -1. For example, GetIDOfRow returns -2 when there is no ID
        // column, and the getter reports -1.
        int id = mResultsGrid.SelectedRows.Count > 0 ? GetIDOfRow(mResultsGrid.SelectedRows[0]) : -1;
        return id > -1 ? id : -1;
      }
      set
      {
        // Only rows that are already selected are visited, and those whose ID differs are
        // deselected. A search of all rows happens only if no selected row already matched;
        // passing -1 just clears the matching selection.
        bool selected = value > -1;
        foreach (DataGridViewRow row in mResultsGrid.SelectedRows)
        {
          bool shouldSelect = GetIDOfRow(row) == value;
          if (row.Selected != shouldSelect)
          {
            // So we don't waste time, don't bother setting the same thing.
            row.Selected = shouldSelect;
          }
          if (shouldSelect)
          {
            // We are supposed to select only one
            selected = false;
          }
        }
        if (selected)
        {
          DataGridViewRow rowToSelect = GetRowWithID(value);
          if (rowToSelect != null)
          {
            rowToSelect.Selected = true;
          }
        }
      }
    }

    public DataGridViewColumn AddIDColumn(string colHeader)
    {
      return AddIDColumn(colHeader, 40);
    }

    /// <summary>
    /// Any defaultWidth other than -1 gives a fixed-width column. The default of 40 means the ID
    /// column is never fitted to its content.
    /// </summary>
    public DataGridViewColumn AddIDColumn(string colHeader, int defaultWidth)
    {
      if (mResultIDColumn != null)
      {
        throw new ApplicationException("Cannot add more than one id column.");
      }

      DataGridViewColumn col = AddColumn(true, true, colHeader, typeof(int), defaultWidth);
      // Columns.Add raises ColumnAdded, and that handler stores the new ID column in
      // mResultIDColumn, so the field already holds the added column here.
      return mResultIDColumn;
    }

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
    /// Create methods build a column without adding it to the grid. The one-ID-column rule is
    /// checked only when the caller adds it, in the ColumnAdded handler.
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

    public DataGridViewColumn CreateColumn(bool isFrozen, string colHeader, Type valueType, int defaultWidth)
    {
      return CreateColumn(false, isFrozen, colHeader, valueType, defaultWidth);
    }

    /// <summary>
    /// The RowsAdded handler deselects the new row and refits columns before the row is returned.
    /// </summary>
    public DataGridViewRow AddRow()
    {
      return mResultsGrid.Rows[mResultsGrid.Rows.Add()];
    }

    public DataGridViewRow AddRow(params object[] values)
    {
      DataGridViewRow row = AddRow();
      row.SetValues(values);
      return row;
    }

    /// <summary>
    /// The array's second dimension must equal the column count. Rows are added or removed so the
    /// grid ends with exactly as many rows as the array's first dimension. For example, a 3x4 array
    /// on a grid with 5 rows removes rows 4 and then 3, working from the end so indexes stay valid.
    /// </summary>
    public void PopulateGrid(object[,] values)
    {
      if (values == null)
      {
        throw new ArgumentNullException();
      }
      if (values.GetLength(1) != mResultsGrid.Columns.Count)
      {
        throw new ArgumentException();
      }

      // Wrapping the edits means layout, column fitting and re-sorting happen once at the end
      // instead of once per row.
      using (this.StartUsingDataGridView())
      {
        if (mResultsGrid.Rows.Count < values.GetLength(0))
        {
          mResultsGrid.Rows.Add(values.GetLength(0) - mResultsGrid.Rows.Count);
        }
        else
        {
          for (int i = mResultsGrid.Rows.Count - 1; i >= values.GetLength(0); --i)
          {
            mResultsGrid.Rows.RemoveAt(i);
          }
        }

        // One buffer is filled again for each row and passed to SetValues.
        object[] rowValues = new object[values.GetLength(1)];
        for (int r = 0; r < values.GetLength(0); ++r)
        {
          for (int c = 0; c < values.GetLength(1); ++c)
          {
            rowValues[c] = values[r, c];
          }
          mResultsGrid.Rows[r].SetValues(rowValues);
        }
      }
    }

    /// <summary>
    /// Callers should wrap this in using, because the final refit, re-sort and EndInit only run on
    /// Dispose.
    /// </summary>
    public IDisposable StartUsingDataGridView()
    {
      return new CogDataGridViewInUseFlag(this);
    }

    /// <summary>
    /// Remembers the selection present when the handle is created. If there is none, FullRowSelect
    /// is switched to RowHeaderSelect until the first paint; this handler also attaches the
    /// SelectionChanged and Paint handlers.
    /// </summary>
    private void mResultsGrid_HandleCreated(object sender, EventArgs e)
    {
      mDefaultSelectedResultID = this.SelectedResultID;
      if (mDefaultSelectedResultID == -1)
      {
        mResultsGrid.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
      }
      mResultsGrid.SelectionChanged += mResultsGrid_SelectionChanged;
      mResultsGrid.Paint += mResultsGrid_Paint;
    }

    /// <summary>
    /// Forces the remembered default row to be the only selected row. If no row has that ID, the
    /// selection is cleared instead.
    /// </summary>
    private void mResultsGrid_SelectionChanged(object sender, EventArgs e)
    {
      if (this.IsDataGridViewAutoSelectionCurrentlyHappening)
      {
        DataGridViewRow defaultRow = GetRowWithID(mDefaultSelectedResultID);
        if (defaultRow != null)
        {
          foreach (DataGridViewRow row in mResultsGrid.SelectedRows)
          {
            if (row.Selected != (GetIDOfRow(row) == mDefaultSelectedResultID))
            {
              // So we don't waste time, don't bother un-selecting things that
              // would stay unselected or selecting things that would stay selected.
              row.Selected = GetIDOfRow(row) == mDefaultSelectedResultID;
            }
          }
          if (!defaultRow.Selected)
          {
            // So we don't waste time, don't bother re-selecting things that stayed
            // selected during the above loop.
            defaultRow.Selected = true;
          }
        }
        else
        {
          mResultsGrid.ClearSelection();
        }
      }
      else
      {
        mDefaultSelectedResultID = this.SelectedResultID;
      }
    }

    /// <summary>
    /// Runs once, at the first paint. It restores FullRowSelect and detaches all three startup
    /// handlers, so the selection forcing applies only until the grid is first drawn.
    /// </summary>
    private void mResultsGrid_Paint(object sender, PaintEventArgs e)
    {
      if (mResultsGrid.SelectionMode == DataGridViewSelectionMode.RowHeaderSelect)
      {
        mResultsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      }

      mResultsGrid.HandleCreated -= mResultsGrid_HandleCreated;
      mResultsGrid.SelectionChanged -= mResultsGrid_SelectionChanged;
      mResultsGrid.Paint -= mResultsGrid_Paint;
    }

    /// <summary>
    /// New rows start unselected, and columns are refitted so the new content is taken into
    /// account.
    /// </summary>
    private void mResultsGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; ++i)
      {
        if (mResultsGrid.Rows[i].Selected)
        {
          mResultsGrid.Rows[i].Selected = false;
        }
      }
      AutoSizeColumnsIfAppropriate();
    }

    /// <summary>
    /// Besides fitting columns, this handler enforces the single-ID-column rule for columns from
    /// any add path, including columns from the public Create methods.
    /// </summary>
    private void mResultsGrid_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
    {
      DataGridViewColumn col = e.Column;
      if (IsIDColumn(col))
      {
        if (mResultIDColumn != null)
        {
          throw new ApplicationException("Cannot add more than one id column.");
        }
        mResultIDColumn = col;
      }

      // Fit to content. A preferred width of 0, an empty grid or a hidden one leaves the column
      // unmarked, so AutoSizeColumnsIfAppropriate retries later. The width change is wrapped so
      // ColumnWidthChanged doesn't count it as a user resize.
      if (!IsInitiallySized(col))
      {
        // The width is measured from all cells, including the header.
        int size = col.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
        if (size != 0)
        {
          using (mColumnsBeingSetProgrammatically.StartUsing())
          {
            col.Width = size;
          }
          if (mResultsGrid.RowCount > 0 && mResultsGrid.Visible)
          {
            SetInitiallySized(col);
          }
        }
      }
    }

    private bool IsIDColumn(DataGridViewColumn col)
    {
      return col is CogResultsGridFacadeColumn && ((CogResultsGridFacadeColumn)col).IsIDColumn;
    }

    private bool IsAutoResize(DataGridViewColumn col)
    {
      return col is CogResultsGridFacadeColumn && ((CogResultsGridFacadeColumn)col).AutoResize;
    }

    /// <summary>
    /// Returns true for non-facade columns, for fixed-width facade columns, and for auto-resize
    /// columns that have already been fitted. Only an auto-resize column not yet fitted returns
    /// false.
    /// </summary>
    private bool IsInitiallySized(DataGridViewColumn col)
    {
      return !this.IsAutoResize(col) || !(col is CogResultsGridFacadeColumn) || ((CogResultsGridFacadeColumn)col).IsInitiallySized;
    }

    /// <summary>
    /// Has no effect on fixed-width or non-facade columns, so the cast below only runs on facade
    /// columns.
    /// </summary>
    private void SetInitiallySized(DataGridViewColumn col)
    {
      if (this.IsAutoResize(col))
      {
        ((CogResultsGridFacadeColumn)col).IsInitiallySized = true;
      }
    }

    private void mResultsGrid_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
    {
      if (e.Column == mResultIDColumn)
      {
        mResultIDColumn = null;
      }
    }

    /// <summary>
    /// A width change made outside a mColumnsBeingSetProgrammatically scope counts as a user
    /// resize.
    /// </summary>
    private void mResultsGrid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
      if (!mColumnsBeingSetProgrammatically.InUse)
      {
        mColumnsSizedByUser = true;
      }
    }

    private void mResultsGridRows_CollectionChanged(object sender, CollectionChangeEventArgs e)
    {
      mResultsGrid.ColumnHeadersVisible = mResultsGrid.Rows.Count > 0;
    }

    /// <summary>
    /// Raised for each comparison during a sort. The flag only ever moves to true here, based on
    /// the selection state while the sort is running.
    /// </summary>
    private void mResultsGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
    {
      if (!mClearSelectionAfterSort)
      {
        mClearSelectionAfterSort = mResultsGrid.SelectedRows.Count == 0;
      }
    }

    /// <summary>
    /// Clears the selection after the sort if no row was selected, then resets the flag for the
    /// next sort.
    /// </summary>
    private void mResultsGrid_Sorted(object sender, EventArgs e)
    {
      if (mClearSelectionAfterSort)
      {
        mResultsGrid.ClearSelection();
        mClearSelectionAfterSort = false;
      }
    }

    private bool IsDataGridViewAutoSelectionCurrentlyHappening
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Each width change is wrapped so it does not count as a user resize. An auto column not yet
    /// fitted is set to its preferred width, even if that narrows it. An already fitted auto column
    /// only grows, and only when aggressive resizing is on. For example, a width of 60 with a
    /// preferred width of 85 becomes 85, while a preferred width of 50 leaves it at 60.
    /// </summary>
    private void AutoSizeColumnsIfAppropriate()
    {
      using (mColumnsBeingSetProgrammatically.StartUsing())
      {
        for (int i = 0; i < mResultsGrid.Columns.Count; ++i)
        {
          DataGridViewColumn col = mResultsGrid.Columns[i];
          if (!IsInitiallySized(col))
          {
            col.Width = col.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
            if (mResultsGrid.RowCount > 0 && mResultsGrid.Visible)
            {
              SetInitiallySized(col);
            }
          }
          else if (!mColumnsSizedByUser && mAggressivelyResizeColumns && IsAutoResize(col))
          {
            // Only resize columns only if they look like they were programatically auto-widened
            // and they still look like they need to be wider.
            int newWidth = col.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
            if (newWidth > col.Width)
            {
              col.Width = newWidth;
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns -2, never -1, when there is no ID column or the cell does not hold an int. That way
    /// "no ID" differs from the -1 meaning "no selection".
    /// </summary>
    private int GetIDOfRow(DataGridViewRow row)
    {
      int colIndex = mResultIDColumn != null ? mResultsGrid.Columns.IndexOf(mResultIDColumn) : -1;
      return colIndex != -1 && row.Cells[colIndex].Value is int ? (int)row.Cells[colIndex].Value : -2;
    }

    /// <summary>
    /// Returns null for negative IDs without scanning. Otherwise it returns the first row, in
    /// current display order, whose ID matches.
    /// </summary>
    private DataGridViewRow GetRowWithID(int id)
    {
      if (id > -1)
      {
        foreach (DataGridViewRow row in mResultsGrid.Rows)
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
      AddColumn((CogResultsGridFacadeColumn)col);
      return col;
    }

    /// <summary>
    /// The duplicate check fails before the grid changes. The ColumnAdded handler checks the same
    /// rule again for columns added directly to the grid.
    /// </summary>
    private void AddColumn(CogResultsGridFacadeColumn col)
    {
      if (col == null)
      {
        throw new ArgumentNullException();
      }
      if (col.IsIDColumn && mResultIDColumn != null)
      {
        throw new ApplicationException("Cannot add more than one id column.");
      }

      mResultsGrid.Columns.Add(col);
    }

    private DataGridViewColumn CreateColumn(bool isIDColumn, bool isFrozen, string colHeader, Type valueType, int defaultWidth)
    {
      // A defaultWidth of -1 marks the column as auto-resize. Any other value is applied as a
      // fixed width below.
      CogResultsGridFacadeColumn col = new CogResultsGridFacadeColumn(isIDColumn, defaultWidth == -1);
      col.ReadOnly = true;
      col.Frozen = isFrozen;
      col.HeaderText = colHeader;
      col.ValueType = valueType;

      col.HeaderCell.Style.Alignment = isIDColumn ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
      // Frozen columns are centred and use control colours for selection too, so a selected row
      // does not highlight its frozen cells.
      col.DefaultCellStyle.Alignment = isFrozen ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleRight;
      if (isFrozen)
      {
        col.DefaultCellStyle.BackColor = SystemColors.Control;
        col.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
        col.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
      }
      if (valueType == typeof(double))
      {
        // The general format with six significant digits shows 3.14159265 as 3.14159.
        col.DefaultCellStyle.Format = "g6";
      }

      // The fixed width is set inside the flag's scope, so ColumnWidthChanged does not count it as
      // a user resize.
      if (!col.AutoResize)
      {
        using (mColumnsBeingSetProgrammatically.StartUsing())
        {
          col.Width = defaultWidth;
        }
      }

      return col;
    }

    /// <summary>
    /// Detaches the row, column and sort handlers attached in the constructor, and the startup
    /// selection handlers.
    /// </summary>
    public void Dispose()
    {
      // Removing a handler that is not attached has no effect, so the startup handlers can be
      // removed here even after the Paint handler already detached them.
      mResultsGrid.RowsAdded -= mResultsGrid_RowsAdded;
      mResultsGrid.ColumnAdded -= mResultsGrid_ColumnAdded;
      mResultsGrid.ColumnRemoved -= mResultsGrid_ColumnRemoved;
      mResultsGrid.ColumnWidthChanged -= mResultsGrid_ColumnWidthChanged;
      mResultsGrid.Rows.CollectionChanged -= mResultsGridRows_CollectionChanged;
      mResultsGrid.SortCompare -= mResultsGrid_SortCompare;
      mResultsGrid.Sorted -= mResultsGrid_Sorted;
      mResultsGrid.HandleCreated -= mResultsGrid_HandleCreated;
      mResultsGrid.SelectionChanged -= mResultsGrid_SelectionChanged;
      mResultsGrid.Paint -= mResultsGrid_Paint;
    }
  }
}
