namespace Cognex.InSight.Internal
{
	using System;
	using System.Collections;
	using System.IO.Ports;
	using System.Net;
	using System.Net.Sockets;
	using System.Threading;
	using System.Windows.Forms;
	using Cognex.Telvaren.Comm;
	using Cognex.Telvaren.Comm.Serial;
	using Cognex.Telvaren.Diagnostics;
	using Cognex.Telvaren.Jobs;
    using Cognex.Telvaren.Jobs.Framework;
	using Cognex.Telvaren.UserInterface;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Sensor;

	#region SolmetorIspClient

	/// <summary>
	/// Client implementation of the Insight Serial Protocol. This class implements general lifetime management of a connection,
	/// while cooperating with SolmetorEthernetIspClient, SolmetorSerialIspClient and SolmetorReliableSerialIspClient to implement connection-specific behavior.
	/// <p><b>Threading considerations</b></p>
	/// There are three threads that are relevant to the operation of this class:
	/// 1. The "main thread" that is used by the host application.
	/// 2. The receive thread that is created and used by the LingerThread class
	/// 3. The thread used by the runtime when socket.ReadHeartBeat is handling asynchronous socket operations
	/// 
	/// During the connection process, all three of these threads can be active in this class. There is a higher risk that multiple threads will execute the same code.
	/// During normal operation, the risk is smaller.  In this situation, the receive thread is the one that handles most of the processing. The main thread can only 
	/// interact with this class when no processing has occurred.
	/// </summary>
    sealed public partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
	{
        #region Helper methods

        private void InitOnJobChange(bool connecting)
        {
            // Use a lock here so that when the camera has a busy heartbeat(while the IDE is busy changing a property), it will not reset 
            // the mPendingResult and cause the device result queue to get out of sync.
            lock (this)
            {
                using (TelvarenTrace.Comm.Isp.Info.TraceFunction(Resources.Strings.NL("InitOnJobChange")))
                {
                    mTagHandler.InitConnectionVariables();

                    // Get rid of the old images before the data builder is recreated
                    DisposeTemporaryImages();
                    mImgBuild.Set(new SolmetorImage());
                    mFlyoverImgBuild = new ArrayList();
                    mGraphicsBuild = new SolmetorGraphicCollection();
                    mDataBuild = new SolmetorCellCollection();

                    mExpressions = new SolmetorExpressionCollection();
                    mJobExecutionInfo = null;
                    mJobAvailableCellsInfo = new SolmetorJobAvailableCellsInfo(0);
                    mOnlyA0Changed = false;
                    mEasyViewItemsToRemove = null;
                    mLastEmptyCellRange = SolmetorCellRange.Empty;
                    // Always create a new authorized values collection so there's no memory leaks and so that we can clear out the old 
                    // one even if something goes really wrong and we don't handle a good AuthorizeData message.
                    mAuthorizedValuesBuild = new SolmetorAuthorizedValueCollection();

                    // These states apply to the connection, not to the job, so a job change alone
                    // keeps them as they are.
                    if (connecting)
                    {
                        mUnsolicitedJobLoad = false;

                        mLastImage.Set(null);
                        mLastUnqueuedImage.Set(null);

                        mMessageBoxOpen = false;
                        SetEditInProgress(false);
                        mNeedMissingExpressions = false;
                    }

                    // Discard results from the old job
                    SetPendingResult(new SolmetorResultSet());

                    mEvMessageHandler.TagMapCollection.Clear();
                    SetNeedExpressionsAfterMsgBox(false);
                    mReadyForTrim = false;

                    // Clear the list of cells needed for the UI
                    mCellsNeededForUI = null;
                }
            }
        }

        /// <summary>
        /// Call SetNeedExpressionsAfterMsgBox to set the mNeedExpressionsAfterMsgBox flag.  This lets us tell if
        /// we are still expecting a MsgBox confirmation after sending the expressions or moving into edit mode.
        /// Takes a boolean for whether this is starting a need (if a MsgBox is cancelled or completed) or clearing
        /// the need (completing the grab of the expression info).
        /// </summary>
        private void SetNeedExpressionsAfterMsgBox(bool needExpressions)
        {
            lock (this)
            {
                // The counter never goes above 1. A second request while one is already pending is
                // ignored, and a false argument lowers the count toward 0.
                if (needExpressions && mNeedExpressionsAfterMsgBox == 0)
                {
                    // If we're starting a new expression request, increment the counter of how many requests are
                    // waiting for the next grab.  Don't count multiple requests - even if we have multiple MsgBox's
                    // we'll still only grab the info once.
                    mNeedExpressionsAfterMsgBox++;
                }
                else if (!needExpressions && mNeedExpressionsAfterMsgBox > 0)
                {
                    mNeedExpressionsAfterMsgBox--;
                }
            }
        }

        // Called when going in and out of edit mode.
        private void SetEditInProgress(bool editInProgress)
        {
            mEditInProgress = editInProgress;
            if (mSocket != null)
            {
                if (editInProgress)
                {
                    // Cameras older than 2.90.0.1.0 get the extended receive heartbeat while
                    // editing. Leaving edit mode always turns it off, whatever the version.
                    if (mSettings != null && (mSettings.Version.CompareTo(new SolmetorHostVersion(2, 90, 0, 1, 0)) < 0))
                    {
                        // Simply enthanced heartbeat in all messages
                        mSocket.UseExtendedReceiveHeartBeat = true;
                    }
                }
                else
                {
                    mSocket.UseExtendedReceiveHeartBeat = false;
                }
            }
        }

        private void SendPaste(SolmetorCellRange selected, byte[] clipboard, short flags)
        {
            if (mMessageBoxOpen)
            {
                CancelMessageBox();
            }
            CheckConnected();
            CheckBusy();

            // Each paste frame carries at most 5000 clipboard bytes (40000 / 8). For example,
            // 12000 bytes go out as frames 0, 1 and 2 of 5000, 5000 and 2000 bytes. This same
            // maximum is written into every frame and the receiver uses it to place the data.
            int MAX_BUFFER_SIZE = 40000;
            int MAX_PAYLOAD_SIZE = MAX_BUFFER_SIZE / 8;
            try
            {
                if (null != clipboard && 0 < clipboard.Length)
                {
                    bool grabTags = true;

                    // check if we are proposing to paste local clipboard data from a custom view selection.
                    // if we are, we need to do something in a mx1 situation to stop the application getting
                    // out of synch with the vision server regarding what cell caused the list of active symbolic tags.
                    if (4 < clipboard.Length &&
                        0x27 == clipboard[0] && 0x43 == clipboard[1] &&
                        0x50 == clipboard[2] && 0x3a == clipboard[3])
                    {
                        grabTags = false;
                    }

                    int[] rowHeights = null, colWidths = null;
                    // Row heights and column widths are captured only for selections at or below
                    // the spreadsheet row count. If the paste changed them, the captured values
                    // are written back afterwards.
                    if (selected.Row >= mJobInfo.ProcessorConstants.SpreadsheetRows)
                    {
                        rowHeights = mJobInfo.GetRowHeights(selected);
                        colWidths = mJobInfo.GetColumnWidths(selected);
                    }

                    int remainingBytes = clipboard.Length;
                    // serverFrameCount is the offset into the clipboard of the next frame's first
                    // byte, and it advances by the byte count of each frame. i is the zero-based
                    // frame index sent in the header.
                    for (int i = 0, serverFrameCount = 0, currentFrameBytes; 0 < remainingBytes; ++i)
                    {
                        currentFrameBytes = remainingBytes >= MAX_PAYLOAD_SIZE ? MAX_PAYLOAD_SIZE : remainingBytes;
                        remainingBytes -= currentFrameBytes;

                        mWriter.Compose(IspMsgType.Paste, flags, selected.Location, 12);
                        mWriter.Write((short)selected.Rows);
                        mWriter.Write((short)selected.Columns);
                        mWriter.Write((short)i);
                        mWriter.Write((short)currentFrameBytes);
                        // The last-frame flag is 1 only when no bytes remain after this frame.
                        // Only that frame is sent through MsgWaiter to wait for the camera's
                        // Response. Earlier frames are sent without waiting.
                        mWriter.Write((short)(0 == remainingBytes ? 1 : 0));
                        mWriter.Write((short)MAX_PAYLOAD_SIZE);
                        mWriter.Write(clipboard.Length);
                        for (int j = 0; j < currentFrameBytes; ++j)
                        {
                            mWriter.Write(clipboard[serverFrameCount + j]);
                        }
                        serverFrameCount += currentFrameBytes;

                        if (0 == remainingBytes)
                        {
                            try
                            {
                                SetLoadExpressionsInProgress(true);
                                // This wait allows 45000 for the reply, well above the usual reply
                                // time, because the camera applies the whole paste before it
                                // answers.
                                MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Response, 45000);

                                if (waiter.MsgReceived)
                                {
                                    if (grabTags)
                                    {
                                        GrabExpressionsAndTags();
                                    }
                                    else
                                    {
                                        GrabExpressionsAndTags(selected);
                                    }

                                    if (rowHeights != null)
                                    {
                                        int[] newRowHeights = mJobInfo.GetRowHeights(selected);
                                        if (!ArraysAreEqual(newRowHeights, rowHeights))
                                        {
                                            mJobInfo.SetRowHeights(selected, rowHeights);
                                        }
                                        int[] newColWidths = mJobInfo.GetColumnWidths(selected);
                                        if (!ArraysAreEqual(newColWidths, colWidths))
                                        {
                                            mJobInfo.SetColumnWidths(selected, colWidths);
                                        }
                                    }

                                    MakeNewResult(true);
                                }
                                else
                                {
                                    // When a message box interrupted the paste, the expressions
                                    // are fetched after the box closes instead of now.
                                    if (waiter.MessageBoxOpened)
                                    {
                                        SetNeedExpressionsAfterMsgBox(true);
                                    }
                                }
                            }
                            finally
                            {
                                // The finally block clears the in-progress flag even when the wait
                                // or the grab throws.
                                SetLoadExpressionsInProgress(false);
                            }
                        }
                        else
                        {
                            SendBuffer(mWriter);
                        }
                    }
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new SolmetorNetworkException(e);
            }
        }


        private static bool ArraysAreEqual(int[] a, int[] b)
        {
            if (a == b)
            {
                return true;
            }
            else if (a == null || b == null || a.Length != b.Length)
            {
                return false;
            }

            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }



        // A method to determine if the CVP has received any intermediate data that
        // didn't get sent because of the Busy flag
        private bool IsMessageBoxPreventedData
        {
            get
            {
                return mJobInfo.CachedNewRowOrColumnSizeRequest || mNeedExpressionsAfterMsgBox > 0;
            }
        }

        /// <summary>
        /// Method to grab any data that couldn't be sent because of the Busy flag
        /// </summary>
        private void GrabMessageBoxPreventedData()
        {
            if (Busy)
            {
                return;
            }

            try
            {
                mJobInfo.HandleCachedRequest();

                if (mNeedExpressionsAfterMsgBox > 0)
                {
                    if (GrabExpressionsAndTags())
                    {
                        DeleteUnneededCells();
                        MakeNewResult(true);
                    }
                }
            }
            catch (Exception e)
            {
                TelvarenTrace.Comm.Isp.Error.TraceMessage(Resources.Strings.NL("GrabMessageBoxPreventedData: {0}"), e.Message);
            }
        }

        private bool GrabExpressionsAndTags()
        {
            // The trim is allowed only after a full grab succeeded. HandleNewCell turns a false
            // value into mTrimNeeded.
            mReadyForTrim = GrabExpressionsAndTags(false);
            // The custom view range is stored only when it differs from the full spreadsheet
            // range. Otherwise it is Empty.
            if (null != mJobInfo && null != mJobInfo.CustomView &&
                mJobInfo.CustomView.ActiveRange != mJobInfo.ProcessorConstants.SpreadsheetRange)
            {
                mCustomViewCellRange = mJobInfo.CustomView.ActiveRange;
            }
            else
            {
                mCustomViewCellRange = SolmetorCellRange.Empty;
            }
            return mReadyForTrim;
        }

        private bool GrabExpressionsAndTags(bool dialogRange)
        {
            if (dialogRange)
            {
                // This is the dialog area: 200 rows starting at row 400, across 26 columns. It
                // matches the row 400 limit HandleNewCell uses when it discards cells.
                return GrabExpressionsAndTags(new SolmetorCellRange(400, 0, 200, 26));
            }
            else if (mTrimForUI)
            {
                // Trimmed clients fetch only the expression of cell A0.
                return GrabExpressionsAndTags(new SolmetorCellRange("A0"));
            }
            else
            {
                // The full grab covers 600 rows by 26 columns, which includes the dialog rows from
                // 400 up.
                return GrabExpressionsAndTags(new SolmetorCellRange(0, 0, 600, 26));
            }
        }

        private bool GrabExpressionsAndTags(SolmetorCellRange cellRange)
        {
            try
            {
                // A null reply means no expressions arrived. The tags are then left alone and the
                // pending need stays set, so the grab can be retried later.
                if (null == this.SendGetExpressions(cellRange, true))
                {
                    return false;
                }

                using (((TelvarenPerformanceCounter)SolmetorCommunicationCounters.TimeRxOpcTags).Timing())
                {
                    this.EvMessageHandler.SendOutputNameList();
                    UpdateOpcTags(false);
                }

                mTagHandler.GrabAllTags();
                CacheJobInfo();
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new SolmetorNetworkException(e);
            }

            // The pending-expressions count goes down only after a grab succeeded. A grab that
            // throws leaves it set.
            SetNeedExpressionsAfterMsgBox(false);
            return true;
        }

        private void SendConnect(string client, string username, string password, byte language)
        {
            if (mWriter == null)
            {
                return;
            }

            // Connect2 is used only when the camera advertises it and this client allows it.
            // Otherwise the fixed-size Connect layout with a 170-byte body is sent.
            if (mSensorSupportsConnect2 && mTryUseConnect2)
            {
                mWriter.Compose(IspMsgType.Connect2, (short)201, 20);

                // client information 
                mWriter.Write(language);
                // The three padding bytes keep the following int fields aligned to four bytes.
                mWriter.Write((byte)0); //to keep alignment
                mWriter.Write((byte)0);
                mWriter.Write((byte)0);

                mWriter.Write(mGuiCaps);
                mWriter.Write((int)IspConnectItems);
                mWriter.Write((int)mIspResultItems);
                mWriter.Write((int)mIspConnect2Options);
            }
            else
            {
                mWriter.Compose(IspMsgType.Connect, (short)201, 170);

                mWriter.Write(Resources.Strings.NL("In-Sight SDK"), 64);
                mWriter.Write("", 16);  /* username */
                mWriter.Write("", 16);  /* password */
                // The username and password fields are always sent blank in the Connect message,
                // even though the method has username and password parameters.
                mWriter.Write((byte)255); /*max units */
                mWriter.Write(language);
                mWriter.Write(client, 64);
                mWriter.Write(mGuiCaps);
            }

            SendBuffer(mWriter);
        }

        private void HandleNewCell(ConstructCell cellConstructor)
        {
            SolmetorCellFlags flags = (SolmetorCellFlags)mReader.ReadInt16();
            SolmetorCellLocation location = mReader.ReadLocation();
            // The location hash is the cell key in the graphics, expression and cell collections.
            // Index 0 is cell A0, as the mOnlyA0Changed checks show.
            int index = location.GetHashCode();
            SolmetorCell cell;

            // MX-20 #460:1212 - make sure the graphics associated with this cell are removed from the queue prior
            // to updating the cell.
            lock (this)
            {
                mGraphicsBuild.RemoveAll(index);
            }

            // The cell is discarded only when trimming is active, it is outside the needed set,
            // and it lies above row 400. Dialog rows are always kept.
            if ((object)mCellsNeededForUI != null && mCellsNeededForUI.GetItem(index) == null && location.Row < 400)
            {
                // Trimming spreadsheet, cell not needed - discard the cell message.
                return;
            }

            if (0 != index)
            {
                mOnlyA0Changed = false;
            }

            cell = cellConstructor();

            cell.InitBinary(flags, location, mReader);
            // Always read a control as a string type
            if (cell.Control && cell is SolmetorCellString)
            {
                SolmetorCellString abc = (SolmetorCellString)cell;
                cell = (SolmetorCell)abc.InternalClone();
            }

            // The authorized value comes after the cell body in the message, so it must be read
            // after InitBinary.
            if (cell.SupportsAuthorization)
            {
                mAuthorizedValuesBuild.StoreItem(cell.ReadAuthorizedValue(mReader));
            }

            // MX-1 #2144:1495 add symbolic tags here.
            // MX-1 #912:1354 The TagMapCollection is now populated all during ParseMessages MakeNewResults calls(), instead of to wait for first EVResp2 message.
            // Storing cell symbolic tags in the data collection only in special cases
            SolmetorSymbolicTag symTag = mEvMessageHandler.TagMapCollection[location];

            if (null != symTag)
            {
                cell.SetSymbolicTag(symTag.Name, symTag.ExposeToOpc);
            }

            mTrimNeeded = mTrimForUI && !mReadyForTrim;
            // It is important to initialize expressions after the cell's flags
            // but before it's data in order to copy information from mExpressions.
            if (!mTrimForUI || 0 == index)
            {
                SolmetorExpression expr = mExpressions.GetItem(index);
                if (null != expr)
                {
                    cell.SetExpressionAndState(expr);
                }
            }

            mDataBuild.StoreItem(cell);
        }


        /// <summary>
        /// Builds a representation of MakeNewPendingResult based on the current data received and stores it for access by
        /// the this class and its Results property.
        /// <p>This method must be called after the job info and cell message block have been received.</p>
        /// <p>
        /// This method also triggers the update of the Device Result Queue.
        /// </p>
        /// </summary>
        private void MakeNewPendingResult()
        {
            // Nothing is rebuilt until a pending result exists. A rebuilt set is stored instead of
            // changing the shared one, because readers may still hold it.
            if (null != mPendingResult.Get())
            {
                lock (this)
                {
                    SolmetorResultSet rs = mPendingResult.Get();

                    // The SolmetorResultSet object is actually mutable - we shouldn't change it while other
                    // entities have readonly access to it.
                    this.SetPendingResult(new SolmetorResultSet(rs.Id, rs.Cells, rs.Image, rs.Graphics,
                        this.mJobInfo.ProcessorConstants, this.mCachedJobInfo, rs.PropertySheetCell, this.mTagHandler,
                        mJobExecutionInfo, GetStatusLevel(rs.Cells)));
                    this.AddResultsChangedEvent();
                }
            }
        }

        /// <summary>
        /// Builds a representation of the result based on the current data received and stores it for access by
        /// the <see cref="SolmetorIspClient" /> object's Results property.
        /// <p>This method must be called after the job info and cell message block have been received.</p>
        /// </summary>
        /// <param name="fireResultsChanged">If true, then a ResultsChanged event is also fired
        /// when the result changed from the prior result</param>
        /// <exception cref="SolmetorNetworkException"></exception>
        public void MakeNewResult(bool fireResultsChanged)
        {
            bool doneHandlingUpdateComplete = false;
            lock (this)
            {
                using (TelvarenTrace.Comm.Isp.Info.TraceFunction("SolmetorIspClient.MakeNewResult"))
                {
                    // Update completion is handled before the pending result is read, so the
                    // result taken here includes that update.
                    HandleUpdateComplete(doneHandlingUpdateComplete);
                    lock (this)
                    {
                        SolmetorResultSet rs = mPendingResult.Get();

                        if (null == rs)
                        {
                            return;
                        }

                        // The result is replaced only when it changed. A ResultsChanged event can
                        // still fire without a change when fireResultsChanged is true.
                        if (mResult.Get() != rs)
                        {
                            AvoidEmptyCellsCollection(rs);
                            mResult.Set(rs);
                        }

                        if (fireResultsChanged)
                        {
                            // The SolmetorResultSet object is actually mutable - we shouldn't change it while other
                            // entities have readonly access to it.
                            this.SetPendingResult(new SolmetorResultSet(rs.Id, rs.Cells, rs.Image, rs.Graphics,
                                mJobInfo.ProcessorConstants, mCachedJobInfo, rs.PropertySheetCell, this.mTagHandler,
                                mJobExecutionInfo, GetStatusLevel(rs.Cells)));
                            this.AddResultsChangedEvent();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Known callers:
        /// 1) SolmetorIspClient.MakeNewResult
        /// 2) SolmetorIspClient.MakeNewPendingResult
        /// </summary>
        public void AddResultsChangedEvent()
        {
            if (null != mEventManager)
            {
                mEventManager.ResultsChanged.AddEvent(new SolmetorInternalEventArgs(mConnectionCookie));
            }
        }

        /// <summary>
        /// Gets the last image that was received at the client but not queued in the result set.
        /// </summary>
        public SolmetorImage LastUnqueuedImage
        {
            get { return this.mLastUnqueuedImage.Get(); }
        }

        /// <summary>
        /// Determines the current status of this connection.
        /// </summary>
        private SolmetorStatusLevel GetStatusLevel(SolmetorCellCollection cells)
        {
            // A job pass/fail value is used only when it is zero or greater, and a Row of -1 in
            // the settings sends the job back to the per-cell computation.
            if ((mJobExecutionInfo != null) && (mJobExecutionInfo.JobPassFail >= 0))
            {
                // Even older sensors provided a job pass/fail state
                // based on all the cells - so that could be used if the 
                // job's rule for the overall pass/fail state was the same.
                //
                // For now, If the job has a value defined for pass/fail, then
                // that value will be used.
                if ((mPassFailSettings != null) && (mPassFailSettings.Row == -1))
                {
                    // If the job rule for the overall pass/fail state is the same as the 'default' rule
                    // then use it.  Otherwise the overall pass/fail will be numbers of all the
                    // that pass/fail individually
                    return mResultsQueue.ComputeStatusLevel(cells);
                }
                else
                {
                    return (SolmetorStatusLevel)mJobExecutionInfo.JobPassFail;
                }
            }
            else
            {
                // Without job pass/fail data or an available results queue, the status is None.
                if (mResultsQueue.IsAvailable)
                {
                    return mResultsQueue.ComputeStatusLevel(cells);
                }
                else
                {
                    return SolmetorStatusLevel.None;
                }
            }
        }

        internal bool UpdateExposedResults()
        {
            SolmetorResultSet result;
            TelvarenUIPropertyView[] items = null;

            lock (this)
            {
                // While the results queue is frozen and live acquisition is off, the queued result
                // is shown instead of the newest pending one.
                if ((null != mResultsQueueServiceProvider) && mResultsQueueServiceProvider.IsFrozen && !mLiveAcq)
                {
                    result = mPendingQueuedResult.Get();
                }
                else
                {
                    result = mPendingResult.Get();
                }

                if (null == result || mResult.Get() == result)
                {
                    return false;
                }

                // Save data needed to process current result.
                mResult.Set(result);
                // The pending EasyView removals are taken and cleared under the lock, but they are
                // removed outside it. A failure there is only traced.
                items = mEasyViewItemsToRemove;
                mEasyViewItemsToRemove = null;
            }

            if (null != items)
            {
                try
                {
                    // Remove any EasyView items created that refer to obsolete cell messages
                    SolmetorEasyViewHelper.RemoveEasyViewItems(items, this);
                }
                catch (Exception e)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage(Resources.Strings.NL("RemoveEasyViewItems: {0}"), e.Message);
                }
            }

            return true;
        }

        private string FixPath(string path)
        {
            String CameraAddressStr = ((IPEndPoint)(mSocket.RemoteEndPoint)).Address.ToString();

            // The camera address and the separator after it are removed from the path. If the
            // address ends the path, the path becomes empty.
            int i = path.IndexOf(CameraAddressStr);
            if (-1 != i)
            {
                int j = i + CameraAddressStr.Length + 1;
                if (j < path.Length)
                {
                    path = path.Substring(j);
                }
                else
                {
                    path = String.Empty;
                }
            }

            String loopBackAddr = Resources.Strings.NL("127.0.0.1");
            // Only the first loopback address is replaced, and it is replaced with the host
            // address.
            i = path.IndexOf(loopBackAddr);
            if (-1 != i)
            {
                // Here we use HostAddressAsString cache string instead of IP conversion to string from bytes on every 
                // call. 
                path = path.Substring(0, i) + mSocket.HostAddressAsString + path.Substring(i + loopBackAddr.Length);
            }
            return path;
        }
        #endregion
        #region Message handling

        private void HandleMessage(int msgLen)
        {
            IspMsgType id = (IspMsgType)mReader.ReadInt16();

            // msgLen then counts only the body, which is the size of the ReadBytes payloads below.
            msgLen -= 2; /* account for message Id */

            if (TelvarenTrace.Comm.Isp.Received.Enabled)
            {
                TelvarenTrace.Comm.Isp.Received.TraceMessage(Resources.Strings.NL("{0} {1} bytes"), id, msgLen);
            }

            // Cell message IDs form a contiguous range that maps straight into __cellConstructors.
            // A null slot falls through to the switch.
            int cellConstructorIndex = (int)id - FirstCellMessage;
            if (cellConstructorIndex >= 0 && cellConstructorIndex < CellConstructorCount)
            {
                ConstructCell cellConstructor = __cellConstructors[cellConstructorIndex];
                if (null != cellConstructor)
                {
                    HandleNewCell(cellConstructor);
                    return;
                }
            }

            SolmetorCellInt cellInt;
            SolmetorCellFloat cellFloat;
            SolmetorCellString cellString;
            switch (id)
            {
                case IspMsgType.Arc:
                    HandleGraphic(new SolmetorGraphicArc(mReader));
                    return;
                case IspMsgType.Chain:
                    HandleGraphic(new SolmetorGraphicBlob(mReader));
                    return;
                case IspMsgType.Circle:
                    HandleGraphic(new SolmetorGraphicCircle(mReader));
                    return;
                case IspMsgType.Polygon:
                    HandleGraphic(new SolmetorGraphicPolygon(mReader));
                    return;
                case IspMsgType.CompositeRegion:
                    HandleGraphic(new SolmetorGraphicComposite(mReader));
                    return;
                case IspMsgType.MaskedRegion:
                    HandleGraphic(new SolmetorGraphicMaskedRegion(mReader));
                    return;
                case IspMsgType.PolylinePath:
                    HandleGraphic(new SolmetorGraphicPolylinePath(mReader));
                    return;
                case IspMsgType.Cross:
                    HandleGraphic(new SolmetorGraphicCross(mReader, true));
                    return;
                case IspMsgType.Cross2:
                    HandleGraphic(new SolmetorGraphicCross(mReader, false));
                    return;
                case IspMsgType.EdgePro:
                    HandleGraphic(new SolmetorGraphicEdgeProfile(mReader));
                    return;
                case IspMsgType.Fix:
                    HandleGraphic(new SolmetorGraphicFixture(mReader));
                    return;
                case IspMsgType.Hist:
                    HandleGraphic(new SolmetorGraphicHistogram(mReader));
                    return;
                case IspMsgType.Line:
                case IspMsgType.Line2:
                    HandleGraphic(new SolmetorGraphicLine(mReader, id));
                    return;
                case IspMsgType.Offset:
                    HandleGraphic(new SolmetorGraphicOffset(mReader));
                    return;
                case IspMsgType.Point:
                    HandleGraphic(new SolmetorGraphicPoint(mReader));
                    return;
                case IspMsgType.Poly:
                    HandleGraphic(new SolmetorGraphicPolyline(mReader));
                    return;
                case IspMsgType.EdgePoints:
                    HandleGraphic(new SolmetorGraphicEdgePoints(mReader));
                    return;
                case IspMsgType.DefectPoints:
                    HandleGraphic(new SolmetorGraphicDefectPoints(mReader));
                    return;
                case IspMsgType.ExtremePoints:
                    HandleGraphic(new SolmetorGraphicExtremePoints(mReader));
                    return;
                case IspMsgType.Arrow:
                    HandleGraphic(new SolmetorGraphicArrows(mReader));
                    return;
                case IspMsgType.Region:
                    HandleGraphic(new SolmetorGraphicRegion(mReader));
                    return;
                case IspMsgType.Text:
                    HandleGraphic(new SolmetorGraphicText(mReader));
                    return;
                case IspMsgType.Annulus:
                    HandleGraphic(new SolmetorGraphicAnnulus(mReader));
                    return;
                case IspMsgType.FourSide:
                    HandleGraphic(new SolmetorGraphic4Side(mReader));
                    return;
                case IspMsgType.InputChain:
                    HandleGraphic(new SolmetorGraphicBlobProperties(mReader));
                    return;
                case IspMsgType.Box:
                    HandleGraphic(new SolmetorGraphicRegion(mReader, false));
                    return;
                case IspMsgType.FilledBox:
                    HandleGraphic(new SolmetorGraphicFilledBox(mReader));
                    return;
                case IspMsgType.PatternMatch:
                    HandleGraphic(new SolmetorGraphicPatternMatch(mReader));
                    return;
                case IspMsgType.CopyData:
                    HandleCopyData();
                    break;
                case IspMsgType.DialogBackupData:
                    mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.DialogBackupData, mReader.ReadBytes(msgLen)));
                    break;
                case IspMsgType.DialogData:
                    mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.DialogData, mReader.ReadBytes(msgLen)));
                    break;
                case IspMsgType.WizardData:
                    mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.WizardData, mReader.ReadBytes(msgLen)));
                    break;
                case IspMsgType.AuthorizeData:
                    mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.AuthorizeData, mReader.ReadBytes(msgLen)));
                    break;
                case IspMsgType.EmptyRange:
                    HandleEmptyRange();
                    break;
                case IspMsgType.Expr:
                    HandleExpr();
                    break;
                case IspMsgType.CellError:
                    return; // No need to handle this for now.
                case IspMsgType.InitKernelData:
                    HandleInitKernelData();
                    break;
                case IspMsgType.FileList:
                    HandleFileList(msgLen);
                    break;
                case IspMsgType.FuncDescr:
                    if (mFunctionTable != null && (!mTrimForUI || (null != sRequiredFunctionHelpIds)))
                        mFunctionTable.ReadBinaryFunctionDescriptions(mReader);
                    break;
                case IspMsgType.FuncTable:
                    if (mTrimForUI && null == mResourceText)
                    {
                        mResourceText = new SolmetorResourceText();
                    }
                    if (null != mResourceText)
                    {
                        mFunctionTable = new SolmetorFunctionTable(mResourceText);
                        if (!mTrimForUI || (null != sRequiredFunctionHelpIds))
                        {
                            mFunctionTable.RequiredFunctionHelpIds = (mTrimForUI ? sRequiredFunctionHelpIds : null);
                            mFunctionTable.ReadBinary(mReader);
                        }
                    }
                    break;
                case IspMsgType.MessageBox:
                    HandleMessageBox(msgLen);
                    break;
                case IspMsgType.MessageBoxEx:
                    HandleMessageBoxEx();
                    break;
                case IspMsgType.ProfileInit:
                    HandleProfileInit();
                    break;
                case IspMsgType.Profile:
                    HandleProfile();
                    break;
                case IspMsgType.ProfileComplete:
                    HandleProfileComplete();
                    break;
                case IspMsgType.Response:
                    HandleResponse();
                    break;
                case IspMsgType.Status:
                    HandleStatus(msgLen);
                    break;
                case IspMsgType.CurrentCellState:
                    HandleCurrentCellState();
                    break;
                case IspMsgType.LinkReq:
                    HandleLinkReq();
                    break;
                case IspMsgType.CellFormula:
                    HandleCellFormula();
                    break;
                case IspMsgType.Image:
                case IspMsgType.Live:
                    HandleImage(ImageConfig.Format.Image1);
                    break;
                case IspMsgType.Image2:
                case IspMsgType.Live2:
                    HandleImage(ImageConfig.Format.image2);
                    break;
                case IspMsgType.Settings:
                    HandleSettings();

                    break;
                case IspMsgType.ResText:
                    HandleResText();
                    break;
                case IspMsgType.JobInfo:
                    HandleJobInfo();
                    break;
                case IspMsgType.ArgInteger:
                    cellInt = new SolmetorCellInt();
                    cellInt.InitBinary((SolmetorCellFlags)mReader.ReadInt16(), mReader.ReadLocation(), mReader);
                    HandleArgInteger(cellInt);
                    break;
                case IspMsgType.ArgFloat:
                    cellFloat = new SolmetorCellFloat();
                    cellFloat.InitBinary((SolmetorCellFlags)mReader.ReadInt16(), mReader.ReadLocation(), mReader);
                    HandleArgFloat(cellFloat);
                    break;
                case IspMsgType.ArgString:
                    cellString = new SolmetorCellString();
                    cellString.InitBinary((SolmetorCellFlags)mReader.ReadInt16(), mReader.ReadLocation(), mReader);
                    HandleArgString(cellString);
                    break;
                case IspMsgType.UpdateComplete:
                    // we might have been not been able to remove all of the cells in DeleteUnneededCell because
                    // of the possibility of tag cells.  If mTrimNeeded is set, then we didn't preform the most recent
                    // trim, and some unnecessary cells may still remain in the grid.  The trim now gets both the contents
                    // of the grid and the expressions list, so if it's successful both will be updated.
                    if (true == mTrimNeeded)
                    {
                        DeleteUnneededCells();
                    }

                    // It is important this code is here.  It must be run right before UpdateComplete
                    // or else the TagRanges will be set too late to use.
                    HandleJobExecutionInfo(msgLen);

                    HandleUpdateComplete(true);
                    if (__updateSleepTime > 0)
                    {
                        Thread.Sleep(__updateSleepTime);
                    }
                    break;
                case IspMsgType.SerialList:
                    HandleSerialList();
                    break;
                case IspMsgType.HostNames:
                    mHostTable = new SolmetorHostTableCollection(mReader);
                    break;
                case IspMsgType.DialogDataEx:
                    mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.DialogDataEx, mReader.ReadBytes(msgLen)));
                    break;
                case IspMsgType.ProcGuiConst:
                    mJobInfo.ProcessorConstants = new SolmetorProcessorConstants(mReader);
                    break;
                case IspMsgType.RespFromProc:
                    mSettings.ReadBinaryIOSet(mReader);
                    break;
                case IspMsgType.SntpCurrData:
                    mSntpCurrentData = new SolmetorSntpCurrentData(mReader);
                    break;
                case IspMsgType.TimeZone:
                    mTimeZones = new SolmetorTimeZones(mReader);
                    break;
                case IspMsgType.ArgProperties:
                    HandleArgProperties(new IspMessageEventArgs(IspMsgType.ArgProperties, mReader.ReadBytes(msgLen)));
                    break;
                case IspMsgType.EvResp:
                    mEvMessageHandler.HandleEvResponse(mReader);
                    break;
                case IspMsgType.EvResp2:
                    mEvMessageHandler.HandleEvResponse2(mReader);
                    break;
                case IspMsgType.ResultsQueueData:
                    mResultsQueue.HandleResultsQueueData(mReader);
                    break;
                case IspMsgType.OcvFont:
                case IspMsgType.OcvFontImage:
                case IspMsgType.PolygonData:
                case IspMsgType.CompositeRegionData:
                case IspMsgType.DefectData:
                case IspMsgType.ColorToolData:
                case IspMsgType.MaskedRegionData:
                case IspMsgType.PolylinePathData:
                case IspMsgType.OcrMaxFontData:
                case IspMsgType.OcrMaxExportData:
                case IspMsgType.OcrMaxCharacterImage:
                case IspMsgType.OcrMaxAutoTuneResponse:
                case IspMsgType.OcrMaxAutoTuneModelImage:
                case IspMsgType.OcrMaxAutoTuneExportData:
                    mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(id, mReader.ReadBytes(msgLen)));
                    break;
                case IspMsgType.PassFail:
                    HandlePassFail();
                    break;
                case IspMsgType.Thumbnail:
                    HandleThumbnail();
                    break;
                case IspMsgType.Crc:
                    HandleCrc();
                    break;
                case IspMsgType.FocusMetric:
                    HandleFocusMetric(msgLen);
                    break;
                case IspMsgType.LineScanResp:
                    mLineScanManager.HandleLineScanResponse(mReader);
                    break;
                case IspMsgType.EncoderRsp:
                    mEncoderManager.HandleEncoderResponse(mReader);
                    break;
                case IspMsgType.UserList:
                    mSettings.NetworkSettings.UserList.ReadUserListBinary(mReader);
                    break;
                case IspMsgType.IPsecRuleList:
                    mSettings.NetworkSettings.IPsecRuleList.ReadBinary(mReader, mInSight);
                    break;
                case IspMsgType.MessageFramePG:
                    if (!mEventManager.ResourceHandler.HandleMessageFramePG(mReader, msgLen))
                        return;
                    break;
                case IspMsgType.JobOperation:
                    HandleJobOperation();
                    break;
                case IspMsgType.ConnectAck:
                    break;
                case IspMsgType.LastInGroup:
                    break;
                case IspMsgType.ProcView:
                    break;
                default:
                    TelvarenTrace.Comm.Isp.Received.TraceMessage(Resources.Strings.NL("Unknown message received: {0}"), id);
                    break;
            }

            if (cs != null)
            {
                cs(id);
            }


        }

        private void HandleGraphic(SolmetorGraphic graphic)
        {
            mOnlyA0Changed = false;
            lock (this)
            {
                mGraphicsBuild.Add(graphic);
            }
        }

        private void HandleCopyData()
        {
            // source id - appears to be obsolete
            mReader.ReadInt16();

            // frame index (zero based)
            int index = mReader.ReadInt16();
            // payload size in bytes
            int count = mReader.ReadUInt16();
            // non-zero for the last frame
            int iteration = mReader.ReadInt16();
            // the maximum payload size of a frame
            int size = mReader.ReadUInt16();
            // The total size is announced in every frame. Each frame's placement is checked
            // against it, so a single bad frame cannot write past the end.
            uint totalBytes = mReader.ReadUInt32();
            byte[] content = mReader.ReadBytes(count);

            // first message frame
            if (0 == index)
            {
                // Frame 0 always starts a fresh empty buffer, so a stale partial transfer is
                // dropped instead of being merged with the new one.
                this.mCopyDataInProgress = new byte[0];
            }

            // Frames are placed at a fixed stride of the announced maximum payload size, so frame
            // 3 with a 5000-byte maximum starts at byte 15000. The long arithmetic keeps size *
            // index from overflowing before it is compared against totalBytes.
            long offset = (long)size * index;
            long end = offset + content.Length;
            // A missing buffer means frame 0 never arrived or an earlier frame was rejected. Later
            // frames are dropped until a new frame 0 starts over. A negative index or a frame that
            // runs past the announced total or starts beyond the data received so far also ends
            // the transfer.
            if (null == this.mCopyDataInProgress || index < 0 || end > totalBytes || offset > this.mCopyDataInProgress.Length)
            {
                // frame does not fit the announced data - drop the partial buffer
                this.mCopyDataInProgress = null;
                return;
            }

            // grow the buffer as frames arrive, up to the announced total size
            if (end > this.mCopyDataInProgress.Length)
            {
                // The buffer grows exactly to the end of this frame, so its length always equals
                // the contiguous data received so far and never exceeds totalBytes.
                long newLength = end;
                byte[] grown = new byte[(int)newLength];
                Array.Copy(this.mCopyDataInProgress, 0, grown, 0, this.mCopyDataInProgress.Length);
                this.mCopyDataInProgress = grown;
            }

            Array.Copy(content, 0, this.mCopyDataInProgress, (int)offset, content.Length);

            // the last message frame
            if (0 != iteration)
            {
                // The data is published only when the buffer reached exactly the announced size. A
                // last frame that arrives after a gap leaves mCopyData unchanged, and the partial
                // buffer is still discarded.
                if (this.mCopyDataInProgress.Length == totalBytes)
                {
                    this.mCopyData = this.mCopyDataInProgress;
                }
                // no more use of a partially temporarily built buffer of data
                this.mCopyDataInProgress = null;
            }
        }
        #endregion

        #region Firmware support variables
        public bool FirmwareSupportsJobLoadedMessage
        {
            get
            {
                // Cameras at version 4.9.0.1.618 or later send the job-loaded message.
                return
                    (mSettings.Version.CompareTo(new SolmetorHostVersion(4, 9, 0, 1, 618)) >= 0);
            }
        }

        #endregion
    }
    #endregion
}
