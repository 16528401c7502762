// Written for this project: no part holds DetailedResultsViewControl. Only the members that the run pane,
// the results palette, the drag and drop helper and the settings class call are here. It fills its
// DetailedResultSet from the EasyBuilder system's tools and job pass/fail counts whenever the results
// change, shows the tool rows in a grid (columns chosen by the display options), raises ToolSelected when
// the user picks a row, runs the edit and spreadsheet actions it is given, and prints the grid.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using Cognex.Explorer.InSight.JobView;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display.EZBuilder;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using Strings = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;

    /// <summary>
    /// Grid of the job's tools with their result, time and pass/fail counts.
    /// </summary>
    [Designer(typeof(DetailedResultsViewControlDesigner))]
    public class DetailedResultsViewControl : UserControl
    {
        internal const string TempJobName = "Temp";
        private const int PassValue = 1;
        private const int FailValue = 0;
        private const int NoResultValue = 2;
        private const int GenericToolTypeId = -1000;

        private static readonly TraceSwitch mSwitch = new TraceSwitch("EZBuilder", "Trace Level");

        private readonly Cognex.InSight.Controls.UI.GridView mGrid;
        private readonly DetailedResultSet mDisplayData = new DetailedResultSet();
        private readonly List<Bitmap> mDisplayImages = new List<Bitmap>();
        private readonly DataView mToolsView;
        private readonly ResultsViewDragDropHelper mDragDrop;
        private readonly ContextMenuStrip mContextMenu = new ContextMenuStrip();
        private readonly PrintDocument mPrintDocument = new PrintDocument();
        private DetailedResultsDisplayOptions mOptions = new DetailedResultsDisplayOptions(false);
        private EasyBuilderSystem mEasyBuilderSystem;
        private EasyBuilderTool mSelectedTool;
        private bool mShowHiddenTools;
        private bool mSettingSelection;
        private int mPrintRow;

        /// <summary>Whether tool dependencies are left out of the view's data, to save work on large jobs.</summary>
        public static bool OptimizeResultsViewDependencies { get; set; }

        /// <summary>Whether a single click on a row runs the edit action, as a double click does.</summary>
        public static bool SingleClickActionEnabled { get; set; }

        /// <summary>Whether the context menu offers the spreadsheet action.</summary>
        public static bool GotoSpreadsheetEnabled { get; set; } = true;

        public event EventHandler OptionsChanged;
        public event EventHandler ToolSelected;

        public DetailedResultsViewControl()
        {
            mGrid = new Cognex.InSight.Controls.UI.GridView();
            mGrid.Dock = DockStyle.Fill;
            Table.AutoGenerateColumns = false;
            Table.ReadOnly = true;
            Table.AllowUserToAddRows = false;
            Table.AllowUserToDeleteRows = false;
            Table.RowHeadersVisible = false;
            Table.MultiSelect = false;
            Table.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mGrid.SortDescriptors.Add(new SortDescriptor("Dependence", ListSortDirection.Ascending));

            mDisplayData.Jobs.AddJobsRow(NewJobRow(TempJobName));
            AddResultType(PassValue, Strings.ResultsPresenterPass());
            AddResultType(FailValue, Strings.ResultsPresenterFail());
            AddResultType(NoResultValue, Strings.ResultsPresenterNa());

            mToolsView = new DataView(mDisplayData.Tools);
            mToolsView.Sort = mDisplayData.Tools.SequenceNumberColumn.ColumnName;
            Table.DataSource = mToolsView;

            Table.CellFormatting += Grid_CellFormatting;
            Table.SelectionChanged += Grid_SelectionChanged;
            Table.CellClick += Grid_CellClick;
            Table.CellDoubleClick += Grid_CellDoubleClick;
            Table.GotFocus += (s, e) => OnGotFocus(e);
            Table.LostFocus += (s, e) => OnLostFocus(e);

            mContextMenu.Opening += ContextMenu_Opening;
            Table.ContextMenuStrip = mContextMenu;

            mPrintDocument.PrintPage += PrintDocument_PrintPage;
            mPrintDocument.BeginPrint += (s, e) => mPrintRow = 0;

            Controls.Add(mGrid);
            mDragDrop = new ResultsViewDragDropHelper(this, mGrid);
            mDragDrop.RegisterDragDrop();

            ApplyOptions();
            UpdateRowFilter();
        }

        /// <summary>The grid as the framework's grid view (the members it hides under its own names).</summary>
        private DataGridView Table
        {
            get { return mGrid; }
        }

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DetailedResultsDisplayOptions Options
        {
            get { return mOptions; }
            set
            {
                mOptions = value ?? new DetailedResultsDisplayOptions(false);
                ApplyOptions();
                OptionsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged -= EasyBuilderSystem_ResultsChanged;
                    mEasyBuilderSystem.ToolsChanged -= EasyBuilderSystem_ToolsChanged;
                }
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.ResultsChanged += EasyBuilderSystem_ResultsChanged;
                    mEasyBuilderSystem.ToolsChanged += EasyBuilderSystem_ToolsChanged;
                }
                RefreshData();
            }
        }

        /// <summary>The tables that the grid shows: tools, their types and results, and the job row.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DetailedResultSet DisplayData
        {
            get { return mDisplayData; }
        }

        /// <summary>The tool type pictures; a tool type's PictureID indexes this list.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Bitmap> DisplayImages
        {
            get { return mDisplayImages; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderTool SelectedTool
        {
            get { return mSelectedTool; }
            set
            {
                mSelectedTool = value;
                SelectRowOf(value);
            }
        }

        /// <summary>Runs on a double click of a tool row (and a single click where enabled).</summary>
        [DefaultValue(null)]
        public SolmetorAction EditToolAction { get; set; }

        [DefaultValue(null)]
        public SolmetorAction CopyAction { get; set; }

        [DefaultValue(null)]
        public SolmetorAction DeleteAction { get; set; }

        [DefaultValue(null)]
        public SolmetorAction PasteAction { get; set; }

        [DefaultValue(null)]
        public SolmetorAction ShowSpreadsheetAction { get; set; }

        /// <summary>Whether tools whose results are hidden are listed too.</summary>
        [DefaultValue(false)]
        public bool ShowHiddenTools
        {
            get { return mShowHiddenTools; }
            set
            {
                mShowHiddenTools = value;
                UpdateRowFilter();
            }
        }

        #endregion

        /// <summary>The tool shown on a grid row, or null for a row without a tool.</summary>
        public EasyBuilderTool GetEasyBuilderTool(GridDataRowElement row)
        {
            return row == null ? null : ToolOfRow(row.RowInfo?.DataBoundItem as DataRowView);
        }

        #region Printing

        public void ShowPrintPreviewDialog()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = mPrintDocument;
                dialog.ShowDialog(this);
            }
        }

        public void ShowPrintDialog()
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = mPrintDocument;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    mPrintDocument.Print();
                }
            }
        }

        public void ShowPageSetupDialog()
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = mPrintDocument;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Prints the visible columns' headers and then the rows as the grid formats them, as many rows a
        /// page as fit, continuing on further pages.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            List<DataGridViewColumn> columns = Table.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            Rectangle bounds = e.MarginBounds;
            float columnWidth = columns.Count > 0 ? (float)bounds.Width / columns.Count : bounds.Width;
            float lineHeight = Font.GetHeight(e.Graphics) + 4;
            float y = bounds.Top;

            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    e.Graphics.DrawString(columns[i].HeaderText, bold, Brushes.Black, new RectangleF(bounds.Left + i * columnWidth, y, columnWidth, lineHeight));
                }
            }
            y += lineHeight;

            while (mPrintRow < Table.Rows.Count && y + lineHeight <= bounds.Bottom)
            {
                DataGridViewRow row = Table.Rows[mPrintRow];
                for (int i = 0; i < columns.Count; i++)
                {
                    object value = row.Cells[columns[i].Index].FormattedValue;
                    e.Graphics.DrawString(Convert.ToString(value), Font, Brushes.Black, new RectangleF(bounds.Left + i * columnWidth, y, columnWidth, lineHeight));
                }
                y += lineHeight;
                mPrintRow++;
            }

            e.HasMorePages = mPrintRow < Table.Rows.Count;
        }

        #endregion

        #region Data

        private void EasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void EasyBuilderSystem_ToolsChanged(object sender, ToolsChangedEventArgs e)
        {
            RefreshData();
        }

        private DetailedResultSet.JobsRow NewJobRow(string jobName)
        {
            DetailedResultSet.JobsRow row = mDisplayData.Jobs.NewJobsRow();
            row.JobName = jobName;
            row.ResultID = NoResultValue;
            return row;
        }

        private void AddResultType(int resultId, string text)
        {
            DetailedResultSet.ResultsTypesRow row = mDisplayData.ResultsTypes.NewResultsTypesRow();
            row.ResultID = resultId;
            row.PictureID = 0;
            row.String = text;
            mDisplayData.ResultsTypes.AddResultsTypesRow(row);
        }

        /// <summary>
        /// The tool type row of a tool's manager, made (with the manager's picture) the first time that
        /// manager is met; tools without a manager share the generic type.
        /// </summary>
        private int ToolTypeOf(EasyBuilderTool tool)
        {
            IEasyBuilderToolMgr manager = tool.Manager;
            string name = manager != null ? manager.Name : tool.Name;
            DetailedResultSet.ToolTypesRow found = mDisplayData.ToolTypes.FirstOrDefault(t => t.Name == name);
            if (found != null)
            {
                return found.TypeID;
            }

            Bitmap picture = null;
            try
            {
                picture = manager != null ? manager.GetBitmap(false) : null;
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(mSwitch.TraceError, ex.Message);
            }
            mDisplayImages.Add(picture ?? new Bitmap(16, 16));

            DetailedResultSet.ToolTypesRow row = mDisplayData.ToolTypes.NewToolTypesRow();
            row.TypeID = manager != null ? mDisplayData.ToolTypes.Count : GenericToolTypeId - mDisplayData.ToolTypes.Count;
            row.Name = name;
            row.PictureID = mDisplayImages.Count - 1;
            mDisplayData.ToolTypes.AddToolTypesRow(row);
            return row.TypeID;
        }

        /// <summary>
        /// Brings the tool rows and the job row in line with the system: a row for each tool (rows of
        /// removed tools go), with its result, time, counts and visibility.
        /// </summary>
        private void RefreshData()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshData));
                return;
            }

            mSettingSelection = true;
            try
            {
                IList<EasyBuilderTool> tools = mEasyBuilderSystem != null ? mEasyBuilderSystem.Tools : null;
                HashSet<string> names = new HashSet<string>(tools != null ? tools.Select(t => t.Name) : Enumerable.Empty<string>());
                foreach (DetailedResultSet.ToolsRow old in mDisplayData.Tools.ToList())
                {
                    if (!names.Contains(old.Name))
                    {
                        mDisplayData.Tools.RemoveToolsRow(old);
                    }
                }

                if (tools != null)
                {
                    for (int i = 0; i < tools.Count; i++)
                    {
                        UpdateToolRow(tools[i], i);
                    }
                    UpdateJobRow();
                }
                mDisplayData.AcceptChanges();
            }
            finally
            {
                mSettingSelection = false;
            }
            SelectRowOf(mSelectedTool);
        }

        private void UpdateToolRow(EasyBuilderTool tool, int index)
        {
            DetailedResultSet.ToolsRow row = mDisplayData.Tools.FindByName(tool.Name);
            bool isNew = row == null;
            if (isNew)
            {
                row = mDisplayData.Tools.NewToolsRow();
                row.Name = tool.Name;
                row.JobName = TempJobName;
            }

            try
            {
                row.TypeID = ToolTypeOf(tool);
                bool enabled = tool.EnabledStatus;
                int passes = tool.Passes;
                int failures = tool.Failures;
                row.Enabled = enabled;
                row.ResultID = !enabled ? NoResultValue : (tool.PassStatus ? PassValue : FailValue);
                row.ResultString = tool.ResultString;
                row.ProcessingTime = tool.ExecutionTime;
                row.TestSuccesses = passes;
                row.TestFailures = failures;
                row.TestOpportunities = passes + failures;
                row.ShowGraphic = tool.ShowGraphics;
                row.ShowTool = tool.ShowResults;
                row.SequenceNumber = tool.ResultsOrder ?? index;
            }
            catch (Exception ex)
            {
                // A tool whose cells cannot be read yet keeps its last values.
                Trace.WriteLineIf(mSwitch.TraceError, ex.Message);
                if (isNew)
                {
                    row.ResultID = NoResultValue;
                    row.ShowTool = true;
                    row.SequenceNumber = index;
                }
            }

            if (isNew)
            {
                mDisplayData.Tools.AddToolsRow(row);
            }
        }

        private void UpdateJobRow()
        {
            DetailedResultSet.JobsRow job = mDisplayData.Jobs.FindByJobName(TempJobName);
            JobPassFailSnippet passFail = mEasyBuilderSystem.JobPassFail;
            if (job == null || passFail == null)
            {
                return;
            }
            try
            {
                job.TestSuccesses = passFail.Passes;
                job.TestFailures = passFail.Failures;
                job.TestOpportunities = passFail.Total;
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(mSwitch.TraceError, ex.Message);
            }
        }

        private EasyBuilderTool ToolOfRow(DataRowView rowView)
        {
            DetailedResultSet.ToolsRow row = rowView == null ? null : rowView.Row as DetailedResultSet.ToolsRow;
            if (row == null || row.RowState == DataRowState.Detached || row.RowState == DataRowState.Deleted || mEasyBuilderSystem == null)
            {
                return null;
            }
            return mEasyBuilderSystem.Tools.FirstOrDefault(t => t.Name == row.Name);
        }

        #endregion

        #region Grid

        /// <summary>Shows the columns that the options ask for and sizes them.</summary>
        private void ApplyOptions()
        {
            Table.Columns.Clear();
            DetailedResultSet.ToolsDataTable tools = mDisplayData.Tools;
            AddColumn(tools.NameColumn, Strings.DetailedResultsViewControlColumnName(), true);
            AddColumn(tools.TypeIDColumn, Strings.DetailedResultsViewControlColumnType(), mOptions.ShowToolType);
            AddColumn(tools.ResultIDColumn, Strings.DetailedResultsViewControlColumnResult(), mOptions.ShowType);
            AddColumn(tools.ResultStringColumn, Strings.DetailedResultsViewControlColumnResultId(), mOptions.ShowResultString);
            AddColumn(tools.ProcessingTimeColumn, Strings.DetailedResultsViewControlColumnTime(), mOptions.ShowTime);
            AddColumn(tools.TestSuccessesColumn, Strings.DetailedResultsViewControlColumnPass(), mOptions.ShowPassFail);
            AddColumn(tools.TestFailuresColumn, Strings.DetailedResultsViewControlColumnFail(), mOptions.ShowPassFail);
            AddColumn(tools.FixtureNameColumn, Strings.DetailedResultsViewControlColumnFixture(), mOptions.ShowFixture);
            AddColumn(tools.EnablerColumn, Strings.DetailedResultsViewControlColumnEnabler(), mOptions.ShowInputLine);

            Table.AutoSizeColumnsMode = mOptions.AutoSizeGrid ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.None;
            Table.AlternatingRowsDefaultCellStyle.BackColor = mOptions.ShowAlternateLineColors ? SystemColors.ControlLight : Table.DefaultCellStyle.BackColor;
            UpdateRowFilter();
        }

        private void AddColumn(DataColumn column, string header, bool visible)
        {
            DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
            gridColumn.Name = column.ColumnName;
            gridColumn.DataPropertyName = column.ColumnName;
            gridColumn.HeaderText = header ?? column.ColumnName;
            gridColumn.Visible = visible;
            gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            int width;
            if (mOptions.ColumnSizes != null && mOptions.ColumnSizes.TryGetValue(column.ColumnName, out width) && width > 0)
            {
                gridColumn.Width = width;
            }
            Table.Columns.Add(gridColumn);
        }

        private void UpdateRowFilter()
        {
            List<string> filters = new List<string>();
            if (!mShowHiddenTools)
            {
                filters.Add("ShowTool = true");
            }
            if (!mOptions.ShowDisabled)
            {
                filters.Add("Enabled = true");
            }
            mToolsView.RowFilter = string.Join(" AND ", filters);
        }

        /// <summary>Shows the type and result ids as their names, the pass/fail counts as percentages where asked.</summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null || e.Value == DBNull.Value || e.ColumnIndex < 0)
            {
                return;
            }
            string column = Table.Columns[e.ColumnIndex].DataPropertyName;
            DetailedResultSet.ToolsDataTable tools = mDisplayData.Tools;
            if (column == tools.TypeIDColumn.ColumnName)
            {
                DetailedResultSet.ToolTypesRow type = mDisplayData.ToolTypes.FindByTypeID((int)e.Value);
                e.Value = type != null ? type.Name : string.Empty;
                e.FormattingApplied = true;
            }
            else if (column == tools.ResultIDColumn.ColumnName)
            {
                DetailedResultSet.ResultsTypesRow result = mDisplayData.ResultsTypes.FindByResultID((int)e.Value);
                e.Value = result != null ? result.String : string.Empty;
                e.FormattingApplied = true;
            }
            else if (mOptions.ShowPassFailPercent && (column == tools.TestSuccessesColumn.ColumnName || column == tools.TestFailuresColumn.ColumnName))
            {
                DataRowView rowView = Table.Rows[e.RowIndex].DataBoundItem as DataRowView;
                object total = rowView != null ? rowView[tools.TestOpportunitiesColumn.ColumnName] : null;
                double opportunities = total is double ? (double)total : 0.0;
                e.Value = opportunities > 0.0 ? ((double)e.Value / opportunities).ToString("P1") : string.Empty;
                e.FormattingApplied = true;
            }
        }

        private void SelectRowOf(EasyBuilderTool tool)
        {
            mSettingSelection = true;
            try
            {
                Table.ClearSelection();
                if (tool == null)
                {
                    return;
                }
                foreach (DataGridViewRow row in Table.Rows)
                {
                    DataRowView rowView = row.DataBoundItem as DataRowView;
                    if (rowView != null && (string)rowView[mDisplayData.Tools.NameColumn.ColumnName] == tool.Name)
                    {
                        row.Selected = true;
                        break;
                    }
                }
            }
            finally
            {
                mSettingSelection = false;
            }
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (mSettingSelection)
            {
                return;
            }
            DataGridViewRow row = Table.SelectedRows.Count > 0 ? Table.SelectedRows[0] : null;
            EasyBuilderTool tool = row != null ? ToolOfRow(row.DataBoundItem as DataRowView) : null;
            if (tool != mSelectedTool)
            {
                mSelectedTool = tool;
                ToolSelected?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (SingleClickActionEnabled && e.RowIndex >= 0)
            {
                RunAction(EditToolAction);
            }
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                RunAction(EditToolAction);
            }
        }

        private static void RunAction(SolmetorAction action)
        {
            if (action != null && action.Enabled)
            {
                try
                {
                    action.Execute();
                }
                catch (Exception ex)
                {
                    SolmetorAction.ShowError(ex);
                }
            }
        }

        /// <summary>The context menu offers the actions that were given, each enabled as its action is.</summary>
        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            mContextMenu.Items.Clear();
            AddMenuItem(EditToolAction);
            AddMenuItem(CopyAction);
            AddMenuItem(PasteAction);
            AddMenuItem(DeleteAction);
            if (GotoSpreadsheetEnabled)
            {
                AddMenuItem(ShowSpreadsheetAction);
            }
            e.Cancel = mContextMenu.Items.Count == 0;
        }

        private void AddMenuItem(SolmetorAction action)
        {
            if (action == null)
            {
                return;
            }
            ToolStripMenuItem item = new ToolStripMenuItem(action.HintText);
            item.Enabled = action.Enabled;
            item.Click += (s, e) => RunAction(action);
            mContextMenu.Items.Add(item);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                EZSystem = null;
                mDragDrop.DeregisterDragDrop();
                mContextMenu.Dispose();
                mPrintDocument.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
