using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.Explorer.InSight.EZBuilderView.Internal;

namespace Cognex.InSight.EZBuilderView.Tools
{
    // The camera core's class Cognex.InSight.Strings (361) would hide this view's string table, which the using above names.
    using Strings = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;
    /// <summary>
    /// The blob table control
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506")]
    public class BlobTable : UserControl
    {
        /// <summary>
        /// The easy builder system
        /// </summary>
        private EasyBuilderSystem mEasyBuilderSystem = null;

        /// <summary>
        /// The easy builder tool
        /// </summary>
        private EasyBuilderTool mEasyBuilderTool = null;
        #region data object variables
        /// <summary>
        /// The column headers of the sheet columns
        /// </summary>
        private List<ColumnHeader> mSheetColumns = new List<ColumnHeader>();
        #endregion
        #region controls

        #region components declaratation
        /// <summary>
        /// The required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The blob index column header
        /// </summary>
        private ColumnHeader columnIndex;

        /// <summary>
        /// The list view showing one row per blob.
        /// </summary>
        private ListViewFix listView1;

        #endregion
        #region constructors
        /// <summary>
        /// Constructor for this control.
        /// </summary>
        public BlobTable()
        {
            InitializeComponent();
            Text = Strings.Table();
        }
        #endregion
        #region properties and events

        /// <summary>
        /// Gets or sets the easy builder system to use.
        /// </summary>
        /// <returns>The interface.</returns>
        protected EasyBuilderSystem EZSystem
        {
            get
            {
                return this.mEasyBuilderSystem;
            }
            set
            {
                if (this.mEasyBuilderSystem != null)
                {
                    this.mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
                }
                this.mEasyBuilderSystem = value;
                if (this.mEasyBuilderSystem != null)
                {
                    this.mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
                }
            }
        }

        void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            if (mEasyBuilderTool == null || EZSystem == null)
                return;

            SolmetorCellRange tableRange = CellRange;
            UpdateBlobColumns(tableRange, EZSystem.InSight.Results);
            CreateBlobEntries(tableRange, EZSystem.InSight.Results);
        }


        /// <summary>
        ///  This function initialize the brain of the control.
        /// </summary>
        /// <param name="EzSystem">The easy builder system</param>
        /// <param name="tool">The easy builder tool</param>
        public void Initialize(EasyBuilderSystem EzSystem, EasyBuilderTool tool)
        {
            mEasyBuilderTool = tool;
            EZSystem = EzSystem;
            if (tool != null && EzSystem != null)
            {
                SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;
                SolmetorCellRange tableRange = CellRange;
                CreateBlobColumns(tableRange, results);
                CreateBlobEntries(tableRange, results);
                AutoSizeColumns();
            }
        }

        #endregion
        #endregion

        private void UpdateBlobColumns(SolmetorCellRange tableRange, SolmetorResultSet results)
        {
            SolmetorCellLocation loc = tableRange.Location;
            int visibleColumnIndex = 1;
            for (int i = 0; i < tableRange.Columns; ++i)
            {
                loc.Column = tableRange.Column + i;
                Cognex.InSight.Cell.SolmetorCell cell = results.Cells[loc];
                if (cell != null)
                {
                    if (cell.Enabled)
                    {
                        if (!listView1.Columns.Contains(mSheetColumns[i]))
                        {
                            if (visibleColumnIndex < listView1.Columns.Count)
                                listView1.Columns.Insert(visibleColumnIndex, mSheetColumns[i]);
                            else
                                listView1.Columns.Add(mSheetColumns[i]);
                        }
                        ++visibleColumnIndex;
                    }
                    else
                    {
                        if (listView1.Columns.Contains(mSheetColumns[i]))
                            listView1.Columns.Remove(mSheetColumns[i]);
                    }
                }
            }
        }

        private ColumnHeader CreateBlobColumn(SolmetorCellLocation locHeader, SolmetorResultSet results)
        {
            string text = string.Empty;
            Cognex.InSight.Cell.SolmetorCellString cellString = results.Cells[locHeader] as Cognex.InSight.Cell.SolmetorCellString;
            if (cellString != null)
                text = cellString.Text;

            ColumnHeader column = new ColumnHeader();
            column.Text = (text != null) ? text : string.Empty;
            if (IsFloatCell(results.Cells, new SolmetorCellLocation(locHeader.Row + 1, locHeader.Column)))
                column.TextAlign = HorizontalAlignment.Right;
            else
                column.TextAlign = HorizontalAlignment.Left;
            return column;
        }

