using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.UserInterface;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Sensor;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
    public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
    {
        #region Isp Message handling

        #region Event Callback Message Handlers
#if SOLMETOR_ISP_CLIENT_REPEATED_MEMBERS // kept out: HandleEmptyRange and HandleExpr are built from the newer 361_CognexInSight/src/Internal/SolmetorIspClient.3.cs
        private void HandleEmptyRange()
        {
            // Any cleared range means the next update is more than a value change, so it must not
            // be treated as an ignorable result.
            mOnlyA0Changed = false;
            mReader.ReadInt16(); // cookie no longer used
            int firstRow = mReader.ReadInt16();
            int firstCol = mReader.ReadInt16();
            int rows = mReader.ReadInt16();
            int cols = mReader.ReadInt16();

            // A range covering the whole sheet (or arriving before processor constants are known)
            // is treated as a job change: all state is reset and a new job id issued instead of
            // clearing cell by cell.
            if (this.mJobInfo.ProcessorConstants == null ||
                (rows == this.mJobInfo.ProcessorConstants.SpreadsheetTotalRows &&
                  cols == this.mJobInfo.ProcessorConstants.SpreadsheetColumns) )
            {
                InitOnJobChange(false);
                this.mJobInfo.ChangeJobId();
                this.mEventManager.IspMessage.AddEvent( new IspMessageEventArgs(IspMsgType.EmptyRange, null));
            }
            else
            {
                SolmetorCellLocation loc = new SolmetorCellLocation();

                // Remembered so CheckEasyViewItems can later drop easy view items bound to cells
                // in this range once the update completes.
                mLastEmptyCellRange = new SolmetorCellRange(firstRow, firstCol, rows, cols);

                // delete all graphics and data for a range
                for (loc.Column = firstCol; (loc.Column < firstCol + cols); loc.Column++)
                {
                    for (loc.Row = firstRow; (loc.Row < firstRow + rows); loc.Row++)
                    {
                        mGraphicsBuild.RemoveAll(loc );
                        mDataBuild.Remove(loc);
                        mAuthorizedValuesBuild.Remove(loc);
                        mExpressions.Remove(loc);

                        // Remove any tags that are associated with the location
                        this.EvMessageHandler.TagMapCollection.Remove(loc);
                    }
                }
            }
        }

        private void HandleExpr()
        {
            SolmetorExpression expr = new SolmetorExpression(mReader);

            // Location (-1,-1) carries the property sheet expression rather than a spreadsheet
            // cell; it is kept apart as mLastPropertySheetCell.
            if (expr.Location == new SolmetorCellLocation(-1, - 1))
            {
                int oldcount = mGraphicsBuild.Count;
                lock (this)
                {
                    mGraphicsBuild.RemoveAll(expr.Location);
                }

                // Only when graphics were actually removed does the result count as more than a
                // value change.
                if(oldcount != mGraphicsBuild.Count)
                {
                    mOnlyA0Changed = false;
                }

                HandleExpression(expr);

                mLastPropertySheetCell = new SolmetorCellEmpty(expr);
            }
            else
            {
                // An existing cell keeps its value and only gains the expression and state;
                // otherwise an empty cell is created so the expression has a holder.
                Cell.SolmetorCell cell = mDataBuild[expr.Location];
                if (cell != null)
                {
                    cell.SetExpressionAndState(expr);
                }
                else
                {
                    cell = new Cell.SolmetorCellEmpty(expr);
                    mDataBuild.StoreItem(cell);
                    // When trimming for the UI, the new cell is also stored in the current results
                    // so the UI sees it without waiting for the next update.
                    if (this.TrimForUI && this.Results != null)
                    {
                        this.Results.Cells.StoreItem(cell);
                    }
                }
            }

            // Every expression is recorded, including the property sheet one, so later lookups and
            // PatchUpExpressions can find it.
            mExpressions.StoreItem(expr);
        }
#endif

        internal void HandleCellError()
        {
            SolmetorCellError cellError = new SolmetorCellError();
            cellError.ReadBinary(mReader);

            // A sheet-level error at (-1,-1) goes straight to every CellError subscriber in turn;
            // a cell error only sets text on an already built cell and is dropped if the cell is
            // absent.
            if (cellError.Location == new SolmetorCellLocation(-1, -1))
            {

                if (this.CellError != null)
                {
                    CellErrorEventArgs args = new CellErrorEventArgs(cellError);

                    // go through all the clients on the list and sink the event
                    foreach (Delegate handler in this.CellError.GetInvocationList())
                    {
                        CellErrorEventHandler clientHandler = (CellErrorEventHandler)handler;
                        clientHandler(this, args);
                    }
                }
            }
            else
            {
                // Errors for cells not yet built are discarded.
                if (mDataBuild[cellError.Location] != null)
                {
                    mDataBuild[cellError.Location].SetErrorString(cellError.ErrorString);
                }
            }
        }

        internal void HandleInitKernelData()
        {
            mKernel = new SolmetorKernel(mReader);
        }
        #endregion

        internal SolmetorExpressionCollection Expressions
        {
            get { return mExpressions; }
        }

        #region Command Event Handlers

        /// <summary>
        /// Parse and store list of the files after receiving a FILELIST event.
        /// </summary>
        private void HandleFileList( int msgLen )
        {
            mFileList = new SolmetorFileCollection();
            mFileList.ReadBinary(mReader, msgLen );
        }

        private void HandleProfileInit()
        {
            // Profile messages may arrive in any order, so each handler creates the profile on
            // demand.
            if (mProfile == null)
            {
                TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("Constructing new SolmetorProfile"));
                mProfile = new SolmetorProfile();
            }
            mProfile.ProfileInitReadBinary(mReader);
        }

        private void HandleProfile()
        {
            if (mProfile == null)
            {
                TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("Constructing new SolmetorProfile"));
                mProfile = new SolmetorProfile();
            }
            mProfile.ProfileReadBinary(mReader);
        }

        private void HandleProfileComplete()
        {
            if (mProfile == null)
            {
                TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("Constructing new SolmetorProfile"));
                mProfile = new SolmetorProfile();
            }
            mProfile.ProfileCompleteReadBinary(mReader);
        }


        /// <summary>
        /// len is the payload length; the I/O status field is present only when it is at least 20
        /// bytes, and older payloads default to None.
        /// </summary>
        private void HandleStatus(int len)
        {
            // save the old values so we can compare to see if anything changed
            SolmetorInSightState oldState = mState;
            bool oldSoftOnline = mSoftOnline;
            bool oldNativeOnline = mNativeOnline;
            bool oldDiscreteOnline = mDiscreteOnline;
            SolmetorIOStatus oldIoStatus = mIoStatus;

            // Skips a leading 32-bit field not used here.
            mReader.ReadInt32();

            if(Convert.ToBoolean(mReader.ReadByte()))
            {
                mState = SolmetorInSightState.Online;
            }
            else
            {
                mState = SolmetorInSightState.Offline;
            }

            mSoftOnline = Convert.ToBoolean(mReader.ReadByte());
            mNativeOnline = Convert.ToBoolean(mReader.ReadByte());
            mDiscreteOnline = Convert.ToBoolean(mReader.ReadByte());

            mIState = mReader.ReadInt32();
            mOState = mReader.ReadInt32();

            if (len >= 20)
            {
                mIoStatus = (SolmetorIOStatus)mReader.ReadInt32();
            }
            else
            {
                mIoStatus = SolmetorIOStatus.None;
            }

            // StateChanged is queued only when a tracked field changed, so repeated identical
            // status messages raise no event.
            if (oldState != mState ||
                oldSoftOnline != mSoftOnline ||
                oldNativeOnline != mNativeOnline ||
                oldDiscreteOnline != mDiscreteOnline ||
                oldIoStatus != mIoStatus
                )
            {
                mEventManager.StateChanged.AddEvent(new SolmetorStateChangedEventArgs(mState, SolmetorInSightStateChangedReason.Normal, this.mConnectionCookie));
            }
        }

        /// <summary>
        /// All leading header fields are read only to keep the reader aligned with the label that
        /// follows.
        /// </summary>
        private void HandleCurrentCellState()
        {
            // throwaway values
            mReader.ReadInt16();
            mReader.ReadInt16();
            mReader.ReadInt16();
            mReader.ReadInt16();
            //rows
            mReader.ReadInt16();
            //cols
            mReader.ReadInt32();

            mCurrentCellState = mReader.ReadLabel();
        }

        private void SetLoadExpressionsInProgress(bool value)
        {
            mLoadExpressionsInProgress = value;
        }

        private void HandleSerialList()
        {
            // the list is read and discarded
            mReader.ReadInt16();
            // The list length is one byte, so at most 255 bytes are skipped.
            int listLength = mReader.ReadByte();
            mReader.ReadBytes(listLength);
        }

        public int ConnectionCookie
        {
            get { return mConnectionCookie; }
        }

        // Always ignores the cookie value.
        private void HandleResponse()
        {
            int cookie;

            cookie = mReader.ReadInt16();
            mlastResponseCode = mReader.ReadInt32();
            short cmdID = mReader.ReadInt16();
            short dataSetID = mReader.ReadInt16();
            SolmetorLoadCompletedEventArgs args;
            // Only load (12, 13) and save (23) responses are acted on; other command ids are read
            // and ignored.
            switch (cmdID)
            {
                // load responses
                case 12:
                case 13:
                    // A positive response code means success; zero or negative reports failure.
                    if (mlastResponseCode > 0)
                    {
                        args = new SolmetorLoadCompletedEventArgs(true, mLastLoadJob, false, mConnectionCookie);
                    }
                    else
                    {
                        args = new SolmetorLoadCompletedEventArgs(false, mLastLoadJob, false, mConnectionCookie);
                    }
                    this.EventManager.LoadCompleted.AddEvent(args);
                    break;

                // save response
                case 23:
                    if (mlastResponseCode > 0)
                    {
                        // Only a saved .job file becomes the active job and refreshes the cached
                        // job info.
                        if (mLastFileSaved.ToLower(CultureInfo.CurrentCulture).EndsWith(".job"))
                        {
                            this.JobInfo.SetActiveJobFile(mLastFileSaved);
                            CacheJobInfo();
                        }

                        mEventManager.SaveCompleted.AddEvent(new SolmetorSaveCompletedEventArgs(true));
                        MakeNewPendingResult();
                    }
                    else
                    {
                        mEventManager.SaveCompleted.AddEvent(new SolmetorSaveCompletedEventArgs(false));
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// UnblockEvents runs in finally so a failure while gathering expressions cannot leave
        /// events blocked.
        /// </summary>
        internal void JobLoadCompleted(SolmetorLoadCompletedEventArgs e)
        {
            try
            {
                CachedFileName = null;
                this.UndoHandler.Reset();

                if (GrabExpressionsAndTags())
                {
                    DeleteUnneededCells();
                }

                SetLoadExpressionsInProgress(false);

                MakeNewResult(true);
            }
            finally
            {
                UnblockEvents();
            }
        }


        private void HandleLinkReq()
        {
            SolmetorCellFlags t = (SolmetorCellFlags)mReader.ReadInt16();
            SolmetorCellLocation l = mReader.ReadLocation();
            int sz = mReader.ReadInt32();
            this.HandleLinkEvent(t, l, sz);
        }

        private void HandleCellFormula()
        {
            mReader.ReadInt16();   // RCPLinkType
            SolmetorCellLocation l = mReader.ReadLocation();
            mReader.ReadInt32();   // totalLength
            mGraphicsBuild.RemoveAll(l);
        }

        private void HandleJobInfo()
        {
            mReader.ReadInt16();   // CVSsendCookie
            mJobInfo.Initialize();
            mJobInfo.ReadBinary(mReader,
                mTagHandler.RowTags ?? new SolmetorRowColumnTagCollection(true),
                mTagHandler.ColumnTags ?? new SolmetorRowColumnTagCollection(false));

            // Missing tag collections are replaced with fresh empty ones so ReadTags always has a
            // target.
            mJobInfo.ReadTags(
                mTagHandler.SheetTags ?? new SolmetorSheetTagCollection(),
                mTagHandler.RowTags ?? new SolmetorRowColumnTagCollection(true),
                mTagHandler.ColumnTags ?? new SolmetorRowColumnTagCollection(false),
                mTagHandler.CellTags ?? new SolmetorCellTagCollection());

            CacheJobInfo();

            // Without a separate job-loaded message (or with downgraded access) the job info
            // itself triggers fetching expressions, deferred until any open message box closes.
            if (!FirmwareSupportsJobLoadedMessage || AccessDowngraded)
            {
                // Get the expressions after job load
                if (!mLoadExpressionsInProgress)
                {
                    // In case of MB Before Init, handle expressions after MB closes
                    SetNeedExpressionsAfterMsgBox(true);

                    // Send the result for JobInfo
                    mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.JobInfo, null));
                }
            }

            MakeNewPendingResult();
        }

        private void HandleSheetInfo()
        {
            // The message mirrors SolmetorSheetInfo.WriteBinary: a flags short, then the sheet's
            // header; the row and column sizes are taken from the tags.
            mReader.ReadInt16();
            SolmetorSheetInfo sheetInfo = new SolmetorSheetInfo(this);
            sheetInfo.ReadBinary(mReader);
            sheetInfo.Initialize();
            mJobInfo.SetSheetInfo(sheetInfo);
            sheetInfo.ReadTags(
                mTagHandler.SheetTags ?? new SolmetorSheetTagCollection(),
                mTagHandler.RowTags ?? new SolmetorRowColumnTagCollection(true),
                mTagHandler.ColumnTags ?? new SolmetorRowColumnTagCollection(false),
                mTagHandler.CellTags ?? new SolmetorCellTagCollection(),
                mJobInfo.SheetContext);

            CacheJobInfo();
            MakeNewPendingResult();
        }

        private void HandleJobOperation()
        {
            // Read the Job Operation data
            SolmetorJobOperation operation = (SolmetorJobOperation)this.mReader.ReadInt16();
            int progress = mReader.ReadInt32();

            // A load that starts without a pending load request was started on the camera; events
            // stay blocked until it completes so clients never see a half-loaded sheet.
            if (operation == SolmetorJobOperation.LoadJobBegin)
            {
                if (!mLoadExpressionsInProgress)
                {
                    mUnsolicitedJobLoad = true;

                    // Block events while unsolicited load is in progress
                    mEventManager.BlockEvents();
                }
            }
            else if (operation == SolmetorJobOperation.LoadJobCompleted)
            {
                // Send expression immediately for unsolicited job load 
                if (mUnsolicitedJobLoad)
                {
                    mUnsolicitedJobLoad = false;

                    // Expressions are gathered on the main thread; UnblockEvents in finally pairs
                    // with the BlockEvents done at LoadJobBegin.
                    mInSight.MainThreadContext.Post(delegate(object o)
                    {
                        try
                        {
                            if (this.GrabExpressionsAndTags())
                            {
                                this.DeleteUnneededCells();
                            }
                            this.MakeNewResult(true);
                        }
                        catch (Exception e)
                        {
                            TelvarenTrace.Comm.Isp.Error.TraceMessage(Cognex.InSight.Internal.Resources.Strings.NL("HandleJobOperation: {0}"), e.Message);
                        }
                        finally
                        {
                            this.mEventManager.UnblockEvents();
                        }
                    },
                    null);
                }
            }

            // Send the event
            mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.JobOperation, new SolmetorJobOperationData(operation, progress)));
        }

        private ArrayList GetMissingExpressionsList()
        {
            ArrayList missingExpressions = null;
            // Returns null, not an empty list, when no cell lacks an expression or when trimming
            // for the UI.
            if (!this.mTrimForUI)
            {
                lock (mDataBuild)
                {
                    foreach (Cell.SolmetorCell cell in mDataBuild)
                    {
                        // Empty cells legitimately have no expression, so only non-empty cells
                        // without one count as missing.
                        if (cell.GetExpression().Length == 0 && !(cell is Cell.SolmetorCellEmpty))
                        {
                            if (missingExpressions == null)
                            {
                                missingExpressions = new ArrayList();
                            }
                            missingExpressions.Add(cell.Location);
                        }
                    }
                }
            }

            return missingExpressions;
        }

