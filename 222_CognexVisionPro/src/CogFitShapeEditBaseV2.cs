/*
 * Provides a Windows Forms edit control for point-fitting tools, plus the nested abstract types
 * that a concrete tool implements so the control can work with it. The user edits a list of input
 * points and a count of points to ignore, and turns graphics and diagnostic record flags on or
 * off. Toolstrip edits go straight to the points adapter at RunParams.Points.Subject. The adapter
 * raises Changed with count and X/Y flags, and the point collection and each point object listen
 * and resynchronize. Gates created in the constructor watch the point count and the ignore count
 * and refresh a status label. InitializeFromSubject re-targets every gate whenever a new subject
 * is attached, and Dispose releases the gates, the grid binding and the cached subject.
 */
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#region CogFitShapeEditBaseV2

namespace Cognex.VisionPro
{
    /// <summary>
    /// Derived editors pass their own CogFitShapeEditSettings through the protected constructor and
    /// expose a concrete CogFitShapeTool as the subject, because the Subject property casts
    /// GetSubject() to that type.
    /// </summary>
    public class CogFitShapeEditBaseV2 : CogToolEditControlBaseV2
    {
        #region Fields

        /// <summary>
        /// Raised at the end of InitializeFromSubject when set; nothing in this class assigns it.
        /// </summary>
        private CogChangedEventHandler mInitializeFromSubjectDelegate;
        /// <summary>
        /// Holds the subject seen at the last InitializeFromSubject, so that it can be disposed
        /// when the next subject arrives or when the control is disposed.
        /// </summary>
        private IDisposable mCachedSubject;
        /// <summary>
        /// Keeps the grid-to-graphics selection binding alive; it is released in Dispose.
        /// </summary>
        private CogSelectorBinding mInputPointsSelectorBinding;
        /// <summary>
        /// Read by the status label (MinPoints) and by LocalizeStrings (ShapeDisplayName), so it is
        /// assigned before either runs.
        /// </summary>
        internal readonly CogFitShapeEditSettings mFitShapeEditSettings;
        /// <summary>
        /// Every gate made by CreateGate is kept here so InitializeFromSubject can point it at the
        /// new subject and Dispose can release it.
        /// </summary>
        private readonly List<ICogGate> mGates = new List<ICogGate>();

        #endregion

        // Number of iterations at which we choose to show a warning.  The exact meaning of this
        // value depends on the algorithm used - see ExcessiveIterationsToCalculateFit() for the
        // actual implementation.
        private const long mcIterationThreshold = 50000L;

        #region Initialization
        #region VCD

        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Uses CogDefaultFitShapeEditSettings, whose MinPoints of 0 and placeholder display name
        /// suit only a bare base control.
        /// </summary>
        public CogFitShapeEditBaseV2()
            : this(new CogDefaultFitShapeEditSettings())
        {
        }

        /// <summary>
        /// The order of these steps matters: InitializeComponent creates grdInputPoints and
        /// lblControlState's neighbours, the grid setup needs those controls, and LocalizeStrings
        /// needs mFitShapeEditSettings to fill the shape name into two strings.
        /// </summary>
        protected CogFitShapeEditBaseV2(CogFitShapeEditSettings fitShapeEditSettings)
            : base(true)
        {
            // Set before LocalizeStrings and before the first status-label refresh, both of which
            // read it.
            mFitShapeEditSettings = fitShapeEditSettings;
            InitializeComponent();
            // Must follow InitializeComponent, because it wires handlers and columns onto the
            // grdInputPoints instance created there.
            InitializeGrdInputPoints();
            // Creates the gates and runs one status refresh; if no subject is attached yet, that
            // refresh returns at once.
            InitializeLblControlState();
            // Runs last so that the localized texts replace the "~" designer placeholders assigned
            // in InitializeComponent.
            LocalizeStrings();
        }

        /// <summary>
        /// The path parts name a property chain under the subject, for example
        /// "RunParams.Points.Count". The gate starts on the current subject, which may be null at
        /// construction time, and is re-targeted on each InitializeFromSubject.
        /// </summary>
        protected ICogGate CreateGate(params string[] path)
        {
            AssertSafe();
            // Built against whatever GetSubject() returns now; the Subject setter on the gate
            // later moves it to each new subject.
            ICogGate gate = new CogGate(this, GetSubject(), path);
            // Registering the gate here is what lets it follow subject changes and be disposed
            // with the control.
            mGates.Add(gate);
            return gate;
        }

