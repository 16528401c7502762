/*
 * The dialog edits a DetailedResultsDisplayOptions built from the caller's options, plus a private
 * DataSet copy of the caller's tool results. The constructor merges the caller's result set into
 * _resultSet, wraps each tool row in a ToolOptionEntry bound to grdTools, and fills the check
 * boxes through the Options setter. On load, locked visible columns widen to fit their header text
 * and the form grows by the same amount. On close with OK, Save writes the controls into mOptions
 * and merges the edited copy back into the caller's set; on any close, each entry's cloned image
 * is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Cognex.Common;
using Cognex.Explorer.InSight.JobView;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.Resources;

using Cognex.Extensions;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Dialog for the options that can be set on the Detailed Tool results display
    /// </summary>
    internal partial class DetailedResultsOptionsDialog : Dialog, IHaveLayoutConstraints
    {
        private DetailedResultsDisplayOptions mOptions;

        public DetailedResultsDisplayOptions Options
        {
            get { return mOptions; }
            // Each flag is copied into its control, but only the percent radio is set directly, so
            // the counts radio keeps whatever state it already has. The radios are disabled here
            // when totals are off; re-enabling them is left to OnShowPassFailTotalCheckChanged.
            set
            {
                _chkShowInput.Checked = value.ShowInputLine;
                _chkShowProcessingTime.Checked = value.ShowTime;
                _chkAutoSizeColumns.Checked = value.AutoSizeGrid;
                _chkShowResultString.Checked = value.ShowResultString;
                _chkShowToolTypes.Checked = value.ShowToolType;
                _chkShowRelatedTools.Checked = value.ShowRelatedTools;
                _chkPassFailTotals.Checked = value.ShowPassFail;
                _rbnShowPassFailPercent.Checked = value.ShowPassFailPercent;

                if (!value.ShowPassFail)
                {
                    _rbnShowPassFailPercent.Enabled = false;
                    _rbnShowPassFailCounts.Enabled = false;
                }
                // mOptions is the object Save writes into, so assigning Options again, as
                // OnRestoreDefaults does, makes Save update the new object instead of the old one.
                mOptions = value;
            }
        }

        private readonly DetailedResultSet mFinalResults;
        private readonly BindingList<ToolOptionEntry> mToolOptions;

        public DetailedResultsOptionsDialog (DetailedResultsDisplayOptions options, DetailedResultSet resultSet, List<Bitmap> images, bool enabledShowTools)
        {
            InitializeComponent();

            // The caller's rows are copied into the dialog's own set, so grid edits change only
            // the copy until Save merges it back.
            _resultSet.Merge(resultSet, true);
            Options = new DetailedResultsDisplayOptions(options);

            mToolOptions = new BindingList<ToolOptionEntry>();
            // Each tool's picture is picked from images by its type row's PictureID, so every ID
            // must be a valid index into the list. The entry stores a clone of the picture, so
            // disposing the entries later does not touch the caller's bitmaps.
            mToolOptions.AddRange(_resultSet.Tools.Cast<DetailedResultSet.ToolsRow>().Select(tool => new ToolOptionEntry(tool, images[tool.ToolTypesRow.PictureID])));
            mFinalResults = resultSet;
            grdTools.DataSource = mToolOptions;

            // Indexing 1 requires images to hold at least two entries.
            grdTools.Columns[0].HeaderImage = images[1];  // Use find tool icon for spacer column header

            grdTools.UseSmallStyleGridView();

            InitializeGridColumns();

            // if cannot set tool visibility to active tool, hide this column in the dialog
            if (!enabledShowTools)
            {
                // The column is only hidden, so each row's ShowTool value is still merged back
                // unchanged by Save.
                grdTools.Columns["ShowTool"].IsVisible = false;
                _btnCheckAllToolVisible.Visible = false;
                _btnUnCheckAllToolVisible.Visible = false;
            }
        }

        private void InitializeGridColumns()
        {
            // Tool Types picture is width of 26
            grdTools.Columns["ToolImage"].AllowSort = false;
            grdTools.Columns["ToolImage"].HeaderText = "";
            grdTools.Columns["ToolImage"].ImageLayout = ImageLayout.Zoom;
            grdTools.Columns["ToolImage"].ReadOnly = true;
            grdTools.Columns["ToolImage"].TextImageRelation = TextImageRelation.ImageBeforeText;
            // AdjustWidth later looks only at columns that are visible and have IsLocked set, and
            // may widen this one to fit its header.
            grdTools.Columns.LockColumnWidth(@"ToolImage", 26 + 0, true);

            // Name column must be ReadOnly and auto-fill
            grdTools.Columns["Name"].HeaderText = Resources.EZBuilderView.NameCaption;
            grdTools.Columns["Name"].ReadOnly = true;
            // Name is not locked, so under the grid's Fill sizing it takes the width left after
            // the fixed columns.
            grdTools.Columns["Name"].Width = 204 + 0;

            // Set up Tool Visibility grid
            grdTools.Columns["ShowTool"].AllowSort = false;
            grdTools.Columns["ShowTool"].HeaderText = Resources.EZBuilderView.ShowToolColumn;
            grdTools.Columns["ShowTool"].ReadOnly = false;
            grdTools.Columns.LockColumnWidth(@"ShowTool", 108 + 0, true);

            // Graphics visibility grid
            grdTools.Columns["ShowGraphic"].AllowSort = false;
            grdTools.Columns["ShowGraphic"].HeaderText = Resources.EZBuilderView.ShowGraphicColumn;
            grdTools.Columns["ShowGraphic"].ReadOnly = false;
            grdTools.Columns.LockColumnWidth(@"ShowGraphic", 108 + 0, true);
        }

        [System.Diagnostics.DebuggerDisplay("{mColumn.Name}: {mWidth}")]
        private class LockColumnWidth
        {
            private readonly int mWidth;
            private readonly Telerik.WinControls.UI.GridViewDataColumn mColumn;

            public LockColumnWidth(int width, Telerik.WinControls.UI.GridViewDataColumn column)
            {
                mWidth = width;
                mColumn = column;
            }

            public void Apply()
            {
                mColumn.LockColumnWidth(mWidth);
            }
        }

        /// <summary>
        /// For each visible locked column, the header text is measured in the grid font and 12 is
        /// added. For example, a header measuring 100 becomes 112; against a column width of 108,
        /// it adds 4 to totalDelta and queues a resize, while a header measuring 90 (102) leaves
        /// the column alone. Any exception is logged and swallowed, so loading continues.
        /// </summary>
        private void AdjustWidth()
        {
            List<LockColumnWidth> tweaks = new List<LockColumnWidth>();

            try
            {
                int totalDelta = 0;

                foreach (var column in grdTools.Columns.Where(c => c.IsVisible && c.IsLocked)) 
                {
                    int width = TextRenderer.MeasureText(column.HeaderText, grdTools.Font).Width;

                    // Make the header a bit more readable by adding more padding on the edges
                    width += 12;

                    if (width > column.Width)
                    {
                        totalDelta += width - column.Width;
                        tweaks.Add(new LockColumnWidth(width, column));
                    }
                }

                if (tweaks.Count > 0)
                {
                    // Expand the width and tell all of the offending columns to alter their sizes
                    Size = new Size(Width + totalDelta, Height);
                    tweaks.ForEach(a => a.Apply());
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Log(e);
            }
            finally
            {
                tweaks.Clear();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            AdjustWidth();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Only OK saves; any other close discards the edits, which live only in _resultSet and
            // the controls.
            if (DialogResult == DialogResult.OK)
                Save();

            // After this each entry's ToolImage is null, so the grid's rows no longer have
            // pictures.
            foreach (var toolOption in mToolOptions)
                toolOption.Dispose();
        }

        private void Save()
        {
            mOptions.ShowPassFail = _chkPassFailTotals.Checked;
            mOptions.ShowPassFailPercent = _rbnShowPassFailPercent.Checked;
            mOptions.ShowInputLine = _chkShowInput.Checked;
            mOptions.ShowTime = _chkShowProcessingTime.Checked;
            mOptions.AutoSizeGrid = _chkAutoSizeColumns.Checked;
            mOptions.ShowResultString = _chkShowResultString.Checked;
            mOptions.ShowToolType = _chkShowToolTypes.Checked;
            mOptions.ShowRelatedTools = _chkShowRelatedTools.Checked;
            // With preserveChanges false, values from the dialog's rows overwrite the matching
            // rows of the caller's set.
            mFinalResults.Merge(_resultSet, preserveChanges: false);
        }

        private void OnShowPassFailTotalCheckChanged(object sender, EventArgs e)
        {
            // Keeps both radios enabled exactly while the totals box is checked.
            if (_chkPassFailTotals.Checked)
            {
                _rbnShowPassFailPercent.Enabled = true;
                _rbnShowPassFailCounts.Enabled = true;
            }
            else
            {
                _rbnShowPassFailPercent.Enabled = false;
                _rbnShowPassFailCounts.Enabled = false;
            }
        }

        private void PerformActionAndRefresh(Action<ToolOptionEntry> action)
        {
            // The grid refresh is held until every entry has changed, so it redraws once instead
            // of once per row.
            using (grdTools.DeferRefresh())
            {
                mToolOptions.ForEach(action);
            }
        }

        private void OnCheckAllGraphic(object sender, EventArgs e)
        {
            PerformActionAndRefresh(t => t.ShowGraphic = true);
        }

        private void OnUnCheckAllGraphic(object sender, EventArgs e)
        {
            PerformActionAndRefresh(t => t.ShowGraphic = false);
        }

        private void OnCheckAllVisible(object sender, EventArgs e)
        {
            PerformActionAndRefresh(t => t.ShowTool = true);
        }

        private void OnUnCheckAllVisible(object sender, EventArgs e)
        {
            PerformActionAndRefresh(t => t.ShowTool = false);
        }

        private void OnRestoreDefaults(object sender, EventArgs e)
        {
            // Counts is checked explicitly because the Options setter sets only the percent radio.
            // The setter then resets the check boxes, and both column checks are turned on for
            // every tool.
            _rbnShowPassFailCounts.Checked = true;

            Options = new DetailedResultsDisplayOptions(true);
            OnCheckAllVisible(sender, e);
            OnCheckAllGraphic(sender, e);
        }

        /// <summary>
        /// Asks the dialog's layout to autosize its buttons.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            var constraints = new LayoutConstraints();
            constraints.ButtonsShouldAutosize = true;
            return constraints;
        }

        /// <summary>
        /// Adapter that binds one tool row to the grid: Name, ShowTool and ShowGraphic read and
        /// write straight through to the row, so grid edits land in _resultSet. Each entry owns its
        /// cloned image and must be disposed.
        /// </summary>
        public class ToolOptionEntry : IDisposable
        {
            private readonly DetailedResultSet.ToolsRow mRow;

            public ToolOptionEntry(DetailedResultSet.ToolsRow row, Image image)
            {
                ToolImage = image.CloneImage();
                mRow = row;
            }

            public Image ToolImage { get; private set; }

            public string Name
            {
                get { return mRow.Name; }
                set { mRow.Name = value; }
            }

            public bool ShowTool
            {
                get { return mRow.ShowTool; }
                set { mRow.ShowTool = value; }
            }

            public bool ShowGraphic
            {
                get { return mRow.ShowGraphic; }
                set { mRow.ShowGraphic = value; }
            }

            public void Dispose()
            {
                // ToolImage is cleared after disposal, so a second call does nothing.
                if (ToolImage != null)
                {
                    ToolImage.Dispose();
                    ToolImage = null;
                }
            }
        }
    }
}
