/*
 * Shows a range of result-set cells as a read-only grid and lets the user switch a tool's table
 * between world units and pixels. The first row of the range supplies column headers, the second
 * row supplies each column's number format and alignment, and every row after the header becomes a
 * grid row. The system constructor stores the range and tool, attaches to the system's
 * ResultsChanged event, then builds columns, fills rows and syncs the unit radio buttons, in that
 * order. While live acquisition is off, each results change refreshes rows, headers and units. The
 * unit choice is held in a checkbox cell at the tool's TableUnitsLocation, read and written
 * through the system.
 */
namespace Cognex.InSight.EZBuilderView.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Internal;
    using Telerik.WinControls.UI;

    /// <summary>
    /// User control for viewing and editing a Measurement Tool table result.
    /// </summary>
    public partial class InspectEdgeTable : UserControl
    {
        #region Constants

        /// <summary>
        /// The cell format strings.
        /// </summary>
        private static readonly string[] FormatStrings = new[] { "{0:F0}", "{0:F1}", "{0:F2}", "{0:F3}", "{0:F4}", "{0:F5}", "{0:F6}" };

        #endregion
        /// <summary>
        /// Backing field for EzSystem; assign it through that property so the ResultsChanged
        /// subscription moves with it.
        /// </summary>
        private EasyBuilderSystem mEasyBuilderSystem = null;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="InspectEdgeTable" />
        /// class.
        /// </summary>
        public InspectEdgeTable()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, which creates listView1.
            this.InitializeGridView();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="InspectEdgeTable" />
        /// class.
        /// </summary>
        /// <param name="system"> The EasyBuilder system. </param>
        /// <param name="tool"> The tool to display. </param>
        /// <param name="range"> The range of cells comprising the result table. </param>
        public InspectEdgeTable(EasyBuilderSystem system, EasyBuilderTool tool, SolmetorCellRange range)
            : this()
        {
            // ListRange and Tool must be set before InsertListViewColumns, which reads both and
            // throws if Tool is null. Columns must exist before rows because UpdateListViewItems
            // reads each column's formatter Tag and returns with no rows if the column count
            // differs from the range width.
            this.ListRange = range;
            this.EzSystem = system;
            this.Tool = tool;
            this.InsertListViewColumns(system.InSight.Results);
            this.UpdateListViewItems(system.InSight.Results);
            this.UpdateUnits();
        }

        #endregion


        private void InitializeGridView()
        {
            this.listView1.SetPropertiesToList(true);
            this.listView1.ShowColumnHeaders = true;
            this.listView1.UseSmallStyleGridView();
        }

        /// <summary>
        /// Gets or sets an existing EasyBuilder session.
        /// </summary>
        protected EasyBuilderSystem EzSystem
        {
            get
            {
                return this.mEasyBuilderSystem;
            }

            private set
            {
                // The old system is detached first so that a replaced or cleared system no longer
                // drives this control; a null value, as set in Dispose, leaves no subscription.
                if (this.mEasyBuilderSystem != null)
                {
                    this.mEasyBuilderSystem.ResultsChanged -= this.EasyBuilderSystemResultsChanged;
                }

                this.mEasyBuilderSystem = value;

                if (this.mEasyBuilderSystem != null)
                {
                    this.mEasyBuilderSystem.ResultsChanged += this.EasyBuilderSystemResultsChanged;
                }
            }
        }

        private void EasyBuilderSystemResultsChanged(object sender, EventArgs e)
        {
            // During live acquisition the table and unit buttons keep their last values; only the
            // buttons' enabled state is refreshed below.
            if (!this.EzSystem.InSightLiveAcquisition)
            {
                this.UpdateListViewItems(this.EzSystem.InSight.Results);
                this.UpdateListViewColumns(this.EzSystem.InSight.Results);
                this.UpdateUnits();
            }

            this.EnableUnits();
        }

        /// <summary>
        /// Gets the range of cells comprising the result table.
        /// </summary>
        protected SolmetorCellRange ListRange { get; private set; }

        /// <summary>
        /// Gets the InspectEdge tool.
        /// </summary>
        protected EasyBuilderTool Tool { get; private set; }

        /// <summary>
        /// Gets the number format of the specified cell value.
        /// </summary>
        /// <param name="loc">The location of the value cell.</param>
        /// <param name="results">The result set.</param>
        /// <returns>The cell format if found; otherwise null.</returns>
        private SolmetorCellFormat GetCellFormat(SolmetorCellLocation loc, SolmetorResultSet results)
        {
            // The first tag whose range contains the cell and that yields a non-null format wins,
            // so tag order decides between overlapping tags.
            foreach (SolmetorCellTag tag in results.CellTags)
            {
                if (tag.CellRange.Contains(loc))
                {
                    var format = SolmetorCellFormat.FromTag(tag);

                    if (format != null)
                    {
                        return format;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Populates the columns of the list view.
        /// </summary>
        /// <param name="results"> The result set. </param>
        private void InsertListViewColumns(SolmetorResultSet results)
        {
            if (results == null)
            {
                throw new NullReferenceException("EasyBuilderTable initialization failed. results is null.");
            }

            if (this.Tool == null)
            {
                throw new NullReferenceException("EasyBuilderTable initialization failed. Tool is null.");
            }

            try
            {
                // An empty range leaves the grid's existing columns untouched.
                if (this.ListRange.IsEmpty)
                {
                    return;
                }

                var columns = new List<GridViewTextBoxColumn>();
                var loc = this.ListRange.Location;

                // One grid column per range column. The header text comes from the range's first
                // row when that cell is a string cell; otherwise the header stays blank.
                for (var col = this.ListRange.Column; col <= this.ListRange.LastColumn; ++col)
                {
                    var column = new GridViewTextBoxColumn();
                    loc.Column = col;
                    var cell = results.Cells[loc] as SolmetorCellString;

                    if (cell != null)
                    {
                        column.HeaderText = cell.Text;
                    }

                    columns.Add(column);
                }

                var formatter = SolmetorCellNumberFormatter.CurrentCulture;
                loc = this.ListRange.Location;
                // Formats are sampled from the first data row, just below the header. For a range
                // spanning rows 10 to 14 and columns 3 to 5, headers come from row 10, formats
                // from row 11, and rows 11 to 14 become four grid rows.
                ++loc.Row;

                for (var i = 0; i < columns.Count; ++i)
                {
                    loc.Column = this.ListRange.Location.Column + i;

                    // Hook up a number formatter to each column.
                    columns[i].Tag = formatter;

                    var cell = results.Cells[loc];
                    var cellFormat = this.GetCellFormat(loc, results);

                    if (cellFormat != null)
                    {
                        // Only float cells get a formatter with the cell's own decimal places;
                        // other columns keep the current-culture default set above. Float columns
                        // are right-aligned except the first.
                        if (cell is SolmetorCellFloat)
                        {
                            columns[i].Tag = new SolmetorCellNumberFormatter(
                                CultureInfo.CurrentCulture, cellFormat.DecimalPlaces);

                            if (i != 0)
                            {
                                columns[i].TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
                            }
                        }

                        // An explicit Near or Far alignment in the cell format overrides the float
                        // alignment; Center leaves it as it was.
                        if (cellFormat.HorizontalAlignment == StringAlignment.Near)
                        {
                            columns[i].TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
                        }
                        else if (cellFormat.HorizontalAlignment == StringAlignment.Far)
                        {
                            columns[i].TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
                        }
                    }
                }

                // Existing columns are replaced only after every new column has been built.
                this.listView1.Columns.Clear();
                this.listView1.Columns.AddRange(columns.ToArray());
            }
            catch (NullReferenceException e)
            {
                // Any null reference inside the build is rethrown with the original exception kept
                // as the inner exception.
                throw new NullReferenceException("EasyBuilderTable initialization failed.", e);
            }
        }

        /// <summary>
        /// Updates the column headings.
        /// </summary>
        /// <param name="results">The result set.</param>
        private void UpdateListViewColumns(SolmetorResultSet results)
        {
            // Only header text is refreshed here. If the range width no longer matches the column
            // count, headers are left as they are and columns are not rebuilt.
            if (this.ListRange.Columns != this.listView1.Columns.Count)
            {
                return;
            }

            var loc = this.ListRange.Location;

            for (var i = 0; i < this.listView1.Columns.Count; ++i)
            {
                loc.Column = this.ListRange.Column + i;

                var cell = results.Cells[loc] as SolmetorCellString;

                if (cell != null && (cell.Text != this.listView1.Columns[i].HeaderText))
                {
                    this.listView1.Columns[i].HeaderText = cell.Text;
                }
            }
        }

        /// <summary>
        /// Populates the items of the list view.
        /// </summary>
        /// <param name="results"> The result set. </param>
        private void UpdateListViewItems(SolmetorResultSet results)
        {
            using (this.listView1.SaveSelectedIndices())
            {
                // Rows are cleared before the width check, so a mismatch leaves the grid empty
                // rather than stale.
                this.listView1.Rows.Clear();

                if (this.ListRange.Columns != this.listView1.Columns.Count)
                {
                    return;
                }

                var items = new List<ListViewItem>();
                var loc = this.ListRange.Location;

                // Starts one row below the range's first row, skipping the header row.
                for (var row = this.ListRange.Row + 1; row <= this.ListRange.LastRow; ++row)
                {
                    loc.Row = row;
                    var item = new ListViewItem();

                    for (var col = this.ListRange.Column; col <= this.ListRange.LastColumn; ++col)
                    {
                        loc.Column = col;
                        var subindex = col - this.ListRange.Column;

                        var tag = this.listView1.Columns[subindex].Tag as ISolmetorCellNumberFormatter;//formatter
                        var cell = results.Cells[loc];
                        var text = string.Empty;

                        // Missing, disabled or errored cells show as empty text. Float cells use
                        // the column's formatter; all others show their own Text.
                        if (cell != null && cell.Enabled && !cell.Error)
                        {
                            var cellFloat = cell as SolmetorCellFloat;
                            if (cellFloat != null && tag != null)
                            {
                                text = tag.Format(cellFloat.Value);
                            }
                            else
                            {
                                text = cell.Text;
                            }
                        }

                        // In WinForms, a ListViewItem's SubItems[0] is the item text itself, so
                        // setting Text fills index 0. A new item has only that one subitem, so the
                        // remaining columns are appended at indices 1, 2 and so on.
                        if (col == this.ListRange.Column)
                        {
                            item.Text = text;
                            item.ToolTipText = text;
                        }
                        else if (subindex < item.SubItems.Count)
                        {
                            item.SubItems[subindex].Text = text;
                        }
                        else
                        {
                            item.SubItems.Add(text);
                        }
                    }

                    items.Add(item);
                }

                foreach (var item in items)
                {
                    // The ListViewItem is only a buffer: every subitem, including the first,
                    // becomes one grid cell in column order.
                    this.listView1.Rows.Add(item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => (object)s.Text).ToArray());
                }
            }
        }

        #region Units Button Control

        /// <summary>
        /// Gets or sets a value indicating whether to display pixel units.
        /// </summary>
        private bool DisplayPixelUnits
        {
            get
            {
                // Without a valid units cell, the table reports world units and the setter ignores
                // writes.
                if (!this.Tool.TableUnitsLocation.IsValid)
                {
                    return false;
                }

                return this.EzSystem.GetCheckbox(this.Tool.TableUnitsLocation);
            }

            set
            {
                if (!this.Tool.TableUnitsLocation.IsValid)
                {
                    return;
                }

                this.EzSystem.SetCheckbox(this.Tool.TableUnitsLocation, value);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the checkbox and radio buttons.
        /// </summary>
        /// <param name="sender">The event originator.</param>
        /// <param name="e">The event arguments.</param>
        private void SelectedUnitsChanged(object sender, EventArgs e)
        {
            // A control built with the parameterless constructor has no system, so unit changes
            // are not written anywhere.
            if (this.EzSystem == null)
            {
                return;
            }

            // The pixel radio's state is read whichever button raised the event.
            this.DisplayPixelUnits = this.radioPixels.Checked;
        }

        /// <summary>
        /// Updates the checkbox and radio buttons.
        /// </summary>
        private void UpdateUnits()
        {
            // radioPixels is updated first, so when radioWorldUnits changes and raises
            // SelectedUnitsChanged, the value written back is the one just read from the cell.
            this.radioPixels.Checked = this.DisplayPixelUnits;
            this.radioWorldUnits.Checked = !this.radioPixels.Checked;
        }

        /// <summary>
        /// Enables/disables the checkbox and radio buttons.
        /// </summary>
        private void EnableUnits()
        {
            // The unit buttons are usable only when a system is attached and live acquisition is
            // off.
            var enabled = this.mEasyBuilderSystem != null && !this.mEasyBuilderSystem.InSightLiveAcquisition;
            this.radioPixels.Enabled = enabled;
            this.radioWorldUnits.Enabled = enabled;
        }

        #endregion

        /// <summary>
        /// Release the resources.
        /// </summary>
        /// <param name="disposing">Indicates managed resources should be released.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing EzSystem detaches the ResultsChanged handler, so a disposed control is
                // no longer called back.
                this.EzSystem = null;
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
