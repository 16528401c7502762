using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The controller's state as properties over its dynamic values, the handlers its constructor
    /// wires, the status line and the auto-scroll timer.
    /// </summary>
    internal partial class SolmetorInSightDisplayController
    {
        /// <summary>
        /// Auto-scroll while a drag leaves the visible cells: the farther the mouse is outside (in
        /// pixels, up to each distance), the shorter the interval and the larger the step.
        /// </summary>
        internal static readonly int[] ScrollDistances = { 16, 48, 96, int.MaxValue };
        internal static readonly int[] ScrollIntervals = { 200, 100, 50, 25 };
        internal static readonly int[] ScrollOffsets = { 1, 1, 2, 4 };

        private string mStatusInformation;

        internal ExpressionParser Parser
        {
            get { return mParser; }
        }

        internal SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
        }

        internal SolmetorInSightDisplay ParentDisplay
        {
            get { return mParentDisplay; }
        }

        internal SolmetorInSightDisplayController[] Siblings
        {
            get { return mSiblings; }
            set { mSiblings = value ?? new SolmetorInSightDisplayController[0]; }
        }

        internal SolmetorInSightDisplayConnection Connection
        {
            get { return mConnection; }
            set
            {
                if (ReferenceEquals(mConnection, value))
                    return;
                if (mConnection != null)
                {
                    if (mConnection.ConnectedInSight != null && this.InSight != null)
                        DetachOldInSight();
                    mConnection.InSightConnecting -= Connection_InSightConnecting;
                    mConnection.InSightConnectingComplete -= Connection_InSightConnectingComplete;
                    mConnection.InSightAttached -= Connection_InSightAttached;
                    mConnection.InSightDetaching -= Connection_InSightDetaching;
                    mConnection.ActivateLinkDialog -= Connection_ActivateLinkDialog;
                    mConnection.StateChanged -= Connection_StateChanged;
                    mConnection.FreeConnection(mDisplay);
                }
                mConnection = value;
                if (mConnection != null)
                {
                    mConnection.AutoReconnect = mAutoReconnect;
                    mConnection.InSightConnecting += Connection_InSightConnecting;
                    mConnection.InSightConnectingComplete += Connection_InSightConnectingComplete;
                    mConnection.InSightAttached += Connection_InSightAttached;
                    mConnection.InSightDetaching += Connection_InSightDetaching;
                    mConnection.ActivateLinkDialog += Connection_ActivateLinkDialog;
                    mConnection.StateChanged += Connection_StateChanged;
                    mConnection.AddConnection(mDisplay);
                    if (mConnection.ConnectedInSight != null)
                        AttachNewInSight();
                }
            }
        }

        internal DisplayStateInfo StateInfo
        {
            get { return mStateStack.StateInfo; }
        }

        public SolmetorDisplayState State
        {
            get { return mStateStack.State; }
        }

        internal Form StateDialog
        {
            get { return StateInfo.Dialog; }
        }

        internal bool DialogMode
        {
            get { return mDialogRange.IsDialogMode; }
        }

        internal SolmetorCellRange DialogRange
        {
            get { return mDialogRange.Value; }
        }

        internal SolmetorResultSet ActiveResults
        {
            get { return mActiveResultSet.Value; }
        }

        /// <summary>
        /// The results shown; setting them hands them to the display at once.
        /// </summary>
        public SolmetorResultSet Results
        {
            get { return mActiveResultSet.Value; }
            set
            {
                mResultSet.Value = value;
                GetDisplayedResults();
            }
        }

        public bool ReadOnly
        {
            get { return mReadOnly.Value; }
            set { mReadOnly.Value = value; }
        }

        internal SolmetorInSightSecurityAccess PresentationLevel
        {
            get { return mPresentationLevel.Value; }
            set { mPresentationLevel.Value = value; }
        }

        internal Size ControlSize
        {
            get { return mControlSize.Value; }
            set { mControlSize.Value = value; }
        }

        public SolmetorCellLocation CurrentCell
        {
            get { return mCurrentCell.Value; }
            set { mCurrentCell.Value = value; }
        }

        public string CurrentCellExpression
        {
            get { return mCurrentCellExpression.Value; }
            set { mCurrentCellExpression.Value = value; }
        }

        public SolmetorCellRange SelectedRange
        {
            get { return mSelectedRange.Value; }
            set { mSelectedRange.Value = value; }
        }

        public SolmetorCellLocation GridOffset
        {
            get { return mScrollPosition.GridOffset; }
            set { mScrollPosition.GridOffset = value; }
        }

        internal SolmetorCellLocation ScrollPosition
        {
            get { return mScrollPosition.Value; }
            set { mScrollPosition.Value = value; }
        }

        internal SolmetorCellRange ScrollRange
        {
            get { return mScrollRange.Value; }
        }

        internal SolmetorCellRange VisibleRangeNonHidden
        {
            get { return mVisibleRangeNonHidden.Value; }
        }

        /// <summary>
        /// The grid scale of the view shown: setting it sets the custom view's scale while the
        /// custom view is shown, the normal view's otherwise.
        /// </summary>
        public double GridScale
        {
            get { return mGridScale.Value; }
            set
            {
                if (mShowCustomViewNow.Value)
                    mCustomViewGridScale.Value = value;
                else
                    mNormalViewGridScale.Value = value;
            }
        }

        public double ImageScale
        {
            get { return mImageScale.Value; }
            set { mImageScale.Value = value; }
        }

        public PointF ImageOffset
        {
            get { return mImageOffset.Value; }
            set { mImageOffset.Value = value; }
        }

        /// <summary>
        /// Scale first, so the offset is constrained against the new scale.
        /// </summary>
        internal void SetImageScaleAndOffset(double scale, PointF offset)
        {
            mImageScale.Value = scale;
            mImageOffset.Value = offset;
        }

        public SolmetorImageOrientation ImageOrientation
        {
            get { return mImageOrientation.Value; }
            set { mImageOrientation.Value = value; }
        }

        public SolmetorReferenceRange[] ReferenceRanges
        {
            get { return mReferenceRanges.Value; }
            set { mReferenceRangeArray.Value = value; }
        }

        public bool ShowCustomView
        {
            get { return mShowCustomView.Value; }
            set { mShowCustomView.Value = value; }
        }

        public bool ShowEntireSheet
        {
            get { return mShowEntireSheet.Value; }
            set { mShowEntireSheet.Value = value; }
        }

        internal int SheetIndex
        {
            get { return mSheetIndex.Value; }
            set { mSheetIndex.Value = value; }
        }

        internal SolmetorSheetContext SheetContext
        {
            get { return mSheetInfo.SheetContext; }
        }

        internal bool JobIsProtected
        {
            get { return mJobProtection.IsProtected; }
        }

        internal bool IsLiveAcquisition
        {
            get { return mLiveAcquisition.Value; }
        }

        internal bool PlayActive
        {
            get { return mPlayActive.Value; }
            set { mPlayActive.Value = value; }
        }

        internal bool RecordActive
        {
            get { return mRecordActive.Value; }
            set { mRecordActive.Value = value; }
        }

        #region Status line

        public string StatusInformation
        {
            get { return mStatusInformation; }
        }

        public SolmetorStatusInformationState StatusInformationState
        {
            get { return mStatusInformationState; }
        }

        /// <summary>
        /// Sets the status line; the display raises StatusInformationChanged only on a change.
        /// </summary>
        public void SetStatusInformation(string value, SolmetorStatusInformationState state)
        {
            if (mStatusInformation == value && mStatusInformationState == state)
                return;
            mStatusInformation = value;
            mStatusInformationState = state;
            mDisplay.OnStatusInformationChanged();
        }

        #endregion

        #region Handlers wired in the constructor

        private void PlayActive_Changed(object sender, EventArgs e)
        {
            // Playback replaces the live results: editing states end, and the status shows the
            // played results.
            ResetToNormalState(false, true);
            mDisplay.Invalidate();
        }

        private void RecordActive_Changed(object sender, EventArgs e)
        {
            mDisplay.Invalidate();
        }

        private void mStateStack_Changed(object sender, SolmetorDisplayStateChangedEventArgs e)
        {
            PositionFormulaTextBox(State);
            UpdateCursorFeedback();
            mDisplay.Invalidate();
        }

        private void SheetInfo_Changed(object sender, EventArgs e)
        {
            // Another sheet (or job) brings its own views, row and column sizes.
            ReadViewInfoFromJob();
            mDisplay.Invalidate();
        }

        private void GridScalesChanged(object sender, EventArgs e)
        {
            PositionFormulaTextBox(State);
            mDisplay.Invalidate();
        }

        private void mOnLine_Changed(object sender, EventArgs e)
        {
            // Going online ends any edit in progress: the sensor runs the job as it stands.
            if (mOnLine.Value && State != SolmetorDisplayState.Normal)
                ResetToNormalState(false, true);
            mDisplay.Invalidate();
        }

        private void mLiveAcquisition_Changed(object sender, EventArgs e)
        {
            UpdatePixelValueStatusInformation();
            mDisplay.Invalidate();
        }

        private void mImageScale_Changed(object sender, EventArgs e)
        {
            UpdatePixelValueStatusInformation();
            mDisplay.Invalidate();
        }

        private void mImageOffset_Changed(object sender, EventArgs e)
        {
            mDisplay.Invalidate();
        }

        private void mImageScrolling_Changed(object sender, EventArgs e)
        {
            mDisplay.Invalidate();
        }

        private void mScrollBarVisibility_Changed(object sender, EventArgs e)
        {
            PositionFormulaTextBox(State);
            mDisplay.Invalidate();
        }

        private void OnReferenceRangeArrayChanged(object sender, EventArgs e)
        {
            mDisplay.Invalidate();
        }

        private void mDisplay_ShowCustomViewChanged(object sender, EventArgs e)
        {
            GetDisplayedResults();
            mDisplay.Invalidate();
        }

        private void IspClient_NativeImageConfigurationChanged(object sender, EventArgs e)
        {
            if (mDisplay.InvokeRequired)
            {
                mDisplay.BeginInvoke(new EventHandler(IspClient_NativeImageConfigurationChanged), sender, e);
                return;
            }
            UpdateImageConfiguration(ForceCropScale.NoForce);
        }

        /// <summary>
        /// While a drag is held outside the visible cells, each tick scrolls by the step the mouse
        /// move chose and repeats the move, so the selection follows the scrolled grid.
        /// </summary>
        private void mScrollTimer_Tick(object sender, EventArgs e)
        {
            SolmetorCellRange range = ScrollRange;
            SolmetorCellLocation position = mScrollPosition.Value;
            int row = Math.Max(range.Row, Math.Min(range.LastRow, position.Row + mScrollTimerOffset.Y));
            int column = Math.Max(range.Column, Math.Min(range.LastColumn, position.Column + mScrollTimerOffset.X));
            SolmetorCellLocation newPosition = new SolmetorCellLocation(row, column);
            if (newPosition == position)
            {
                mScrollTimer.Enabled = false;
                return;
            }
            mScrollPosition.Value = newPosition;
            if (mLastMouseEventArgs != null)
                OnMouseMove(mLastMouseEventArgs);
        }

        #endregion

        #region Geometry and drawing for the display

        /// <summary>
        /// Paints the display into g.
        /// </summary>
        internal void Draw(Graphics g, Rectangle clip)
        {
            mDrawing.Draw(g, clip);
        }

        internal void InvalidateGridBufferContents()
        {
            ((ISolmetorDisplayContext)this).InvalidateGridBufferContents();
        }

        /// <summary>
        /// The client rectangle the cells of the range cover.
        /// </summary>
        internal Rectangle GetCellBounds(SolmetorCellRange range)
        {
            return mGridDimensions.GridToClient(mCellDimensions.CellToGrid(range));
        }

        /// <summary>
        /// The cell under a client point.
        /// </summary>
        internal SolmetorCellLocation GetCellAtPoint(Point clientPoint)
        {
            return mCellDimensions.GridToCell(mGridDimensions.ClientToGrid(clientPoint));
        }

        /// <summary>
        /// The control size that shows the range whole: its cells at the grid scale, the headers
        /// when grid lines show, and the frame of the control.
        /// </summary>
        internal Size GetDesiredSize(SolmetorCellRange range)
        {
            Rectangle sheet = mSheet.CellToSheetNoHeader(range.Location);
            Rectangle last = mSheet.CellToSheetNoHeader(new SolmetorCellLocation(range.LastRow, range.LastColumn));
            int width = last.Right - sheet.Left;
            int height = last.Bottom - sheet.Top;
            Size header = mHeaderSize.ScaledSize;
            Size border = mDisplay.Size - mDisplay.ClientSize;
            return new Size(width + header.Width + border.Width, height + header.Height + border.Height);
        }

        /// <summary>
        /// Scales the custom view's grid so the view fills the display's bounds.
        /// </summary>
        internal void SizeCustomViewToFit()
        {
            if (mView.Value == null)
                return;
            Rectangle view = mView.Value.Bounds;
            Rectangle bounds = mBounds.Value;
            if (view.Width <= 0 || view.Height <= 0 || bounds.Width <= 0 || bounds.Height <= 0)
                return;
            double scale = Math.Min((double)bounds.Width / view.Width, (double)bounds.Height / view.Height);
            mCustomViewGridScale.Value = Math.Max(DisplayGridScaleBase.MinimumGridScaleValue, Math.Min(DisplayGridScaleBase.MaximumGridScaleValue, scale));
        }

        /// <summary>
        /// The sensor location under the mouse pointer.
        /// </summary>
        internal Point? CursorSensorPoint
        {
            get
            {
                Point client = mDisplay.PointToClient(Control.MousePosition);
                if (!mImageDrawingRectangle.Value.Contains(client))
                    return null;
                SolmetorImageLocation sensor = ClientToSensor(client);
                Size size = mSensorPositioningMap.SensorSize;
                Point pt = new Point((int)Math.Floor(sensor.Column), (int)Math.Floor(sensor.Row));
                if (pt.X < 0 || pt.Y < 0 || pt.X >= size.Width || pt.Y >= size.Height)
                    return null;
                return pt;
            }
        }

        internal void SetMouseBrush(SolmetorDisplayMouseBrush brush)
        {
            mMouseBrush = brush;
            UpdateCursorFeedback();
        }

        #endregion

        #region Dialogs, insertion and keys for the display

        /// <summary>
        /// Opens a dialog as a new display state; the state ends when the dialog closes. With wait
        /// the call returns only after the dialog has closed (messages are pumped meanwhile). The
        /// settings dialogs of the edit menu open exclusive.
        /// </summary>
        internal void OpenDialog(Form dialog, bool exclusive = true, bool wait = false)
        {
            BeginNewState(SolmetorDisplayState.Dialog, null, null, dialog, exclusive);
            OpenDialogInternal(dialog, exclusive);
            if (wait)
            {
                while (mOpenDialogs.Contains(dialog) && !dialog.IsDisposed)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Shows the dialog over the display's form; an exclusive dialog disables that form until
        /// it closes.
        /// </summary>
        private void OpenDialogInternal(Form dialog, bool exclusive)
        {
            if (!mOpenDialogs.Contains(dialog))
            {
                mOpenDialogs.Add(dialog);
                dialog.FormClosed += OpenDialog_FormClosed;
            }
            Form owner = mDisplay.FindForm();
            if (owner != null && dialog.Owner == null && !ReferenceEquals(owner, dialog))
                dialog.Owner = owner;
            if (exclusive && owner != null)
                owner.Enabled = false;
            dialog.Show();
        }

        private void OpenDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form dialog = (Form)sender;
            dialog.FormClosed -= OpenDialog_FormClosed;
            mOpenDialogs.Remove(dialog);
            Form owner = dialog.Owner;
            if (owner != null && !owner.Enabled)
                owner.Enabled = true;
            if (ReferenceEquals(StateDialog, dialog))
                EndCurrentDisplayState(dialog.DialogResult == DialogResult.OK, true);
        }

        /// <summary>
        /// Inserting a function puts it in the cell through its property sheet, where its
        /// arguments are set.
        /// </summary>
        internal void InsertFunction(SolmetorCellLocation location, string expression)
        {
            CurrentCell = location;
            OpenPropertySheet(location, expression);
        }

        /// <summary>
        /// Inserting a snippet loads the snippet file into the sheet at the cell, as a dropped
        /// snippet file is.
        /// </summary>
        internal void InsertSnippet(SolmetorCellLocation location, string path)
        {
            using (System.IO.FileStream stream = System.IO.File.OpenRead(path))
            {
                Snippet.InsertSnippet(InSight, location, stream);
            }
        }

        /// <summary>
        /// The bounds graphics of a cell are edited in: the region of the image shown.
        /// </summary>
        internal RectangleF GetGraphicsEditBounds(SolmetorCellLocation location)
        {
            SolmetorResultSet results = mActiveResultSet.Value;
            if (results == null || results.Image == null)
                return RectangleF.Empty;
            Rectangle region = results.Image.CroppedRegion;
            return new RectangleF(region.Left, region.Top, region.Width, region.Height);
        }

        /// <summary>
        /// Keys of the grid: Escape cancels the state in progress; in the normal state the arrow
        /// keys and Tab move the current cell within the active range.
        /// </summary>
        internal bool ProcessCmdKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Escape && State != SolmetorDisplayState.Normal && State != SolmetorDisplayState.Connecting)
            {
                EndCurrentDisplayState(false);
                return true;
            }
            if (State != SolmetorDisplayState.Normal)
                return false;

            int rows = 0;
            int columns = 0;
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: rows = -1; break;
                case Keys.Down: rows = 1; break;
                case Keys.Left: columns = -1; break;
                case Keys.Right: columns = 1; break;
                case Keys.Tab: columns = (keyData & Keys.Shift) != 0 ? -1 : 1; break;
                default: return false;
            }
            SolmetorCellRange range = mActiveRange.Value;
            if (range.IsEmpty)
                return false;
            SolmetorCellLocation cell = CurrentCell;
            int row = Math.Max(range.Row, Math.Min(range.LastRow, cell.Row + rows));
            int column = Math.Max(range.Column, Math.Min(range.LastColumn, cell.Column + columns));
            SolmetorCellLocation next = new SolmetorCellLocation(row, column);
            CurrentCell = next;
            EnsureCellIsVisible(next);
            return true;
        }

        #endregion
    }
}