        private void CreateBlobColumns(SolmetorCellRange  tableRange,
                                          SolmetorResultSet results)
        {
            listView1.Columns.Clear();
            listView1.Columns.Add(this.columnIndex);
            if (tableRange.IsValid)
            {
                SolmetorCellLocation loc = tableRange.Location;
                for (int i = tableRange.Column; i <= tableRange.LastColumn; ++i)
                {
                    loc.Column = i;
                    mSheetColumns.Add(CreateBlobColumn(loc, results));
                }
            }
            UpdateBlobColumns(tableRange, results);
        }

        private ListViewItem CreateBlobEntry(int blobIndex, SolmetorCellRange tableRange,
                                          SolmetorResultSet results)
        {
            if (listView1.Columns.Count == 0)
                return new ListViewItem();

            string[] rowText = new string[listView1.Columns.Count];
            int ndx = 0;
            rowText[ndx++] = blobIndex.ToString(CultureInfo.CurrentCulture);
            SolmetorCellLocation loc = tableRange.Location;
            loc.Row = loc.Row + blobIndex + 1;
            for (int i = 0; i < tableRange.Columns; ++i)
            {
                if (listView1.Columns.Contains(mSheetColumns[i]))
                {
                    loc.Column = tableRange.Column + i;
                    rowText[ndx++] = GetCellValue(results.Cells, loc);
                }
            }
            return new ListViewItem(rowText);
        }

        private void CreateBlobEntries(SolmetorCellRange tableRange,
                                          SolmetorResultSet results)
        {
            listView1.Items.Clear();
            if (tableRange.IsValid)
            {
                int itemCount = tableRange.Rows - 1;
                ListViewItem[] items = new ListViewItem[itemCount];
                for (int n = 0; n < itemCount; ++n)
                    items[n] = CreateBlobEntry(n, tableRange, results);
                listView1.Items.AddRange(items);
            }
        }

        private bool IsFloatCell(Cognex.InSight.Cell.SolmetorCellCollection cells,
                          SolmetorCellLocation loc)
        {
            bool rslt = false;
            if (loc.IsValid && cells != null)
            {
                Cognex.InSight.Cell.SolmetorCell cell = cells[loc];
                rslt = (cell is Cognex.InSight.Cell.SolmetorCellFloat);
            }
            return rslt;
        }

        private string GetCellValue(Cognex.InSight.Cell.SolmetorCellCollection cells,
                                    SolmetorCellLocation loc)
        {
            string value = string.Empty;
            if (loc.IsValid && cells != null)
            {
                Cognex.InSight.Cell.SolmetorCell cell = cells[loc];
                if (cell != null && cell.Enabled && !cell.Error)
                {
                    if (cell is Cognex.InSight.Cell.SolmetorCellFloat)
                        value = (cell as Cognex.InSight.Cell.SolmetorCellFloat).Value.ToString(Strings.NL("F1"));
                    else
                        value = cell.Text;
                }
            }
            if (value == null)
            {
                value = string.Empty;
            }
            return value;
        }

        private SolmetorCellRange CellRange
        {
            get
            {
                if (mEasyBuilderSystem == null || mEasyBuilderTool == null)
                    return SolmetorCellRange.Invalid;
                SolmetorCellLocation start = mEasyBuilderTool.FindTaggedLocation("BlobListStart");
                SolmetorCellLocation end = mEasyBuilderTool.FindTaggedLocation("BlobListEnd");
                if (!start.IsValid || !end.IsValid)
                    return SolmetorCellRange.Invalid;
                return new SolmetorCellRange(start, end);
            }
        }

        /// <summary>
        /// Sizes the columns to fit both their header and their content.
        /// </summary>
        private void AutoSizeColumns()
        {
#if !WindowsCE

            ColumnHeader column = new ColumnHeader();
            listView1.Columns.Add(column);
            int columnCount = listView1.Columns.Count;

            // determine the column header size
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            int[] headerWidths = new int[columnCount];
            for (int i = 0; i < columnCount; ++i)
                headerWidths[i] = listView1.Columns[i].Width + 5;

            // determine the column content size
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

            // pick the greater of the two widths
            for (int i = 0; i < columnCount; ++i)
                listView1.Columns[i].Width = Math.Max(headerWidths[i], listView1.Columns[i].Width);

            // remove phantom column
            listView1.Columns.Remove(column);
#endif
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// 
        protected override void Dispose(bool disposing)
        {
            EZSystem = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlobTable));
            this.listView1 = new ListViewFix();
            this.columnIndex = new ColumnHeader();
            this.SuspendLayout();
            this.listView1.Border.Class = "ListViewBorder";
            this.listView1.Columns.AddRange(new ColumnHeader[] {
            this.columnIndex});
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            resources.ApplyResources(this.columnIndex, "columnIndex");
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Name = "BlobTable";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
