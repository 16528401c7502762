namespace Cognex.InSight.Controls.Display.Internal {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.Common;
    using Cognex.Explorer;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Services;
    using Cognex.Explorer.Framework;

    /// <summary>
    /// The controller's engine: hit tests, selection, drag and drop, zoom, cursor feedback, the
    /// pixel status line, the image configuration handed to the sensor, the tool bitmaps and the
    /// trace helpers that the other pieces call.
    /// </summary>
    internal partial class SolmetorInSightDisplayController {
        /// <summary>Width of the line drawn around the grid, in client pixels.</summary>
        internal const int BorderWidth = 1;

        /// <summary>Key of the cell tag dictionary entry that stores the normal and custom view grid scales.</summary>
        private const string GridScalesKey = "GridScales";

        /// <summary>Event of the system resource that carries the sensor's GUI action requests.</summary>
        private const string GuiActionRequestEventPath = "guiActionRequest";

        /// <summary>Prefix of the state transition trace lines.</summary>
        private const string TracePrefix = "Display: ";

        /// <summary>Distance (pixels) from a row or column divider within which the resize cursor shows.</summary>
        private const int DividerHitTolerance = 2;

        internal static readonly Cursor sCursorJumpToDialog = Cursors.Hand;
        internal static readonly Cursor s_curInsertAbsoluteReference = Cursors.Cross;
        internal static readonly Cursor s_curInsertRelativeReference = Cursors.UpArrow;
        internal static readonly Cursor sCursorPencil = Cursors.Cross;
        internal static readonly Cursor sCursorEyeDropper = Cursors.Hand;
        internal static readonly Cursor sCursorBrushCrosshairs = Cursors.Cross;

        /// <summary>The display's trace switch (configuration switch "InSightDisplay").</summary>
        internal static readonly TraceSwitch mTrace = new TraceSwitch("InSightDisplay", "In-Sight display control");

        private static Bitmap s_bmpButton;
        private static Bitmap s_bmpButtonSelected;
        private static Bitmap s_bmpButtonDisabled;
        private static Bitmap s_bmpButtonSelectedDisabled;

        private static readonly TelvarenTraceChannelWriter sTrace = new TelvarenTraceChannelWriter();

        /// <summary>How UpdateImageConfiguration picks the region it asks of the sensor.</summary>
        internal enum ForceCropScale {
            /// <summary>The region follows the display's zoom and scroll.</summary>
            NoForce,
            /// <summary>The entire field of view, whatever the zoom.</summary>
            ForceEntireFov,
            /// <summary>The region that was last asked for live video.</summary>
            ForceLastVideo,
        }

        private int mMouseReferenceRangeNumberValue = -1;
        private Rectangle mLastVideoSensorRegion = Rectangle.Empty;
        private bool mMouseMagnifyActive;
        private bool mMouseDragImageActive;
        private string mPixelStatus;

        /// <summary>
        /// A control a cell shows over the grid (ISolmetorDisplayContext.AddControl); the host list
        /// is ordered by the hash of the cell, so a cell's controls are found together.
        /// </summary>
        private sealed class HostControlInfo {
            internal HostControlInfo(SolmetorCellLocation cellLocation, Control control) {
                CellLocation = cellLocation;
                Control = control;
            }

            internal SolmetorCellLocation CellLocation { get; }

            internal Control Control { get; }

            public override int GetHashCode() {
                return CellLocation.GetHashCode();
            }

            public override bool Equals(object obj) {
                HostControlInfo other = obj as HostControlInfo;
                return other != null && other.CellLocation == CellLocation && ReferenceEquals(other.Control, Control);
            }
        }

        /// <summary>A sensor message read on the UI thread.</summary>
        private delegate void IspMessageHandler(IspReader br);

        #region Trace

        private sealed class TelvarenTraceChannelWriter {
            internal int Indent;
        }

        internal static void TraceError(string message) {
            Trace.WriteLineIf(mTrace.TraceError, message, "Display");
        }

        internal static void TraceVerbose(string message) {
            Debug.WriteLine(new string(' ', sTrace.Indent * 2) + message, "Display");
        }

        internal static void TraceInfo(string message) {
            Trace.WriteLine(new string(' ', sTrace.Indent * 2) + message, "Display");
        }

        /// <summary>Indents the trace lines written until the returned scope is disposed.</summary>
        private static IDisposable TraceIndent() {
            sTrace.Indent++;
            return new TraceIndentScope();
        }

        private sealed class TraceIndentScope : IDisposable {
            private bool mDisposed;

            public void Dispose() {
                if (!mDisposed) {
                    mDisposed = true;
                    sTrace.Indent--;
                }
            }
        }

        #endregion

        #region State shorthands

        internal SolmetorInSightDisplayEdit Edit => mEdit;

        internal SolmetorCellRange ActiveRange => mActiveRange.Value;

        internal SolmetorCellRange VisibleRange => mVisibleRange.Value;

        internal Size HeaderSize => mHeaderSize.ScaledSize;

        internal ScrollBars ShowScrollBarsNow => mScrollBarVisibility.ShowScrollBarsNow;

        /// <summary>The cell's rectangle in client coordinates.</summary>
        internal Rectangle CellToClient(SolmetorCellLocation location) {
            return mGridDimensions.GridToClient(mCellDimensions.CellToGrid(location));
        }

        /// <summary>The range's rectangle in client coordinates.</summary>
        internal Rectangle CellToClient(SolmetorCellRange range) {
            return mGridDimensions.GridToClient(mCellDimensions.CellToGrid(range));
        }

        /// <summary>Brings every computed value the drawing reads up to date (an offscreen print display draws at once).</summary>
        internal void PrepareToDraw() {
            mScrollBarVisibility.Validate();
            mGridBufferContents.Validate();
        }

        /// <summary>The clipboard changed: the paste actions look at its new content.</summary>
        internal void OnClipBoardChanged() {
            mClipboardData.Value = Clipboard.GetDataObject();
        }

        private bool Focused => mFocused.Value;

        private Rectangle Bounds => mBounds.Value;

        private ISolmetorImageBuffer mImageBuffer => mTransposedImageBuffer.Value;

        private SolmetorKeyboardState mKeyboardState => new SolmetorKeyboardState { Shift = ShiftKey, Control = ControlKey, Alt = (Control.ModifierKeys & Keys.Alt) != 0 };

        internal bool ShiftKey => (Control.ModifierKeys & Keys.Shift) != 0;

        internal bool ControlKey => (Control.ModifierKeys & Keys.Control) != 0;

        internal DisplayGridRow[] NonHiddenRows => mSheet.NonHiddenRows;

        internal DisplayGridColumn[] NonHiddenColumns => mSheet.NonHiddenColumns;

        /// <summary>The current cell the user moves with the keys: the reference range's while one is being placed.</summary>
        internal SolmetorCellLocation InteractiveCurrentCell =>
            mStateStack.EditingReferenceRanges || mStateStack.DialogEditingReferenceRanges ? mReferenceRangeCurrentCell : CurrentCell;

        /// <summary>The selection the keys extend: the placed reference range while one is edited, else the selected range.</summary>
        internal SolmetorCellRange InteractiveSelectedRange {
            get {
                if (mStateStack.EditingReferenceRanges || mStateStack.DialogEditingReferenceRanges) {
                    SolmetorReferenceRange reference = GetEditedReferenceRange();
                    if (reference != null) {
                        return reference.Range;
                    }
                }
                return SelectedRange;
            }
        }

        internal int MouseReferenceRangeNumber {
            get { return mMouseReferenceRangeNumberValue; }
            set { mMouseReferenceRangeNumberValue = value; }
        }

        public bool ShowGrid {
            get { return mShowGrid.Value; }
            set { mShowGrid.Value = value; }
        }

        public bool ShowGraphics {
            get { return mShowGraphics.Value; }
            set { mShowGraphics.Value = value; }
        }

        public bool ShowImageSaturation {
            get { return mShowImageSaturation.Value; }
            set { mShowImageSaturation.Value = value; }
        }

        public SolmetorDisplayZoom ImageZoomMode {
            get { return mImageZoomMode.Value; }
            set {
                mImageZoomMode.Value = value;
                UpdateImageConfiguration(ForceCropScale.NoForce);
            }
        }

        internal bool DialogUndoOnCancelEnabled {
            get { return mDialogUndoOnCancelEnabled; }
            set { mDialogUndoOnCancelEnabled = value; }
        }

        /// <summary>First visible grid row, in non-hidden rows; setting it scrolls the grid.</summary>
        internal int ScrollRow {
            get { return mSheet.CellToNonHiddenRow(ScrollPosition.Row); }
            set {
                if (NonHiddenRows.Length == 0) {
                    return;
                }
                int row = Math.Max(0, Math.Min(value, NonHiddenRows.Length - 1));
                ScrollPosition = new SolmetorCellLocation(mSheet.NonHiddenToCellRow(row), ScrollPosition.Column);
            }
        }

        /// <summary>The visible cells' area in grid coordinates, headers excluded.</summary>
        internal Rectangle VisibleCellBounds {
            get {
                Rectangle grid = new Rectangle(Point.Empty, mGridDimensions.GridBounds.Size);
                Size header = mHeaderSize.ScaledSize;
                grid.X += header.Width + BorderWidth;
                grid.Y += header.Height + BorderWidth;
                grid.Width = Math.Max(0, grid.Width - header.Width - BorderWidth * 2);
                grid.Height = Math.Max(0, grid.Height - header.Height - BorderWidth * 2);
                return grid;
            }
        }

        /// <summary>True while the result shown was cropped or scaled by the sensor.</summary>
        private bool IsCroppedScaledResult {
            get {
                SolmetorResultSet results = ActiveResults;
                if (results == null || results.Image == null) {
                    return false;
                }
                Rectangle cropped = results.Image.IncomingCroppedRegion;
                return !cropped.IsEmpty && cropped.Size != mSensorPositioningMap.SensorSize;
            }
        }

        #endregion

        #region Mouse modes

        /// <summary>The magnifier is on: Z held, or the magnify brush chosen.</summary>
        internal bool IsMouseMagnifyImage =>
            mMouseBrush == SolmetorDisplayMouseBrush.ZoomIn || mMouseBrush == SolmetorDisplayMouseBrush.ZoomOut || (mShowImageNow.Value && (Control.ModifierKeys & Keys.Alt) != 0 && !ShiftKey);

        /// <summary>Image dragging is on: the pan brush, or Alt+Shift held over a shown image.</summary>
        internal bool IsMouseDragImage =>
            mMouseBrush == SolmetorDisplayMouseBrush.Pan || (mShowImageNow.Value && (Control.ModifierKeys & Keys.Alt) != 0 && ShiftKey);

        /// <summary>A magnify drag runs or may start on the next click.</summary>
        internal bool MouseMagnifyActive {
            get { return mMouseMagnifyActive || mMouseState.Value == MouseStates.MouseDraggingMagnifyRectangle || IsMouseMagnifyImage; }
            set { mMouseMagnifyActive = value; UpdateCursorFeedback(); }
        }

        /// <summary>An image drag runs or may start on the next click.</summary>
        internal bool MouseDragImageActive {
            get { return mMouseDragImageActive || mMouseState.Value == MouseStates.MouseDraggingImage || IsMouseDragImage; }
            set { mMouseDragImageActive = value; UpdateCursorFeedback(); }
        }

        /// <summary>The cursor of the display control.</summary>
        public Cursor Cursor {
            get { return mCursor; }
            set {
                mCursor = value ?? Cursors.Default;
                if (mDisplay != null && !mDisplay.IsDisposed) {
                    mDisplay.Cursor = mCursor;
                }
            }
        }

        /// <summary>
        /// Sets the cursor for the mouse mode: magnify, image drag, a chosen brush, a wait while a
        /// job loads or the display waits, else the default.
        /// </summary>
        internal void UpdateCursorFeedback() {
            Cursor cursor;
            if (mMouseState.Value == MouseStates.MouseDraggingMagnifyRectangle || (mMouseMagnifyActive || IsMouseMagnifyImage)) {
                cursor = Cursors.Cross;
            } else if (mMouseState.Value == MouseStates.MouseDraggingImage) {
                cursor = Cursors.SizeAll;
            } else if (mMouseDragImageActive || IsMouseDragImage) {
                cursor = Cursors.Hand;
            } else if (mMouseBrush != SolmetorDisplayMouseBrush.None) {
                cursor = Cursors.Cross;
            } else if (mStateStack.State == SolmetorDisplayState.Waiting || mJobLoadInProgress.Value) {
                cursor = Cursors.WaitCursor;
            } else {
                return;
            }
            Cursor = cursor;
        }

        /// <summary>The resize or move cursor of a reference range handle.</summary>
        internal Cursor GetResizeCursor(ReferenceRangeHandles handle) {
            switch (handle) {
                case ReferenceRangeHandles.ResizeLeftTop:
                case ReferenceRangeHandles.ResizeRightBottom:
                    return Cursors.SizeNWSE;
                case ReferenceRangeHandles.ResizeRightTop:
                case ReferenceRangeHandles.ResizeLeftBottom:
                    return Cursors.SizeNESW;
                case ReferenceRangeHandles.MoveLeft:
                case ReferenceRangeHandles.MoveTop:
                case ReferenceRangeHandles.MoveRight:
                case ReferenceRangeHandles.MoveBottom:
                case ReferenceRangeHandles.MoveCenter:
                    return Cursors.SizeAll;
                default:
                    return Cursors.Default;
            }
        }

        /// <summary>
        /// Grid-area mouse moves with no button state to follow: the cursor over a control that
        /// takes clicks, and the pending reference insertion cursor.
        /// </summary>
        internal void HandleCellMouseMove(Point gridPt, ref Cursor cursor, MouseEventArgs e) {
            GridControl control = FindControl(gridPt);
            if (!ReferenceEquals(control, mMouseControl) && mMouseState.Value == MouseStates.MouseNormal) {
                mMouseControl = control;
            }
            if (mMouseState.Value == MouseStates.MouseNormal && control != null && IsMouseControlEnabled && HasControlPrivilege(control)
                && (mStateStack.Normal || mStateStack.Dialog) && !ReadOnly) {
                cursor = Cursors.Hand;
            }
        }

        #endregion

        #region Hit tests

        /// <summary>
        /// The reference range (number, counted over the placed ranges) whose handle or edge lies
        /// under the client point, or -1. Corner handles win over edges.
        /// </summary>
        internal int HitTestReferenceRange(Point clientPt, out ReferenceRangeHandles handle) {
            handle = ReferenceRangeHandles.None;
            if (!(mStateStack.EditingReferenceRanges || mStateStack.DialogEditingReferenceRanges)) {
                return -1;
            }
            Point gridPt = mGridDimensions.ClientToGrid(clientPt);
            for (int n = 0; ; n++) {
                SolmetorReferenceRange reference = mReferenceRanges.GetReferenceRange(n);
                if (reference == null) {
                    break;
                }
                Rectangle boundary = mReferenceRanges.GetReferenceRangeBoundary(mCellDimensions.CellToGrid(reference.Range));
                Rectangle[] sizeHandles = mReferenceRanges.GetReferenceRangeSizeHandles(boundary);
                for (int i = 0; i < sizeHandles.Length; i++) {
                    if (sizeHandles[i].Contains(gridPt)) {
                        handle = (ReferenceRangeHandles)((int)ReferenceRangeHandles.ResizeLeftTop + i);
                        return n;
                    }
                }
                Rectangle[] moveHandles = mReferenceRanges.GetReferenceRangeMoveHandles(boundary);
                for (int i = 0; i < moveHandles.Length; i++) {
                    Rectangle edge = moveHandles[i];
                    edge.Inflate(1, 1);
                    if (edge.Contains(gridPt)) {
                        handle = (ReferenceRangeHandles)((int)ReferenceRangeHandles.MoveLeft + i);
                        return n;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// The column whose right divider in the column header lies under the client point, or -1.
        /// </summary>
        internal int HitTestColumnDivider(Point clientPt) {
            if (!mShowGridNow.Value || !mShowGridLinesNow.Value) {
                return -1;
            }
            Point gridPt = mGridDimensions.ClientToGrid(clientPt);
            Size header = mHeaderSize.ScaledSize;
            if (gridPt.Y < 0 || gridPt.Y >= header.Height + BorderWidth || gridPt.X < header.Width) {
                return -1;
            }
            int[] columns = mGrid.ColumnGridLocations;
            SolmetorCellRange visible = mVisibleRange.Value;
            for (int c = visible.Column; c <= visible.LastColumn && c >= 0; c++) {
                if (c < columns.Length) {
                    int right = columns[c] + mGrid.ColumnWidth(c);
                    if (Math.Abs(gridPt.X - right) <= DividerHitTolerance) {
                        return c;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// The row whose bottom divider in the row header lies under the client point, or -1.
        /// </summary>
        internal int HitTestRowDivider(Point clientPt) {
            if (!mShowGridNow.Value || !mShowGridLinesNow.Value) {
                return -1;
            }
            Point gridPt = mGridDimensions.ClientToGrid(clientPt);
            Size header = mHeaderSize.ScaledSize;
            if (gridPt.X < 0 || gridPt.X >= header.Width + BorderWidth || gridPt.Y < header.Height) {
                return -1;
            }
            int[] rows = mGrid.RowGridLocations;
            SolmetorCellRange visible = mVisibleRange.Value;
            for (int r = visible.Row; r <= visible.LastRow && r >= 0; r++) {
                if (r < rows.Length) {
                    int bottom = rows[r] + mGrid.RowHeight(r);
                    if (Math.Abs(gridPt.Y - bottom) <= DividerHitTolerance) {
                        return r;
                    }
                }
            }
            return -1;
        }

        /// <summary>The dialog cell whose range holds the cell under the mouse, or null.</summary>
        internal SolmetorCellDialog GetDialogContainingMouse() {
            SolmetorCellCollection cells = mCells.Value;
            if (cells == null || mLastMouseEventArgs == null) {
                return null;
            }
            Point gridPt = mGridDimensions.ClientToGrid(new Point(mLastMouseEventArgs.X, mLastMouseEventArgs.Y));
            SolmetorCellLocation location = mCellDimensions.GridToCell(gridPt);
            if (!location.IsValid) {
                return null;
            }
            foreach (SolmetorCell cell in cells) {
                SolmetorCellDialog dialog = cell as SolmetorCellDialog;
                if (dialog != null && dialog.DialogRange.Contains(location)) {
                    return dialog;
                }
            }
            return null;
        }

        #endregion

        #region Reference ranges

        private SolmetorReferenceRange GetEditedReferenceRange() {
            SolmetorReferenceRange[] ranges = ReferenceRanges;
            if (ranges == null) {
                return null;
            }
            foreach (SolmetorReferenceRange r in ranges) {
                if (r.Range.Location.IsValid && r.Range.Contains(mReferenceRangeCurrentCell)) {
                    return r;
                }
            }
            return ranges.LastOrDefault(r => r.Range.Location.IsValid);
        }

        /// <summary>
        /// The range a resize handle gives: the corner opposite the handle stays where it was, the
        /// dragged corner follows the cell under the mouse.
        /// </summary>
        internal SolmetorCellRange ComputeResizedRange(SolmetorReferenceRange reference, SolmetorCellLocation mouseCell, SolmetorCellLocation gridCell) {
            SolmetorCellRange range = reference.Range;
            int top = range.Row, left = range.Column, bottom = range.LastRow, right = range.LastColumn;
            switch (mMouseReferenceRangeHandle) {
                case ReferenceRangeHandles.ResizeLeftTop:
                    top = mouseCell.Row; left = mouseCell.Column;
                    break;
                case ReferenceRangeHandles.ResizeRightTop:
                    top = mouseCell.Row; right = mouseCell.Column;
                    break;
                case ReferenceRangeHandles.ResizeLeftBottom:
                    bottom = mouseCell.Row; left = mouseCell.Column;
                    break;
                case ReferenceRangeHandles.ResizeRightBottom:
                    bottom = mouseCell.Row; right = mouseCell.Column;
                    break;
                default:
                    return range;
            }
            int row = Math.Min(top, bottom), column = Math.Min(left, right);
            return new SolmetorCellRange(row, column, Math.Abs(bottom - top) + 1, Math.Abs(right - left) + 1);
        }

        /// <summary>
        /// The range a move gives: the whole range follows the cell under the mouse, keeping the
        /// offset at which it was grabbed, and stays inside the active range.
        /// </summary>
        internal SolmetorCellRange ComputeDraggedRange(SolmetorReferenceRange reference, SolmetorCellLocation mouseCell, SolmetorCellLocation gridCell) {
            SolmetorCellRange range = reference.Range;
            SolmetorCellRange active = mActiveRange.Value;
            int row = mouseCell.Row - (mMouseReferenceRangeMoveOffset.IsValid ? mMouseReferenceRangeMoveOffset.Row : 0);
            int column = mouseCell.Column - (mMouseReferenceRangeMoveOffset.IsValid ? mMouseReferenceRangeMoveOffset.Column : 0);
            row = Math.Max(active.Row, Math.Min(row, active.LastRow - range.Rows + 1));
            column = Math.Max(active.Column, Math.Min(column, active.LastColumn - range.Columns + 1));
            return new SolmetorCellRange(row, column, range.Rows, range.Columns);
        }

        #endregion

        #region Selection

        /// <summary>Clears the marching ants of a cut or copy.</summary>
        internal void ClearCutCopy() {
            mCutCopyRange.Deselect();
        }

        /// <summary>
        /// Makes the cell current and selected; with extend, the selection stretches from the
        /// current cell to it; ensureVisible scrolls it into view.
        /// </summary>
        internal void SelectCell(SolmetorCellLocation location, bool extend, bool ensureVisible) {
            if (!location.IsValid) {
                return;
            }
            location = mActiveRange.Value.GetNearest(location);
            if (mStateStack.EditingReferenceRanges || mStateStack.DialogEditingReferenceRanges) {
                SolmetorReferenceRange reference = GetEditedReferenceRange();
                if (reference != null) {
                    SolmetorCellRange newRange = extend
                        ? RangeFromCorners(mReferenceRangeCurrentCell, location)
                        : new SolmetorCellRange(location.Row, location.Column, reference.Range.Rows, reference.Range.Columns);
                    if (!extend) {
                        mReferenceRangeCurrentCell = location;
                    }
                    if (mActiveRange.Value.Contains(newRange)) {
                        reference.Range = newRange;
                    }
                }
            } else if (extend) {
                mSelectedRange.Value = RangeFromCorners(CurrentCell, location);
            } else {
                CurrentCell = location;
            }
            if (ensureVisible) {
                EnsureCellIsVisible(location);
            }
        }

        private static SolmetorCellRange RangeFromCorners(SolmetorCellLocation a, SolmetorCellLocation b) {
            return new SolmetorCellRange(Math.Min(a.Row, b.Row), Math.Min(a.Column, b.Column), Math.Abs(a.Row - b.Row) + 1, Math.Abs(a.Column - b.Column) + 1);
        }

        internal void SelectCell(SolmetorCellLocation location, bool extend) {
            SelectCell(location, extend, true);
        }

        /// <summary>Selects whole row(s): from the current cell's row to this one when extending.</summary>
        internal void SelectRow(int row, bool extend) {
            SolmetorCellRange active = mActiveRange.Value;
            int fromRow = extend ? InteractiveCurrentCell.Row : row;
            if (!extend) {
                CurrentCell = new SolmetorCellLocation(row, active.Column);
            }
            mSelectedRange.Value = new SolmetorCellRange(Math.Min(fromRow, row), active.Column, Math.Abs(row - fromRow) + 1, active.Columns);
        }

        /// <summary>Selects whole column(s): from the current cell's column to this one when extending.</summary>
        internal void SelectColumn(int column, bool extend) {
            SolmetorCellRange active = mActiveRange.Value;
            int fromColumn = extend ? InteractiveCurrentCell.Column : column;
            if (!extend) {
                CurrentCell = new SolmetorCellLocation(active.Row, column);
            }
            mSelectedRange.Value = new SolmetorCellRange(active.Row, Math.Min(fromColumn, column), active.Rows, Math.Abs(column - fromColumn) + 1);
        }

        /// <summary>Selects the whole active range, keeping the current cell.</summary>
        internal void SelectSheet() {
            mSelectedRange.Value = mActiveRange.Value;
        }

        /// <summary>Stretches the selection's moving edge to the row, keeping its columns.</summary>
        internal void SelectRowCells(int row) {
            SolmetorCellLocation anchor = InteractiveCurrentCell;
            SolmetorCellRange selected = InteractiveSelectedRange;
            int column = anchor.Column == selected.Column ? selected.LastColumn : selected.Column;
            SelectCell(new SolmetorCellLocation(row, column), true, false);
        }

        /// <summary>Stretches the selection's moving edge to the column, keeping its rows.</summary>
        internal void SelectColumnCells(int column) {
            SolmetorCellLocation anchor = InteractiveCurrentCell;
            SolmetorCellRange selected = InteractiveSelectedRange;
            int row = anchor.Row == selected.Row ? selected.LastRow : selected.Row;
            SelectCell(new SolmetorCellLocation(row, column), true, false);
        }

        /// <summary>The smallest range holding every non-empty cell of the active range, or the active range if none.</summary>
        internal SolmetorCellRange GetNonEmptyRange() {
            SolmetorCellCollection cells = mCells.Value;
            SolmetorCellRange active = mActiveRange.Value;
            int top = int.MaxValue, left = int.MaxValue, bottom = -1, right = -1;
            if (cells != null) {
                foreach (SolmetorCell cell in cells) {
                    SolmetorCellLocation l = cell.Location;
                    if (!active.Contains(l)) {
                        continue;
                    }
                    top = Math.Min(top, l.Row);
                    left = Math.Min(left, l.Column);
                    bottom = Math.Max(bottom, l.Row);
                    right = Math.Max(right, l.Column);
                }
            }
            if (bottom < 0) {
                return active;
            }
            return new SolmetorCellRange(top, left, bottom - top + 1, right - left + 1);
        }

        /// <summary>The format of a cell: its tag's format, or the default format.</summary>
        private SolmetorCellFormat GetCellFormat(SolmetorCellLocation location) {
            SolmetorCellTag tag = mActiveCellTags.GetCellTag(location);
            return tag != null ? SolmetorCellFormat.FromTag(tag) : mDefaultFormat.Value;
        }

        #endregion

        #region Zoom

        /// <summary>Zooms the image about the center of the drawing area, leaving fit/fill.</summary>
        internal void ZoomImage(double scale) {
            Rectangle draw = mImageDrawingRectangle.Value;
            PointF center = new PointF(draw.X + draw.Width / 2f, draw.Y + draw.Height / 2f);
            ZoomToPoint(ClientToSensor(center), scale);
        }

        /// <summary>Zooms the image so that the sensor point sits in the center of the drawing area.</summary>
        internal void ZoomToPoint(SolmetorImageLocation sensorPoint, double scale) {
            if (scale <= 0 || float.IsNaN(sensorPoint.Row) || float.IsNaN(sensorPoint.Column)) {
                return;
            }
            mImageZoomMode.Value = SolmetorDisplayZoom.None;
            Rectangle draw = mImageDrawingRectangle.Value;
            PointF offset = new PointF((float)(sensorPoint.Column - draw.Width / 2.0 / scale),
                                       (float)(sensorPoint.Row - draw.Height / 2.0 / scale));
            SetImageScaleAndOffset(scale, offset);
            UpdateImageConfiguration(ForceCropScale.NoForce);
        }

        /// <summary>Zooms the image so that the sensor rectangle fills the drawing area, centered.</summary>
        internal void ZoomToRectangle(RectangleF sensorRect) {
            Rectangle draw = mImageDrawingRectangle.Value;
            if (sensorRect.Width <= 0 || sensorRect.Height <= 0 || draw.Width <= 0 || draw.Height <= 0) {
                return;
            }
            double scale = Math.Min(draw.Width / (double)sensorRect.Width, draw.Height / (double)sensorRect.Height);
            ZoomToPoint(new SolmetorImageLocation(sensorRect.Y + sensorRect.Height / 2f, sensorRect.X + sensorRect.Width / 2f), scale);
        }

        /// <summary>Steps the cell text scaling of the current cell's graphics through the scale modes.</summary>
        internal void NextTextScaleMode() {
            SolmetorInSightDisplay.TextScaleModeType mode = mDisplay.DefaultTextScaleMode;
            Array values = Enum.GetValues(typeof(SolmetorInSightDisplay.TextScaleModeType));
            int index = Array.IndexOf(values, mode);
            mDisplay.DefaultTextScaleMode = (SolmetorInSightDisplay.TextScaleModeType)values.GetValue((index + 1) % values.Length);
            mDisplay.Invalidate();
        }

        #endregion

        #region Sensor and client coordinates

        public SolmetorImageLocation ClientToSensor(PointF pt) {
            PointF[] points = { pt };
            using (Matrix m = mSensorClientMap.ClientToSensorTransform.Clone()) {
                m.TransformPoints(points);
            }
            return new SolmetorImageLocation(points[0].Y, points[0].X);
        }

        public PointF SensorToClient(SolmetorImageLocation pt) {
            PointF[] points = { new PointF(pt.Column, pt.Row) };
            using (Matrix m = mSensorClientMap.SensorToClientTransform.Clone()) {
                m.TransformPoints(points);
            }
            return points[0];
        }

        public RectangleF SensorToClient(RectangleF rect) {
            PointF[] points = { rect.Location, new PointF(rect.Right, rect.Bottom) };
            using (Matrix m = mSensorClientMap.SensorToClientTransform.Clone()) {
                m.TransformPoints(points);
            }
            float x = Math.Min(points[0].X, points[1].X), y = Math.Min(points[0].Y, points[1].Y);
            return new RectangleF(x, y, Math.Abs(points[1].X - points[0].X), Math.Abs(points[1].Y - points[0].Y));
        }

        /// <summary>A sensor vector turned into client direction and length (no translation).</summary>
        public PointF TransformClientVector(PointF pt) {
            PointF[] vectors = { pt };
            using (Matrix m = mSensorClientMap.SensorToClientTransform.Clone()) {
                m.TransformVectors(vectors);
            }
            return vectors[0];
        }

        Matrix ISolmetorDisplayContext.Transform => mSensorClientMap.SensorToClientTransform;

        /// <summary>The sensor-to-client transform of the result set shown, as a vector transform of the framework.</summary>
        private Matrix CreateResultSetSensorToClientTransform() {
            return mSensorClientMap.SensorToClientTransform.Clone();
        }

        #endregion

        #region Display context

        ISolmetorImageBuffer ISolmetorDisplayContext.GridBuffer => mGridBuffer.Value;

        bool ISolmetorDisplayContext.Monochrome => mColors.Monochrome;

        SolmetorInSightDisplayCropScaleMode ISolmetorDisplayContext.ActualCropScaleMode => ActualCropScaleMode;

        /// <summary>The crop/scale mode in force: the display's choice, or, by default, crop and scale when the sensor supports it.</summary>
        internal SolmetorInSightDisplayCropScaleMode ActualCropScaleMode {
            get {
                return InSight != null && Connected ? PreferredCropScaleMode : SolmetorInSightDisplayCropScaleMode.None;
            }
        }

        /// <summary>The crop/scale mode the display asks for while connected.</summary>
        internal SolmetorInSightDisplayCropScaleMode PreferredCropScaleMode { get; set; } = SolmetorInSightDisplayCropScaleMode.CropScale;

        SolmetorFont ISolmetorDisplayContext.GetGraphicCellFont(SolmetorCellLocation location) {
            return GetGraphicCellFont(location);
        }

        /// <summary>The scaled font of the cell's format (the font its graphics' labels use).</summary>
        internal SolmetorFont GetGraphicCellFont(SolmetorCellLocation location) {
            SolmetorCellFormat format = GetCellFormat(location);
            return format != null ? format.ScaledFont : null;
        }

        int ISolmetorDisplayContext.GetLineWidth(SolmetorCellLocation location) {
            SolmetorCellFormat format = GetCellFormat(location);
            return format != null ? Math.Max(1, format.LineWidth) : 1;
        }

        SolmetorCellFormat.TextScaleModeType ISolmetorDisplayContext.GetTextScalingMode(SolmetorCellLocation cellLocation) {
            SolmetorCellFormat format = GetCellFormat(cellLocation);
            SolmetorCellFormat.TextScaleModeType mode = format != null ? format.TextScaleMode : SolmetorCellFormat.TextScaleModeType.Default;
            return mode == SolmetorCellFormat.TextScaleModeType.Default ? (SolmetorCellFormat.TextScaleModeType)(int)mDisplay.DefaultTextScaleMode : mode;
        }

        /// <summary>Shows the wait state until the dialog the sensor was asked to open arrives.</summary>
        void ISolmetorDisplayContext.BeginWaitingForDialog() {
            if (State != SolmetorDisplayState.Waiting) {
                BeginNewState(SolmetorDisplayState.Waiting, null, null, null);
            }
        }

        #endregion

        #region Status line

        /// <summary>
        /// Shows the pixel under the mouse ("(row, column) = value") in the status line while the
        /// mouse is over a shown image; returns whether it set the status.
        /// </summary>
        internal bool UpdatePixelValueStatusInformation() {
            string status = null;
            SolmetorResultSet results = ActiveResults;
            if (mShowImageNow.Value && results != null && results.Image != null && mLastMouseEventArgs != null) {
                Point client = new Point(mLastMouseEventArgs.X, mLastMouseEventArgs.Y);
                if (mImageDrawingRectangle.Value.Contains(client)) {
                    SolmetorImageLocation sensor = ClientToSensor(client);
                    Size sensorSize = mSensorPositioningMap.SensorSize;
                    int row = (int)Math.Floor(sensor.Row), column = (int)Math.Floor(sensor.Column);
                    if (row >= 0 && column >= 0 && row < sensorSize.Height && column < sensorSize.Width) {
                        Point imagePt = IsCroppedScaledResult ? GetImagePointCropScale(results.Image, client) : GetImagePoint(results.Image, new PointF(column, row));
                        string value = imagePt.X >= 0 && imagePt.Y >= 0 && imagePt.X < results.Image.Width && imagePt.Y < results.Image.Height
                            ? results.Image.GetPixel(imagePt.X, imagePt.Y).ToString()
                            : string.Empty;
                        status = string.Format("({0}, {1}) = {2}", row, column, value);
                    }
                }
            }
            if (status == null) {
                if (mPixelStatus != null && StatusInformation == mPixelStatus) {
                    SetStatusInformation(null, SolmetorStatusInformationState.None);
                }
                mPixelStatus = null;
                return false;
            }
            mPixelStatus = status;
            SetStatusInformation(status, SolmetorStatusInformationState.None);
            return true;
        }

        /// <summary>Shows the focused graphic's adjustment text (or the pixel status) while graphics are edited.</summary>
        private void UpdateGraphicStatus(object sender, EventArgs e) {
            ISolmetorEditableDisplayGraphic focus = mDisplay.InteractiveGraphics.FocusGraphic;
            string text = focus != null ? focus.AdjustmentString : null;
            if (string.IsNullOrEmpty(text)) {
                UpdatePixelValueStatusInformation();
            } else {
                SetStatusInformation(text, SolmetorStatusInformationState.None);
            }
        }

        #endregion

        #region Image configuration

        /// <summary>
        /// Hands the sensor the image region and size that the display shows, so that it sends no
        /// more pixels than are drawn: the visible sensor region at the display's scale when the
        /// crop/scale mode allows, else the entire field of view.
        /// </summary>
        internal void UpdateImageConfiguration(ForceCropScale force) {
            if (!mImageCfgUpdateCounter.IsZero || InSight == null || !Connected) {
                return;
            }
            using (mImageCfgUpdateCounter.Increment()) {
                SolmetorIspClient isp = InSight.GetInternalIsp();
                ITelvarenImageConfigureService service = isp.ImageConfigurationProviders?[SheetIndex];
                if (service == null) {
                    return;
                }
                Size sensorSize = mSensorPositioningMap.SensorSize;
                Rectangle full = new Rectangle(Point.Empty, sensorSize);
                Rectangle region;
                SolmetorInSightDisplayCropScaleMode mode = ActualCropScaleMode;
                if (force == ForceCropScale.ForceEntireFov || mode == SolmetorInSightDisplayCropScaleMode.None || mReadOnly.Value) {
                    region = full;
                } else if (force == ForceCropScale.ForceLastVideo && !mLastVideoSensorRegion.IsEmpty) {
                    region = mLastVideoSensorRegion;
                } else {
                    RectangleF visible = ClientRectangleToSensor(mImageDrawingRectangle.Value);
                    region = Rectangle.Intersect(full, Rectangle.Round(visible));
                    if (region.IsEmpty) {
                        region = full;
                    }
                    if (mLiveAcquisition.Value) {
                        mLastVideoSensorRegion = region;
                    }
                }
                double scale = mode == SolmetorInSightDisplayCropScaleMode.CropScale ? Math.Min(1.0, ImageScale) : 1.0;
                TelvarenImageConfiguration configuration = service.ImageConfiguration;
                configuration.ValidBounds = new TelvarenRectangleF(region.X, region.Y, region.Width, region.Height);
                configuration.Size = new TelvarenVector2(Math.Max(1, (int)Math.Round(region.Width * scale)), Math.Max(1, (int)Math.Round(region.Height * scale)));
                service.ImageConfiguration = configuration;
            }
        }

        private RectangleF ClientRectangleToSensor(Rectangle client) {
            SolmetorImageLocation a = ClientToSensor(client.Location);
            SolmetorImageLocation b = ClientToSensor(new PointF(client.Right, client.Bottom));
            float x = Math.Min(a.Column, b.Column), y = Math.Min(a.Row, b.Row);
            return new RectangleF(x, y, Math.Abs(b.Column - a.Column), Math.Abs(b.Row - a.Row));
        }

        #endregion

        #region Tool bitmaps

        /// <summary>
        /// Loads the tool button bitmap from the library's resources and paints its dark pixels
        /// in the color; with no such resource a small tool glyph is drawn in the color.
        /// </summary>
        private static Bitmap LoadToolBitmap(string resourceName, Color color) {
            Bitmap bitmap = null;
            using (Stream stream = typeof(SolmetorInSightDisplayController).Assembly.GetManifestResourceStream(resourceName)) {
                if (stream != null) {
                    using (Bitmap source = new Bitmap(stream)) {
                        bitmap = new Bitmap(source);
                    }
                }
            }
            if (bitmap == null) {
                bitmap = new Bitmap(11, 11);
                using (Graphics g = Graphics.FromImage(bitmap)) {
                    g.Clear(Color.White);
                    g.FillPolygon(Brushes.Black, new[] { new Point(2, 3), new Point(9, 3), new Point(5, 8) });
                }
            }
            for (int y = 0; y < bitmap.Height; y++) {
                for (int x = 0; x < bitmap.Width; x++) {
                    Color c = bitmap.GetPixel(x, y);
                    if (c.R < 128 && c.G < 128 && c.B < 128) {
                        bitmap.SetPixel(x, y, color);
                    } else {
                        bitmap.SetPixel(x, y, Color.Transparent);
                    }
                }
            }
            return bitmap;
        }

        #endregion

        #region Drops

        /// <summary>Text dropped on a cell becomes that cell's expression (Insert Function).</summary>
        private DragDropEffects HandleTextDrop(DragEventArgs e, bool drop) {
            SolmetorCellLocation location = mCellDimensions.GridToCell(mGridDimensions.ClientToGrid(mDisplay.PointToClient(new Point(e.X, e.Y))));
            if (!location.IsValid || location.Row < 0 || location.Column < 0 || !mActiveRange.Value.Contains(location)) {
                return DragDropEffects.None;
            }
            if (drop) {
                string text = e.Data.GetData(DataFormats.Text) as string;
                if (!string.IsNullOrEmpty(text)) {
                    InsertFunction(location, text);
                }
            }
            return DragDropEffects.Copy;
        }

        /// <summary>
        /// A property sheet argument dragged onto the grid: the cell under the mouse becomes the
        /// argument's reference, handed on through the drag data's own drop handler.
        /// </summary>
        private DragDropEffects HandleArgDrop(DragEventArgs e, bool drop, string format) {
            SolmetorCellLocation location = mCellDimensions.GridToCell(mGridDimensions.ClientToGrid(mDisplay.PointToClient(new Point(e.X, e.Y))));
            if (!location.IsValid || location.Row < 0 || location.Column < 0 || !mActiveRange.Value.Contains(location)) {
                return DragDropEffects.None;
            }
            if (drop) {
                IPropertySheetArgument argument = e.Data.GetData(format) as IPropertySheetArgument;
                if (argument != null && argument.CanDrop(location)) {
                    argument.Write(location);
                }
            }
            return DragDropEffects.Link;
        }

        /// <summary>A job file dropped from outside: loaded into the sensor as Open Job would.</summary>
        private void HandleJobFileDrop(SolmetorFileDataObject data) {
            SolmetorFileDropObject file = data.FirstOrDefault();
            if (file == null || InSight == null) {
                return;
            }
            string localFile = GetLocalFile(file);
            Cursor oldCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            try {
                InSight.File.LoadJobFileLocally(localFile);
            } finally {
                Cursor = oldCursor;
            }
        }

        /// <summary>An image file dropped from outside: shown as the current image (offline).</summary>
        private void HandleImageDrop(SolmetorFileDropObject file) {
            if (file == null || InSight == null) {
                return;
            }
            string localFile = GetLocalFile(file);
            string remote = Path.GetFileName(localFile);
            InSight.File.SendFileToInSight(localFile, remote);
            InSight.GetInternalIsp().UndoHandler.DoExpressionChange(new SolmetorCellLocation(0, 0), string.Format("LoadImage(\"{0}\")", remote));
        }

        /// <summary>A snippet (.cxd) dropped on a cell: inserted there.</summary>
        private void HandleSnippetDrop(SolmetorCellLocation location, SolmetorFileDropObject file) {
            if (file != null && InSight != null) {
                InsertSnippet(location, GetLocalFile(file));
            }
        }

        /// <summary>A sound file dropped on a cell: sent to the sensor and played from the cell.</summary>
        private void HandleWavDrop(SolmetorCellLocation location, SolmetorFileDropObject file) {
            if (file == null || InSight == null) {
                return;
            }
            string localFile = GetLocalFile(file);
            string remote = Path.GetFileName(localFile);
            InSight.File.SendFileToInSight(localFile, remote);
            InSight.GetInternalIsp().UndoHandler.DoExpressionChange(location, string.Format("PlaySound(\"{0}\")", remote));
        }

        /// <summary>A media file dropped on a button cell: sent to the sensor and named by the button.</summary>
        private void HandleMmfDrop(SolmetorCellLocation location, SolmetorFileDropObject file) {
            SolmetorCellButton button = mCells.Value[location] as SolmetorCellButton;
            if (file == null || InSight == null || button == null) {
                return;
            }
            string localFile = GetLocalFile(file);
            string remote = Path.GetFileName(localFile);
            InSight.File.SendFileToInSight(localFile, remote);
            InSight.GetInternalIsp().UndoHandler.DoExpressionChange(location, string.Format("Button(\"{0}\")", remote));
        }

        /// <summary>The dropped file on disk: its own path, or a temporary copy of data dragged from a virtual file.</summary>
        private static string GetLocalFile(SolmetorFileDropObject file) {
            if (!file.HasData) {
                return file.FileName;
            }
            string path = Path.Combine(Path.GetTempPath(), Path.GetFileName(file.FileName));
            File.WriteAllBytes(path, file.GetFileData());
            return path;
        }

        #endregion

        #region Graphics editing

        private SolmetorEditableDisplayGraphic GetEditableGraphic(SolmetorGraphic graphic) {
            return mDisplay.InteractiveGraphics.GetEditableGraphic(graphic, null);
        }

        /// <summary>Drops the displayable wrappers cached on the shown graphics, so they are rebuilt from sensor data.</summary>
        private void ClearCachedDisplayableGraphics() {
            SolmetorGraphic[] graphics = mGraphics.Value;
            if (graphics == null) {
                return;
            }
            foreach (SolmetorGraphic graphic in graphics) {
                if (graphic != null) {
                    graphic.Ext = null;
                }
            }
        }

        /// <summary>Sends the edited graphics of an edit-graphic cell back to the sensor when accepted.</summary>
        private void SendCellGraphics(bool acceptChanges, ISolmetorEditableDisplayGraphic[] editedGraphics) {
            if (!acceptChanges || editedGraphics == null || InSight == null) {
                return;
            }
            SolmetorIspClient isp = InSight.GetInternalIsp();
            foreach (ISolmetorEditableDisplayGraphic graphic in editedGraphics) {
                SolmetorGraphic g = graphic.InSightGraphic;
                if (g != null && g.CellLocation.IsValid) {
                    isp.UndoHandler.DoGraphicChange(g);
                }
            }
        }

        /// <summary>The default graphic of a cell, once the cell's results hold it (null if the cell has none).</summary>
        private SolmetorGraphic WaitForDefaultCellGraphic(SolmetorCellLocation location) {
            return mGraphics.GetDefaultGraphic(location);
        }

        /// <summary>Edits the graphic of an edit-graphic cell on the display.</summary>
        private void EditGraphicCell(SolmetorCellEditGraphic cell, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted) {
            SolmetorGraphic graphic = WaitForDefaultCellGraphic(cell.Location);
            if (graphic == null) {
                throw new ArgumentException("There is no editable graphic associated with cell " + cell.Location.ToString(), "location");
            }
            SolmetorEditableDisplayGraphic editable = mDisplay.InteractiveGraphics.GetEditableGraphic(graphic, cell);
            EditInternalGraphics(new List<SolmetorEditableDisplayGraphic> { editable }, editable, onChanged, onCompleted);
        }

        /// <summary>Edits the default graphic a cell's function shows (its region or fixture).</summary>
        private void EditDefaultGraphic(SolmetorCell cell, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted) {
            SolmetorGraphic graphic = WaitForDefaultCellGraphic(cell.Location);
            if (graphic == null) {
                throw new ArgumentException("There is no editable graphic associated with cell " + cell.Location.ToString(), "location");
            }
            SolmetorEditableDisplayGraphic editable = mDisplay.InteractiveGraphics.GetEditableGraphic(graphic, cell);
            EditInternalGraphics(new List<SolmetorEditableDisplayGraphic> { editable }, editable, onChanged, onCompleted);
        }

        /// <summary>Ends the placeholder state left on this display while the parent display edited.</summary>
        private void ParentDisplay_EditingCompleted(object sender, SolmetorEditEventArgs e) {
            if (State == (SolmetorDisplayState)1000) {
                EndCurrentDisplayState(e.Accept);
            }
        }

        #endregion

        #region Formula text box

        private void mInternalFormulaTextBox_ChangesAccepted(object sender, EventArgs e) {
            EndEditCellExpression(true);
        }

        private void mInternalFormulaTextBox_ChangesCancelled(object sender, EventArgs e) {
            EndEditCellExpression(false);
        }

        private void mInternalFormulaTextBox_FocusChanged(object sender, EventArgs e) {
            mFocused.Value = mDisplay.ContainsFocus;
        }

        #endregion

        #region Edit menu support

        /// <summary>
        /// Places the reference being inserted on the range: the first reference range not placed
        /// yet takes it (with absolute ends when asked); while a cell expression is typed, the
        /// reference text goes into the formula at the caret.
        /// </summary>
        internal void InsertReference(SolmetorCellRange range, bool absolute) {
            SolmetorReferenceRange[] ranges = ReferenceRanges;
            if (ranges != null) {
                foreach (SolmetorReferenceRange reference in ranges) {
                    if (!reference.Range.Location.IsValid) {
                        if (absolute) {
                            reference.AbsoluteRow = reference.AbsoluteColumn = reference.AbsoluteLastRow = reference.AbsoluteLastColumn = true;
                        }
                        if (mActiveRange.Value.Contains(range)) {
                            mReferenceRangeCurrentCell = range.Location;
                            reference.Range = range;
                        }
                        return;
                    }
                }
            }
            if (mInternalFormulaTextBox != null) {
                string text = absolute
                    ? range.Location.ToString(true, true) + (range.Rows > 1 || range.Columns > 1 ? ":" + new SolmetorCellLocation(range.LastRow, range.LastColumn).ToString(true, true) : string.Empty)
                    : range.ToString();
                mInternalFormulaTextBox.SelectedText = text;
            }
        }

        /// <summary>Sets the region (or four-sided) graphic of the cell to the whole image.</summary>
        internal void MaximizeCellGraphic(SolmetorCellLocation location) {
            SolmetorGraphic graphic = WaitForDefaultCellGraphic(location);
            if (!CanMaximizeGraphic(graphic) || InSight == null) {
                return;
            }
            Size size = mSensorPositioningMap.SensorSize;
            graphic = graphic.Clone() as SolmetorGraphic;
            SolmetorGraphicRegion region = graphic as SolmetorGraphicRegion;
            if (region != null) {
                region.Location = new SolmetorImageLocation(0f, 0f);
                region.Angle = 0;
                region.Curve = 0;
                region.Width = size.Width;
                region.Height = size.Height;
            } else {
                SolmetorGraphic4Side side = (SolmetorGraphic4Side)graphic;
                side.Point0 = new SolmetorImageLocation(0f, 0f);
                side.Point1 = new SolmetorImageLocation(0f, size.Width - 1);
                side.Point2 = new SolmetorImageLocation(size.Height - 1, size.Width - 1);
                side.Point3 = new SolmetorImageLocation(size.Height - 1, 0f);
            }
            InSight.GetInternalIsp().UndoHandler.DoGraphicChange(graphic);
        }

        private static readonly Color[] sGraphicColors = { Color.Lime, Color.Yellow, Color.Cyan, Color.Magenta, Color.Red, Color.Blue, Color.White };

        /// <summary>The graphic being edited takes the next color of the palette.</summary>
        internal void CycleEditedGraphicColor() {
            ISolmetorEditableDisplayGraphic focus = mDisplay.InteractiveGraphics.FocusGraphic;
            SolmetorEditableDisplayGraphic graphic = focus as SolmetorEditableDisplayGraphic;
            if (graphic == null) {
                return;
            }
            int index = Array.IndexOf(sGraphicColors, graphic.Color);
            graphic.Color = sGraphicColors[(index + 1) % sGraphicColors.Length];
            mDisplay.Invalidate();
        }

        /// <summary>The cells of a sheet of the job (the active range when the job has one sheet).</summary>
        internal SolmetorCellRange GetSheetRange(int sheetIndex) {
            SolmetorJobInfo jobInfo = mJobInfo.Value;
            if (jobInfo == null || jobInfo.SheetInfo == null || sheetIndex < 0 || sheetIndex >= jobInfo.SheetInfo.Length || jobInfo.SheetInfo.Length <= 1) {
                return mActiveRange.Value;
            }
            SolmetorSheetInfo sheet = jobInfo.SheetInfo[sheetIndex];
            return new SolmetorCellRange(sheet.SheetDefinition, 0, 'A', sheet.NumRows, sheet.NumColumns);
        }

        #endregion

        #region Interactive graphics display

        void IInteractiveGraphicsDisplay.AcceptChanges() {
            AcceptChanges();
        }

        void IInteractiveGraphicsDisplay.CancelChanges() {
            if (State != SolmetorDisplayState.Normal) {
                EndCurrentDisplayState(false);
            }
        }

        /// <summary>Ends the edit state on top, keeping its changes.</summary>
        private void AcceptChanges() {
            if (State != SolmetorDisplayState.Normal) {
                EndCurrentDisplayState(true);
            }
        }

        void IInteractiveGraphicsDisplay.StartIgmMode(InteractiveGraphicsDisplayParameters parameters) {
            DisplayStateInfo info = new DisplayStateInfo(SolmetorDisplayState.EditingGraphics, parameters.GraphicChangedHandler, parameters.EditCompletedHandler, StateInfo.CellExpression);
            info.OnMouseDown = parameters.MouseDownHandler;
            info.RaiseEditGraphicsCompleted = parameters.RaiseEditGraphicsCompleted;
            info.RunSingleInitActive = parameters.RunSingleRunContext;
            info.IgnoreImageMagnify = parameters.IgnoreImageMagnify;
            info.EditingCellGraphics = parameters.EditingCellGraphics;
            info.Arguments = new SolmetorEditEventArgs(parameters.CellLocation, null, true);
            BeginNewState(info);
        }

        void IInteractiveGraphicsDisplay.EndIgmMode() {
            if (State == SolmetorDisplayState.EditingGraphics) {
                EndCurrentDisplayState(true);
            }
        }

        void IInteractiveGraphicsDisplay.Invalidate() {
            mDisplay.Invalidate();
        }

        void IInteractiveGraphicsDisplay.GraphicChanged(ISolmetorEditableDisplayGraphic graphic, bool dragged) {
            UpdateGraphicStatus(null, null);
            mDisplay.Invalidate();
        }

        void IInteractiveGraphicsDisplay.UpdateGraphicAdjustmentText(ISolmetorEditableDisplayGraphic graphic) {
            UpdateGraphicStatus(null, null);
        }

        void IInteractiveGraphicsDisplay.FocusGraphicChanged(ISolmetorEditableDisplayGraphic graphic) {
            UpdateGraphicStatus(null, null);
            mDisplay.Invalidate();
        }

        void IInteractiveGraphicsDisplay.ShowPopup(Telerik.WinControls.UI.RadContextMenu menu, Point pos) {
            menu.Show(mDisplay.PointToScreen(pos));
        }

        #endregion
    }
}

namespace Cognex.Telvaren.Geometry {
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>Conversions of framework vectors used by the display's coordinate mapping.</summary>
    internal static class TelvarenVector2FUtil {
        /// <summary>The point moved by the transform.</summary>
        internal static TelvarenVector2F TransformPoint(Matrix transform, TelvarenVector2F point) {
            PointF[] points = { new PointF(point.X, point.Y) };
            using (Matrix m = transform.Clone()) {
                m.TransformPoints(points);
            }
            return new TelvarenVector2F(points[0].X, points[0].Y);
        }

        internal static PointF ToPointF(TelvarenVector2F vector) {
            return new PointF(vector.X, vector.Y);
        }
    }
}
