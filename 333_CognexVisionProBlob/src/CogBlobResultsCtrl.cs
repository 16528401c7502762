/*
 * Shows the blob results of a CogBlobTool as a sortable grid, with one row per blob and one column
 * per run-time measure, led by frozen index and ID columns. Setup is the only place the grid is
 * cleared and refilled. It runs on subject initialization, on run-time result changes, on changes
 * reported by the measures gate and when the unfiltered check box is toggled. Each refill saves
 * and then restores the sort, the selection and the scroll position. Column objects are created
 * once and reused across refills, and two dictionaries look them up by measure. Row selection is
 * reported through ResultSelected as a blob ID, or -1 unless exactly one row is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Blob.Implementation.Resources;

namespace Cognex.VisionPro.Blob
{
    public partial class CogBlobResultsCtrl : CogEditControlBaseV2
    {
        #region private members

        //SuperGate
        private CogSuperGate mMeasuresGate;

        //DataGridView Columns
        private DataGridViewTextBoxColumn mIndexColumn;
        /// <summary>
        /// Holds each blob's ID in column 1 of every row. Saving, restoring and looking up the
        /// selection all read the ID from cell index 1, so this column must stay second.
        /// </summary>
        private DataGridViewTextBoxColumn mIDColumn;

        //Dictionary lookup for fast measure<->column get\set
        private Dictionary<CogBlobMeasureConstants, DataGridViewTextBoxColumn> mColumnLookup = new Dictionary<CogBlobMeasureConstants, DataGridViewTextBoxColumn>();
        /// <summary>
        /// Reverse of mColumnLookup, used by the cell formatter to find which measure a grid column
        /// shows. Both maps hold one entry per CogBlobMeasureConstants value and are filled only in
        /// InitializeColumns.
        /// </summary>
        private Dictionary<DataGridViewTextBoxColumn, CogBlobMeasureConstants> mConstantLookup = new Dictionary<DataGridViewTextBoxColumn, CogBlobMeasureConstants>();

        #endregion // private members

        public CogBlobResultsCtrl() : this(false, false)
        {
        }

        /// <summary>
        /// The base gets false in place of subjectInUse. SubjectInUse is assigned last, once the
        /// check box that SubjectInUseChanged toggles exists.
        /// </summary>
        public CogBlobResultsCtrl(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            //designer code
            this.InitializeComponent();

            //localize the GUI
            this.chkShowUnfiltered.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "Rk1069");
            mToolTips.SetToolTip(chkShowUnfiltered, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "Rk1070"));

            this.lblResults.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "Rk1071");
            mToolTips.SetToolTip(lblResults, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "Rk1072"));
                    
            //create the columns
            this.InitializeColumns();

            //create the gate
            mMeasuresGate = new CogSuperGate(this, null, "RunParams.RunTimeMeasures", new string[] { "Measure", "Mode", "FilterMode", "FilterRangeHigh", "FilterRangeLow" });
            // The gate is built with the run-time measures path and the Measure, Mode, FilterMode
            // and filter range properties. Its Changed event rebuilds the grid and keeps the
            // selection, so edits to the filter settings recolor cells from the existing results.
            mMeasuresGate.Changed += new CogChangedEventHandler(mMeasuresGate_Changed);

            //in use stuff
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Builds the two fixed columns and one column per measure constant. Setup later picks from
        /// these same instances instead of creating new ones, which is what lets a sorted column be
        /// recognized after a refill.
        /// </summary>
        private void InitializeColumns()
        {
            //two static columns
            mIndexColumn = new DataGridViewTextBoxColumn();
            mIndexColumn.Width = 30;
            mIndexColumn.DefaultCellStyle.BackColor = SystemColors.Control;
            mIndexColumn.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
            mIndexColumn.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            mIndexColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mIndexColumn.Name = "N";
            // Frozen keeps the index and ID columns in view while the measure columns scroll
            // horizontally. RestoreScrolling treats these two leading columns as fixed.
            mIndexColumn.Frozen = true;

            mIDColumn = new DataGridViewTextBoxColumn();
            mIDColumn.Width = 30;
            mIDColumn.DefaultCellStyle.BackColor = SystemColors.Control;
            mIDColumn.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
            mIDColumn.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            mIDColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            mIDColumn.Name = "ID";
            mIDColumn.Frozen = true;

            // A column is made for every enum value, even one not in RunTimeMeasures. Setup adds
            // only the columns that the measures collection names.
            foreach (CogBlobMeasureConstants val in Enum.GetValues(typeof(CogBlobMeasureConstants)))
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = val.ToString();
                column.HeaderText = CogBlobEditV2.GString(val.ToString()); //Localized
                // Values are stored as doubles, and the format 'g6' shows up to six significant
                // digits, e.g. 1234.5678 appears as 1234.57.
                column.ValueType = typeof(double);
                column.DefaultCellStyle.Format = "g6";
                column.Resizable = DataGridViewTriState.True;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                mColumnLookup.Add(val, column);
                mConstantLookup.Add(column, val);
            }

            //CellFormattingEvent (for Enums)
            dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridView1_CellFormatting);
        }

        /// <summary>
        /// Runs for each displayed cell. A Version cell's value is replaced by one of two localized
        /// strings, depending on whether it is 1. Any cell whose fore color Setup set to blue or
        /// red gets a trailing asterisk, e.g. a filtered-out blob's index 3 shows as 3*.
        /// </summary>
        void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Empty cells are left to the grid's default handling.
            if (e.Value != null)
            {
                try
                {
                    // An index greater than 1 skips the index and ID columns, which have no entry
                    // in mConstantLookup.
                    if ((e.ColumnIndex > 1) &&(mConstantLookup[dataGridView1.Columns[e.ColumnIndex] as DataGridViewTextBoxColumn] == CogBlobMeasureConstants.Version))
                    {
                        if (e.Value.ToString() == "1")
                        {
                            e.Value = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "Rk1193");
                        }
                        else
                        {
                            e.Value = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "Rk1194");
                        }
                        e.FormattingApplied = true;
                    }

                    //check to see if the result was filtered
                    if((e.CellStyle.ForeColor == Color.Blue) || (e.CellStyle.ForeColor == Color.Red))
                    {
                        // Because the text is built from ToString and marked as already formatted,
                        // a starred value skips the column's g6 format and shows the double's
                        // default text.
                        e.Value = e.Value.ToString() + "*";
                        e.FormattingApplied = true;
                    }
                    else
                    {
                        e.FormattingApplied = false; //default to normal behavior
                    }
                }
                catch
                {
                    // Any failure while formatting falls back to the grid's normal display instead
                    // of throwing from the formatting event.
                    e.FormattingApplied = false; //default to normal behavior
                }
            }
        }

        /// <summary>
        /// Any change the gate reports rebuilds the grid, keeping the selected blobs.
        /// </summary>
        void mMeasuresGate_Changed(object sender, CogChangedEventArgs e)
        {
            Setup(true);
        }

        //events
        #region ResultSelected
        public class CogResultSelectedEventArgs : EventArgs
        {
            private int mID;
            public CogResultSelectedEventArgs(int id)
            {
                mID = id;
            }
            public int ID
            {
                get { return mID; }
                set { mID = value; }
            }
        }

        /// <summary>
        /// Raised from the grid's SelectionChanged with the single selected blob's ID, or -1 when
        /// no row or several rows are selected. It is not raised while Setup refills the grid or
        /// while SetSelectedResult selects.
        /// </summary>
        public event System.EventHandler<CogResultSelectedEventArgs> ResultSelected;
        protected virtual void OnResultSelected(int ID)
        {
            if (this.ResultSelected != null)
                this.ResultSelected(this, new CogResultSelectedEventArgs(ID));
        }
        #endregion

        #region Subject
        public CogBlobTool Subject
        {
            get { return (CogBlobTool)GetSubject(); }
            set { SetSubject(value); }
        }

        /// <summary>
        /// Subject values changed event handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            // Only the RunTimeResults state flag triggers a rebuild. The rebuild does not restore
            // the selection, so after new results no row is selected.
            if ((e.StateFlags & (long)CogBlobStateFlagsConstants.RunTimeResults) != 0)
            {
                Setup(false);
            }
        }
        #endregion

        #region InUse
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();

            // Toggling unfiltered display is blocked while the subject is in use.
            this.chkShowUnfiltered.Enabled = !base.SubjectInUse;
        }
        #endregion //InUse

        #region initialize

        /// <summary>
        /// Initialize from the subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // The gate is pointed at the new tool before Setup, so later measure edits on this
            // tool trigger rebuilds.
            mMeasuresGate.Subject = Subject;
            Setup(false);
        }

        /// <summary>
        /// Rebuilds the grid from the subject's current results and run-time measures. Rows are
        /// filled only when Subject, its RunParams, a non-empty RunTimeMeasures and Results all
        /// exist, otherwise the grid stays empty with the default label. restoreSelected chooses
        /// whether the previously selected blob IDs are selected again.
        /// </summary>
        private void Setup(bool restoreSelected)
        {
            this.AssertSafe();

            //don't emit changed results while we're filling...
            dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);

            //Save off current sorting
            DataGridViewColumn sortedColumn = dataGridView1.SortedColumn;
            SortOrder sortOrder = dataGridView1.SortOrder;
            // The selection is saved as blob IDs, not row indexes, so it can be matched after the
            // rows are rebuilt and sorted again.
            List<int> selectedRows = GetSelectedIDs();
            // The scroll position is captured as the first visible row and column plus the pixels
            // of that column scrolled out of view, so RestoreScrolling can put it back after the
            // refill.
            int firstDisplayedColumnIndex = dataGridView1.FirstDisplayedScrollingColumnIndex;
            int firstDisplayedRowIndex = dataGridView1.FirstDisplayedScrollingRowIndex;
            int firstDisplayedColumnHiddenWidth = dataGridView1.FirstDisplayedScrollingColumnHiddenWidth;

            // Clearing the columns detaches the reused column objects so they can be added again
            // below. sortedColumn still refers to one of them.
            dataGridView1.Columns.Clear();
            dataGridView1.Rows.Clear();
            lblResults.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "Rk1071");

            if (Subject != null)
                if ((Subject.RunParams != null) && (Subject.RunParams.RunTimeMeasures != null) && (Subject.RunParams.RunTimeMeasures.Count > 0))
                    if (Subject.Results != null) //now we have something to do
                    {
                        //get the results
                        CogBlobResultCollection results = null;
                        var measures = Subject.RunParams.RunTimeMeasures;

                        if (!ValidateMeasures(measures))
                        {
                            MessageBox.Show("Measures Collection is Invalid");
                            return;
                        }

                        //get the blobs
                        if (chkShowUnfiltered.Checked)
                           results = Subject.Results.GetBlobs(false); //regardless of filtering
                        else
                            results = Subject.Results.GetBlobs(true); //only the passers

                        //now let's add to the ctrl
                        if (results != null && results.Count > 0)
                        {
                            int howManyRows = results.Count;
                            // Example: 12 blobs and 3 measures give 12 rows and 5 columns, the
                            // extra two being index and ID.
                            int howManyCols = measures.Count + 2; //adding an index and id column

                            // The label shows the blob count through a localized format string.
                            // With no blobs it keeps the default text set above.
                            lblResults.Text = String.Format(CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "Rk1176"), howManyRows);

                            //columns
                            DataGridViewColumn[] theColumns = new DataGridViewColumn[howManyCols];
                            // The fixed columns always lead, so column 0 holds the row index and
                            // column 1 holds the blob ID that the selection code reads.
                            theColumns[0] = mIndexColumn;
                            theColumns[1] = mIDColumn;

                            //rows
                            DataGridViewRow[] theRows = new DataGridViewRow[howManyRows];

                            //cells
                            DataGridViewTextBoxCell[][] theCells = new DataGridViewTextBoxCell[howManyRows][];

                            // The index cell of row r holds r, the blob's position in the results
                            // collection, which is the default sort key below.
                            for (int r = 0; r < howManyRows; r++) //load each of the result rows
                            {
                                //create the cell array
                                theCells[r] = new DataGridViewTextBoxCell[howManyCols];

                                //add the index
                                theCells[r][0] = new DataGridViewTextBoxCell();
                                theCells[r][0].Value = r;
                                // A blob whose FilteredOut is set gets a red index, which
                                // CellFormatting marks with an asterisk. SelectionForeColor keeps
                                // the index red when the row is selected.
                                if (results[r].FilteredOut)
                                {
                                    theCells[r][0].Style.ForeColor = Color.Red;
                                    theCells[r][0].Style.SelectionForeColor = Color.Red;
                                }

                                //add the id
                                theCells[r][1] = new DataGridViewTextBoxCell();
                                theCells[r][1].Value = results[r].ID;

                                //now add the measures
                                for (int c = 2; c < howManyCols; c++)
                                {
                                    //create the column
                                    CogBlobMeasure measure = measures[c-2];
                                    CogBlobMeasureConstants constant = measure.Measure;
                                    // Columns are placed in measure order, and this slot is
                                    // reassigned with the same instance for every row. A measure
                                    // listed twice would put one column object into two slots.
                                    theColumns[c] = mColumnLookup[constant];

                                    //now add the cell
                                    theCells[r][c] = new DataGridViewTextBoxCell();

                                    //Was this a bad measures?
                                    double value = 0;
                                    bool exc = false;
                                    try
                                    {
                                        // If GetMeasure throws, the cell gets 0 on a red
                                        // background and the filter check is skipped.
                                        value = results[r].GetMeasure(constant);
                                    }
                                    catch (Exception)
                                    {
                                        exc = true;
                                    }
     
                                    if (exc)
                                    {
                                        theCells[r][c].Value = 0d;
                                        theCells[r][c].Style.BackColor = Color.Red;
                                        theCells[r][c].Style.SelectionBackColor = Color.Red;
                                        // continue skips the blue filter coloring, so a failed
                                        // cell is never also marked as filtered.
                                        continue;
                                    }
                                    else
                                    {
                                        // The cell is marked blue below when its value would fail
                                        // the measure's current filter, whether or not this blob
                                        // was actually filtered out.
                                        theCells[r][c].Value = value;
                                    }

                                    //and check if it will be filtered out (if current filtering is on)
                                    if (this.WillBeFiltered((double)theCells[r][c].Value, measure))
                                        theCells[r][c].Style.ForeColor = Color.Blue;
                                }

                                theRows[r] = new DataGridViewRow();
                                // Rows are 18 pixels high, overriding the 14 pixel row template
                                // set in the designer.
                                theRows[r].Height = 18;
                                theRows[r].Cells.AddRange(theCells[r]);
                            }

                            //add everything in
                            Array.ForEach(theColumns, this.clearIndex);
                            // Columns go in before rows, since each row brings one cell per
                            // column. After the rows are added, the earlier sort is applied again
                            // if its column is still present, which works because columns are
                            // reused objects. Otherwise the rows are sorted by index, ascending.
                            dataGridView1.Columns.AddRange(theColumns);
                            dataGridView1.Rows.AddRange(theRows);

                            //Sort but do not change the current sorting
                            if ((sortedColumn != null) && dataGridView1.Columns.Contains(sortedColumn))
                                dataGridView1.Sort(sortedColumn, sortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
                            else
                                dataGridView1.Sort(mIndexColumn, ListSortDirection.Ascending);

                            //restore selected rows
                            dataGridView1.ClearSelection();
                            // The selection was cleared just before, so only saved IDs that still
                            // appear are selected again. IDs of blobs no longer listed are
                            // dropped.
                            if (restoreSelected)
                                RestoreSelected(selectedRows);

                            //retore scroll position
                            RestoreScrolling(firstDisplayedRowIndex, firstDisplayedColumnIndex, firstDisplayedColumnHiddenWidth);
                        }

                        //restore SelectionChanged event handling
                        dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
                    }
        }

        /// <summary>
        /// GetSelectedIDs returns a list even when nothing is selected, so an empty selection
        /// reports -1.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            List<int> rows = GetSelectedIDs();
            if (rows != null)
            {
                if (rows.Count == 1)
                {
                    OnResultSelected(rows[0]);                    
                }
                else
                {
                    OnResultSelected(-1);                    
                }
            }
        }

        /// <summary>
        /// Selects every row whose ID cell matches a saved ID, so several selected rows stay
        /// selected. Expects column 1 of every row to hold an int ID.
        /// </summary>
        private void RestoreSelected(List<int> selectedIDs)
        {
            //check if somehow the selected ID's went away
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (selectedIDs.Contains((int)row.Cells[1].Value))
                {
                    row.Selected = true;
                }
            }
        }

        /// <summary>
        /// Restores the first visible row and column saved before the refill, clamped to the new
        /// size. Example: if row 40 was first visible and there are now 25 rows, row 24 becomes
        /// first. A saved value of 0 or below, including -1 from an empty grid, leaves that
        /// direction unscrolled.
        /// </summary>
        private void RestoreScrolling(int firstDisplayedRowIndex, int firstDisplayedColumnIndex, int firstDisplayedScrollingColumnHiddenWidth)
        {
            if (firstDisplayedColumnIndex > 0)
            {
                if (firstDisplayedColumnIndex < this.dataGridView1.ColumnCount)
                {
                    dataGridView1.FirstDisplayedScrollingColumnIndex = firstDisplayedColumnIndex;
                }
                else
                {
                    // When the saved column is past the end, the grid scrolls to the last column
                    // only if there are measure columns beyond the two frozen ones.
                    if (dataGridView1.ColumnCount > 2)
                    {
                        dataGridView1.FirstDisplayedScrollingColumnIndex = dataGridView1.ColumnCount - 1;
                    }
                }

                // Adds back the pixels of the first column that had been scrolled out of view,
                // restoring the horizontal position to the pixel rather than to a column edge.
                dataGridView1.HorizontalScrollingOffset = dataGridView1.HorizontalScrollingOffset + firstDisplayedScrollingColumnHiddenWidth;
            }

            if (firstDisplayedRowIndex > 0)
            {
                if (firstDisplayedRowIndex < this.dataGridView1.RowCount)
                {
                    dataGridView1.FirstDisplayedScrollingRowIndex = firstDisplayedRowIndex;
                }
                else
                {
                    dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.RowCount - 1;
                }
            }
        }

        #endregion initialize

        #region public helper methods
        /// <summary>
        /// Selects the row whose ID matches, or clears the selection for -1. ResultSelected is not
        /// raised because the handler is detached meanwhile. Only the first matching row is
        /// selected, and an unknown ID leaves nothing selected.
        /// </summary>
        public void SetSelectedResult(int selectedID)
        {
            dataGridView1.SelectionChanged -= new System.EventHandler(this.dataGridView1_SelectionChanged);
            dataGridView1.ClearSelection();
            if (selectedID != -1)
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (selectedID == (int)row.Cells[1].Value)
                    {
                        row.Selected = true;
                        break;
                    }
                }
            }
            dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
        }

        /// <summary>
        /// Reads the ID cell of the only selected row, and returns -1 when no row or several rows
        /// are selected.
        /// </summary>
        public int GetSelectedResultID()
        {
            DataGridViewSelectedRowCollection theRows = dataGridView1.SelectedRows;
            if (theRows != null)
            {
                if (theRows.Count == 1)
                {
                    return (int)theRows[0].Cells[1].Value;
                }
            }

                return -1;
        }

        #endregion public helper methods

        #region private helper methods

        /// <summary>
        /// Only Specified mode is checked. Both range ends are inclusive, e.g. with low 10 and high
        /// 20 a value of 20 is in range. In Include mode the result is true outside the range; in
        /// any other mode it is true inside it.
        /// </summary>
        private bool WillBeFiltered(double value, CogBlobMeasure measure)
        {
            // Modes other than Specified never mark a cell. Example in Include mode with low 10
            // and high 20: the value 25 is out of range, so the method returns true and the cell
            // turns blue.
            if (measure.Mode != CogBlobMeasureModeConstants.Specified)
            {
                return false;
            }

            bool ok = (value >= measure.FilterRangeLow) && (value <= measure.FilterRangeHigh);

            if (measure.FilterMode == CogBlobFilterModeConstants.Include)
            {
                return !ok;
            }
            else
            {
                return ok;
            }
        }

        private bool ValidateMeasures(CogBlobMeasureCollection measures)
        {
            return true;
        }



        //get selected ID's
        private List<int> GetSelectedIDs()
        {
            DataGridViewSelectedRowCollection theRows = dataGridView1.SelectedRows;
            // Returns an empty list, never null, when nothing is selected. Each entry is read from
            // the ID cell in column 1.
            List<int> selections = new List<int>();
            if(theRows != null)
                foreach(DataGridViewRow row in theRows)
                    selections.Add((int) row.Cells[1].Value);
            
            return selections;
        }

        private void clearIndex(DataGridViewColumn column)
        {
            // Resets each reused column's display position before it is added again, so order is
            // taken from the array rather than from an earlier fill.
            column.DisplayIndex = -1;
        }

        #endregion private helper methods

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between all blobs and passing blobs refills the grid, keeping the selected
            // blobs that are still listed.
            Setup(true);
        }

        //dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The gate handler is detached before the gate is disposed, so a late change
                // cannot run Setup on a disposed control.
                mMeasuresGate.Changed -= new CogChangedEventHandler(mMeasuresGate_Changed);
                mMeasuresGate.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
