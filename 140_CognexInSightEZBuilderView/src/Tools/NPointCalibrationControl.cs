/*
 * A user control that shows a table of result cells lying between the tool's "TableStart" and
 * "TableEnd" tagged locations, and lets the user pick a row so its world X and Y values can be
 * edited. The full constructor wires in the EasyBuilder system, the device and the tool, then Init
 * builds grid columns from the table's header row and grid rows from the rows below it, choosing a
 * number formatter for each column. Selecting a row writes its one-based index to the "ListIndex"
 * list-box cell and points the two float editors at that row's "WorldX" and "WorldY" tagged cells.
 * Each ResultsChanged event refreshes the existing grid texts in place and re-evaluates the
 * select-points button, whose click raises BeginEdit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.Internal;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using System.Linq;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public partial class NPointCalibrationControl : UserControl, IEasyBuilderToolEditControl, IHaveLayoutConstraints
    {
        /// <summary>
        /// Raised when the select-points button is clicked; the control does no other work on that
        /// click, so the host must handle the edit.
        /// </summary>
        public event EventHandler BeginEdit;

        /// <summary>
        /// Tagged corners of the table; the grid is built only when both are valid, otherwise
        /// mTableRange stays Empty and the grid stays empty.
        /// </summary>
        private SolmetorCellLocation mTableStart = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mTableEnd = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Location of the list-box cell that holds the selected row as a one-based index.
        /// </summary>
        private SolmetorCellLocation mTableIndex = SolmetorCellLocation.Invalid;
        private SolmetorCellRange mTableRange = SolmetorCellRange.Empty;
        private EasyBuilderSystem mEasyBuilderSystem;
        private SolmetorInSight mInSight;
        private EasyBuilderTool mTool;

        /// <summary>
        /// Cell locations tagged "WorldX", indexed by grid row: selecting grid row i binds the X
        /// editor to mWorldX[i] when i is below Count. Assigned only in Init.
        /// </summary>
        private List<SolmetorCellLocation> mWorldX;
        private List<SolmetorCellLocation> mWorldY;

        /// <summary>
        /// Builds only the designer layout and the grid style; the system, device and tool are
        /// assigned by the other constructor.
        /// </summary>
        public NPointCalibrationControl()
            : base()
        {
            InitializeComponent();
            InitializeGrid();
        }

        private void InitializeGrid()
        {
            listView.SetPropertiesToList(true);
            listView.ShowColumnHeaders = true;
            listView.UseSmallStyleGridView();
        }

        /// <summary>
        /// Order matters: InSight and the tool must be set before Init, which throws when Tool is
        /// null and passes InSight to both editors; setting EzSystem also subscribes to
        /// ResultsChanged.
        /// </summary>
        public NPointCalibrationControl(EasyBuilderSystem easyBuilderSystem, EasyBuilderTool tool)
            : this()
        {
            this.EzSystem = easyBuilderSystem;
            InSight = EzSystem.InSight;
            CurrentTool = tool;
            Init(InSight.Results);
            UpdateSelectPointsEnabled();
        }

        private EasyBuilderSystem EzSystem
        {
            get
            {
                return mEasyBuilderSystem;
            }
            // The old system is unhooked before the new one is hooked, so reassigning, including
            // to null in Dispose, leaves no handler on the previous system.
            set
            {
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged -= new EventHandler(EasyBuilderSystemResultsChanged);
                }
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged += new EventHandler(EasyBuilderSystemResultsChanged);
                }
            }
        }

        /// <summary>
        /// Rewrites the texts of rows already in the grid from the current results and adds or
        /// removes no rows; the refresh is skipped while live acquisition runs, but the button
        /// state is updated either way.
        /// </summary>
        private void EasyBuilderSystemResultsChanged(object sender, EventArgs e)
        {
            if (InSight != null && !InSight.LiveAcquisition)
            {
                GridViewRowInfo row = null;
                var results = InSight.Results;
                var cur = mTableRange.Location;
                // The first row of the range is the header, so data starts one row below; with a
                // range starting at row 5, sheet row 7 maps to grid row 7 - 5 - 1 = 1.
                for (int r = mTableRange.Row + 1; r <= mTableRange.LastRow; r++)
                {
                    cur.Row = r;
                    for (int c = mTableRange.Column; c <= mTableRange.LastColumn; c++)
                    {
                        cur.Column = c;
                        var col = listView.Columns[c - mTableRange.Column];
                        var cell = results.Cells[cur];
                        // The column Tag holds the formatter chosen in Init; float cells are
                        // formatted with it, other cells show their own text, error cells and
                        // missing cells show an empty string.
                        var fm = col.Tag as ISolmetorCellNumberFormatter;
                        string txt = string.Empty;
                        if (cell != null)
                        {
                            if (cell.Error)
                                txt = string.Empty;
                            else if (fm != null && cell is SolmetorCellFloat)
                            {
                                var fl = cell as SolmetorCellFloat;
                                txt = fm.Format(fl.Value);
                            }
                            else
                                txt = cell.Text;
                        }
                        // The first column decides which grid row the sheet row maps to; when that
                        // row is out of range, row becomes null and the remaining columns of that
                        // sheet row are ignored.
                        if (c == mTableRange.Column)
                        {
                            int ri = r - mTableRange.Row - 1;
                            if (ri >= 0 && ri < listView.Rows.Count)
                            {
                                row = listView.Rows[ri];
                                row.Cells[0].Value = txt;
                            }
                            else
                                row = null;
                        }
                        else if (row != null)
                        {
                            int ci = c - mTableRange.Column;
                            if (ci >= 0 && ci < row.Cells.Count)
                            {
                                var gcel = row.Cells[ci];
                                gcel.Value = txt;
                            }
                        }
                    }
                }
            }
            UpdateSelectPointsEnabled();
        }

        /// <summary>
        /// True only when a device and a connected user exist and that user has modify permission
        /// for "IS.EDITJOB".
        /// </summary>
        private bool HasPermission()
        {
            if (InSight == null)
                return false;
            if (InSight.ConnectedUser == null)
                return false;
            return InSight.ConnectedUser.HasModifyPermission("IS.EDITJOB");
        }

        /// <summary>
        /// The button is enabled only when the tool is enabled, the user may edit, the device is in
        /// Edit state and live acquisition is off.
        /// </summary>
        private void UpdateSelectPointsEnabled()
        {
            btnSelectPoints.Enabled = Tool.EnabledStatus && HasPermission() &&
                InSight.State == SolmetorInSightState.Edit && !InSight.LiveAcquisition;
        }

        private SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                mInSight = value;
            }
        }

        private EasyBuilderTool CurrentTool
        {
            set
            {
                mTool = value;
            }
        }

        /// <summary>
        /// Reads the tagged locations from the tool and fills the grid from results. Any
        /// NullReferenceException raised inside is rethrown with a generic message, so the original
        /// stack is not kept.
        /// </summary>
        internal void Init(SolmetorResultSet results)
        {
            if (results == null)
                throw new NullReferenceException("EasyBuilderTable initialization failed. results is null.");
            if (Tool == null)
                throw new NullReferenceException("EasyBuilderTable initialization failed. Tool is null.");
            try
            {
                mWorldX = Tool.FindAllTaggedLocations("WorldX");
                mWorldY = Tool.FindAllTaggedLocations("WorldY");
                numWorldX.InSight = InSight;
                numWorldY.InSight = InSight;
                mTableStart = Tool.FindTaggedLocation("TableStart");
                mTableEnd = Tool.FindTaggedLocation("TableEnd");
                mTableIndex = Tool.FindTaggedLocation("ListIndex");

                if (mTableStart.IsValid && mTableEnd.IsValid)
                    mTableRange = new SolmetorCellRange(mTableStart, mTableEnd);
                if (!mTableRange.IsEmpty)
                {
                    ISolmetorCellNumberFormatter defaultNumFormat = SolmetorCellNumberFormatter.CurrentCulture;
                    SolmetorCellLocation pos = mTableRange.Location;
                    // One grid column per table column; a string cell in the header row gives the
                    // header text, and every column starts with the current-culture default
                    // formatter.
                    for (int c = mTableRange.Column; c <= mTableRange.LastColumn; c++)
                    {
                        pos.Column = c;
                        SolmetorCellString cell = results.Cells[pos] as SolmetorCellString;
                        GridViewTextBoxColumn col = new GridViewTextBoxColumn();
                        if (cell != null)
                            col.HeaderText = cell.Text;
                        col.Tag = defaultNumFormat;
                        listView.Columns.Add(col);
                    }
                    // An extra trailing column is present while rows are filled and widths are
                    // fitted, and is removed again after fitting.
                    listView.Columns.Add(new GridViewTextBoxColumn());
                    var table = new List<List<object>>();
                    List<object> row = null;
                    pos = mTableRange.Location;
                    bool firstRow = true;
                    for (int r = mTableRange.Row + 1; r <= mTableRange.LastRow; r++)
                    {
                        pos.Row = r;
                        for (int c = mTableRange.Column; c <= mTableRange.LastColumn; c++)
                        {
                            pos.Column = c;
                            var col = listView.Columns[c - mTableRange.Column];
                            var cell = results.Cells[pos];
                            // Only the first data row sets alignment and formatting: a float cell
                            // there right-aligns the column, and each cell tag whose range
                            // contains that cell and carries a format replaces the formatter with
                            // one using its decimal places, so when several tags match, the last
                            // one wins.
                            if (firstRow && cell is SolmetorCellFloat)
                            {
                                col.TextAlignment = ContentAlignment.MiddleRight;
                                foreach (var cellTag in InSight.Results.CellTags)
                                {
                                    if (cellTag.CellRange.Contains(pos))
                                    {
                                        var formatTag = SolmetorCellFormat.FromTag(cellTag);
                                        if (formatTag != null)
                                        {
                                            int dec = formatTag.DecimalPlaces;
                                            col.Tag = new SolmetorCellNumberFormatter(System.Globalization.CultureInfo.CurrentCulture, dec);
                                        }
                                    }
                                }
                            }
                            var fm = col.Tag as ISolmetorCellNumberFormatter;
                            string txt = string.Empty;
                            if (fm != null && cell is SolmetorCellFloat)
                            {
                                var fl = cell as SolmetorCellFloat;
                                txt = fm.Format(fl.Value);
                            }
                            else if (cell != null)
                                txt = cell.Text;
                            // A new row list starts at the first column; the rows are collected
                            // first and added to the grid in a single pass afterwards.
                            if (c == mTableRange.Column)
                            {
                                row = new List<object>();
                                row.Add(txt);
                                table.Add(row);
                            }
                            else if (row != null)
                            {
                                row.Add(txt);
                            }
                        }
                        firstRow = false;
                    }
                    foreach (var rowValue in table)
                        listView.Rows.Add(rowValue.ToArray());
                    // Two fitting passes: widths are first fitted to the filter cells and
                    // recorded, then refitted to the headers and displayed cells, and each column
                    // keeps the larger width plus 5, so 60 and 80 give 85.
                    int[] widths = new int[this.listView.Columns.Count];
                    this.listView.BestFitColumns(Telerik.WinControls.UI.BestFitColumnMode.FilterCells);
                    for (int i = 0; i < this.listView.Columns.Count; i++)
                        widths[i] = listView.Columns[i].Width;
                    this.listView.BestFitColumns(BestFitColumnMode.HeaderCells | BestFitColumnMode.DisplayedCells);
                    for (int i = 0; i < this.listView.Columns.Count; i++)
                        listView.Columns[i].Width = Math.Max(listView.Columns[i].Width, widths[i]) + 5;
                    listView.Columns.RemoveAt(listView.Columns.Count - 1);
                    if (mTableIndex.IsValid)
                    {
                        SolmetorCellListBox cell = InSight.Results.Cells[mTableIndex] as SolmetorCellListBox;
                        if (cell != null)
                        {
                            // The list-box value is one-based, so a value of 3 selects grid row 2;
                            // a value of 0 gives -1, which selects nothing and leaves both editors
                            // unbound.
                            int activeRow = cell.Value - 1;
                            if (activeRow >= 0 && activeRow < listView.Rows.Count)
                            {
                                // The handler is detached while the saved selection is restored,
                                // so restoring it does not write the index back to the device.
                                listView.SelectionChanged -= new EventHandler(ListViewSelectedIndexChanged);
                                listView.Rows[activeRow].IsSelected = true;
                                listView.SelectionChanged += new EventHandler(ListViewSelectedIndexChanged);
                            }
                            if (activeRow >= 0 && activeRow < mWorldX.Count)
                                numWorldX.CellLocation = mWorldX[activeRow];
                            else
                                numWorldX.CellLocation = SolmetorCellLocation.Invalid;

                            if (activeRow >= 0 && activeRow < mWorldY.Count)
                                numWorldY.CellLocation = mWorldY[activeRow];
                            else
                                numWorldY.CellLocation = SolmetorCellLocation.Invalid;
                        }
                    }
                }
            }
            catch (NullReferenceException)
            {
                throw new NullReferenceException("EasyBuilderTable initialization failed. No additional information available.");
            }
        }

        /// <summary>
        /// With exactly one row selected its index is used, otherwise -1; -1 writes 0 to the
        /// list-box cell and unbinds both editors, while index 2 writes 3 and binds mWorldX[2] and
        /// mWorldY[2] when those exist.
        /// </summary>
        private void ListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = -1;
            if (listView != null && listView.SelectedRows.Count == 1)
                selectedIndex = listView.SelectedRows[0].Index;
            if (mTableIndex.IsValid)
                InSight.SetListBoxIndex(mTableIndex, selectedIndex + 1);
            if (selectedIndex >= 0 && selectedIndex < mWorldX.Count)
                numWorldX.CellLocation = mWorldX[selectedIndex];
            else
                numWorldX.CellLocation = SolmetorCellLocation.Invalid;

            if (selectedIndex >= 0 && selectedIndex < mWorldY.Count)
                numWorldY.CellLocation = mWorldY[selectedIndex];
            else
                numWorldY.CellLocation = SolmetorCellLocation.Invalid;
        }

        private void BtnSelectPointsClick(object sender, EventArgs e)
        {
            if (BeginEdit != null)
                BeginEdit(this, EventArgs.Empty);
        }

        public EasyBuilderTool Tool
        {
            get { return mTool; }
        }

        /// <summary>
        /// Tells the hosting layout that the buttons should size themselves to their content.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints()
            {
                ButtonsShouldAutosize = true
            };
        }

        /// <summary>
        /// The system is cleared whatever the value of disposing, which detaches the ResultsChanged
        /// handler before the components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            EzSystem = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