#if SOLMETOR_ISP_CLIENT_REPEATED_MEMBERS // kept out: these members are built from the newer 013_CognexInSight/src/Internal/SolmetorIspClient.UpdatesAndImages.cs
        internal void PatchUpExpressions()
        {
            if (!mTrimForUI &&  mState != SolmetorInSightState.Offline)
            {
                try
                {
                    using (TelvarenTrace.Comm.Isp.Info.TraceFunction("SolmetorIspClient.PatchUpExpressions"))
                    {
                        ArrayList missingExpressions = GetMissingExpressionsList();

                        if (missingExpressions != null && missingExpressions.Count > 0)
                        {
                            // Normally skipped while a load or a message-box-deferred fetch is
                            // pending; mForceCheckExpressions overrides that once.
                            if ((!mLoadExpressionsInProgress && mNeedExpressionsAfterMsgBox <= 0 ) ||
                                mForceCheckExpressions)
                            {
                                mForceCheckExpressions = false;
                                // The request covers one bounding range, e.g. missing A1 and C5
                                // fetch the whole A1:C5 block.
                                SolmetorCellRange range = new SolmetorCellRange((SolmetorCellLocation)missingExpressions[0]);

                                foreach (SolmetorCellLocation location in missingExpressions)
                                {
                                    range = SolmetorCellRange.Union(range, location);
                                }
                                SendGetExpressions(range, true);

                                MakeNewResult(false);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage(Cognex.InSight.Internal.Resources.Strings.NL("PatchUpExpressions: {0}"), e.Message);
                }    
            }
        }

        /// <summary>
        /// Fields are optional and read in order by payload length: 18 bytes add timings, 22
        /// available cells, 26 pass, 30 fail, 34 events; any field absent leaves the later ones
        /// unread.
        /// </summary>
        private void HandleJobExecutionInfo(int msgLen)
        {
            //Time unit is in seconds
            int availableCellsInfoStatus = mReader.ReadInt16();
            float jobTime = 0f;
            float eventTime = 0f;
            int sheetEventType = 0;
            int cellCoordinates = 0;
            int pass = -1;
            int fail = -1;

            // Job execution time in seconds (float)
            // Event trigger time in seconds (float)
            // Spreadsheet event type (32-bit unsigned)
            // Spreadsheet event cell coordinates (32-bit unsigned)
            if (msgLen >= 18)
            {
                // Status -1 means the timing fields are stale: they are still read to stay
                // aligned, and the previous values are reused.
                if (availableCellsInfoStatus != -1)
                {
                    jobTime = mReader.ReadSingle();
                    eventTime = mReader.ReadSingle();
                    sheetEventType = mReader.ReadInt32();
                    cellCoordinates = mReader.ReadInt32();
                }
                else
                {
                    mReader.ReadSingle();
                    mReader.ReadSingle();
                    mReader.ReadInt32();
                    mReader.ReadInt32();

                    if (this.mJobExecutionInfo != null)
                    {
                        jobTime = this.mJobExecutionInfo.JobTime;
                        eventTime = this.mJobExecutionInfo.EventTime;
                        sheetEventType = this.mJobExecutionInfo.SheetEventType;
                        cellCoordinates = this.mJobExecutionInfo.CellCoordinates;
                    }
                }
            }
            // Cleared so a message shorter than 18 bytes leaves no execution info.
            this.mJobExecutionInfo = null;

            // Job available cells (32-bit unsigned)
            if (msgLen >= 22)
            {
                // Negative counts are clamped to zero.
                int cellsBytes = Math.Max(mReader.ReadInt32(), 0);
                if (availableCellsInfoStatus == 1)
                {
                    this.mJobAvailableCellsInfo = new SolmetorJobAvailableCellsInfo(cellsBytes);
                }
            }

            // Total Pass/Fail(32-bit signed number) fields
            if (msgLen >= 26)
            {
                pass = mReader.ReadInt32();
            }
            if (msgLen >= 30)
            {
                fail = mReader.ReadInt32();
            }
            // events field
            if (msgLen >= 34)
            {
                mReader.ReadInt32();
            }

            if (msgLen >= 18)
            {
                this.mJobExecutionInfo = new SolmetorJobExecutionInfo(jobTime, eventTime, sheetEventType, cellCoordinates, pass, fail);
            }
        }


        // Grab the latest data and create a new result
        private void HandleUpdateComplete(bool fireResultsChanged)
        {
            // if the sheet has no cells, then ignore the message.
            if (mDataBuild.Count == 0)
            {
                TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("HandleUpdateComplete: no cells"));
                return;
            }

            mNeedMissingExpressions = false;

            // While the results queue is frozen no check for missing expressions is made.
            if (mResultsQueueServiceProvider == null || !mResultsQueueServiceProvider.IsFrozen)
            {
                if (!mTrimForUI)
                {
                    foreach (Cell.SolmetorCell cell in mDataBuild)
                    {
                        if (cell.GetExpression().Length == 0 && !(cell is Cell.SolmetorCellEmpty))
                        {
                            mNeedMissingExpressions = true;
                            break;
                        }
                    }

                    if (mNeedMissingExpressions)
                    {
                        TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("HandleUpdateComplete: need missing expressions"));
                    }
                }
            }

            // Check our easy view items when we detect that our sheet has been cleared. 
            this.CheckEasyViewItems();

            bool newImage = mNewImage;
            mNewImage = false;

            if (TelvarenTrace.Comm.Isp.Info.Enabled)
            {
                if (!newImage)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("UPDATE WITHOUT A NEW IMAGE"));
                }

                if (mImgBuild.Get().ReceivingData)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("UPDATE WITH INCOMPLETE IMAGE"));
                }
            }

            // A value-only update (no new image, no structural change) raises no ResultsChanged
            // when Connect2 is used or the result is marked to be ignored.
            if (!newImage)
            {
                // A result without a new image just has some values updated.
                if (mOnlyA0Changed)
                {
                    // Such a result does not issue a Results Changed event
                    // when it is to be ignored.
                    if (this.UsingConnect2 || this.mIgnoreResult)
                    {
                        fireResultsChanged = false;
                        TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("HandleUpdateComplete: ignored result"));
                    }
                }
            }

            mIgnoreResult = false;

            // Reset for the next update; cleared ranges, removed graphics and changed expressions
            // set it false again.
            mOnlyA0Changed = true;

            SolmetorResultSet results;

            // During live acquisition graphics and the property sheet cell are left out of the
            // result.
            if (LiveAcquisition)
            {
                SolmetorGraphicCollection empty = new SolmetorGraphicCollection();

                results = new SolmetorResultSet(
                   mID,
                   mDataBuild,
                   mLastImage.Get(),
                   empty,
                   mJobInfo.ProcessorConstants,
                   mCachedJobInfo,
                   null,
                   this.mTagHandler,
                   this.mJobExecutionInfo ,
                   GetStatusLevel(mDataBuild)
                );
            }
            else
            {
                results = new SolmetorResultSet(
                   mID,
                   mDataBuild,
                   mLastImage.Get(),
                   mGraphicsBuild,
                   mJobInfo.ProcessorConstants,
                   mCachedJobInfo,
                   mLastPropertySheetCell,
                   this.mTagHandler,
                   this.mJobExecutionInfo,
                   GetStatusLevel(mDataBuild)
                );
            }

            // lock limited to just re-assigning of new objects here instead of the whole method
            lock (this)
            {
                // Fresh build collections are copied so the handed-off result is not altered by
                // later messages.
                mDataBuild = new SolmetorCellCollection(results.Cells);
                mGraphicsBuild = new SolmetorGraphicCollection(mGraphicsBuild);
                mAuthorizedValuesBuild = new SolmetorAuthorizedValueCollection(mAuthorizedValuesBuild);
            }
            mID = mID + 1;

            //
            // Queue the new pending result and, if indicated, a results changed
            // event.
            //
            if (fireResultsChanged)
            {
                // lock limited to just the 2 methods affecting the results queue & SolmetorEventManager's thread queue
                lock (this)
                {
                    // When the queue does not accept the result as new, the result elements are
                    // cleared before ResultsChanged is raised.
                    if (mResultsQueue.NewPendingResult(results))
                    {
                        SetPendingResult(results);
                        this.AddResultsChangedEvent();
                    }
                    else
                    {
                        SetPendingResult(results);
                        ClearResultElements();
                        this.AddResultsChangedEvent();
                    }
                }
            }
            else
            {
                lock (this)
                {
                    SetPendingResult(results);
                }                
            }

        }

        private void CheckEasyViewItems()
        {
            // At the sheet changed event, we check if any easy view items linked with empty cells were dropped. 
            // If yes, we delete them
            if (this.ProcessorConstants != null && this.ProcessorConstants.IsJobTagSupported )
            {
                if (this.mLastEmptyCellRange != SolmetorCellRange.Empty)
                {
                    foreach (Cell.SolmetorCell cell in mDataBuild)
                    {
                        // It may just be a partial sheet change, we won't need to do anything yet.
                        if (this.mLastEmptyCellRange.Contains(cell.Location))
                        {
                            this.mLastEmptyCellRange = SolmetorCellRange.Empty;
                            return;
                        }
                    }

                    TelvarenUIPropertyView[] easyItemsToRemove = SolmetorEasyViewHelper.GetEasyViewItemsToRemove(this.mLastEmptyCellRange, this);
                    this.mLastEmptyCellRange = SolmetorCellRange.Empty;      
                    
                    if (easyItemsToRemove != null && easyItemsToRemove.Length > 0)
                    {
                        lock (this)
                        {
                            this.mEasyViewItemsToRemove = easyItemsToRemove;
                        }
                    }
                }
            }
        }

        private void AvoidEmptyCellsCollection(SolmetorResultSet results)
        {
            // A result with zero cells gets a placeholder string cell at A1 so consumers always
            // find at least one cell.
            if (results != null && results.Cells != null && results.Cells.Count == 0)
            {
                // Result sets are expected to have atleast some cells.
                // Let us be paranoid and store a cell at A1, so that life can go on.
                results.Cells.StoreItem(new Cell.SolmetorCellString(new SolmetorCellLocation(0, 0)));
                TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("AvoidEmptyCellsCollection: Invalid Result Set"));
            }
        }

        public void RestoreUnqueuedImage()
        {
            // lock limited to just the 1 line of mImg
            lock (this)
            {
                mLastImage.Set(mLastUnqueuedImage.Get());
            }
        }

        public void SaveUnqueuedImage()
        {
            // lock limited to just the 1 line of mImg
            lock (this)
            {
                mLastUnqueuedImage.Set(mLastImage.Get());
            }
        }

        // This method needs to only be called within a lock
        private void SetPendingResult(SolmetorResultSet newResult)
        {
            if (newResult == null)
            {
                mPendingQueuedResult.Set(null);
                mPendingResult.Set(null);
            }
            else
            {
                // Without aggressive reference counting three references are added up front for
                // older callers.
                if (!mUseAggressiveReferenceCounting)
                {
                    // Only do this without aggressive reference counting for backwards compatibility.
                    newResult.AddReference();
                    newResult.AddReference();
                    newResult.AddReference();
                }

                // Queued results replace only the queued slot; a live result also clears any
                // queued one.
                if (newResult.ResultsFromQueue)
                {
                    mPendingQueuedResult.Set(newResult);
                }
                else
                {
                    AvoidEmptyCellsCollection(newResult);
                    mPendingResult.Set(newResult);
                    mPendingQueuedResult.Set(null);
                }
            }

            // With external throttling the manager is told the message queue drained so the next
            // message can be taken.
            if (mSocket != null && !this.UsingConnect2 && mEventManager.ExternalThrottling)
            {
                mEventManager.ExternalResetMsgQueueEmpty();
            }
        }

        #region Image Command Handlers
        private void HandleThumbnail()
        {
            if (this.mImageConfig.ReadBinary(this.mReader, ImageConfig.Format.image2))
            {
                //If segment 0 continue reading the image from this packet following the first imageconfig data, else reset image.
                if (this.mImageConfig.segmentID == 0)
                {
                    mThumbnailBuild = new SolmetorImage();
                    mThumbnailBuild.InitializeFromFirstPacket(mImageConfig, new Cognex.Telvaren.Imaging.TelvarenImageConfiguration());
                }

                if (mThumbnailBuild.NewPacket(mImageConfig, mReader))
                {
                    this.mResultsQueue.AddThumbnailImage(mThumbnailBuild);
                    mThumbnailBuild = null;
                }
            }
        }

        private void HandleImage(ImageConfig.Format format)
        {
            if (this.mImageConfig.ReadBinary(this.mReader, format))
            {
                // Row 0, column 0 marks the main image; any other location is an image belonging
                // to a cell.
                bool mainImage = mImageConfig.cellCol == 0 && mImageConfig.cellRow == 0;

                //If segment 0 continue reading the image from this packet following the first imageconfig data, else reset image.
                if (mImageConfig.segmentID == 0 && mainImage)
                {
                    // Use the configured image settings when available,
                    // otherwise a default 320x240 image.
                    Cognex.Telvaren.Imaging.TelvarenImageConfiguration ci = new Cognex.Telvaren.Imaging.TelvarenImageConfiguration();
                    if (mainImage)
                    {
                        if (this.mTelvarenImageConfigureProvider != null && mTelvarenImageConfigureProvider.HasBeenSet)
                        {
                            ci = this.mTelvarenImageConfigureProvider.ImageConfiguration;

                            // The configured width is capped at the native image size.
                            if (ci.Size.X > mTelvarenImageConfigureProvider.NativeImageConfiguration.Size.X)
                            {
                                ci.Size = mTelvarenImageConfigureProvider.NativeImageConfiguration.Size;
                            }
                        }
                        else
                        {
                            ci.PixelFormat = mImageConfig.PixelFormat;
                            ci.Size = new Cognex.Telvaren.Geometry.TelvarenVector2(320, 240);
                        }
                    }

                    this.mImgBuild.Get().InitializeFromFirstPacket(mImageConfig, ci);
                }

                // Main image
                if (mainImage)
                {
                    // prepare for new main image stuff
                    if (mNewImage)
                    {
                        TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("HandleImage: WE ALREADY HAVE AN IMAGE TO PROCESS!"));
                    }
                    // A second completed image before the update consumes the first overwrites
                    // mLastImage.
                    if (this.mImgBuild.Get().NewPacket(mImageConfig, mReader))
                    {
                        ImageComplete();
                    }
                }
                // Cell image
                else
                {
                    SolmetorGraphicImage g = FindImageGraphic(this.mImageConfig);
                    if (g == null)
                    {
                        g = new SolmetorGraphicImage(this.mImageConfig);
                        this.mFlyoverImgBuild.Add(g);
                    }
                    if (mImageConfig.segmentID == 0)
                    {
                        // Use the configured image settings cropped to the cell image when available,
                        // otherwise a default 320x240 image.
                        Cognex.Telvaren.Imaging.TelvarenImageConfiguration ci = new Cognex.Telvaren.Imaging.TelvarenImageConfiguration();
                        if (this.mTelvarenImageConfigureProvider != null && mTelvarenImageConfigureProvider.HasBeenSet)
                        {
                            ci = this.mTelvarenImageConfigureProvider.ImageConfiguration;

                            // The scale maps valid bounds to output size when the image is
                            // reduced, e.g. 640 bounds into 320 pixels gives 0.5.
                            float scale = ci.ValidBounds.SizeX > ci.Size.X ? ci.Size.X / ci.ValidBounds.SizeX : 1.0f;

                            // The -0.5 offsets put the crop rectangle on pixel edges rather than
                            // centres.
                            TelvarenRectangleF img = new TelvarenRectangleF(
                                mImageConfig.CroppedImageStartColumn - 0.5f,
                                mImageConfig.CroppedImageStartRow - 0.5f,
                                mImageConfig.CroppedImageWidth,
                                mImageConfig.CroppedImageHeight);

                            ci.ValidBounds = TelvarenRectangleF.Intersect(ci.ValidBounds, img);
                            ci.Size = (ci.ValidBounds.Size*scale).Round();

                            // Bounds are recomputed from the rounded size so they match it exactly
                            // at that scale.
                            if (scale>0f && scale<=1f)
                            {
                                ci.ValidBounds.SizeX = ci.Size.X/scale;
                                ci.ValidBounds.SizeY = ci.Size.Y/scale;
                            }
                        }
                        else
                        {
                            ci.PixelFormat = mImageConfig.PixelFormat;
                            ci.Size = new Cognex.Telvaren.Geometry.TelvarenVector2(320, 240);
                        }

                        g.Image.InitializeFromFirstPacket(mImageConfig, ci);
                    }

                    // A finished cell image replaces earlier images with the same id at that cell
                    // and leaves the in-progress list.
                    if (g.Image.NewPacket(this.mImageConfig, this.mReader))
                    {
                        mGraphicsBuild.RemoveAll(new SolmetorCellLocation(this.mImageConfig.cellRow, this.mImageConfig.cellCol), typeof(SolmetorGraphicImage), g.Id);
                        this.HandleGraphic(g);
                        this.mFlyoverImgBuild.Remove(g);
                    }
                }
            }
        }

        private void ImageComplete()
        {
            mNewImage = true;
            mLastImage.Set(this.mImgBuild.Get());
            // The unqueued copy is saved only when no queued result is expected, so
            // RestoreUnqueuedImage brings back a live image.
            if (!mResultsQueue.AwaitingQueuedResult)
            {
                SaveUnqueuedImage();
            }
            this.mImgBuild.Set(new SolmetorImage());
        }

        private SolmetorGraphicImage FindImageGraphic(ImageConfig config)
        {
            foreach (SolmetorGraphicImage g in this.mFlyoverImgBuild)
            {
                if (g.CellLocation.Row == config.cellRow && g.CellLocation.Column == config.cellCol && g.Id == config.id)
                {
                    return g;
                }
            }
            return null;
        }
        #endregion

        #region Settings & ResTxt Event Handlers
        private void HandleSettings()
        {
            mSettings.ReadBinary(mReader);
            // Use empty args ctor for backwards compat, the settings are accessible from
            // the SolmetorInSight not the event args.
            mEventManager.SensorChanged.AddEvent();
        }

        private void HandleResText()
        {
            if (mResourceText == null)
                mResourceText = new SolmetorResourceText();

            // Don't trim res text since it has side effects
            if (!this.mTrimForUI)
            {
                mResourceText.ReadBinary(mReader);
            }
        }
        #endregion

        private void HandleMessageBox(int msgLen)
        {
            // The whole payload is read first so the raw bytes can be passed on in the MessageBox
            // event.
            byte[] msgBoxBytes = mReader.ReadBytes(msgLen);

            int cookie;

            using (MemoryStream ms = new MemoryStream(msgBoxBytes))
            {
                using (IspReader reader = new IspReader(ms, mLanguage))
                {
                    cookie = reader.ReadInt16();
                    int msgBoxKind = reader.ReadInt32();
                    int msgBoxCmd = reader.ReadInt32();

                    // reserved - skip 4 bytes
                    reader.ReadInt32();

                    this.mLastMessageBoxMessage = reader.ReadLabel();

                    TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("MessageBox: {0}"), mLastMessageBoxMessage);
                }
            }

            // If you are not in BlockEvents and the sensor version is < 3.0 we have to fire this event so the UI sees errors.
            // Only do it with old versions because old UIs may be doing message box handling code
            if (!this.mBlockMessageBox && this.mSettings.Version.CompareTo(new SolmetorHostVersion(3,0,0,0,0)) < 0)
            {
                this.mEventManager.InSightMessage.AddEvent(new SolmetorInSightMessageEventArgs(SolmetorInSightMessageId.None, mLastMessageBoxMessage));
            }

            // Cookie -1 or an already open box means this message closes it; otherwise it opens
            // one.
            if (mMessageBoxOpen || cookie == -1)
            {
                mMessageBoxOpen = false;
            }
            else
            {
                mMessageBoxOpen = true;
            }

            // A trapped message id is answered at once with the default action and never shown.
            if (this.mTrappedMessageId != SolmetorInSightMessageId.None)
            {
                this.mTrappedMessageId = SolmetorInSightMessageId.None;
                SendMessageBoxSelect(mDefaultMessageBoxAction);
            }
            else if (mInSight.RaiseMessageBoxEvents || this.IsMessageBoxPreventedData) 
            {
                mEventManager.IspMessage.AddEvent(new IspMessageEventArgs(IspMsgType.MessageBox, msgBoxBytes));
            }
            else
            {
                SendMessageBoxSelect(mDefaultMessageBoxAction);
            }
        }

        private void HandleMessageBoxEx()
        {
            mReader.ReadInt16();
            mReader.ReadInt32();
            mReader.ReadInt32();
            mReader.ReadInt32();
            mReader.ReadInt32();
            int msgID = mReader.ReadInt32();
            int argCount = mReader.ReadInt32();
            int argType = mReader.ReadByte();
            // Only messages whose first argument is a string are handled; anything else ends
            // parsing early.
            if (argType != (int)'S')
            {
                return;
            }
            lock (this.mTrappedMessageBoxExMsgIDs)
            {
                if (mTrappedMessageBoxExMsgIDs.Contains((SolmetorInSightMessageId)msgID))
                {
                    mTrappedMessageId = (SolmetorInSightMessageId)msgID;
                }
            }

            string msg = mReader.ReadLabel();
            if (argCount > 2)
            {
                argType = mReader.ReadByte();      //type of argument
                string unused = mReader.ReadLabel();   // arg user string
                // Remaining arguments are read only to consume them; an unknown type stops parsing
                // without raising the event.
                for (int i = 0; i < argCount - 2; i++)
                {
                    argType = mReader.ReadByte();      //type of argument
                    if (argType == (int)'I')
                    {
                        int intParam = mReader.ReadInt32();
                        intParam.ToString(CultureInfo.InvariantCulture);
                    }
                    else if (argType == (int)'S')
                    {
                        string sParam = mReader.ReadLabel();
                    }
                    else
                    {
                        return;
                    }
                }
            }

            if (!mBlockMessageBox)
            {
                mEventManager.InSightMessage.AddEvent(new SolmetorInSightMessageEventArgs((SolmetorInSightMessageId)msgID, msg));
            }
        }
#endif
        #endregion

        #endregion
    }
}
