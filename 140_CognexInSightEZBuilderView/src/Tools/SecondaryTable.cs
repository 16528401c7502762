/*
 * Shows a rectangular range of InSight result cells as a grid, where the range's top row gives the
 * column headers and each later row becomes one grid row. Initialize, or the static CreateTable,
 * stores the system and range, builds one column object per range column, fills the rows and sizes
 * the columns. After that, each ResultsChanged event outside live acquisition re-checks which
 * header cells are enabled, shows or hides their columns, and refills the rows. An optional index
 * column always sits first, ahead of the range columns, which keep range order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Telerik.WinControls.UI;


namespace Cognex.InSight.EZBuilderView.Tools
{
	public partial class SecondaryTable : UserControl
	{
		private EasyBuilderSystem mEasyBuilderSystem;
		/// <summary>
		/// Holds one column per range column, indexed by offset from TableRange.Column;
		/// UpdateColumns and CreateEntry index it by that offset, so its count must match
		/// TableRange.Columns.
		/// </summary>
		private readonly List<GridViewDataColumn> mSnippetColumns = new List<GridViewDataColumn>();
		private GridViewTextBoxColumn mColumnIndex;
        private bool mInsertIndexColumn;

		public SecondaryTable()
		{
			InitializeComponent();
			InitializeGrid();
			Text = Resources.EZBuilderView.Table;

			// The field already starts false, so this returns at the setter's equality check and
			// builds nothing; columns are first built by Initialize.
			InsertIndexColumn = false;
		}

		private void InitializeGrid()
		{
			listView1.SetPropertiesToList(true);
			listView1.AllowMultiColumnSorting = false;
			// Turning off auto-generation means the grid shows only the columns this class adds.
			listView1.AutoGenerateColumns = false;
			listView1.EnableSorting = false;
			listView1.ShowColumnHeaders = true;
			listView1.UseSmallStyleGridView();
            
            // Created once and reused; it joins the grid only while InsertIndexColumn is true.
            mColumnIndex = new GridViewTextBoxColumn("Index", "Index");
			mColumnIndex.HeaderText = Resources.EZBuilderView.IndexColumn;
			mColumnIndex.Width = 60;
		}

		public EasyBuilderSystem EzSystem
		{
			get { return mEasyBuilderSystem; }
			protected set
			{
				// Unsubscribes from the old system before taking the new one, so a replaced or
				// cleared system no longer refreshes this table.
				if (mEasyBuilderSystem != null)
				{
					mEasyBuilderSystem.ResultsChanged -= EasyBuilderSystemResultsChanged;
				}
				mEasyBuilderSystem = value;
				if (mEasyBuilderSystem != null)
				{
					mEasyBuilderSystem.ResultsChanged += EasyBuilderSystemResultsChanged;
				}
			}
		}

        public SolmetorCellRange TableRange { get; private set; }

        public bool InsertIndexColumn
        {
            get
            {
                return mInsertIndexColumn;
            }
            set
            {
                // Setting the same value does nothing; a change rebuilds the columns but not the
                // rows.
                if (mInsertIndexColumn == value)
                {
                    return;
                }

                mInsertIndexColumn = value;
                CreateColumns();
            }
        }

        public void Initialize(EasyBuilderSystem ezSystem, EasyBuilderTool tool, SolmetorCellRange tableRange)
        {
            EzSystem = ezSystem;
            TableRange = tableRange;

            // With a null tool or system only the system and range are stored, and the grid stays
            // empty.
            if ((tool != null) && (ezSystem != null))
            {
                CreateColumns();

                CreateEntries();
                AutoSizeColumns();
            }
        }

		private void EasyBuilderSystemResultsChanged(object sender, EventArgs e)
		{
			// Refreshes are skipped while live acquisition is running.
			if (mEasyBuilderSystem != null && !mEasyBuilderSystem.InSightLiveAcquisition)
			{
				// Columns are updated first because CreateEntry sizes each row from the current
				// grid column count.
				UpdateColumns();
				CreateEntries();
			}
		}

		private void UpdateColumns()
		{
			if (EzSystem == null || EzSystem.InSight == null)
			{
				return;
			}

			var results = mEasyBuilderSystem.InSight.Results;

			if (results == null)
			{
				return;
			}

            var loc = TableRange.Location;
            // curcol is the grid position for the next enabled column. With an index column and
            // three range columns whose middle header is disabled, column 0 goes to position 1,
            // column 1 is removed and column 2 goes to position 2.
            int curcol = InsertIndexColumn ? 1 : 0;

            for (int colIndex = 0; colIndex < TableRange.Columns; colIndex++)
            {
                loc.Column = TableRange.Column + colIndex;
                var cell = results.Cells[loc];
                // A null header cell leaves that column as it was and does not advance curcol.
                if (cell != null)
                {
                    if (cell.Enabled)
                    {
                        if (!listView1.Columns.Contains(mSnippetColumns[colIndex]))
                        {
                            if (curcol < listView1.Columns.Count)
                            {
                                listView1.Columns.Insert(curcol, mSnippetColumns[colIndex]);
                            }
                            else
                            {
                                listView1.Columns.Add(mSnippetColumns[colIndex]);
                            }
                        }

                        curcol++;
                    }
                    else
                    {
                        if (listView1.Columns.Contains(mSnippetColumns[colIndex]))
                        {
                            listView1.Columns.Remove(mSnippetColumns[colIndex]);
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Keys are column offsets within the range (0 is the first range column), not grid
        /// positions; the dictionary is created on first use by SetColumnAlignment.
        /// </summary>
        Dictionary<int, ContentAlignment> ColumnAlignments
        {
            get;
            set;
        }

        /// <summary>
        /// Passing null removes the override, so the column falls back to the type-based default.
        /// </summary>
        public void SetColumnAlignment(int index, ContentAlignment? value)
        {
            if (ColumnAlignments == null)
            {
                ColumnAlignments = new Dictionary<int, ContentAlignment>();
            }

            if (value != null)
            {
                ColumnAlignments[index] = (ContentAlignment)value;
            }
            else
            {
                ColumnAlignments.Remove(index);
            }
        }

        private ContentAlignment GetColumnAlignment(SolmetorCellRange tableRange, SolmetorCellLocation columnHeader, SolmetorResultSet results)
        {
            // A header at column 7 in a range starting at column 5 gives key 2.
            var column = columnHeader.Column - tableRange.Column;
            ContentAlignment alignment;
            try
            {
                if (ColumnAlignments != null)
                {
                    // A missing key throws KeyNotFoundException, which is caught below so the type
                    // check decides instead.
                    alignment = ColumnAlignments[column];
                    return alignment;
                }
            }
            catch (KeyNotFoundException)
            {
            }

            // Looks at the first data row under the header: a float cell aligns right, anything
            // else aligns left.
            var isFloat = IsFloatCell(results.Cells, new SolmetorCellLocation(columnHeader.Row + 1, columnHeader.Column));
            if (isFloat)
            {
                return ContentAlignment.MiddleRight;
            }

            return ContentAlignment.MiddleLeft;
        }

        private GridViewDataColumn CreateColumn(SolmetorCellRange table, SolmetorCellLocation locHeader) 
		{
            var results = EzSystem.InSight.Results;

            var headerText = string.Empty;
            // Only a string cell supplies header text; other cell types leave the header empty.
            var column = results.Cells[locHeader] as SolmetorCellString;
            if (column != null)
            {
                headerText = column.Text;
            }

            var cell = new GridViewTextBoxColumn();
            cell.HeaderText = headerText ?? string.Empty;
            cell.TextAlignment = GetColumnAlignment(table, locHeader, results);

            return cell;
        }

        private void CreateColumns()
        {
            if (EzSystem == null || EzSystem.InSight == null)
            {
                return;
            }

            // Both lists are cleared and rebuilt together, and the index column is added first so
            // it stays at position 0.
            listView1.Columns.Clear();
            mSnippetColumns.Clear();

            if (InsertIndexColumn)
            {
                listView1.Columns.Add(mColumnIndex);
            }

            if (TableRange.IsValid)
            {
                var loc = TableRange.Location;
                // mSnippetColumns is cleared above, so the list is rebuilt in step with the range
                // on every build.
                for (int col = TableRange.Column; col <= TableRange.LastColumn; col++)
                {
                    loc.Column = col;
                    mSnippetColumns.Add(CreateColumn(TableRange, loc));
                }
            }

            // UpdateColumns then decides which of the new columns actually appear in the grid.
            UpdateColumns();
		}

        private object[] CreateEntry(int entryIndex, SolmetorCellRange tableRange, SolmetorResultSet results)
		{
			if (listView1.Columns.Count == 0)
			{
				return new object[0];
			}

            // Values are written in grid order: the index first, then each shown range column in
            // range order, so the array matches the columns one to one.
            var rowData = new string[listView1.Columns.Count];
            int curpos = 0;

            if (InsertIndexColumn)
            {
                // The index text uses the current culture.
                rowData[curpos++] = entryIndex.ToString(System.Globalization.CultureInfo.CurrentCulture);
            }

            var loc = tableRange.Location;
            // Entry 0 is the row just below the header. In a range starting at row 10, entry 2
            // reads row 13.
            loc.Row = tableRange.Location.Row + entryIndex + 1;

            for (int colIndex = 0; colIndex < tableRange.Columns; colIndex++)
            {
                if (listView1.Columns.Contains(mSnippetColumns[colIndex]))
                {
                    loc.Column = tableRange.Column + colIndex;
                    rowData[curpos++] = GetCellValue(results.Cells, loc);
                }
            }

            return rowData;
		}

		private void CreateEntries()
		{
			listView1.Rows.Clear();

			if (EzSystem == null || EzSystem.InSight == null)
			{
				return;
			}

			if (!TableRange.IsValid)
			{
				return;
			}

			if (listView1.Columns.Count == 0)
			{
				return;
			}

			try
			{
				listView1.BeginUpdate();

                // Rows - 1 skips the header row, so a five-row range gives four grid rows.
                for (int i = 0, n = TableRange.Rows - 1; i < n; i++)
				{
					listView1.Rows.Add(CreateEntry(i, TableRange, EzSystem.InSight.Results));
				}
			}
			catch (Exception e)
			{
				ExceptionHelper.LogAndDebug(e);
			}
			finally
			{
				// EndUpdate runs in finally so a failing cell read, which is logged, cannot leave
				// the grid stuck in update mode.
				listView1.EndUpdate();
			}
		}

		private bool IsFloatCell(SolmetorCellCollection cells, SolmetorCellLocation loc)
		{
			bool isFloat = false;
			if (loc.IsValid && cells != null)
			{
				var cell = cells[loc];
				isFloat = cell is SolmetorCellFloat;
			}

			return isFloat;
		}

		/// <summary>
		/// Read on every GetCellValue call, so a change takes effect on the next fill.
		/// </summary>
		public bool UseCellDecimalPlaces { get; set; }

		private string GetCellValue(SolmetorCellCollection cells, SolmetorCellLocation loc)
		{
            var validFormats = new string[] { "F0", "F1", "F2", "F3", "F4", "F5", "F6" };
			string val = string.Empty;

            var format = SolmetorCellFormat.FromTag(mEasyBuilderSystem.InSight.Results.CellTags[loc]);
            // The tag's decimal count is clamped to 0..6 so it can index the format table; a tag
            // of 9 becomes F6.
            var decimalPlaces = Math.Max(0, Math.Min(validFormats.Length - 1, format.DecimalPlaces));
            var numberFormat = validFormats[1];

            // The default is F1, and the cell's own count is used only when it is 0 or when
            // UseCellDecimalPlaces is set. With three decimals and the flag off, 1.23456 shows
            // "1.2"; with the flag on, it shows "1.235".
            if (decimalPlaces == 0 || UseCellDecimalPlaces)
            {
                numberFormat = validFormats[decimalPlaces];
            }

			if (loc.IsValid && cells != null)
			{
				var cell = cells[loc];
				if (cell != null)
				{
					// Disabled cells and cells in error show as empty text.
					if (cell.Enabled && !cell.Error)
					{
						if (cell is SolmetorCellFloat)
						{
							val = ((cell as SolmetorCellFloat).Value.ToString(numberFormat));
						}
						else
						{
							val = cell.Text;
						}
					}
				}
			}

			return val ?? string.Empty;
		}

		private void AutoSizeColumns()
		{
			var dummyColumn = new GridViewTextBoxColumn("Dummy", "Dummy");
			listView1.Columns.Add(dummyColumn);

			// This count includes the temporary column, so it is measured and removed along with
			// the real ones.
			var columnCount = listView1.Columns.Count;

            listView1.BestFitColumns(BestFitColumnMode.FilterCells);
			var width = new int[columnCount];
			for (int colIndex = 0; colIndex < columnCount; colIndex++)
			{
				width[colIndex] = listView1.Columns[colIndex].Width + 5;
			}

            listView1.BestFitColumns(BestFitColumnMode.AllCells);
			for (int colIndex = 0; colIndex < columnCount; colIndex++)
			{
				// Each column keeps the larger of its filtered-cell fit plus 5 and its all-cell
				// fit.
				listView1.Columns[colIndex].Width = Math.Max(width[colIndex], listView1.Columns[colIndex].Width);
			}

			listView1.Columns.Remove(dummyColumn);
		}

        public static Control CreateTable(string beginTag, string endTag, EasyBuilderTool tool, EasyBuilderSystem system)
        {
            var table = new SecondaryTable();

            // The two tags mark the top-left and bottom-right corners; if either is not found, no
            // table is returned.
            var tlTable = tool.FindTaggedLocation(beginTag);
            var brTable = tool.FindTaggedLocation(endTag);

            if (!tlTable.IsValid || !brTable.IsValid)
            {
                return null;
            }
            // Fixed alignments for the first three range columns are set before Initialize, so
            // CreateColumn applies them when it builds the columns.
            table.SetColumnAlignment(0, ContentAlignment.MiddleLeft);
            table.SetColumnAlignment(1, ContentAlignment.MiddleRight);
            table.SetColumnAlignment(2, ContentAlignment.MiddleRight);

            table.Initialize(system, tool, new SolmetorCellRange(tlTable, brTable));
            // The title comes from the top-left cell's comment, and only when that cell exists;
            // otherwise Text keeps the default table title.
            var comment = system.InSight.Results.Cells[tlTable] == null ? null : EasyBuilderSnippet.GetCellComment(system.InSight, tlTable);
            if (comment != null)
            {
                table.Text = comment.Text;
            }

            return table;
        }

		protected override void Dispose(bool disposing)
		{
			// Clearing EzSystem unsubscribes the results handler, so a disposed control is no
			// longer refreshed.
			EzSystem = null;
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