        /// <summary>
        /// Runs each time a subject is attached. The base class does its own binding work first,
        /// then the cached wrapper is swapped and every gate is moved to the new subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            // Disposes the wrapper cached at the previous call before it is replaced, so each
            // wrapper is released once.
            if (mCachedSubject != null)
            {
                mCachedSubject.Dispose();
            }
            // Subject casts GetSubject() to CogFitShapeTool; a null subject is cached as null and
            // skipped by the checks here and in Dispose.
            mCachedSubject = Subject;
            foreach (ICogGate gate in mGates)
            {
                // Moving the gates is what triggers their Changed events against the new tool,
                // which refreshes the status label.
                gate.Subject = GetSubject();
            }
            if (mInitializeFromSubjectDelegate != null)
            {
                // The state flags are -1, all bits set, so a handler that tests particular flags
                // sees every state as changed.
                mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1L));
            }
        }

        /// <summary>
        /// Gets a localized string from <see cref="CogControlsResourceKeys"/>
        /// </summary>
        protected static string LocalizeString(string key)
        {
            // Looks the key up in the CogControlsResourceKeys resource table; the keys used in
            // this class are passed through unchanged.
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }

        /// <summary>
        /// Initializes the input points grid that lets the user add, delete or modify
        /// the input points.
        /// </summary>
        private void InitializeGrdInputPoints()
        {
            // Every grid handler and column set up here belongs to the UI thread that AssertSafe
            // checks for.
            AssertSafe();

            // don't show tooltips in the child cells because we do it at the child control
            grdInputPoints.DataGridView.ShowCellToolTips = false;

            //
            // Attach event handlers
            //
            grdInputPoints.ToolStripItemAddClicked +=
                new EventHandler<CancelEventArgs>(
                grdInputPoints_ToolStripItemAddClicked);
            // The four toolstrip handlers edit the points through the adapter and then set
            // e.Cancel, so the grid never changes its own rows; rows follow from the bound
            // collection instead.
            grdInputPoints.ToolStripItemRemoveClicked +=
                new EventHandler<CancelEventArgs>(
                grdInputPoints_ToolStripItemRemoveClicked);
            // Up and Down swap coordinates between neighbouring points rather than moving objects,
            // because each point object is tied to an index.
            grdInputPoints.ToolStripItemUpClicked +=
                new EventHandler<CancelEventArgs>(
                grdInputPoints_ToolStripItemUpClicked);
            // See the Up handler; Down mirrors it with index + 1.
            grdInputPoints.ToolStripItemDownClicked +=
                new EventHandler<CancelEventArgs>(
                grdInputPoints_ToolStripItemDownClicked);

            //
            // Initialize Grid Columns
            //
            DataGridViewColumn colInputPointsRowIndex = new DataGridViewTextBoxColumn();
            // A display-only index column. Its values come from grdInputPoints_RowsAdded, not from
            // the bound point objects.
            colInputPointsRowIndex.HeaderText = LocalizeString("Rk3003");
            colInputPointsRowIndex.ToolTipText = "";
            // Read-only with the control colours for normal and selected states, so the column
            // looks like a row header while row headers themselves are hidden.
            colInputPointsRowIndex.ReadOnly = true;
            colInputPointsRowIndex.ValueType = typeof(int);
            colInputPointsRowIndex.SortMode = DataGridViewColumnSortMode.NotSortable;
            colInputPointsRowIndex.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colInputPointsRowIndex.CellTemplate.Style.BackColor = SystemColors.Control;
            colInputPointsRowIndex.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
            colInputPointsRowIndex.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
            // Frozen keeps the index visible when the grid scrolls sideways.
            colInputPointsRowIndex.Frozen = true;

            // Edits the X property of each bound point. Electric lets an edit run the tool, and
            // Queue mode defers the write while the subject is busy.
            CogGridViewCogNumericUpDownColumn colX = new CogGridViewCogNumericUpDownColumn();
            colX.HeaderText = LocalizeString("Rk3004");
            // Path is resolved against each row's item, a CogFitShapePoint, whose X setter writes
            // into the adapter.
            colX.Path = "X";
            colX.ToolTipText = "";
            colX.Electric = true;
            colX.SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
            colX.SortMode = DataGridViewColumnSortMode.NotSortable;
            colX.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colX.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Same setup as the X column, bound to the point's Y.
            CogGridViewCogNumericUpDownColumn colY = new CogGridViewCogNumericUpDownColumn();
            colY.HeaderText = LocalizeString("Rk3005");
            colY.Path = "Y";
            colY.ToolTipText = "";
            colY.Electric = true;
            colY.SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
            colY.SortMode = DataGridViewColumnSortMode.NotSortable;
            colY.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colY.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //
            // Initialize DataGridView
            //
            DataGridView grid = grdInputPoints.DataGridView;
            // Whole-row, single selection: the toolstrip handlers read SelectedRows[0] as the
            // point index.
            grid.RowHeadersVisible = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Repeats the earlier setting on the same DataGridView; tooltips come from the
            // enclosing grid control.
            grid.ShowCellToolTips = false;
            grid.RowTemplate.Resizable = DataGridViewTriState.False;
            // Column order fixes cell positions: the index column must stay at position 0 because
            // grdInputPoints_RowsAdded writes Cells[0].
            grid.Columns.Add(colInputPointsRowIndex);
            grid.Columns.Add(colX);
            grid.Columns.Add(colY);
            // A fixed row height, with row resizing turned off above, keeps every row the same
            // size.
            grid.RowTemplate.Height = 18;
            // One-shot handler that sizes the columns the first time the grid becomes visible.
            grid.VisibleChanged += gridView_VisibleChanged;
            // Numbers new rows in the index column.
            grid.RowsAdded += grdInputPoints_RowsAdded;

            // bind grid to subject
            mInputPointsSelectorBinding = new CogSelectorBinding(
                new CogGraphicCollectionToIDSelectorAdapter(
                    this, "Current.InputImage.InputPoints"),
                new CogDataGridViewToIDSelectorAdapter(grid));

            // Registers the grid with the base control's component handling.
            RegisterComponent(grdInputPoints);
            // Associates the grid with the "RunParams.Points" path on the subject, which supplies
            // its rows.
            RegisterSubcontrolPath(grdInputPoints, "RunParams.Points");
        }

        /// <summary>
        /// Columns cannot be sized to their headers while hidden, so the handler waits for the
        /// first visible state, sizes once and then unsubscribes itself.
        /// </summary>
        private void gridView_VisibleChanged(object sender, EventArgs e)
        {
            // the control is suppose to be visible, so resize the grid control so that
            // the column width is set correctly to the header width.
            CogGridView gridView = (CogGridView)sender;
            if (gridView.Visible)
            {
                gridView.AutoResizeColumns();
                // Unsubscribing makes the resize happen only once; later hide and show cycles keep
                // any widths the user set.
                gridView.VisibleChanged -= gridView_VisibleChanged;
            }
        }

        /// <summary>
        /// Appends a point at (0, 0) through the adapter and selects the new last row. The row
        /// itself appears through the collection's change handling, which is why the default grid
        /// add is cancelled.
        /// </summary>
        private void grdInputPoints_ToolStripItemAddClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AssertSafe();
            DataGridView gridView = ((CogEditGrid)sender).DataGridView;
            // The adapter raises Changed with its count flag, and CogFitShapePointCollection adds
            // the matching entry, which the grid shows as a new row.
            RunParams.Points.Subject.AddPoint(0.0, 0.0);
            // Toolstrip edits bypass the property provider, so an electric run has to be started
            // by hand.
            RunIfElectric();
            // By now the new row exists, so the last row is the added point.
            ConcludeToolStripHandler(gridView.Rows[gridView.Rows.Count - 1]);

            // we are responsible for adding the grid entry
            e.Cancel = true;
        }

        /// <summary>
        /// Deletes the point at the selected row's index and, if the grid then has no selection but
        /// still has rows, selects the last row.
        /// </summary>
        private void grdInputPoints_ToolStripItemRemoveClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AssertSafe();
            DataGridView gridView = ((CogEditGrid)sender).DataGridView;
            // DeletePoint shifts the later points down one index; the collection then replaces its
            // entries from that index on.
            RunParams.Points.Subject.DeletePoint(gridView.SelectedRows[0].Index);
            RunIfElectric();
            // Removing the selected row can leave no selection; selecting the last remaining row
            // keeps the toolstrip usable.
            if ((gridView.SelectedRows.Count == 0) && (gridView.Rows.Count > 0))
            {
                ConcludeToolStripHandler(gridView.Rows[gridView.Rows.Count - 1]);
            }

            // we are responsible for removing the grid entry
            e.Cancel = true;
        }

        /// <summary>
        /// Swaps the selected point with the one above it and moves the selection up with it. For
        /// example, with points A, B, C and row 2 selected, the result is A, C, B with row 1
        /// selected.
        /// </summary>
        private void grdInputPoints_ToolStripItemUpClicked(object sender, CancelEventArgs e)
        {
            AssertSafe();
            DataGridView gridView = ((CogEditGrid)sender).DataGridView;
            // Read before Validate, because committing an edit can change selection state.
            int index = gridView.SelectedRows[0].Index;
            // Validates the control that has focus so a cell value still being edited is committed
            // before the coordinates are read.
            Validate(false);
            // Saves the selected point's coordinates before they are overwritten by its
            // neighbour's.
            double tempx = RunParams.Points[index].X;
            double tempy = RunParams.Points[index].Y;
            // Each write raises the adapter's Changed with an X or Y flag; the point objects
            // compare against their cached values and raise their own changes.
            RunParams.Points.Subject.SetX(index, RunParams.Points.Subject.GetX(index - 1));
            RunParams.Points.Subject.SetY(index, RunParams.Points.Subject.GetY(index - 1));
            RunParams.Points.Subject.SetX(index - 1, tempx);
            RunParams.Points.Subject.SetY(index - 1, tempy);
            RunIfElectric();
            // Keeps the moved point selected at its new position.
            ConcludeToolStripHandler(gridView.Rows[index - 1]);

            // we are responsible for updating the grid entry
            e.Cancel = true;
        }

        /// <summary>
        /// Mirror image of the Up handler: swaps with the point below and selects row index + 1.
        /// For example, A, B, C with row 0 selected becomes B, A, C with row 1 selected.
        /// </summary>
        private void grdInputPoints_ToolStripItemDownClicked(object sender, CancelEventArgs e)
        {
            AssertSafe();
            DataGridView gridView = ((CogEditGrid)sender).DataGridView;
            int index = gridView.SelectedRows[0].Index;
            // Commits any pending cell edit first, as in the Up handler.
            Validate(false);
            double tempx = RunParams.Points[index].X;
            double tempy = RunParams.Points[index].Y;
            RunParams.Points.Subject.SetX(index, RunParams.Points.Subject.GetX(index + 1));
            RunParams.Points.Subject.SetY(index, RunParams.Points.Subject.GetY(index + 1));
            RunParams.Points.Subject.SetX(index + 1, tempx);
            RunParams.Points.Subject.SetY(index + 1, tempy);
            RunIfElectric();
            // Moves the selection to where the point now sits.
            ConcludeToolStripHandler(gridView.Rows[index + 1]);

            // we are responsible for updating the grid entry
            e.Cancel = true;
        }

        // Called from within the toolstrip event handler for the grid. The subject may have changed so we
        // need to flush and run the subject if it's electric
        private void RunIfElectric()
        {
            // Runs only when electric mode is on and the property provider supplies a run
            // delegate; otherwise the edit just waits for the next manual run.
            if (mElectricProvider.Active)
            {
                if (mPropertyProvider.ExecuteElectricDelegate != null)
                {
                    mPropertyProvider.ExecuteElectricDelegate();
                }
            }
        }

        /// <summary>
        /// Selects the given row alone and keeps the same current column. Nothing is done if the
        /// row is no longer attached to a live grid, for example when the edit rebuilt or disposed
        /// it.
        /// </summary>
        private void ConcludeToolStripHandler(DataGridViewRow row)
        {
            if (row.DataGridView != null && !row.DataGridView.IsDisposed)
            {
                row.DataGridView.ClearSelection();
                row.Selected = true;
                // CurrentCellAddress.X is the column of the current cell; reusing it keeps focus
                // in the column the user was in.
                Point currentCell = row.DataGridView.CurrentCellAddress;
                row.DataGridView.CurrentCell = row.Cells[currentCell.X];
            }
        }

        /// <summary>
        /// Writes each new row's zero-based position into the index column. For example, two rows
        /// added at index 3 get 3 and 4.
        /// </summary>
        private void grdInputPoints_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            CogGridView gridView = (CogGridView)sender;

            // Initialize the Index column
            for (int rowIndex = e.RowIndex; rowIndex < e.RowIndex + e.RowCount; rowIndex++)
            {
                gridView.Rows[rowIndex].Cells[0].Value = rowIndex;
            }
        }

        /// <summary>
        /// Initializes the status label that indicates if a fitted shape is available with
        /// the current number of points and number of points to ignore.
        /// </summary>
        private void InitializeLblControlState()
        {
            // Both gates drive the same handler, so a change to either the point count or the
            // ignore count refreshes the label.
            AssertSafe();

            // Watches the count of input points on the subject's run parameters.
            ICogGate numPointsGate = CreateGate("RunParams.Points.Count");
            ICogGate numToIgnoreGate = CreateGate("RunParams.NumToIgnore");
            numPointsGate.Changed += lblControlStateWatcher_Changed;
            numToIgnoreGate.Changed += lblControlStateWatcher_Changed;
            // An initial refresh so the label has content before either gate changes.
            lblControlStateWatcher_Changed(numPointsGate, new CogChangedEventArgs(-1L));
        }

        /// <summary>
        /// Chooses the label text by checking, in order: whether the watched value is connected,
        /// whether enough points remain after ignoring, and whether the combination count is too
        /// large. An empty text means a fit is possible.
        /// </summary>
        private void lblControlStateWatcher_Changed(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            // No subject means no run parameters to inspect, so the label is left as it is.
            if (GetSubject() == null)
            {
                return;
            }
            ICogGate valueProxy = (ICogGate)sender;
            // Only the gate that raised the event is checked; while its path cannot be resolved on
            // the subject, the first resource message is shown.
            if (!valueProxy.ValueProxy.IsConnected)
            {
                lblControlState.Text = LocalizeString("RkFitShape1046");
                return;
            }

            // For example, 5 points with 2 ignored leaves 3 in use. With the default settings
            // (MinPoints 0), this test only fails when more points are ignored than exist, such as
            // 2 points with 3 ignored, which gives -1.
            int numPointsUsed = RunParams.Points.Count - RunParams.NumToIgnore;
            if (numPointsUsed < mFitShapeEditSettings.MinPoints)
            {
                lblControlState.Text = LocalizeString("RkFitShape1047");
                return;
            }

            // Checked only after the count test passes, since the combination count is meaningful
            // only when enough points are used.
            if (ExcessiveIterationsToCalculateFit())
            {
                lblControlState.Text = LocalizeString("RkFitShape1048");
                return;
            }
            // An empty label means neither warning applies.
            lblControlState.Text = "";
        }


        /// <summary>
        /// Computes the number of ways to choose the points to ignore from the input points
        /// and reports whether it exceeds the warning threshold.
        /// </summary>
        private bool ExcessiveIterationsToCalculateFit()
        {
            // The counts are widened to long so that the running products below have more room.
            long numPoints = RunParams.Points.Count;
            long numToIgnore = RunParams.NumToIgnore;
            // No points, nothing ignored, or ignoring every point leaves a single way to choose,
            // or none, so no warning is needed.
            if (numPoints <= 0 || numToIgnore <= 0 || numPoints <= numToIgnore)
            {
                return false;
            }

            // The denominator is the factorial of the smaller of numToIgnore and the
            // number of points used.
            long denominator = 1;
            // Multiplies i from numToIgnore down to 2, keeping only factors no larger than the
            // used count. This yields min(k, n−k)!. For example, n = 10 and k = 7 keeps 3 and 2,
            // which gives 6.
            for (long i = numToIgnore; i >= 2; --i)
            {
                // Dropping the larger factors and skipping the matching ranks in the numerator
                // cancel the same terms, keeping the products small.
                if (i <= numPoints - numToIgnore)
                {
                    denominator *= i;
                }
            }

            // Now we start computing the numerator.
            // We will consider each part of the ratio when we compute the numerator, and then determine
            // if it is worth continuing the computation.  For example, since we will not show the warning
            // if the ratio is less than N, we should stop calculating the numerator as soon as
            // (denominator * N) <= numerator.  We check this inside the loop calculating each rank.
            long numerator = 1;
            // Walks the top k ranks of n!, n down to n−k+1, and skips ranks of k or less. For
            // example, n = 10 and k = 3 gives 10·9·8 = 720, and 720 / 6 = 120 = C(10,3).
            for (long rank = numPoints; rank >= numPoints - numToIgnore + 1; --rank)
            {
                // Skips ranks already cancelled against the larger of k and n−k. For example, n =
                // 10 and k = 7 keeps only 10, 9 and 8.
                if (rank <= numToIgnore)
                {
                    continue;
                }
                // Tests before multiplying whether the ratio times rank would pass the threshold.
                // For example, n = 30 and k = 5 has denominator 120; at rank 26 the numerator is
                // 657720, 657720 / 120 = 5481 > 50000 / 26 = 1923, so it returns true.
                if (numerator / denominator > mcIterationThreshold / rank) // not worth computing the rest
                {
                    return true;
                }
                // Safe from the early exit above only because the check stops the loop once the
                // ratio is large; small cases run to completion.
                numerator *= rank;
            }

            // One last test to confirm the combination count is over the threshold.  (Remember,
            // the loop above could exit because the numerator computation completed, in
            // which case we have not yet tested the final ratio.)
            return (numerator / denominator > mcIterationThreshold);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Replaces the "~" designer texts with resource strings. The two shape-specific strings
        /// get ShapeDisplayName substituted for {0}, so the settings must already be assigned.
        /// </summary>
        private void LocalizeStrings()
        {
            // Settings Tab Page
            tpgSettings.Text = LocalizeString("RktabPageSettingsCogToolEditControlBase");  //"~Settings";
            tpgGraphics.Text = LocalizeString("RkFitShape1003"); //"~Graphics";
            // The Results tab and the Results group on the Graphics tab share one resource key.
            tpgResults.Text = LocalizeString("RkDataAnalysisEdit1002"); //"~Results";

            // Settings Tab Page | Input Points grid
            grpInputPoints.Text = LocalizeString("RkFitShape1027"); //"~Input Points";
            lblNumPointsToIgnore.Text = LocalizeString("RkFitShape1028"); //"~Num Points to Ignore:";

            // Graphics Tab Page
            grpInputs.Text = LocalizeString("RkFitShape1025"); //"~Inputs";
            chkShowInputPoints.Text = LocalizeString("RkFitShape1026"); //"~Show Input Points";
            grpResults.Text = LocalizeString("RkDataAnalysisEdit1002"); //"~Results"
            chkShowUsedInputPoints.Text = LocalizeString("RkFitShape1024"); //"~Show Used Input Points";
            chkShowIgnoredInputPoints.Text = LocalizeString("RkFitShape1023"); //"~Show Ignored Input Points";
            // Format fills {0} with the tool's shape name from the edit settings.
            chkShowFittedShape.Text = string.Format(LocalizeString("RkFitShape1031"),
                mFitShapeEditSettings.ShapeDisplayName); // "~Show Fitted {0}";
            grpDiagnosticGraphics.Text = LocalizeString("RkFitShape1016"); //"~Diagnostics (re-run the tool to see the effect)";
            lblShowInputImg.Text = LocalizeString("RkFitShape1020"); //"~Show Input Image:";
            radShowInputImage.Text = LocalizeString("RkFitShape1017"); //"~With Copy";
            radShowInputImage1.Text = LocalizeString("RkFitShape1018"); //"~Without Copy";
            radShowInputImage2.Text = LocalizeString("RkautoExpandNoneCogFloatingPropertyBrowser"); //"~None";

            // Tooltips
            mToolTips.SetToolTip(grdInputPoints, LocalizeString("RkFitShape1034")); //"Specify the points to which to the appropriate shape.";
            // The label and the numeric box for the ignore count share one tooltip.
            mToolTips.SetToolTip(lblNumPointsToIgnore, LocalizeString("RkFitShape1035")); //"Specify how many points to ignore when fitting the shape.  The algorithm will pick the subset of points to ignore that minimizes the error.  The more points you ignore, the more time the tool will require to run.";
            mToolTips.SetToolTip(numNumPointsToIgnore, LocalizeString("RkFitShape1035")); //"Specify how many points to ignore when fitting the shape.  The algorithm will pick the subset of points to ignore that minimizes the error.  The more points you ignore, the more time the tool will require to run.";
            mToolTips.SetToolTip(chkShowInputPoints, LocalizeString("RkFitShape1036")); //"If checked, the tool will draw the input points.";
            mToolTips.SetToolTip(chkShowUsedInputPoints, LocalizeString("RkFitShape1037")); //"If checked, the tool will draw the points that were used to fit the shape.";
            mToolTips.SetToolTip(chkShowIgnoredInputPoints, LocalizeString("RkFitShape1038")); //"If checked, the tool will draw the input points that were ignored while fitting the shape.";
            // Formatted like the check box text so the tooltip names the same shape.
            mToolTips.SetToolTip(chkShowFittedShape, string.Format(LocalizeString("RkFitShape1039"),
                mFitShapeEditSettings.ShapeDisplayName)); // "If checked, the tool will draw the resulting fitted shape.";
            mToolTips.SetToolTip(lblShowInputImg, LocalizeString("RkTipShowInputImage")); //"Show Input Image";
            mToolTips.SetToolTip(radShowInputImage, LocalizeString("RkFitShape1041")); //"If checked, outputs the input image when the tool is run.";
            mToolTips.SetToolTip(radShowInputImage1, LocalizeString("RkFitShape1040")); //"If checked, outputs the input image for the CogFitShapeTool's internal source only if the source provides the input image by reference.  If the source provides it as a deep copy, no output image will be provided.";
            // The three radio buttons here set or clear bits of LastRunRecordDiagEnable; see
            // InitializeComponent for the masks.
            mToolTips.SetToolTip(radShowInputImage2, LocalizeString("RkFitShape1042")); //"If checked, no input image will be output.";
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Casts the bound subject to the CogFitShapeTool wrapper; null passes through when no
        /// subject is attached.
        /// </summary>
        private CogFitShapeTool Subject
        {
            get { return (CogFitShapeTool)GetSubject(); }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Null when there is no subject, so callers that dereference it must run only after a
        /// subject check, as the status handler does.
        /// </summary>
        private CogFitShapeRunParams RunParams
        {
            get
            {
                AssertSafe();
                return Subject == null ? null : Subject.RunParams;
            }
        }

        #endregion

        /// <summary>
        /// Releases everything this class created or cached: the gates, the selection binding, the
        /// last cached subject wrapper and the designer components, then calls the base class.
        /// Fields are set to null so a second call skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Gates hold references to the subject, so they are disposed before the subject
                // wrapper below.
                foreach (ICogGate gate in mGates)
                {
                    gate.Dispose();
                }
                if (mInputPointsSelectorBinding != null)
                {
                    mInputPointsSelectorBinding.Dispose();
                    mInputPointsSelectorBinding = null;
                }
                if (mCachedSubject != null)
                {
                    // The same object was disposed in InitializeFromSubject only when it was
                    // replaced, so the current one is released here.
                    mCachedSubject.Dispose();
                    mCachedSubject = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Other VisionPro Controls Assembly Classes and Methods
        #region VCD

        /// <summary>
        /// Designer-created controls; the protected panels let derived editors add settings, such
        /// as the constraint panel stacked under the ignore-count row.
        /// </summary>
        private System.Windows.Forms.GroupBox grpInputPoints;
        private System.Windows.Forms.TabPage tpgGraphics;
        private System.Windows.Forms.GroupBox grpInputs;
        private System.Windows.Forms.CheckBox chkShowInputPoints;
        private System.Windows.Forms.GroupBox grpResults;
        private System.Windows.Forms.CheckBox chkShowFittedShape;
        private System.Windows.Forms.CheckBox chkShowIgnoredInputPoints;
        private System.Windows.Forms.CheckBox chkShowUsedInputPoints;
        private System.Windows.Forms.GroupBox grpDiagnosticGraphics;
        private System.Windows.Forms.Label lblShowInputImg;
        private System.Windows.Forms.RadioButton radShowInputImage2;
        private System.Windows.Forms.RadioButton radShowInputImage1;
        private System.Windows.Forms.RadioButton radShowInputImage;
        private CogInputPointsGrid grdInputPoints;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numNumPointsToIgnore;
        private System.Windows.Forms.Label lblNumPointsToIgnore;
        /// <summary>
        /// Docked to the top of the stack panel with zero starting height and AutoSize, so it grows
        /// only when a derived editor adds content.
        /// </summary>
        protected System.Windows.Forms.Panel pnlConstraint;
        protected System.Windows.Forms.TabPage tpgResults;
        protected System.Windows.Forms.Panel pnlSettingsStackPanel;
        protected System.Windows.Forms.Panel pnlNumPointsToIgnore;

        /// <summary>
        /// Designer layout. The radio buttons map to LastRunRecordDiagEnable masks: With Copy sets
        /// 4 and clears 1, Without Copy sets 1 and clears 4, and None clears 5, both bits. The
        /// check boxes toggle bits 1, 2 and 4 of LastRunRecordEnable and bit 2 of
        /// CurrentRecordEnable.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogFitShapeEditBaseV2));
            this.grpInputPoints = new System.Windows.Forms.GroupBox();
            this.grdInputPoints = new Cognex.VisionPro.CogFitShapeEditBaseV2.CogInputPointsGrid();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpDiagnosticGraphics = new System.Windows.Forms.GroupBox();
            this.lblShowInputImg = new System.Windows.Forms.Label();
            this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage = new System.Windows.Forms.RadioButton();
            this.grpResults = new System.Windows.Forms.GroupBox();
            this.chkShowFittedShape = new System.Windows.Forms.CheckBox();
            this.chkShowIgnoredInputPoints = new System.Windows.Forms.CheckBox();
            this.chkShowUsedInputPoints = new System.Windows.Forms.CheckBox();
            this.grpInputs = new System.Windows.Forms.GroupBox();
            this.chkShowInputPoints = new System.Windows.Forms.CheckBox();
            this.tpgResults = new System.Windows.Forms.TabPage();
            this.pnlSettingsStackPanel = new System.Windows.Forms.Panel();
            this.pnlNumPointsToIgnore = new System.Windows.Forms.Panel();
            this.numNumPointsToIgnore = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblNumPointsToIgnore = new System.Windows.Forms.Label();
            this.pnlConstraint = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            this.grpInputPoints.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpDiagnosticGraphics.SuspendLayout();
            this.grpResults.SuspendLayout();
            this.grpInputs.SuspendLayout();
            this.pnlSettingsStackPanel.SuspendLayout();
            this.pnlNumPointsToIgnore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 385);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(748, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 502;
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            this.imlButtons.Images.SetKeyName(0, "");
            this.imlButtons.Images.SetKeyName(1, "");
            this.imlButtons.Images.SetKeyName(2, "");
            this.imlButtons.Images.SetKeyName(3, "");
            this.imlButtons.Images.SetKeyName(4, "");
            this.imlButtons.Images.SetKeyName(5, "");
            this.imlButtons.Images.SetKeyName(6, "");
            this.imlButtons.Images.SetKeyName(7, "");
            this.imlButtons.Images.SetKeyName(8, "");
            this.imlButtons.Images.SetKeyName(9, "");
            this.imlButtons.Images.SetKeyName(10, "");
            // 
            // tbbSave
            // 
            this.tbbSave.Enabled = true;
            // 
            // tbbSaveAs
            // 
            this.tbbSaveAs.Enabled = true;
            // 
            // sbpProcessingTime
            // 
            this.sbpProcessingTime.Text = "";
            // 
            // sbpTotalTime
            // 
            this.sbpTotalTime.Text = "";
            // 
            // mCogRecordsDisplay
            // 
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 357);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResults);
            this.tabControl.Size = new System.Drawing.Size(489, 357);
            this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.pnlSettingsStackPanel);
            this.tpgSettings.Controls.Add(this.grpInputPoints);
            this.tpgSettings.Size = new System.Drawing.Size(481, 331);
            this.tpgSettings.Text = "~Settings";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(8, 487);
            // 
            // grpInputPoints
            // 
            this.grpInputPoints.Controls.Add(this.grdInputPoints);
            this.grpInputPoints.Location = new System.Drawing.Point(9, 11);
            this.grpInputPoints.Name = "grpInputPoints";
            this.grpInputPoints.Size = new System.Drawing.Size(217, 292);
            this.grpInputPoints.TabIndex = 0;
            this.grpInputPoints.TabStop = false;
            this.grpInputPoints.Text = "~Input Points";
            // 
            // grdInputPoints
            // 
            this.grdInputPoints.AdditionMenu = null;
            this.grdInputPoints.ForceDisableAdd = false;
            this.grdInputPoints.ForceDisableDown = false;
            this.grdInputPoints.ForceDisableRemove = false;
            this.grdInputPoints.ForceDisableToolStrip = false;
            this.grdInputPoints.ForceDisableUp = false;
            this.grdInputPoints.ItemWrapper = null;
            this.grdInputPoints.Location = new System.Drawing.Point(6, 19);
            this.grdInputPoints.Name = "grdInputPoints";
            this.grdInputPoints.ShowElectricIndicators = true;
            this.grdInputPoints.Size = new System.Drawing.Size(205, 267);
            this.grdInputPoints.TabIndex = 0;
            this.grdInputPoints.ToolStripVisible = true;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpDiagnosticGraphics);
            this.tpgGraphics.Controls.Add(this.grpResults);
            this.tpgGraphics.Controls.Add(this.grpInputs);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Padding = new System.Windows.Forms.Padding(3);
            this.tpgGraphics.Size = new System.Drawing.Size(481, 458);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            // 
            // grpDiagnosticGraphics
            // 
            this.grpDiagnosticGraphics.Controls.Add(this.lblShowInputImg);
            this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage2);
            this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage1);
            this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage);
            this.grpDiagnosticGraphics.Location = new System.Drawing.Point(13, 146);
            this.grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
            this.grpDiagnosticGraphics.Size = new System.Drawing.Size(451, 56);
            this.grpDiagnosticGraphics.TabIndex = 2;
            this.grpDiagnosticGraphics.TabStop = false;
            this.grpDiagnosticGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // lblShowInputImg
            // 
            this.lblShowInputImg.AutoSize = true;
            this.lblShowInputImg.Location = new System.Drawing.Point(27, 25);
            this.lblShowInputImg.Name = "lblShowInputImg";
            this.lblShowInputImg.Size = new System.Drawing.Size(103, 13);
            this.lblShowInputImg.TabIndex = 0;
            this.lblShowInputImg.Text = "~Show Input Image:";
            // 
            // radShowInputImage2
            // 
            this.radShowInputImage2.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 5);
            this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
            this.radShowInputImage2.Location = new System.Drawing.Point(372, 25);
            this.radShowInputImage2.Name = "radShowInputImage2";
            this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
            this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, CogSubjectInUseModeConstants.Queue);
            this.radShowInputImage2.TabIndex = 0;
            this.radShowInputImage2.Text = "~None";
            this.radShowInputImage2.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage1
            // 
            this.radShowInputImage1.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 4);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 1);
            this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
            this.radShowInputImage1.Location = new System.Drawing.Point(151, 25);
            this.radShowInputImage1.Name = "radShowInputImage1";
            this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
            this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, CogSubjectInUseModeConstants.Queue);
            this.radShowInputImage1.TabIndex = 0;
            this.radShowInputImage1.Text = "~Without Copy";
            this.radShowInputImage1.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage
            // 
            this.radShowInputImage.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 1);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 4);
            this.mElectricProvider.SetElectric(this.radShowInputImage, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImage, true);
            this.radShowInputImage.Location = new System.Drawing.Point(270, 25);
            this.radShowInputImage.Name = "radShowInputImage";
            this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
            this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, CogSubjectInUseModeConstants.Queue);
            this.radShowInputImage.TabIndex = 0;
            this.radShowInputImage.Text = "~With Copy";
            this.radShowInputImage.UseVisualStyleBackColor = true;
            // 
            // grpResults
            // 
            this.grpResults.Controls.Add(this.chkShowFittedShape);
            this.grpResults.Controls.Add(this.chkShowIgnoredInputPoints);
            this.grpResults.Controls.Add(this.chkShowUsedInputPoints);
            this.grpResults.Location = new System.Drawing.Point(13, 69);
            this.grpResults.Name = "grpResults";
            this.grpResults.Size = new System.Drawing.Size(450, 71);
            this.grpResults.TabIndex = 1;
            this.grpResults.TabStop = false;
            this.grpResults.Text = "~Results";
            // 
            // chkShowFittedShape
            // 
            this.chkShowFittedShape.AutoSize = true;
            this.chkShowFittedShape.Location = new System.Drawing.Point(227, 19);
            this.mPropertyProvider.SetMask(this.chkShowFittedShape, 4);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowFittedShape, true);
            this.chkShowFittedShape.Name = "chkShowFittedShape";
            this.mPropertyProvider.SetPath(this.chkShowFittedShape, "LastRunRecordEnable");
            this.chkShowFittedShape.Size = new System.Drawing.Size(106, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowFittedShape, CogSubjectInUseModeConstants.Queue);
            this.chkShowFittedShape.TabIndex = 3;
            this.chkShowFittedShape.Text = "~Show Fitted {0}";
            this.chkShowFittedShape.UseVisualStyleBackColor = true;
            // 
            // chkShowIgnoredInputPoints
            // 
            this.chkShowIgnoredInputPoints.AutoSize = true;
            this.chkShowIgnoredInputPoints.Location = new System.Drawing.Point(19, 42);
            this.mPropertyProvider.SetMask(this.chkShowIgnoredInputPoints, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowIgnoredInputPoints, true);
            this.chkShowIgnoredInputPoints.Name = "chkShowIgnoredInputPoints";
            this.mPropertyProvider.SetPath(this.chkShowIgnoredInputPoints, "LastRunRecordEnable");
            this.chkShowIgnoredInputPoints.Size = new System.Drawing.Size(158, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowIgnoredInputPoints, CogSubjectInUseModeConstants.Queue);
            this.chkShowIgnoredInputPoints.TabIndex = 2;
            this.chkShowIgnoredInputPoints.Text = "~Show Ignored Input Points";
            this.chkShowIgnoredInputPoints.UseVisualStyleBackColor = true;
            // 
            // chkShowUsedInputPoints
            // 
            this.chkShowUsedInputPoints.AutoSize = true;
            this.chkShowUsedInputPoints.Location = new System.Drawing.Point(19, 19);
            this.mPropertyProvider.SetMask(this.chkShowUsedInputPoints, 1);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowUsedInputPoints, true);
            this.chkShowUsedInputPoints.Name = "chkShowUsedInputPoints";
            this.mPropertyProvider.SetPath(this.chkShowUsedInputPoints, "LastRunRecordEnable");
            this.chkShowUsedInputPoints.Size = new System.Drawing.Size(147, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowUsedInputPoints, CogSubjectInUseModeConstants.Queue);
            this.chkShowUsedInputPoints.TabIndex = 1;
            this.chkShowUsedInputPoints.Text = "~Show Used Input Points";
            this.chkShowUsedInputPoints.UseVisualStyleBackColor = true;
            // 
            // grpInputs
            // 
            this.grpInputs.Controls.Add(this.chkShowInputPoints);
            this.grpInputs.Location = new System.Drawing.Point(13, 11);
            this.grpInputs.Name = "grpInputs";
            this.grpInputs.Size = new System.Drawing.Size(451, 52);
            this.grpInputs.TabIndex = 0;
            this.grpInputs.TabStop = false;
            this.grpInputs.Text = "~Inputs";
            // 
            // chkShowInputPoints
            // 
            this.chkShowInputPoints.AutoSize = true;
            this.chkShowInputPoints.Location = new System.Drawing.Point(19, 23);
            this.mPropertyProvider.SetMask(this.chkShowInputPoints, 2);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowInputPoints, true);
            this.chkShowInputPoints.Name = "chkShowInputPoints";
            this.mPropertyProvider.SetPath(this.chkShowInputPoints, "CurrentRecordEnable");
            this.chkShowInputPoints.Size = new System.Drawing.Size(119, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowInputPoints, CogSubjectInUseModeConstants.Queue);
            this.chkShowInputPoints.TabIndex = 0;
            this.chkShowInputPoints.Text = "~Show Input Points";
            this.chkShowInputPoints.UseVisualStyleBackColor = true;
            // 
            // tpgResults
            // 
            this.tpgResults.Location = new System.Drawing.Point(4, 22);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Padding = new System.Windows.Forms.Padding(3);
            this.tpgResults.Size = new System.Drawing.Size(481, 458);
            this.tpgResults.TabIndex = 2;
            this.tpgResults.Text = "~Results";
            // 
            // pnlSettingsStackPanel
            // 
            this.pnlSettingsStackPanel.Controls.Add(this.pnlNumPointsToIgnore);
            this.pnlSettingsStackPanel.Controls.Add(this.pnlConstraint);
            this.pnlSettingsStackPanel.Location = new System.Drawing.Point(229, 11);
            this.pnlSettingsStackPanel.Name = "pnlSettingsStackPanel";
            this.pnlSettingsStackPanel.Size = new System.Drawing.Size(246, 290);
            this.pnlSettingsStackPanel.TabIndex = 3;
            // 
            // pnlNumPointsToIgnore
            // 
            this.pnlNumPointsToIgnore.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlNumPointsToIgnore.Controls.Add(this.numNumPointsToIgnore);
            this.pnlNumPointsToIgnore.Controls.Add(this.lblNumPointsToIgnore);
            this.pnlNumPointsToIgnore.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNumPointsToIgnore.Location = new System.Drawing.Point(0, 0);
            this.pnlNumPointsToIgnore.Name = "pnlNumPointsToIgnore";
            this.pnlNumPointsToIgnore.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.pnlNumPointsToIgnore.Size = new System.Drawing.Size(246, 23);
            this.pnlNumPointsToIgnore.TabIndex = 4;
            // 
            // numNumPointsToIgnore
            // 
            this.numNumPointsToIgnore.Dock = System.Windows.Forms.DockStyle.Right;
            this.mElectricProvider.SetElectric(this.numNumPointsToIgnore, true);
            this.numNumPointsToIgnore.Location = new System.Drawing.Point(156, 0);
            this.numNumPointsToIgnore.Minimum = 0.0;
            this.numNumPointsToIgnore.MinimumSize = new System.Drawing.Size(85, 20);
            this.numNumPointsToIgnore.Name = "numNumPointsToIgnore";
            this.mPropertyProvider.SetPath(this.numNumPointsToIgnore, "RunParams.NumToIgnore");
            this.numNumPointsToIgnore.Size = new System.Drawing.Size(85, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numNumPointsToIgnore, CogSubjectInUseModeConstants.Queue);
            this.numNumPointsToIgnore.TabIndex = 1;
            // 
            // lblNumPointsToIgnore
            // 
            this.lblNumPointsToIgnore.AutoSize = true;
            this.lblNumPointsToIgnore.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNumPointsToIgnore.Location = new System.Drawing.Point(0, 0);
            this.lblNumPointsToIgnore.Name = "lblNumPointsToIgnore";
            this.lblNumPointsToIgnore.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblNumPointsToIgnore.Size = new System.Drawing.Size(116, 17);
            this.lblNumPointsToIgnore.TabIndex = 0;
            this.lblNumPointsToIgnore.Text = "~Num Points to Ignore:";
            // 
            // pnlConstraint
            // 
            this.pnlConstraint.AutoSize = true;
            this.pnlConstraint.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConstraint.Location = new System.Drawing.Point(0, 0);
            this.pnlConstraint.Name = "pnlConstraint";
            this.pnlConstraint.Size = new System.Drawing.Size(246, 0);
            this.pnlConstraint.TabIndex = 3;
            // 
            // CogFitShapeEditBaseV2
            // 
            this.Name = "CogFitShapeEditBaseV2";
            this.Size = new System.Drawing.Size(748, 402);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.grpInputPoints.ResumeLayout(false);
            this.tpgGraphics.ResumeLayout(false);
            this.grpDiagnosticGraphics.ResumeLayout(false);
            this.grpDiagnosticGraphics.PerformLayout();
            this.grpResults.ResumeLayout(false);
            this.grpResults.PerformLayout();
            this.grpInputs.ResumeLayout(false);
            this.grpInputs.PerformLayout();
            this.pnlSettingsStackPanel.ResumeLayout(false);
            this.pnlSettingsStackPanel.PerformLayout();
            this.pnlNumPointsToIgnore.ResumeLayout(false);
            this.pnlNumPointsToIgnore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
        #region IQ Assembly Classes and Methods

        #region Result Classes

        /// <summary>
        /// Bit flags for CurrentRecordEnable; the input-points check box toggles the value-2 bit.
        /// </summary>
        protected enum CogFitShapeCurrentRecordConstants
        {
            InputPoints = 2
        }
        /// <summary>
        /// Bit flags for LastRunRecordEnable; the used, ignored and fitted-shape check boxes toggle
        /// bits 1, 2 and 4.
        /// </summary>
        protected enum CogFitShapeLastRunRecordConstants
        {
            UsedPoints = 1,
            IgnoredPoints = 2,
            Shape = 4
        }
        /// <summary>
        /// Bit flags for LastRunRecordDiagEnable; the three radio buttons set or clear these two
        /// bits, so at most one is set by the UI.
        /// </summary>
        protected enum CogFitShapeLastRunRecordDiagConstants
        {
            InputImageByReference = 1,
            InputImageDeepCopy = 4
        }
        #endregion

        #region Fitting Result Classes
        /// <summary>
        /// The fit outcome a concrete tool exposes: overall RMS error plus one entry per input
        /// point.
        /// </summary>
        public abstract class CogFitShapeResult
        {
            public abstract double RMSError { get; }
            public abstract IList<CogFitShapeResultPoint> Points { get; }
        }

        /// <summary>
        /// An immutable per-point result: whether the point took part in the fit, its distance and
        /// its coordinates, all fixed by the constructor.
        /// </summary>
        public abstract class CogFitShapeResultPoint
        {
            /// <summary>
            /// Distinguishes used from ignored points in a result.
            /// </summary>
            private readonly bool mIsUsed;
            private readonly double mDistance;
            private readonly double mXCoordinate;
            private readonly double mYCoordinate;

            protected CogFitShapeResultPoint(bool isUsed, double distance, double xCoord, double yCoord)
            {
                mIsUsed = isUsed;
                mDistance = distance;
                mXCoordinate = xCoord;
                mYCoordinate = yCoord;
            }

            public bool IsUsed
            {
                get { return mIsUsed; }
            }

            public double Distance
            {
                get { return mDistance; }
            }

            public double XCoordinate
            {
                get { return mXCoordinate; }
            }

            public double YCoordinate
            {
                get { return mYCoordinate; }
            }
        }
        #endregion

        #region Run Params Classes

        /// <summary>
        /// A live view of one entry in a points adapter, bound by index. X and Y read and write
        /// through the adapter, while the cached copies serve only to decide whether to raise SfX
        /// or SfY.
        /// </summary>
        public class CogFitShapePoint : CogChangedEventBase, IDisposable
        {
            /// <summary>
            /// SfX and SfY are this object's own change flags; SfNextSf is the first free bit for
            /// subclasses.
            /// </summary>
            public const long SfX = 1L;
            public const long SfY = 2L;
            protected const long SfNextSf = 4L;

            private readonly CogFitShapeRunParamsPointsAdapter mSubject;
            private readonly int mIndex;
            /// <summary>
            /// The last values reported, compared against the adapter so Changed is raised only on
            /// a real change.
            /// </summary>
            private double mCachedX, mCachedY;
            private bool mIsDisposed = false;

            /// <summary>
            /// Throws on a null adapter or an index outside 0..NumPoints−1, then snapshots the
            /// coordinates and subscribes to the adapter.
            /// </summary>
            public CogFitShapePoint(CogFitShapeRunParamsPointsAdapter subject, int index)
            {
                if (subject == null)
                    throw new ArgumentNullException("subject");

                mSubject = subject;

                // For example, with 3 points, indices 0 to 2 are accepted and 3 throws.
                if (index < 0 || index >= subject.NumPoints)
                    throw new ArgumentOutOfRangeException();

                mIndex = index;
                mCachedX = mSubject.GetX(mIndex);
                mCachedY = mSubject.GetY(mIndex);
                // The subscription lasts until Dispose, which removes it.
                mSubject.Changed += new CogChangedEventHandler(mSubject_Changed);
            }

            public double X
            {
                // Reads the adapter, not the cache, so the value is current even before the change
                // event arrives.
                get { return mSubject.GetX(mIndex); }
                set
                {
                    mSubject.SetX(mIndex, value);
                }
            }

            public double Y
            {
                get { return mSubject.GetY(mIndex); }
                set
                {
                    mSubject.SetY(mIndex, value);
                }
            }

            public bool IsDisposed
            {
                get { return mIsDisposed; }
            }

            /// <summary>
            /// Responds to the adapter's flags. A count change that leaves this index past the end
            /// disposes the point; an X or Y flag raises SfX or SfY only if the value at this index
            /// actually changed.
            /// </summary>
            void mSubject_Changed(object sender, CogChangedEventArgs e)
            {
                if ((e.StateFlags & CogFitShapeRunParamsPointsAdapter.SfNumPoints) != 0) // the point was removed from the collection
                {
                    // For example, with 4 points, a point at index 3 disposes itself when the
                    // count drops to 3.
                    if (mIndex >= mSubject.NumPoints)
                    {
                        Dispose();
                        return;
                    }
                }
                // Both conditions are needed: the adapter's X flag can be raised by a write at any
                // index, so the value at this index is compared before reporting.
                if ((e.StateFlags & CogFitShapeRunParamsPointsAdapter.SfGetX) != 0 &&
                    mSubject.GetX(mIndex) != mCachedX)
                {
                    mCachedX = mSubject.GetX(mIndex);
                    OnChanged(SfX);
                }
                if ((e.StateFlags & CogFitShapeRunParamsPointsAdapter.SfGetY) != 0 &&
                    mSubject.GetY(mIndex) != mCachedY)
                {
                    mCachedY = mSubject.GetY(mIndex);
                    OnChanged(SfY);
                }
            }

            /// <summary>
            /// Only unsubscribes and marks the object disposed; a second call does nothing. The
            /// adapter's GetPoint makes a fresh point for an index whose cached one is disposed.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!this.mIsDisposed)
                {
                    // A new delegate over the same method compares equal, so this removes the one
                    // added in the constructor.
                    mSubject.Changed -= new CogChangedEventHandler(mSubject_Changed);
                    mIsDisposed = true;
                }
            }
            public void Dispose()
            {
                Dispose(true);
            }
        }

        /// <summary>
        /// A list of point objects kept in step with a points adapter. Its own edits write through
        /// to the adapter while an in-use flag mutes the echo, and adapter changes made elsewhere
        /// are mirrored back into the list. Collection events are raised around each change.
        /// </summary>
        public class CogFitShapePointCollection : CogChangedEventBase, ICogCollectionEvents, IList, ICollection, IEnumerable, IList<CogFitShapePoint>, ICollection<CogFitShapePoint>, IEnumerable<CogFitShapePoint>, IDisposable
        {
            /// <summary>
            /// SfCount shares the value 1 with the adapter's SfNumPoints, so the test in the
            /// adapter handler catches the adapter's count changes.
            /// </summary>
            public const long SfCount = 1L;
            protected const long SfNextSf = 2L;
            private readonly CogFitShapeRunParamsPointsAdapter mRunParamsPointsAdapter;
            private EventHandler mClearing;
            private EventHandler mCleared;
            private CogCollectionInsertEventHandler mInserting;
            private CogCollectionInsertEventHandler mInserted;
            private CogCollectionRemoveEventHandler mRemoving;
            private CogCollectionRemoveEventHandler mRemoved;
            private CogCollectionReplaceEventHandler mReplacing;
            private CogCollectionReplaceEventHandler mReplaced;
            private CogCollectionMoveEventHandler mMoving;
            private CogCollectionMoveEventHandler mMoved;
            /// <summary>
            /// Set while this collection writes to the adapter, so the Changed event that the write
            /// raises is not applied to the list a second time.
            /// </summary>
            private readonly CogInUseFlag mInternallyModifyingRunParamsPoints = new CogInUseFlag();
            /// <summary>
            /// Entries match adapter indices one-to-one; removals refresh the entries after the
            /// removed index to keep this true.
            /// </summary>
            private readonly IList<CogFitShapePoint> mInnerList = new List<CogFitShapePoint>();

            /// <summary>
            /// Fills the list from the adapter's cached point objects, then subscribes for later
            /// changes; the adapter must not be null.
            /// </summary>
            public CogFitShapePointCollection(CogFitShapeRunParamsPointsAdapter pointsAdapter)
            {
                if (pointsAdapter == null)
                    throw new ArgumentNullException("pointsAdapter");

                mRunParamsPointsAdapter = pointsAdapter;
                for (int i = 0; i < mRunParamsPointsAdapter.NumPoints; i++)
                {
                    mInnerList.Add(mRunParamsPointsAdapter.GetPoint(i));
                }
                mRunParamsPointsAdapter.Changed += mRunParamsPointsAdapter_Changed;
            }

            /// <summary>
            /// The adapter itself; toolstrip handlers edit through it directly, and the change
            /// handler below brings the list in line.
            /// </summary>
            public CogFitShapeRunParamsPointsAdapter Subject
            {
                get { return mRunParamsPointsAdapter; }
            }

            protected virtual void OnClearing()
            {
                // Copies the delegate to a local before the null check, so a concurrent
                // unsubscribe cannot null it between the check and the call; the other On* methods
                // follow the same pattern.
                EventHandler eventHandler = mClearing;
                if (eventHandler != null)
                {
                    eventHandler(this, EventArgs.Empty);
                }
            }
            protected virtual void OnCleared()
            {
                EventHandler eventHandler = mCleared;
                if (eventHandler != null)
                {
                    eventHandler(this, EventArgs.Empty);
                }
            }
            protected virtual void OnInserting(CogCollectionInsertEventArgs e)
            {
                var eventHandler = mInserting;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }
            protected virtual void OnInserted(CogCollectionInsertEventArgs e)
            {
                CogCollectionInsertEventHandler eventHandler = mInserted;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }
            protected virtual void OnRemoving(CogCollectionRemoveEventArgs e)
            {
                CogCollectionRemoveEventHandler eventHandler = mRemoving;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }
            protected virtual void OnRemoved(CogCollectionRemoveEventArgs e)
            {
                CogCollectionRemoveEventHandler eventHandler = mRemoved;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }
            protected virtual void OnReplacing(CogCollectionReplaceEventArgs e)
            {
                CogCollectionReplaceEventHandler eventHandler = mReplacing;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }
            protected virtual void OnReplaced(CogCollectionReplaceEventArgs e)
            {
                CogCollectionReplaceEventHandler eventHandler = mReplaced;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }
            protected virtual void OnMoving(CogCollectionMoveEventArgs e)
            {
                CogCollectionMoveEventHandler eventHandler = mMoving;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }
            protected virtual void OnMoved(CogCollectionMoveEventArgs e)
            {
                CogCollectionMoveEventHandler eventHandler = mMoved;
                if (eventHandler != null)
                {
                    eventHandler(this, e);
                }
            }

            /// <summary>
            /// Applies adapter changes made outside this collection. Count changes append or trim
            /// entries with insert and remove events; X and Y flags bring each entry's coordinates
            /// in line with the adapter.
            /// </summary>
            void mRunParamsPointsAdapter_Changed(object sender, CogChangedEventArgs e)
            {
                // The change came from this collection's own write, whose list update and events
                // already happened.
                if (mInternallyModifyingRunParamsPoints.InUse)
                {
                    return;
                }
                if ((e.StateFlags & SfCount) != 0)
                {
                    // Events are raised by the collection that *owns* this
                    // subject, the RunParams collection, but is generically the
                    // Subject in this Change notification.
                    for (int i = mInnerList.Count; i < mRunParamsPointsAdapter.NumPoints; i++)
                    {
                        CogCollectionInsertEventArgs e2 = new CogCollectionInsertEventArgs(
                            i, mRunParamsPointsAdapter.GetPoint(i));
                        OnInserting(e2);
                        // Takes the value from the event args after OnInserting, so a handler that
                        // replaces Value changes what is stored.
                        mInnerList.Add((CogFitShapePoint)e2.Value);
                        OnInserted(e2);
                    }
                    // Trims from the end so indices stay valid while removing. For example, a list
                    // of 5 and an adapter of 2 removes indices 4, 3 and 2.
                    for (int i = mInnerList.Count - 1;
                        i > mRunParamsPointsAdapter.NumPoints - 1; --i)
                    {
                        CogCollectionRemoveEventArgs e2 = new CogCollectionRemoveEventArgs(
                            i, mInnerList[i]);
                        OnRemoving(e2);
                        mInnerList.RemoveAt(i);
                        OnRemoved(e2);
                    }
                    // Raised once after all inserts and removes, not once per item.
                    OnChanged(SfCount);
                }
                if ((e.StateFlags & CogFitShapeRunParamsPointsAdapter.SfGetX) != 0)
                {
                    // Writes the adapter's X into any entry that disagrees with position i; an
                    // entry tied to index i reads the same value and is skipped.
                    for (int i = 0; i < Count; i++)
                    {
                        if (mInnerList[i].X != mRunParamsPointsAdapter.GetX(i))
                        {
                            mInnerList[i].X = mRunParamsPointsAdapter.GetX(i);
                        }
                    }
                }
                if ((e.StateFlags & CogFitShapeRunParamsPointsAdapter.SfGetY) != 0)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        if (mInnerList[i].Y != mRunParamsPointsAdapter.GetY(i))
                        {
                            mInnerList[i].Y = mRunParamsPointsAdapter.GetY(i);
                        }
                    }
                }
            }

            #region ICogCollectionEvents Members

            /// <summary>
            /// The event accessors are explicit ICogCollectionEvents members over private delegate
            /// fields, so the On* methods above can raise them.
            /// </summary>
            event EventHandler ICogCollectionEvents.Clearing
            {
                add { mClearing += value; }
                remove { mClearing -= value; }
            }

            event EventHandler ICogCollectionEvents.Cleared
            {
                add { mCleared += value; }
                remove { mCleared -= value; }
            }

            event CogCollectionInsertEventHandler ICogCollectionEvents.InsertingItem
            {
                add { mInserting += value; }
                remove { mInserting -= value; }
            }

            event CogCollectionInsertEventHandler ICogCollectionEvents.InsertedItem
            {
                add { mInserted += value; }
                remove { mInserted -= value; }
            }

            event CogCollectionRemoveEventHandler ICogCollectionEvents.RemovingItem
            {
                add { mRemoving += value; }
                remove { mRemoving -= value; }
            }

            event CogCollectionRemoveEventHandler ICogCollectionEvents.RemovedItem
            {
                add { mRemoved += value; }
                remove { mRemoved -= value; }
            }

            event CogCollectionReplaceEventHandler ICogCollectionEvents.ReplacingItem
            {
                add { mReplacing += value; }
                remove { mReplacing -= value; }
            }

            event CogCollectionReplaceEventHandler ICogCollectionEvents.ReplacedItem
            {
                add { mReplaced += value; }
                remove { mReplaced -= value; }
            }

            event CogCollectionMoveEventHandler ICogCollectionEvents.MovingItem
            {
                add { mMoving += value; }
                remove { mMoving -= value; }
            }

            event CogCollectionMoveEventHandler ICogCollectionEvents.MovedItem
            {
                add { mMoved += value; }
                remove { mMoved -= value; }
            }

            #endregion

            #region IList Members

            /// <summary>
            /// Returns the first index of the item, which is where it was appended unless the same
            /// object was already in the list.
            /// </summary>
            int IList.Add(object value)
            {
                Add((CogFitShapePoint)value);
                return (IndexOf((CogFitShapePoint)value));
            }

            void IList.Clear()
            {
                Clear();
            }

            bool IList.Contains(object value)
            {
                return Contains((CogFitShapePoint)value);
            }

            int IList.IndexOf(object value)
            {
                return IndexOf((CogFitShapePoint)value);
            }

            void IList.Insert(int index, object value)
            {
                Insert(index, (CogFitShapePoint)value);
            }

            /// <summary>
            /// Fixed size is false because Add and append-only Insert can grow the list.
            /// </summary>
            bool IList.IsFixedSize
            {
                get { return false; }
            }

            bool IList.IsReadOnly
            {
                get { return IsReadOnly; }
            }

            void IList.Remove(object value)
            {
                Remove((CogFitShapePoint)value);
            }

            void IList.RemoveAt(int index)
            {
                RemoveAt(index);
            }

            object IList.this[int index]
            {
                get
                {
                    return this[index];
                }
                set
                {
                    this[index] = (CogFitShapePoint)value;
                }
            }

            #endregion

            #region ICollection Members

            /// <summary>
            /// The array must be a CogFitShapePoint[]; any other array type fails the cast with
            /// InvalidCastException.
            /// </summary>
            void ICollection.CopyTo(Array array, int index)
            {
                CopyTo((CogFitShapePoint[])array, index);
            }

            int ICollection.Count
            {
                get { return Count; }
            }

            bool ICollection.IsSynchronized
            {
                get { return false; }
            }

            /// <summary>
            /// The inner list serves as the lock object for callers that synchronize on SyncRoot.
            /// </summary>
            object ICollection.SyncRoot
            {
                get { return mInnerList; }
            }

            #endregion

            #region IEnumerable Members

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            #endregion

            #region IList<Point> Members

            public int IndexOf(CogFitShapePoint item)
            {
                return mInnerList.IndexOf(item);
            }

            /// <summary>
            /// Only appending is supported: Insert(Count, p) works like Add, and any other index
            /// throws NotSupportedException, because the adapter can only add at the end. For
            /// example, with 4 entries Insert(4, p) appends and Insert(2, p) throws.
            /// </summary>
            public void Insert(int index, CogFitShapePoint item)
            {
                if (index != Count)
                {
                    throw new NotSupportedException();
                }
                CogCollectionInsertEventArgs e = new CogCollectionInsertEventArgs(index, item);
                OnInserting(e);
                mInnerList.Insert(index, item);
                using (mInternallyModifyingRunParamsPoints.StartUsing())
                {
                    // Copies the point's current coordinates into a new adapter entry; the stored
                    // object stays the one passed in.
                    mRunParamsPointsAdapter.AddPoint(item.X, item.Y);
                }
                OnInserted(e);
                OnChanged(SfCount);
            }

            /// <summary>
            /// Removes from the list and the adapter, then replaces entries from the index on with
            /// the adapter's points for their new indices. For example, removing index 1 of 4
            /// refreshes entries 1 and 2.
            /// </summary>
            public void RemoveAt(int index)
            {
                CogCollectionRemoveEventArgs e = new CogCollectionRemoveEventArgs(
                    index, mInnerList[index]);
                OnRemoving(e);
                mInnerList.RemoveAt(index);
                using (mInternallyModifyingRunParamsPoints.StartUsing())
                {
                    mRunParamsPointsAdapter.DeletePoint(index);
                }
                // Must run after DeletePoint, so GetPoint returns objects bound to the shifted
                // indices.
                RefreshPointsFrom(index);
                OnRemoved(e);
                OnChanged(SfCount);
            }

            public CogFitShapePoint this[int index]
            {
                get
                {
                    return mInnerList[index];
                }
                // Stores the given object and writes its coordinates to the adapter at that index;
                // the replacement is not itself tied to the index.
                set
                {
                    CogCollectionReplaceEventArgs e = new CogCollectionReplaceEventArgs(
                        index, mInnerList[index], value);
                    OnReplacing(e);
                    mInnerList[index] = value;
                    using (mInternallyModifyingRunParamsPoints.StartUsing())
                    {
                        mRunParamsPointsAdapter.SetPoint(index, value.X, value.Y);
                    }
                    OnReplaced(e);
                }
            }

            #endregion

            #region ICollection<FitShapePoint> Members

            /// <summary>
            /// Appends to the list and the adapter, raising insert events around the change and
            /// SfCount afterwards.
            /// </summary>
            public void Add(CogFitShapePoint item)
            {
                CogCollectionInsertEventArgs e = new CogCollectionInsertEventArgs(
                    mInnerList.Count, item);
                OnInserting(e);
                mInnerList.Add(item);
                using (mInternallyModifyingRunParamsPoints.StartUsing())
                {
                    mRunParamsPointsAdapter.AddPoint(item.X, item.Y);
                }
                OnInserted(e);
                OnChanged(SfCount);
            }

            /// <summary>
            /// Empties the list and sets the adapter's point count to 0. Clearing and Cleared are
            /// always raised, but SfCount is raised only when there was something to clear.
            /// </summary>
            public void Clear()
            {
                bool raiseChangedEvent = mInnerList.Count > 0;
                OnClearing();
                mInnerList.Clear();
                using (mInternallyModifyingRunParamsPoints.StartUsing())
                {
                    // Setting NumPoints to 0 lets the adapter raise its count change, which
                    // disposes the point objects whose index no longer exists.
                    mRunParamsPointsAdapter.NumPoints = 0;
                }
                OnCleared();
                if (raiseChangedEvent)
                {
                    OnChanged(SfCount);
                }
            }

            public bool Contains(CogFitShapePoint item)
            {
                return mInnerList.Contains(item);
            }

            public void CopyTo(CogFitShapePoint[] array, int arrayIndex)
            {
                mInnerList.CopyTo(array, arrayIndex);
            }

            public int Count
            {
                get { return mInnerList.Count; }
            }

            public bool IsReadOnly
            {
                get { return mInnerList.IsReadOnly; }
            }

            /// <summary>
            /// Takes the index before removing. If the item is absent, Removing is still raised
            /// with index −1, nothing changes and false is returned.
            /// </summary>
            public bool Remove(CogFitShapePoint item)
            {
                CogCollectionRemoveEventArgs e = new CogCollectionRemoveEventArgs(
                    mInnerList.IndexOf(item), item);
                OnRemoving(e);
                if (mInnerList.Remove(item))
                {
                    using (mInternallyModifyingRunParamsPoints.StartUsing())
                    {
                        mRunParamsPointsAdapter.DeletePoint(e.Index);
                    }
                    // Removal shifts the later indices, so those entries are rebound as in
                    // RemoveAt.
                    RefreshPointsFrom(e.Index);
                    OnRemoved(e);
                    OnChanged(SfCount);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Points are bound to an index, so after a removal the entries from that index on are
            /// replaced with the points of their new indices.
            /// </summary>
            private void RefreshPointsFrom(int index)
            {
                for (int i = index; i < mInnerList.Count; i++)
                {
                    mInnerList[i] = mRunParamsPointsAdapter.GetPoint(i);
                }
            }

            #endregion

            #region IEnumerable<FitShapePoint> Members

            /// <summary>
            /// Enumerates the inner list directly, so changing the collection during enumeration
            /// invalidates the enumerator.
            /// </summary>
            public IEnumerator<CogFitShapePoint> GetEnumerator()
            {
                return mInnerList.GetEnumerator();
            }
            #endregion

            /// <summary>
            /// Unsubscribes and then disposes the adapter as well, which disposes the point objects
            /// it created; the collection is treated as the adapter's owner.
            /// </summary>
            public void Dispose()
            {
                mRunParamsPointsAdapter.Changed -= new CogChangedEventHandler(mRunParamsPointsAdapter_Changed);
                mRunParamsPointsAdapter.Dispose();
            }
        }

        /// <summary>
        /// Derive a public class from this to adapt a CogFitShapeTool's
        /// ApplicableRunParams.XPoints and ApplicableRunParams.YPoints arrays
        /// to the standardized collection interface described by CogFitShapePointCollection
        /// </summary>
        public abstract class CogFitShapeRunParamsPointsAdapter : CogChangedEventBase, IDisposable
        {
            /// <summary>
            /// The adapter's change flags: count, X values and Y values. Derived adapters raise
            /// them from their setters, and SfNextSf is the first free bit.
            /// </summary>
            public const long SfNumPoints = 1L;
            public const long SfGetX = 2L;
            public const long SfGetY = 4L;
            protected const long SfNextSf = 8L;

            /// <summary>
            /// Setting NumPoints is how Clear empties the points.
            /// </summary>
            public abstract int NumPoints { get; set; }
            public abstract double GetX(int index);
            public abstract void SetX(int index, double x);
            public abstract double GetY(int index);
            public abstract void SetY(int index, double y);
            public abstract void SetPoint(int index, double x, double y);
            public abstract void AddPoint(double x, double y);
            public abstract void DeletePoint(int index);

            /// <summary>
            /// One live point object per index, reused across calls so list membership tests by
            /// reference see the same instance.
            /// </summary>
            readonly Dictionary<int, CogFitShapePoint> mPointsCreated = new Dictionary<int, CogFitShapePoint>();

            /// <summary>
            /// Returns the cached point for the index, or makes a new one when none exists or the
            /// cached one has disposed itself after its index fell off the end.
            /// </summary>
            public virtual CogFitShapePoint GetPoint(int index)
            {
                if (!mPointsCreated.ContainsKey(index) || mPointsCreated[index].IsDisposed)
                {
                    mPointsCreated[index] = CreateFitShapePoint(index);
                }
                return mPointsCreated[index];
            }
            /// <summary>
            /// A hook for derived adapters that need a derived point type.
            /// </summary>
            protected virtual CogFitShapePoint CreateFitShapePoint(int index)
            {
                return new CogFitShapePoint(this, index);
            }

            /// <summary>
            /// Disposes every cached point, which unsubscribes them from this adapter, then empties
            /// the cache.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    foreach (IDisposable point in mPointsCreated.Values)
                    {
                        point.Dispose();
                    }
                    mPointsCreated.Clear();
                }
            }

            public void Dispose()
            {
                Dispose(true);
            }
        }
        /// <summary>
        /// The run parameters a concrete tool exposes to the editor: the ignore count and the point
        /// collection. Their change flags are 1 and 2, and SfNextSf is the first free bit.
        /// </summary>
        public abstract class CogFitShapeRunParams : CogChangedEventBase, IDisposable
        {
            public const long SfNumToIgnore = 1L;
            public const long SfPoints = 2L;
            protected const long SfNextSf = 4L;

            /// <summary>
            /// Bound to numNumPointsToIgnore and watched by a gate that refreshes the status label.
            /// </summary>
            public abstract int NumToIgnore { get; set; }
            public abstract CogFitShapePointCollection Points { get; }

            /// <summary>
            /// Empty here; derived run parameters release what they own.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
            }
        }
        #endregion

        #region CogFitShape Classes

        /// <summary>
        /// Provides settings about the relationship between the <see cref="CogFitShapeEditBaseV2"/>
        /// and the tool for which it is writing a UI for.
        /// </summary>
        protected internal abstract class CogFitShapeEditSettings
        {
            /// <summary>
            /// Used by the status label: when Points.Count − NumToIgnore falls below this value,
            /// the label shows its not-enough-points message.
            /// </summary>
            public abstract int MinPoints { get; }
            /// <summary>
            /// Substituted for {0} in the fitted-shape check box text and its tooltip.
            /// </summary>
            public abstract string ShapeDisplayName { get; }
        }

        internal class CogDefaultFitShapeEditSettings : CogFitShapeEditSettings
        {
            /// <summary>
            /// A minimum of 0 means only a negative used count, more ignored than present, trips
            /// the point-count warning.
            /// </summary>
            public override int MinPoints { get { return 0; } }
            public override string ShapeDisplayName { get { return "UNDEFINED"; } }
        }

        /// <summary>
        /// This class provides a skeletal implementation of a tool derived from the CogFitShapeTool
        /// itself.  For example, if would allow the Shape Editor and other components within
        /// VisionPro to be implemented without direct knowledge of the underlying tool.  The methods
        /// here should return the same objects as the real underlying tool would - that is, they should
        /// be 'live' links to the tool's internal objects, not copies of those objects at Create*
        /// time.
        /// </summary>
        protected abstract class CogFitShapeTool : CogChangedEventBase, ICogTool, ICogChangedEvent, IComponent, IDisposable
        {
            /// <summary>
            /// The real tool; the explicit ICogTool members forward to it, and the change events
            /// belong to this wrapper.
            /// </summary>
            private readonly ICogTool mWrappedTool;

            /// <summary>
            /// Constant flags for the ICogTool members (1, 2, 4, 8, 16); the static fields below
            /// continue the bit sequence from 32 to 1024, and SfNextSf (2048) is the first free bit
            /// for derived wrappers.
            /// </summary>
            public const long SfCreateCurrentRecord = 1L;
            public const long SfCreateLastRunRecord = 2L;
            public const long SfName = 8L;
            public const long SfRunStatus = 4L;
            public const long SfFailOnInvalidDataBinding = 16L;

            public static long SfRunParams = 512L;
            public static long SfCurrentRecordEnable = 128L;
            public static long SfLastRunRecordEnable = 32L;
            public static long SfLastRunRecordDiagEnable = 64L;
            public static long SfInputImage = 256L;
            public static long SfResult = 1024L;
            protected static long SfNextSf = 2048L;

            /// <summary>
            /// The constructor is protected so users cannot directly derive from this class.
            /// By keeping the constructor protected new abstract members can be added to this
            /// base class without breaking user code.
            /// </summary>
            protected CogFitShapeTool(ICogTool wrappedTool)
            {
                // A wrapper without a real tool to forward to is rejected.
                if (wrappedTool == null)
                    throw new ArgumentNullException("wrappedTool");
                this.mWrappedTool = wrappedTool;
            }

            /// <summary>
            /// Must return live objects, because the editor's gates and bindings watch them rather
            /// than copies.
            /// </summary>
            public abstract CogFitShapeRunParams RunParams
            {
                get;
            }

            public abstract CogFitShapeCurrentRecordConstants CurrentRecordEnable
            {
                get;
                set;
            }
            public abstract CogFitShapeLastRunRecordConstants LastRunRecordEnable
            {
                get;
                set;
            }
            public abstract CogFitShapeLastRunRecordDiagConstants LastRunRecordDiagEnable
            {
                get;
                set;
            }
            /// <summary>
            /// The latest fit outcome for the results view.
            /// </summary>
            public abstract CogFitShapeResult Result
            {
                get;
            }

            /// <summary>
            /// Empty here; derived wrappers release what they own. The public Dispose calls it with
            /// true.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
            }

            #region Skeletal ICogTool Implementation

            /// <summary>
            /// Subscribers are attached directly to the wrapped tool, so Running and Ran fire when
            /// the real tool runs.
            /// </summary>
            event EventHandler ICogTool.Running
            {
                add { mWrappedTool.Running += value; }
                remove { mWrappedTool.Running -= value; }
            }

            event EventHandler ICogTool.Ran
            {
                add { mWrappedTool.Ran += value; }
                remove { mWrappedTool.Ran -= value; }
            }

            CogDictionary ICogTool.UserData
            {
                get { return mWrappedTool.UserData; }
            }

            ICogRecord ICogTool.CreateCurrentRecord()
            {
                return mWrappedTool.CreateCurrentRecord();
            }

            ICogRecord ICogTool.CreateLastRunRecord()
            {
                return mWrappedTool.CreateLastRunRecord();
            }

            /// <summary>
            /// Running through the wrapper runs the real tool.
            /// </summary>
            void ICogTool.Run()
            {
                mWrappedTool.Run();
            }

            string ICogTool.Name
            {
                get { return mWrappedTool.Name; }
                set { mWrappedTool.Name = value; }
            }

            ICogRunStatus ICogTool.RunStatus
            {
                get { return mWrappedTool.RunStatus; }
            }

            CogDataBindingsCollection ICogTool.DataBindings
            {
                get { return mWrappedTool.DataBindings; }
            }

            /// <summary>
            /// Unlike the tool events, Changed belongs to this wrapper's own base, so only changes
            /// raised by the derived wrapper reach listeners.
            /// </summary>
            event CogChangedEventHandler ICogChangedEvent.Changed
            {
                add { base.Changed += value; }
                remove { base.Changed -= value; }
            }

            void ICogChangedEvent.SuspendChangedEvent()
            {
                base.SuspendChangedEvent();
            }

            void ICogChangedEvent.ResumeAndRaiseChangedEvent()
            {
                base.ResumeAndRaiseChangedEvent();
            }

            int ICogChangedEvent.ChangedEventSuspended
            {
                get { return base.ChangedEventSuspended; }
            }

            StateFlagsCollection ICogChangedEvent.StateFlags
            {
                get { return base.StateFlags; }
            }

            /// <summary>
            /// The wrapper has no Disposed event: subscribing or unsubscribing throws
            /// NotSupportedException.
            /// </summary>
            event EventHandler IComponent.Disposed
            {
                add { throw new NotSupportedException(); }
                remove { throw new NotSupportedException(); }
            }

            /// <summary>
            /// The wrapper is never sited: the getter returns null and the setter throws.
            /// </summary>
            System.ComponentModel.ISite IComponent.Site
            {
                get
                {
                    return null;
                }
                set
                {
                    throw new NotSupportedException();
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
            }

            #endregion

        }
        #endregion

        /// <summary>
        /// The input points grid. It sizes its columns as rows arrive until it has rows while
        /// created, and disables its toolstrip while the subject is in use.
        /// </summary>
        private class CogInputPointsGrid : CogEditGrid
        {
            /// <summary>
            /// Becomes true once a resize happens with rows present on a created grid; before that,
            /// every added batch triggers a resize.
            /// </summary>
            private bool mColumnsInitiallySized = false;

            public CogInputPointsGrid()
                : this(false, false)
            {
            }

            /// <summary>
            /// Passes false to the base for subjectInUse and then sets SubjectInUse through the
            /// property, so SubjectInUseChanged runs and the toolstrip state follows.
            /// </summary>
            public CogInputPointsGrid(bool subjectInUse, bool enableDelegateQueuing)
                : base(false, enableDelegateQueuing)
            {
                DataGridView.RowsAdded += CogGridView_RowsAdded;

                EnableDelegateQueuing = enableDelegateQueuing;
                SubjectInUse = subjectInUse;
            }

            private void CogGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
            {
                CogGridView gridView = (CogGridView)sender;

                // Early resizes can run before the grid is created or while it has no rows, so the
                // flag stays false until a resize happens in a state where widths can settle.
                if (!mColumnsInitiallySized)
                {
                    gridView.AutoResizeColumns();
                    if (gridView.RowCount > 0 && gridView.Created)
                    {
                        mColumnsInitiallySized = true;
                    }
                }
            }

            /// <summary>
            /// While the subject is in use, add, remove and move are blocked, since they write
            /// straight into the adapter.
            /// </summary>
            protected override void SubjectInUseChanged()
            {
                base.SubjectInUseChanged();
                ForceDisableToolStrip = SubjectInUse;
            }
        }

        #endregion
    }
}

#endregion
