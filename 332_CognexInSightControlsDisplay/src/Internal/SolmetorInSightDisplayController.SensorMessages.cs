using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.UserAccess;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Common;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Graphic;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Framework;
using Cognex.InSight.Cell;
using Cognex.InSight.Validation.BatchRun;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Controller of <see cref="SolmetorInSightDisplay"/>.
    /// </summary>
    internal partial class SolmetorInSightDisplayController : ISolmetorDisplayContext, IDisposable, IInteractiveGraphicsDisplay
    {
        #region Grid Column and Row Resizing

        /// <summary>
        /// Automatically resize rows and columns of cells in the specified range to fit
        /// the contents of the cells.
        /// </summary>
        /// <param name="cellRange">
        /// The locations of the cells for which rows and columns should be resized to fit contents.
        /// </param>
        /// <param name="sizeRows">True if row heights should be resized; false otherwise.</param>
        /// <param name="sizeColumns">True if column widths should be resized; false otherwise.</param>
        /// <param name="increaseOnly">
        /// True if rows and columns should not be made smaller than their preferred sizes
        /// which are based on their current contents; false if they can be resized smaller
        /// if their contents will still fit.
        /// </param>
        public void AutoFitRowsAndColumns(
            SolmetorCellRange cellRange, bool sizeRows, bool sizeColumns, bool increaseOnly)
        {
            try
            {
                // View updates to the sensor are held back until the using block ends, so the many
                // size changes below go out as one update rather than one per column or row.
                using (SuspendSendingInSightView())
                {
                    // Clamp the requested range to the active range first. Every array below is
                    // indexed by offset from the active range's origin, so a cell outside it would
                    // index out of bounds.
                    cellRange = SolmetorCellRange.Intersect(cellRange, mActiveRange.Value);
                    // Preferred sizes are kept for the whole active range, with one slot per row
                    // or column offset from mActiveRange.Value.Row or Column. A slot left at 0
                    // means no control in that row or column reported a size, and -1 marks a row
                    // that must keep its current height.
                    int[] preferredHeights = new int[mActiveRange.Value.Rows];
                    int[] preferredWidths = new int[mActiveRange.Value.Columns];
                    DisplayGridControlsArray controlsArray = new DisplayGridControlsArray(
                        mDisplay, mActiveRange, mGrid, mCells, mVisibleRange, mActiveCellTags);
                    // Restricting the array to cellRange limits which grid controls get built for
                    // measuring.
                    controlsArray.IncludedRange = cellRange;
                    DisplayGridControls controls = new DisplayGridControls(
                        mDisplay, controlsArray, mActiveRange,
                        mGrid, mCurrentCell, mSelectedRange, mActiveCellTags,
                        mCellsRectangle, mColors, mShowGridNow);
                    foreach (GridControl control in controls)
                    {
                        // Charts are tested before the range check, so a chart anywhere in the
                        // active range pins its row, even when the chart lies outside cellRange.
                        if (control is GridChart)
                        {
                            // Chart has no control to size to, so save row height as invalid.
                            preferredHeights[control.Location.Row - mActiveRange.Value.Row] = -1;
                        }
                        else if (cellRange.Contains(control.Location))
                        {
                            Size size = control.PreferredSizeUnscaled;
                            size.Width += 1; // plus 1 for gridline width
                            size.Height += 1; // plus 1 for gridline height
                            if (sizeColumns)
                            {
                                DisplayGridColumn column = mSheet.GetColumn(control.Location.Column);
                                int c = column.Number - mActiveRange.Value.Column;
                                // Keep the widest control in each column. For example, controls of
                                // 40 and 70 pixels give 71 after the gridline pixel is added.
                                if (preferredWidths[c] < size.Width)
                                    preferredWidths[c] = size.Width;
                            }
                            if (sizeRows)
                            {
                                DisplayGridRow row = mSheet.GetRow(control.Location.Row);
                                int r = row.Number - mActiveRange.Value.Row;
                                // A row already marked -1 by a chart stays -1. The >= 0 test keeps
                                // a later, wider control from overwriting that mark.
                                if (preferredHeights[r] >= 0 && preferredHeights[r] < size.Height)
                                    preferredHeights[r] = size.Height;
                            }
                        }
                    }
                    if (sizeColumns && mJobInfo.Value != null)
                    {
                        // The column widths are fetched for the whole active range and patched in
                        // place. The full array goes to the undo handler, and only the cellRange
                        // slice is applied locally.
                        int[] allWidths = mJobInfo.Value.GetColumnWidths(mActiveRange.Value);
                        for (int c = cellRange.Column; c <= cellRange.LastColumn; c++)
                        {
                            int width = preferredWidths[c - mActiveRange.Value.Column];
                            // A negative width is skipped, so that column keeps the width the job
                            // already stores.
                            if (width >= 0)
                            {
                                // An empty column has a preferred width of 0 and gets the default
                                // of 64 before it is constrained.
                                if (width == 0)
                                    width = 64;
                                width = mRowColumnSizes.ConstrainColumnWidthToUnits(width);
                                DisplayGridColumn column = mSheet.GetColumn(c);
                                // When increaseOnly is set, a column only grows. A column already
                                // wider than its fitted width keeps its stored value in allWidths.
                                if (!increaseOnly || column.WidthUnscaled < width)
                                    allWidths[column.Number - mActiveRange.Value.Column] = width;
                            }
                        }
                        int[] widths = new int[cellRange.Columns];
                        // Copy out only the cellRange columns. For example, an active range
                        // starting at column 2 and a cellRange of columns 5 to 7 copy
                        // allWidths[3..5] into widths[0..2].
                        Array.Copy(allWidths,
                            cellRange.Column - mActiveRange.Value.Column, widths, 0, cellRange.Columns);
                        mRowColumnSizes.SetColumnWidths(cellRange.Column, widths);
                        // The undo record is registered only while connected. Offline, the sizes
                        // change locally with no undo entry.
                        if (Connected)
                            InSight.GetInternalIsp().UndoHandler.DoAutoFitColumns(
                                mActiveRange.Value, cellRange, allWidths);
                    }
                    if (sizeRows && mJobInfo.Value != null)
                    {
                        // The row heights are fetched for the whole active range and patched in
                        // place, in the same way as the column widths.
                        int[] allHeights = mJobInfo.Value.GetRowHeights(mActiveRange.Value);
                        for (int r = cellRange.Row; r <= cellRange.LastRow; r++)
                        {
                            int height = preferredHeights[r - mActiveRange.Value.Row];
                            // Rows marked -1 because they hold a chart are skipped and keep their
                            // stored height.
                            if (height >= 0)
                            {
                                // An empty row has a preferred height of 0 and gets the default of
                                // 20 before it is constrained.
                                if (height == 0)
                                    height = 20;
                                height = mRowColumnSizes.ConstrainRowHeightToUnits(height);
                                DisplayGridRow row = mSheet.GetRow(r);
                                // When increaseOnly is set, a row only grows.
                                if (!increaseOnly || row.HeightUnscaled < height)
                                    allHeights[row.Number - mActiveRange.Value.Row] = height;
                            }
                        }
                        int[] heights = new int[cellRange.Rows];
                        // Copy out only the cellRange rows, offset from the active range's first
                        // row.
                        Array.Copy(allHeights,
                            cellRange.Row - mActiveRange.Value.Row, heights, 0, cellRange.Rows);
                        mRowColumnSizes.SetRowHeights(cellRange.Row, heights);
                        if (Connected)
                            InSight.GetInternalIsp().UndoHandler.DoAutoFitRows(
                                mActiveRange.Value, cellRange, allHeights);
                    }
                }
            }
            catch (SolmetorCommunicationException)
            {
            }
        }

        #endregion

        #region Scrolling

        /// <summary>
        /// Scroll so the specified cell is visible.
        /// </summary>
        /// <param name="location">The location of the cell to bring into view.</param>
        internal void EnsureCellIsVisible(SolmetorCellLocation location)
        {
            // Clamp the location into the active range so that the row and column lookups below
            // stay inside the sheet.
            location = mActiveRange.Value.GetNearest(location);
            EnsureRowIsVisible(location.Row);
            EnsureColumnIsVisible(location.Column);
        }

        /// <summary>
        /// Scroll vertically so the specified row is visible.
        /// </summary>
        /// <param name="r">The row to bring into view.</param>
        internal void EnsureRowIsVisible(int r)
        {
            // With nothing visible there are no first and last rows to measure against, so no
            // scroll happens.
            if (VisibleRangeNonHidden.IsEmpty)
                return;

            DisplayGridRow row = mSheet.GetNonHiddenRow(VisibleRangeNonHidden.Row);
            DisplayGridRow lastRow = mSheet.GetNonHiddenRow(VisibleRangeNonHidden.LastRow);
            if (row == null || lastRow == null)
                return;

            // Row numbers are translated to non-hidden indices, because ScrollPosition and
            // GetNonHiddenRow both work on the non-hidden sequence.
            int r1 = mSheet.CellToNonHiddenRow(r);
            DisplayGridRow specifiedRow = mSheet.GetNonHiddenRow(r1);
            if (specifiedRow == null)
                return;

            SolmetorCellLocation newScrollLocation = ScrollPosition;
            // If row is too tall, just show it from the top.
            if (specifiedRow.Height >= CellsRectangle.Height)
            {
                // A row at least as tall as the viewport can never fit whole, so it is aligned to
                // the top. This branch assigns the non-hidden index r1.
                newScrollLocation.Row = r1;
                ScrollPosition = newScrollLocation;
                return;
            }

            // The target is above the first visible row, so it becomes the new top row.
            if (r < row.Number)
            {
                newScrollLocation.Row = r1;
                ScrollPosition = newScrollLocation;
            }
            else if (r >= lastRow.Number)
            {
                // Distance is how far the bottom of the target row reaches past the usable grid
                // height, after the header, border and gridline pixel are allowed for. It is
                // measured from the current top row.
                int distance = mHeaderSize.ScaledSize.Height + specifiedRow.Top +
                    specifiedRow.Height - row.Top - (mGridDimensions.GridBounds.Height - BorderWidth - 1);
                // Rows are dropped off the top until the overshoot is used up. The row after the
                // last one dropped becomes the new top row. If the rows run out first, the scroll
                // position stays as it was.
                for (int i = mScrollPosition.Value.Row; i < NonHiddenRows.Length; i++)
                {
                    row = mSheet.GetNonHiddenRow(i);
                    distance -= row.Height;
                    if (distance <= 0)
                    {
                        newScrollLocation.Row = i + 1;
                        ScrollPosition = newScrollLocation;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Scroll horizontally so the specified column is visible.
        /// </summary>
        /// <param name="c">The column to bring into view.</param>
        internal void EnsureColumnIsVisible(int c)
        {
            // With nothing visible there are no first and last columns to measure against, so no
            // scroll happens.
            if (VisibleRangeNonHidden.IsEmpty)
                return;

            DisplayGridColumn col = mSheet.GetNonHiddenColumn(VisibleRangeNonHidden.Column);
            DisplayGridColumn lastCol = mSheet.GetNonHiddenColumn(VisibleRangeNonHidden.LastColumn);
            if (col == null || lastCol == null)
                return;

            // Column numbers are translated to non-hidden indices, because ScrollPosition and
            // GetNonHiddenColumn both work on the non-hidden sequence.
            int c1 = mSheet.CellToNonHiddenColumn(c);
            DisplayGridColumn specifiedCol = mSheet.GetNonHiddenColumn(c1);
            if (specifiedCol == null)
                return;

            SolmetorCellLocation newScrollLocation = ScrollPosition;
            // If column is too wide, just show it from the beginning.
            if (specifiedCol.Width >= CellsRectangle.Width)
            {
                // A column at least as wide as the viewport is aligned to the left. This branch
                // assigns the non-hidden index c1.
                newScrollLocation.Column = c1;
                ScrollPosition = newScrollLocation;
                return;
            }

            if (c < col.Number)
            {
                newScrollLocation.Column = c1;
                ScrollPosition = newScrollLocation;
            }
            else if (c >= lastCol.Number)
            {
                // Distance is how far the right edge of the target column reaches past the usable
                // grid width, after the header, border and gridline pixel are allowed for.
                int distance = mHeaderSize.ScaledSize.Width + specifiedCol.Left +
                    specifiedCol.Width - col.Left - (mGridDimensions.GridBounds.Width - BorderWidth - 1);
                // Columns are dropped off the left until the overshoot is used up. The column
                // after the last one dropped becomes the first visible column.
                for (int i = mScrollPosition.Value.Column; i < NonHiddenColumns.Length; i++)
                {
                    col = mSheet.GetNonHiddenColumn(i);
                    distance -= col.Width;
                    if (distance <= 0)
                    {
                        newScrollLocation.Column = i + 1;
                        ScrollPosition = newScrollLocation;
                        return;
                    }
                }
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Formats the current sensor host name.
        /// </summary>
        /// <returns>The network name or IP address of the attached sensor.</returns>
        internal string CurrentHostNameString()
        {
            string hostName = "";
            // Any failure to read the host name gives an empty string, so callers never see an
            // exception from here.
            try
            {
                hostName = InSight.Sensor.HostName;
            }
            catch (System.Exception)
            {
                /* noop -- just return empty string */
            }
            return hostName;
        }

        /// <summary>
        /// Returns whether the user has the specified permission.
        /// </summary>
        /// <param name="permission">UID of the permission to check.</param>
        /// <returns>
        /// True if the user has the specified permission; false if not.
        /// </returns>
        private bool HasPermission(string permission)
        {
            // With no connection or no logged-on user, every permission is denied.
            ISolmetorConnectedUser user = InSight == null ? null : InSight.ConnectedUser;
            if (user == null)
                return false;
            // Only the Full and Protected presentation levels ask the user's permissions at all.
            // Locked, None and any other level deny every permission checked here.
            switch (PresentationLevel)
            {
                case SolmetorInSightSecurityAccess.Full:
                case SolmetorInSightSecurityAccess.Protected:
                    return user.HasModifyPermission(permission);
                case SolmetorInSightSecurityAccess.Locked:
                case SolmetorInSightSecurityAccess.None:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns whether the user has the permission to edit properties of the specified grid control.
        /// </summary>
        /// <param name="control">The control to check whether permission is granted to edit.</param>
        /// <returns>
        /// True if the user has permission to edit properties of the specified grid control; false if not.
        /// </returns>
        /// <remarks>
        /// A user has permission to modify a grid control if they have permission to configure
        /// the job or the control has a user-defined privilege that the user has permission to modify.
        /// </remarks>
        private bool HasControlPrivilege(GridControl control)
        {
            // Permission to configure the job overrides any privilege set on a single control.
            if (HasConfigJobPermission)
                return true;
            // A control without a user-defined privilege can only be edited with permission to
            // configure the job.
            if (control == null || control.UserDefinedPrivilegeTag == null)
                return false;
            return HasPermission(control.UserDefinedPrivilegeTag.UID);
        }

        #endregion

        #region Permissions

        /// <summary>
        /// Returns whether the user has permission to configure the job.
        /// </summary>
        private bool HasConfigJobPermission
        {
            get { return HasPermission("IS.CFGJOB"); }
        }

        /// <summary>
        /// Returns whether the user has the permission to edit job values.
        /// </summary>
        private bool HasEditJobPermission
        {
            get { return HasPermission("IS.EDITJOB"); }
        }

        #endregion

        #region Message handling

        /// <summary>
        /// Called when the sensor state has changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void Connection_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            if (e.State == SolmetorInSightState.Offline)
            {
                // Going offline turns off play and record, both on the edit buttons and in the
                // controller's own flags.
                mDisplay.Edit.Play.Activated = false;
                mDisplay.Edit.Record.Activated = false;
                PlayActive = false;
                RecordActive = false;
                var resultsQueue = mInSight.Value.GetInternalIsp().GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
                if (resultsQueue != null)
                {
                    // The FrozenChanging handler added on connect is removed here. Without this,
                    // the next connect would add a second subscription.
                    resultsQueue.FrozenChanging -= resultsQueue_FrozenChanging;
                }

                // The reset, the empty result set and the status clear happen under a single
                // suspended update, so the display refreshes once.
                using (mEdit.SuspendUpdate())
                {
                    ResetToNormalState(false, true);
                    Results = new SolmetorResultSet();
                    SetStatusInformation(null, SolmetorStatusInformationState.None);
                    GetDisplayedResults();
                }
            }
        }

        /// <summary>
        /// Handler for when the remote host has finished connecting.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data. Check the ErrorNumber for a 0 to confirm success.</param>
        private void mDisplay_ConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e)
        {
            if (e.ErrorNumber == 0)
            {
                var resultsQueue = mInSight.Value.GetInternalIsp().GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService;
                if (resultsQueue != null)
                {
                    // The handler is added only when the connection succeeds, and it is paired
                    // with the removal on going offline.
                    resultsQueue.FrozenChanging += resultsQueue_FrozenChanging;
                }
            }
        }

        private void resultsQueue_FrozenChanging(object sender, EventArgs e)
        {
            // A read-only display forces the entire field of view. Otherwise the last video
            // configuration is used.
            UpdateImageConfiguration(mReadOnly.Value ? ForceCropScale.ForceEntireFov : ForceCropScale.ForceLastVideo);
        }

        /// <summary>
        /// Registers the handler for the specified control message.
        /// </summary>
        /// <param name="message">
        /// The message type. Use a type greater than 99 for custom type to avoid conflicts with the
        /// official ISP messages.
        /// </param>
        /// <param name="method">
        /// The method to invoke when handling the message.  Must take the message type as its first
        /// parameter, and the body of the message as its second parameter.
        /// </param>
        public void RegisterControlMessageHandler(IspMsgType message, Action<IspMsgType, IspReader> method)
        {
            // It's ok for this to be null -- we can just keep it empty if no one's using it.
            if (mMessageHandlers == null && method == null)
                return;

            // But if someone is trying to set a value, time to make sure it's there.
            if (mMessageHandlers == null)
                mMessageHandlers = new Dictionary<IspMsgType, Action<IspMsgType, IspReader>>();

            // The method gets set to null to clear it, so we test on that.
            if (method == null)
            {
                // Passing a null method unregisters the handler for that message type. Removing a
                // type that was never registered does nothing.
                mMessageHandlers.Remove(message);
                return;
            }

            mMessageHandlers[message] = method;
        }

        /// <summary>
        /// Handle messages from InSight in a background thread.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void IspClient_IspMessage(object sender, IspMessageEventArgs e)
        {
            // Messages that another handler has already claimed are left alone.
            if (e.Handled)
                return;
            if (e.Type == IspMsgType.EmptyRange)
            {
                // A range change carries no body to read. It is claimed and handed to the UI
                // thread to check whether the display should leave its dialog state.
                mDisplay.BeginInvoke(new EventHandler(HandleEmptyRange), new object[] { EventArgs.Empty });
                e.Handled = true;
                return;
            }
            // Messages of type -1, messages that arrive with no connection, and messages without a
            // body are claimed and dropped.
            if ((int)e.Type == -1 || InSight == null || e.MessageBytes == null)
            {
                e.Handled = true;
                return;
            }
            try
            {
                // When a sibling display owns the dialog flow, the message is left unhandled so
                // that the sibling can take it.
                if (!ShouldRespondToDialogEvents())
                    return;

                // The stream wraps the message bytes without copying them. Because publiclyVisible
                // is true, the reader can reach the underlying buffer.
                MemoryStream stream = new MemoryStream(
                    e.MessageBytes, 0, e.MessageBytes.Length, false, true);
                IspReader br = new IspReader(stream, InSight.Language);
                // The message is marked handled before dispatch. Types with no registered handler
                // are claimed anyway and dropped.
                e.Handled = true;
                switch (e.Type)
                {
                    case IspMsgType.MessageBox:
                        mDisplay.BeginInvoke(new IspMessageHandler(HandleMessageBox), new object[] { br });
                        break;
                    case IspMsgType.DialogBackupData:
                        // Backup data and the extended dialog data are read at once on the
                        // background thread. The extended data must set mDialogCellLocation before
                        // the queued HandleDialogData reads it.
                        HandleDialogBackupData(br);
                        break;
                    case IspMsgType.DialogData:
                        mDisplay.BeginInvoke(new IspMessageHandler(HandleDialogData), new object[] { br });
                        break;
                    case IspMsgType.DialogDataEx:
                        HandleDialogDataEx(br);
                        break;
                    case IspMsgType.WizardData:
                        mDisplay.BeginInvoke(new IspMessageHandler(HandleWizardData), new object[] { br });
                        break;
                    case IspMsgType.AuthorizeData:
                        mDisplay.BeginInvoke(new IspMessageHandler(HandleAuthorizeData), new object[] { br });
                        break;
                    default:
                        Action<IspMsgType, IspReader> method;
                        if (mMessageHandlers != null && mMessageHandlers.TryGetValue(e.Type, out method))
                        {
                            if (method != null)
                                mDisplay.BeginInvoke((MethodInvoker)(() => { method(e.Type, br); }));
                        }
                        break;
                }
            }
            catch (SolmetorCommunicationException) { }
        }

        private bool ShouldRespondToDialogEvents()
        {
            // A display that is itself waiting always responds, even when siblings are busy.
            if (State == SolmetorDisplayState.Waiting)
                return true;

            // If a sibling is waiting, don't respond.
            if (Siblings.Any(s => s.State == SolmetorDisplayState.Waiting))
            {
                return false;
            }

            // If we have a sibling with a dialog open, don't respond.
            if (Siblings.Any(s => s.mStateStack.Contains(SolmetorDisplayState.Dialog)))
            {
                return false;
            }

            // If we have a sibling entering a wizard, don't respond.
            if (Siblings.Any(s => s.State == SolmetorDisplayState.Wizard))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles a request to link to another sensor or job.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void IspClient_LinkEvent(object sender, LinkEventArgs e)
        {
            if (e.Handled)
                return;
            // The link is claimed before the thread switch, so no other handler acts on it while
            // the call is queued.
            e.Handled = true;

            // The link is opened on the UI thread. When the call is already on that thread, it
            // runs right away.
            if (mDisplay.InvokeRequired)
            {
                mDisplay.BeginInvoke(new LinkEventHandler(HandleLinkReq), new object[] { sender, e });
                return;
            }

            HandleLinkReq(sender, e);
        }

        private void HandleLinkReq(object sender, LinkEventArgs e)
        {
            try
            {
                TraceVerbose("HandleLinkEvent " + e.Location.ToString());
                // The cell is looked up in the current results. A location that is not a link cell
                // does nothing.
                SolmetorCellLink link = InSight.Results.Cells[e.Location] as SolmetorCellLink;
                if (link != null)
                {
                    Link(link.HostName, link.DialogLabel, link.CursorPosition);
                }
            }
            catch (SolmetorCommunicationException) { }
        }

        /// <summary>
        /// Handle the SolmetorIspClient.MessageBox event.
        /// Display the message box.
        /// </summary>
        /// <param name="br">IspReader.</param>
        private void HandleMessageBox(IspReader br)
        {
            // When a user dialog is open, the message box belongs to that dialog's display so that
            // it appears on top of it.
            SolmetorUserDialog userDialog = mOpenDialogs.FindDialog(typeof(SolmetorUserDialog)) as SolmetorUserDialog;
            if (userDialog != null)
            {
                userDialog.Display.Controller.HandleMessageBox(br);
                return;
            }

            SolmetorInSightMessageBox msg = SolmetorInSightMessageBox.ReadBinary(InSight, br);
            if (msg != null)
            {
                // A "PlaySound:" text is an instruction, not a box to show. The sound selection is
                // acknowledged at once, and the remaining text names the cell whose tag holds the
                // WAV bytes.
                if (msg.Text.StartsWith("PlaySound:"))
                {
                    mInSight.Value.GetInternalIsp().SendMessageBoxSelect(MessageBoxFlags.WAV);
                    // A bad cell reference, a missing tag or a playback error is swallowed, so a
                    // sound request never ends the message handling.
                    try
                    {
                        // The prefix "PlaySound:" is 10 characters long, so the cell reference
                        // starts at offset 10.
                        SolmetorCellLocation location = new SolmetorCellLocation(msg.Text.Substring(10));
                        var tag = mCellTags.Value[location];
                        if (tag != null)
                        {
                            var wavData = tag["WAV"] as byte[];
                            if (wavData != null)
                            {
                                NativeMethods.PlaySound(wavData);
                            }
                        }
                    }
                    catch
                    {
                    }

                    return;
                }

                // The open box is remembered so that a later empty message box read can time it
                // out.
                mInSightMessageBox = msg;
                OpenDialog(msg, true);
            }
            else if (mInSightMessageBox != null)
            {
                mInSightMessageBox.Timeout();
                mInSightMessageBox = null;
            }
        }

        /// <summary>
        /// Handle the SolmetorIspClient.DialogData event.
        /// Send the user dialog to the backup stack so it can easily be brought back.
        /// </summary>
        /// <param name="br">IspReader.</param>
        private void HandleDialogBackupData(IspReader br)
        {
            TraceVerbose("HandleDialogBackupData");
            // While reference ranges are being edited, the backup made earlier is kept and the new
            // data is not stored.
            if (!mStateStack.Contains(SolmetorDisplayState.EditingReferenceRanges))
            {
                // A 16-bit field comes first and is skipped. Everything after those 2 bytes is the
                // backup payload.
                int ignore = br.ReadUInt16();
                // The length comes from the whole stream, so this relies on the reader still being
                // at offset 2.
                int length = (int)br.BaseStream.Length - 2;
                mDialogBackupData = new byte[length];
                br.Read(mDialogBackupData, 0, length);
            }
        }

        /// <summary>
        /// Handle the SolmetorIspClient.DialogDataEx event.
        /// Set up additional user dialog data.
        /// </summary>
        /// <param name="br">IspReader.</param>
        private void HandleDialogDataEx(IspReader br)
        {
            TraceVerbose("HandleDialogDataEx");
            int ignore = br.ReadUInt16();
            // This location is used by the next HandleDialogData to find the dialog's sheet and
            // cell.
            mDialogCellLocation = new SolmetorCellLocation(br, SheetContext);
        }

        /// <summary>
        /// Handle the SolmetorIspClient.DialogData event.
        /// Display the user dialog.
        /// </summary>
        /// <param name="br">IspReader.</param>
        private void HandleDialogData(IspReader br)
        {
            // Each dialog event sent after authorization raises this counter. The matching dialog
            // data reply is swallowed here so that the dialog is not opened again.
            long shouldIgnore = Interlocked.Read(ref mIgnoreDialogDataMessageCount);
            if (shouldIgnore > 0)
            {
                Interlocked.Decrement(ref mIgnoreDialogDataMessageCount);
                return;
            }
            try
            {
                TraceVerbose("HandleDialogData");
                int dialogType = br.ReadUInt16();
                mSubDialogRange.Rows = br.ReadInt16();
                mSubDialogRange.Columns = br.ReadInt16();
                int dialogLocationIndex = br.ReadInt32();
                // The location index doubles as a flag: a negative value means the dialog closed
                // rather than opened.
                mSubDialogRange.Location = InSight.Sensor.ProcessorConstants.DialogLocationFromIndex(dialogLocationIndex);
                mSubDialogRange.Sheet = mDialogCellLocation.Sheet;

                // Get the title for the dialog from the dialog's cell.
                string title = br.ReadLabel();
                // A non-negative index opens the dialog. A negative one closes any wizard or
                // dialog state.
                if (dialogLocationIndex >= 0)
                {
                    // A waiting state is ended first so that the dialog state can be pushed in its
                    // place.
                    if (State == SolmetorDisplayState.Waiting)
                        EndCurrentDisplayState(false);

                    bool isBehind = false;
                    int sheetIndex = mDialogCellLocation.Sheet.Index;
                    // The dialog is drawn behind the other windows when its sheet's display is
                    // editing reference ranges. For another sheet, that display is found among the
                    // siblings.
                    if (SheetIndex == sheetIndex)
                    {
                        isBehind = State == SolmetorDisplayState.EditingReferenceRanges;
                    }
                    else
                    {
                        // First throws when no sibling shows the dialog's sheet, so a sibling for
                        // every sheet is assumed here.
                        var peerDisplay = Siblings.First(s => s.SheetIndex == sheetIndex);
                        isBehind = peerDisplay.State == SolmetorDisplayState.EditingReferenceRanges;
                        // While this display is editing a cell expression, a dialog behind a
                        // peer's reference-range edit is not opened.
                        if (isBehind && State == SolmetorDisplayState.EditingCellExpression)
                        {
                            return;
                        }
                    }

                    SolmetorUserDialog dialog = new SolmetorUserDialog(mDialogCellLocation, mSubDialogRange,
                        dialogType, mWizardData, mDisplay, title, isBehind);
                    dialog.Display.StateChanged += new SolmetorDisplayStateChangedEventHandler(mDisplay.UserDialogDisplay_StateChanged);
                    dialog.Display.Controller.EditedOpcTags = this.EditedOpcTags;

                    // The dialog is opened before the opened event is sent, and before the pending
                    // current cell is applied to its display.
                    OpenDialog(dialog, false);
                    // Send dialog opened event.
                    InSight.GetInternalIsp().SendDialogEvent(
                        mDialogCellLocation, 65536, "", 1, false);
                    // A current cell requested before the dialog existed is applied only when it
                    // lies inside the dialog, then always cleared.
                    if (mSubDialogRange.Contains(mPendingDialogCurrentCell))
                        dialog.Display.CurrentCell = mPendingDialogCurrentCell;
                    mPendingDialogCurrentCell = SolmetorCellLocation.Invalid;

                    // send latest state to new dialog
                    mDisplay.UserDialogDisplay_StateChanged(dialog, EventArgs.Empty);
                }
                else
                {
                    if (State == SolmetorDisplayState.Wizard ||
                        State == SolmetorDisplayState.Dialog)
                    {
                        EndCurrentDisplayState(false);
                    }
                }
            }
            catch (SolmetorCommunicationException) { }
        }

        /// <summary>
        /// Handle the SolmetorIspClient.WizardData event.
        /// Display the first wizard dialog.
        /// </summary>
        /// <param name="br">IspReader.</param>
        private void HandleWizardData(IspReader br)
        {
            try
            {
                TraceVerbose("HandleWizardData");
                // The message starts with a 16-bit field, then the dialog count, then option bits.
                // All the titles come first, followed by one location and file function pair for
                // each dialog.
                int ignore = br.ReadUInt16();
                int numDialogs = br.ReadInt16();
                int dialogOptions = br.ReadInt16();
                string[] titles = new string[numDialogs];
                for (int d = 0; d < numDialogs; d++)
                {
                    titles[d] = br.ReadLabel();
                }
                mWizardData = new SolmetorWizardData[numDialogs];
                for (int d = 0; d < numDialogs; d++)
                {
                    SolmetorCellLocation location = new SolmetorCellLocation(br, SheetContext);
                    int fileFunctionIndex = br.ReadInt32();
                    // The indexer call runs for each dialog even though its result is not kept.
                    GridControl control = mGridControls[location];
                    mWizardData[d] = new SolmetorWizardData(titles[d], location, fileFunctionIndex);
                }
                // Option bit 0x800 selects the menu form of the wizard. Without it, the sequential
                // form starts at the first applicable dialog.
                if ((dialogOptions & 0x800) != 0)
                {
                    SolmetorWizardMenuDialog dialog = new SolmetorWizardMenuDialog(InSight, mWizardData);
                    OpenDialog(dialog, true);
                }
                else
                {
                    int firstDialog = SolmetorWizardData.GetFirstDialog(mWizardData, this.InSight.Results.Cells);
                    // When the first dialog is also the last one, bit 0x4000 is added to the
                    // options sent to the sensor.
                    if (SolmetorWizardData.IsLastDialog(mWizardData, firstDialog, this.InSight.Results.Cells))
                    {
                        dialogOptions |= 0x4000;
                    }

                    // A first dialog of -1 means none applies, so no wizard state is entered and
                    // no event is sent.
                    if (firstDialog != -1)
                    {
                        BeginNewState(SolmetorDisplayState.Wizard, null, null, null);
                        InSight.GetInternalIsp().SendDialogEvent(
                            mWizardData[firstDialog].Location, dialogOptions,
                            mWizardData[firstDialog].Title, 0, false);
                    }
                }
            }
            catch (SolmetorCommunicationException) { }
        }

        /// <summary>
        /// Resets to the normal state if the job is not online or if there
        /// are no user dialogs.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event data.</param>
        private void HandleEmptyRange(object sender, EventArgs e)
        {
            // Offline, nothing is reset here. The offline handler does its own reset.
            if (mInSight.Value.State == SolmetorInSightState.Online)
            {
                if (mStateStack.Dialog || mStateStack.DialogOpenedByPeer)
                {
                    // A job-loading dialog has to stay up while the range is empty, so no reset
                    // happens while one is the state dialog.
                    IJobLoadingDialog dialog = StateDialog as IJobLoadingDialog;
                    if (dialog != null)
                        return;
                }
                if (!mStateStack.Normal)
                    ResetToNormalState(false, true);
            }
        }

        /// <summary>
        /// Handle the event for user dialog authorization.
        /// An authorization event is either for authorize user login, or indicates that values
        /// have been entered and the value may be accepted.
        /// </summary>
        /// <param name="br">ISP data reader.</param>
        private void HandleAuthorizeData(IspReader br)
        {
            try
            {
                TraceVerbose("HandleAuthorizeData");
                // The message holds a 16-bit field, then type, level, range count, the range
                // corners as column-row pairs, and the anchor location.
                ushort ignore = br.ReadUInt16();
                AuthorizationType authType = (AuthorizationType)br.ReadInt32();
                AuthorizationLevel authLevel = (AuthorizationLevel)br.ReadInt32();
                int authRangeCount = br.ReadInt32();
                short authRangeColStart = br.ReadInt16();
                short authRangeRowStart = br.ReadInt16();
                short authRangeColEnd = br.ReadInt16();
                short authRangeRowEnd = br.ReadInt16();
                SolmetorCellLocation authLocation = br.ReadLocation();
                authLocation.ResolveStringName(SheetContext);

                // By default the user already logged on is used. A log-on prompt below replaces
                // this user and password.
                string username = mDisplay.InSightInternal.Username;

                string password = string.Empty; // initialize the password as empty
                SolmetorInSightDisplay display = mDisplay;
                // When a user dialog is open, hiding, showing and editing are aimed at that
                // dialog's display rather than the main one.
                SolmetorUserDialog dialog = mOpenDialogs.FindDialog(typeof(SolmetorUserDialog)) as SolmetorUserDialog;
                if (dialog != null)
                {
                    display = dialog.Display;
                }

                // While a change is being authorized, the display is hidden so that the user
                // cannot see the values being re-entered.
                if (authType == AuthorizationType.ApprovalOnly)
                    display.Visible = false;

                if (authType != AuthorizationType.None)
                {
                    // Since this is the first time log on, prompt user to
                    // enter the user name and password for log on verification
                    AuthorizationLogOnDialog logOnDialog = new AuthorizationLogOnDialog(mDisplay.InSightInternal, authLocation, authLevel);
                    OpenDialog(logOnDialog, true, true);

                    // A cancelled log-on makes the display visible again and stops here. Nothing
                    // is sent to the sensor.
                    if (logOnDialog.DialogResult != DialogResult.OK)
                    {
                        display.Visible = true;
                        return;
                    }
                    else
                    {
                        username = logOnDialog.Username;
                        password = logOnDialog.Password;
                    }
                }

                SolmetorCellRange dialogRange = SolmetorCellRange.Empty;
                // The corners are inclusive. For example, columns 2 to 4 and rows 5 to 5 give a
                // range 3 wide and 1 tall.
                SolmetorCellRange authRange = new SolmetorCellRange(
                    authRangeColStart, authRangeRowStart,
                    authRangeColEnd - authRangeColStart + 1, authRangeRowEnd - authRangeRowStart + 1);
                // A count of 1 means the range came from a single cell reference, not the whole
                // dialog.
                bool isAuthRangeFromCell = (authRangeCount == 1);

                // Need to check whether it is opened before
                if (dialog != null)
                {
                    dialogRange = dialog.DialogRange;
                    // Change default (cell limit) range to cell for auth
                    if (isAuthRangeFromCell && dialogRange.Contains(authRange))
                        dialogRange = authRange;

                    if (OpenAuthorizationUserDialog(dialogRange, display, authLocation, authType, username, password))
                    {
                        SolmetorIspClient ispClient = display.InSightInternal.GetInternalIsp();
                        if (mStateStack.MenuWizardActive)
                        {
                            // The counter is raised before the event is sent, so the dialog data
                            // reply cannot arrive before it is counted.
                            Interlocked.Increment(ref mIgnoreDialogDataMessageCount);
                            // The dialog event code depends on the wizard mode: 2048 for a menu
                            // wizard, 12288 for a sequential wizard and 512 otherwise.
                            ispClient.SendDialogEvent(dialog.DialogCellLocation,
                                            2048, "", 0, false);
                        }
                        else if (mStateStack.SequentialWizardActive)
                        {
                            Interlocked.Increment(ref mIgnoreDialogDataMessageCount);
                            ispClient.SendDialogEvent(dialog.DialogCellLocation,
                                            12288, "", 0, false);
                        }
                        else
                        {
                            Interlocked.Increment(ref mIgnoreDialogDataMessageCount);
                            ispClient.SendDialogEvent(dialog.DialogCellLocation,
                                            512, "", 0, false);
                        }
                    }
                }
                else if (isAuthRangeFromCell)
                {
                    OpenAuthorizationUserDialog(authRange, display, authLocation, authType, username, password);
                }
                else
                {
                    // With no open dialog and no cell range, there is nothing to authorize.
                    SolmetorMessageBox.Show(
                        Resources.InSightDisplay.ThereAreNoValuesToAuthorize,
                        Resources.InSightDisplay.UnableToAuthorize,
                        SolmetorMessageBoxButtons.OK,
                        SolmetorMessageBoxIcons.Warning);
                }

                // The display is made visible again on every path that gets this far, including
                // when authorization fails.
                display.Visible = true;
            }
            catch (SolmetorCommunicationException) { }
        }

        /// <summary>
        /// Handle opening the dialog for authorization event.
        /// This handles the case of a user dialog either opened from authorize dialog,
        /// or opened on its own if user requested to log on.
        /// </summary>
        /// <param name="dialogRange">The dialog range.</param>
        /// <param name="display">The dialog's display.</param>
        /// <param name="authorizeLocation">The cell that is the anchor for the authorization event.</param>
        /// <param name="authType">Determine whether user dialog is to log on.</param>
        /// <param name="username">The user name to use for log on verification.</param>
        /// <param name="password">The log on verification user password.</param>
        /// <returns>true if entering the authorization changes the value; otherwise, false.</returns>
        private bool OpenAuthorizationUserDialog(SolmetorCellRange dialogRange, SolmetorInSightDisplay display,
            SolmetorCellLocation authorizeLocation, AuthorizationType authType, string username, string password)
        {
            SolmetorIspClient ispClient = display.InSightInternal.GetInternalIsp();

            // With no authorization required, the change is sent and reported as authorized
            // without showing a prompt.
            if (authType == AuthorizationType.None)
            {
                SendAuthorizeChangeEvent(authorizeLocation, dialogRange, username, password);
                ispClient.SendAuthorizationEvent(username, authorizeLocation, true);
                return true;
            }

            // Get values if need verification
            Dictionary<SolmetorCellLocation, object> valuesToAuthorize = new Dictionary<SolmetorCellLocation, object>();
            if (authType == AuthorizationType.ApprovalOnly)
                valuesToAuthorize = RevertValues(dialogRange);

            bool isAuthorized = false;

            // Prompt for authorization dialog until it's correct password / cancel
            while (!isAuthorized)
            {
                string title = Resources.InSightDisplay.Authorize;
                SolmetorUserDialog authorizationDialog = new SolmetorUserDialog(authorizeLocation, dialogRange, 0, (SolmetorWizardData[])null, display, title, false, true);
                authorizationDialog.OKButtonText = Resources.InSightDisplay.Authorize;

                if (authType == AuthorizationType.DoubleBlind)
                {
                    // Manual authorization shows the values read-only, with every control locked.
                    authorizationDialog.Display.Enabled = false;
                    // Change the allow editing of grid controls
                    GridControlsAllowEditing(dialogRange, authorizationDialog.Display, false, false);
                }
                else if (authType == AuthorizationType.ApprovalOnly)
                {
                    // For a change, only the controls that do not support authorization are
                    // locked. The values to confirm stay editable.
                    GridControlsAllowEditing(dialogRange, authorizationDialog.Display, false, true);
                }

                OpenDialog(authorizationDialog, true, true);

                if (authorizationDialog.DialogResult == DialogResult.OK)
                {
                    isAuthorized = true;
                    if (authType == AuthorizationType.ApprovalOnly)
                    {
                        // The values typed again must match the saved ones. A mismatch is
                        // reported, and the loop asks once more.
                        isAuthorized = ValidateIsAuthorized(valuesToAuthorize);
                        if (!isAuthorized)
                        {
                            SolmetorMessageBox.Show(
                                Resources.InSightDisplay.OneOrMoreValuesWereEnteredIncorrectly,
                                Resources.InSightDisplay.AuthorizationFailed,
                                SolmetorMessageBoxButtons.OK,
                                SolmetorMessageBoxIcons.Warning);
                        }
                    }

                    if (isAuthorized)
                    {
                        // Send cell change event to notify values are changed and restore read only state if opened user dialog
                        SendAuthorizeChangeEvent(authorizeLocation, dialogRange, username, password);
                        GridControlsAllowEditing(dialogRange, authorizationDialog.Display, true, false);
                    }

                    // Notify Isp server of the authorization result
                    ispClient.SendAuthorizationEvent(username, authorizeLocation, isAuthorized);
                }
                else
                {
                    // A cancel puts back the values reverted earlier and unlocks the controls.
                    if (valuesToAuthorize.Count > 0)
                        RestoreValues(valuesToAuthorize);
                    GridControlsAllowEditing(dialogRange, authorizationDialog.Display, true, false);
                    isAuthorized = false;
                    break;
                }
            }
            return isAuthorized;
        }

        private void SendAuthorizeChangeEvent(SolmetorCellLocation authorizeLocation,
            IEnumerable<SolmetorCellLocation> locations, string username, string password)
        {
            var ispClient = mDisplay.InSightInternal.GetInternalIsp();
            List<SolmetorCellLocation> changedLocations = new List<SolmetorCellLocation>();
            // Only cells that support authorization are reported. Empty cells and cells that do
            // not support it are left out.
            foreach (var location in locations)
            {
                var currentCell = mDisplay.ResultsInternal.Cells[location];
                if (currentCell != null && currentCell.SupportsAuthorization)
                {
                    changedLocations.Add(location);
                }
            }

            // In FENVAVEL mode the credentials go with the change. Otherwise only the locations are
            // sent.
            if (ispClient.AdvancedCapabilities.FenvavelMode)
            {
                ispClient.SendAuthorizeChangeAdvancedEvent(authorizeLocation, changedLocations.ToArray(), username, password);
            }
            else
            {
                ispClient.SendAuthorizeChangeEvent(authorizeLocation, changedLocations.ToArray());
            }
        }

        private void GridControlsAllowEditing(SolmetorCellRange dialogRange, SolmetorInSightDisplay display, bool allowEditing, bool mustNotSupportAuthorization)
        {
            DisplayGridControls controls = display.GridControls;
            foreach (SolmetorCellLocation location in dialogRange)
            {
                var currentCell = display.ResultsInternal.Cells[location];
                if (currentCell != null)
                {
                    // When mustNotSupportAuthorization is set, cells that support authorization
                    // are skipped and keep their editing state.
                    if (mustNotSupportAuthorization && currentCell.SupportsAuthorization)
                        continue;
                    var control = controls[location];
                    if (control != null)
                        control.AllowEditing = allowEditing;
                }
            }
        }
        #endregion
    }
}
