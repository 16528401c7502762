using System;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren.Communication;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Extensions;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.OPC.Server;
using Cognex.Telvaren.OPC.SoapTypes;
using Cognex.Telvaren.Peer;
using Cognex.InSight.ActiveXClient;
using Cognex.InSight.Cell;
using Cognex.InSight.Code;
using Cognex.InSight.Config;
using Cognex.InSight.Controls;
using Cognex.InSight.Delegates;
using Cognex.InSight.Extensions;
using Cognex.InSight.Graphic;
using Cognex.InSight.Imaging;
using Cognex.InSight.Implementation;
using Cognex.InSight.InSight3K;
using Cognex.InSight.InSight9K;
using Cognex.InSight.Isp;
using Cognex.InSight.Licensing;
using Cognex.InSight.Localization.Implementation;
using Cognex.InSight.Logging;
using Cognex.InSight.Profiling;
using Cognex.InSight.Script;
using Cognex.InSight.Sensor;
using Cognex.InSight.Services;
using Cognex.InSight.UI;
using Cognex.Ptp.Legacy;
using InSightALIO.FW;
using System.IO.Ports;
using Cognex.InSight.Resources;
using Cognex.InSight.Utilities;
using Cognex.Services;
using Cognex.InSight.Imaging.Support;
using Cognex.InSight.SharedProcessing;

#pragma warning disable 67
#pragma warning disable 618

namespace Cognex.InSight.Internal
{
    #region Public Client Interface

    public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
    {
        internal void SendCompositeRegionCommands(SolmetorCellLocation loc, SolmetorCompositeRegionEditor.Command[] commands, bool wait)
        {
            CheckConnected();
            CheckBusy();
            // Avoid locking for the entire duration of sending the command and waiting for updateComplete
            // otherwise if the network is backed up, we get a deadlocked situation on shutdown
            // because the receive thread is blocked trying to queue a message and it's trying
            // to acquire the lock.
            try
            {
                // The total length is 17 bytes of fixed fields plus the length each command
                // reports. This must match what Compose and the following writes put out, or the
                // sensor misreads the message.
                short flags = 0;
                int totalLength = 17;

                for (int i = 0; i < commands.Length; i++)
                    totalLength += (int)commands[i].CommandLength;

                mWriter.Compose(IspMsgType.CompositeRegionCmd, flags, loc, totalLength);
                mWriter.Write((uint)1);
                // The command count goes out as a single byte, so more than 255 commands would
                // wrap.
                mWriter.Write((byte)commands.Length);

                for (int i = 0; i < commands.Length; i++)
                    commands[i].Write(mWriter);

                // Creating the MsgWaiter is what sends the composed buffer and waits for
                // CompositeRegionData or UpdateComplete. The wait parameter is not consulted.
                MsgWaiter dataWaiter = new MsgWaiter(this, mWriter, IspMsgType.CompositeRegionData,
                                                                    IspMsgType.UpdateComplete,
                                                                    MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendSetCompositeRegion(SolmetorCellLocation loc, SolmetorCompositeSubregion[] subregions, bool wait)
        {
            CheckConnected();
            CheckBusy();

            // Avoid locking for the entire duration of sending the command and waiting for updateComplete
            // otherwise if the network is backed up, we get a deadlocked situation on shutdown
            // because the receive thread is blocked trying to queue a message and it's trying
            // to acquire the lock.
            try
            {
                //Send SetCompositeRegion request
                short flags = 0;
                int totalLength = 17;

                // The two bytes written below, both zero, form a single sub-command with no
                // arguments. The subregion list follows them in the same message.
                totalLength += 2; // one command with no arguments
                totalLength += SolmetorCompositeRegionEditor.SubRegionListBufferSize(subregions);

                mWriter.Compose(IspMsgType.CompositeRegionCmd, flags, loc, totalLength);
                mWriter.Write((uint)1);
                mWriter.Write((byte)(1)); // write 1 sub-command
                mWriter.Write((byte)(0));
                mWriter.Write((byte)(0)); // no arguments.

                SolmetorCompositeRegionEditor.WriteSubRegionList(subregions, mWriter);

                MsgWaiter dataWaiter = new MsgWaiter(this, mWriter, IspMsgType.CompositeRegionData,
                                                                    IspMsgType.UpdateComplete,
                                                                    MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Send command to retrieve the list of allowed defect types on the connected InSight sensor.
        /// </summary>
        ///
        /// <param name="loc">The cell location to be updated</param>
        public void SendGetDefectList(SolmetorCellLocation loc)
        {
            CheckConnected();
            CheckBusy();

            // Avoid locking for the entire duration of sending the command and waiting for updateComplete
            // otherwise if the network is backed up, we get a deadlocked situation on shutdown
            // because the receive thread is blocked trying to queue a message and it's trying
            // to acquire the lock.
            try
            {
                short flags = 0;
                // The 8 fixed bytes plus 4 for the uint written below.
                int totalLength = 8;
                totalLength += 4;

                mWriter.Compose(IspMsgType.GetDefectData, flags, loc, totalLength);
                mWriter.Write((uint)73);

                MsgWaiter dataWaiter = new MsgWaiter(this, mWriter, IspMsgType.DefectData,
                                                     IspMsgType.UpdateComplete,
                                                     MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }


        // Reminder to self: To avoid deadlocks, never call these methods with the object locked.
        private void HandleLinkEvent(SolmetorCellFlags flags, SolmetorCellLocation location, int eventId)
        {
            if (LinkEvent != null)
            {
                LinkEventArgs args = new LinkEventArgs(flags, location, eventId);
                LinkEventHandler del;

                foreach (Delegate d in LinkEvent.GetInvocationList())
                {
                    del = (LinkEventHandler)d;
                    del(this, args);
                }
            }
        }

        private void HandleArgInteger(SolmetorCellInt cellData)
        {
            if (ArgInteger != null)
            {
                ArgIntegerEventArgs args = new ArgIntegerEventArgs(cellData);
                ArgIntegerEventHandler del;

                foreach (Delegate d in ArgInteger.GetInvocationList())
                {
                    del = (ArgIntegerEventHandler)d;
                    del(this, args);
                }
            }
        }

        private void HandleArgFloat(SolmetorCellFloat cellData)
        {
            if (ArgFloat != null)
            {
                ArgFloatEventArgs args = new ArgFloatEventArgs(cellData);
                ArgFloatEventHandler del;

                foreach (Delegate d in ArgFloat.GetInvocationList())
                {
                    del = (ArgFloatEventHandler)d;
                    del(this, args);
                }
            }
        }

        private void HandleArgString(SolmetorCellString cellData)
        {
            if (ArgString != null)
            {
                ArgStringEventArgs args = new ArgStringEventArgs(cellData);
                ArgStringEventHandler del;

                foreach (Delegate d in ArgString.GetInvocationList())
                {
                    del = (ArgStringEventHandler)d;
                    del(this, args);
                }
            }
        }

        private void HandleExpression(SolmetorExpression expression)
        {
            if (Expression != null)
            {
                ExpressionEventArgs args = new ExpressionEventArgs(expression);
                ExpressionEventHandler del;

                foreach (Delegate d in Expression.GetInvocationList())
                {
                    del = (ExpressionEventHandler)d;
                    del(this, args);
                }
            }
        }

        // Not an explicit implementation because it's too complicated to
        // include ISolmetorClient in the interface list. ISolmetorClient refers to
        // this class which referrs to ISolmetorClient - that doesn't work.
        internal void HandleUndoChanged(UndoEventType type)
        {
            if (UndoChanged != null)
            {
                UndoEventArgs args = new UndoEventArgs(type);
                UndoEventHandler del;

                foreach (Delegate d in UndoChanged.GetInvocationList())
                {
                    del = (UndoEventHandler)d;
                    del(this, args);
                }
            }
        }

        // Not an explicit implementation because it's too complicated to
        // include ISolmetorClient in the interface list. ISolmetorClient refers to
        // this class which referrs to ISolmetorClient - that doesn't work.
        internal void HandlePreUndoChanged(UndoEventType type)
        {
            if (PreUndoChanged != null)
            {
                UndoEventArgs args = new UndoEventArgs(type);
                UndoEventHandler del;

                foreach (Delegate d in PreUndoChanged.GetInvocationList())
                {
                    del = (UndoEventHandler)d;
                    del(this, args);
                }
            }
        }

        internal bool IsIspMessageSubscribed
        {
            get
            {
                return (IspMessage != null || IsMessageBoxPreventedData);
            }
        }

        internal void HandleIspMessage(object sender, IspMessageEventArgs args)
        {
            // only honor message boxes if we're not busy and waiting for something,
            // and only if we're not already doing a grab message
            bool handled = false;
            // Work put off by a message box is retried on every incoming message, except while
            // busy or on a disconnect.
            if (IsMessageBoxPreventedData && !Busy &&
                args.Type != IspMsgType.Disconnected)
            {
                GrabMessageBoxPreventedData();
            }

            if (IspMessage != null)
            {
                // A MessageBox message is withheld from subscribers while mBlockMessageBox is set.
                // It is then left unhandled, so the default action is selected below.
                if (args.Type != IspMsgType.MessageBox || !mBlockMessageBox)
                {
                    IspMessageEventHandler del;

                    foreach (Delegate d in IspMessage.GetInvocationList())
                    {
                        del = (IspMessageEventHandler)d;
                        del(sender, args);
                    }

                    // IspMessage > Handled should be set to end the message box
                    // processing with the default action if the message box did
                    // not need to be handled (as signalled, e.g., by the NoHalt message)
                    handled = args.Handled;
                }
            }

            if (!handled)
            {
                if (args.Type == IspMsgType.MessageBox)
                {
                    // If the message box was not handled by the IspMessage delegate
                    // (e.g. the no halt message) then just select the default action.
                    mTrappedMessageId = SolmetorInSightMessageId.None;
                    SendMessageBoxSelect(mDefaultMessageBoxAction);
                }
            }
        }

        internal bool IsResultsQueueStatusChangedSubscribed
        {
            get
            {
                return (ResultsQueueStatusChanged != null);
            }
        }

        internal void HandleResultsQueueStatusChanged(object sender, IspMessageEventArgs args)
        {
            if (ResultsQueueStatusChanged != null)
            {
                IspMessageEventHandler del;

                foreach (Delegate d in ResultsQueueStatusChanged.GetInvocationList())
                {
                    del = (IspMessageEventHandler)d;
                    del(sender, args);
                }
            }
        }

        internal bool IsTestRunChangedSubscribed
        {
            get
            {
                return (TestRunChanged != null);
            }
        }

        internal void HandleTestRunChanged(object sender, EventArgs args)
        {
            if (TestRunChanged != null)
            {
                EventHandler del;

                foreach (Delegate d in TestRunChanged.GetInvocationList())
                {
                    del = (EventHandler)d;
                    del(sender, args);
                }
            }
        }

        internal bool IsEditGraphicRequestedSubscribed
        {
            get { return (EditGraphicRequested != null); }
        }

        internal void HandleEditGraphicRequested(object sender, EditGraphicRequestedEventArg args)
        {
            EditGraphicRequestedHandler handler = EditGraphicRequested;
            if (handler != null)
            {
                foreach (Delegate d in handler.GetInvocationList())
                {
                    try
                    {
                        EditGraphicRequestedHandler del = (EditGraphicRequestedHandler)d;
                        del(sender, args);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        internal bool IsMsgWaiterProgressRequestedSubscribed
        {
            get { return (MsgWaiterProgressRequested != null); }
        }

        internal void HandleMsgWaiterProgressRequested(MsgWaiterProgressRequestedEventArgs args)
        {
            MsgWaiterProgressRequestedHandler handler = MsgWaiterProgressRequested;
            if (handler != null)
            {
                foreach (Delegate d in handler.GetInvocationList())
                {
                    try
                    {
                        MsgWaiterProgressRequestedHandler del = (MsgWaiterProgressRequestedHandler)d;
                        del(this, args);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        internal void HandleArgProperties(IspMessageEventArgs args)
        {
            if (ArgProperties != null)
            {
                IspMessageEventHandler del;
                foreach (Delegate d in ArgProperties.GetInvocationList())
                {
                    del = (IspMessageEventHandler)d;
                    del(this, args);
                }
            }
        }
        #endregion Public Client Interface

        #region Private Methods
        private void InitConnectionVariables()
        {
            mResult.Set(null);
            mLoadExpressionsInProgress = false;
            mForceCheckExpressions = false;
            mBlockMessageBox = false;

            mState = SolmetorInSightState.NotConnected;
            mSoftOnline = false;
            mDiscreteOnline = true;
            mNativeOnline = true;
            mID = 0;
            mFocusMetric = 0.0F;
            // 20592 is the default GUI capability value for a new connection.
            mGuiCaps = 20592;
            mNewImage = false;
            mUndoHandler.Reset();
            mResourceText = null;
            mFunctionTable = null;

            mJobInfo.Initialize();
            CacheJobInfo();

            mImageConfigurationProviders = null;
            // The results queue provider is disposed here and recreated on a later connection.
            if (mResultsQueueServiceProvider != null)
            {
                mResultsQueueServiceProvider.Dispose();
                mResultsQueueServiceProvider = null;
            }

            mVisionValidationProvider = null;

            mTrappedMessageId = SolmetorInSightMessageId.None;

            // reset all of the live acquisition flags
            for (int i=0; i<mLiveAcqList.Length; i++)
            {
                mLiveAcqList[i] = false;
            }
        }

        /// <summary>
        /// Only one timeout is handled at a time. The flag is checked and set under one lock,
        /// and it is cleared in the finally block so a later timeout can still be handled.
        /// </summary>
        private void SocketTimeout()
        {
            lock (this)
            {
                if (timeoutInProgress)
                {
                    // don't try to handle a timeout if one is already in progress
                    return;
                }
                timeoutInProgress = true;
            }

            try
            {
                lock (this)
                {
                    timeoutInProgress = true;
                }
                TelvarenTrace.Comm.Isp.Error.TraceMessage("SOCKET RECEIVE TIMEOUT");
                if (mEventManager != null)
                {
                    // When an event manager exists, disconnection goes through a state change with
                    // reason Timeout. Otherwise the client is disconnected directly.
                    mEventManager.FireImmediateStateChanged(new SolmetorStateChangedEventArgs(SolmetorInSightState.NotConnected, SolmetorInSightStateChangedReason.Timeout, mConnectionCookie));
                }
                else
                {
                    DisconnectIspClient();
                }
            }
            finally
            {

                lock (this)
                {
                    timeoutInProgress = false;
                }
            }
        }

        private void Socket_ReceiveThreadExit(object sender, EventArgs e)
        {
            DisposeTemporaryImages();
        }


        private void InitOnJobChange(bool connecting)
        {
            lock (this)
            {
                using (TelvarenTrace.Comm.Isp.Info.TraceFunction("InitOnJobChange"))
                {
                    mTagHandler.InitConnectionVariables();
                    DisposeTemporaryImages();
                    mImgBuild.Set(new SolmetorImage());
                    mFlyoverImgBuild = new System.Collections.ArrayList();
                    mActivePolylineGraphicTransfer = null;
                    mGraphicsBuild = new SolmetorGraphicCollection();
                    mDataBuild = new SolmetorCellCollection();

                    mExpressions = new SolmetorExpressionCollection();
                    mJobExecutionInfo = null;
                    mJobAvailableCellsInfo = new SolmetorJobAvailableCellsInfo(0);
                    mEasyViewItemsToRemove = null;
                    mLastEmptyCellRange = SolmetorCellRange.Empty;
                    mAuthorizedValuesBuild = new SolmetorAuthorizedValueCollection();


                    // Last images, open message box state and edit state are reset only on a new
                    // connection, not on a job change over the same connection.
                    if (connecting)
                    {
                        // clear the last images
                        foreach (var image in mLastImages)
                            image.Set(null);

                        // clear the unqueued images as well
                        foreach (var image in mLastUnqueuedImages)
                            image.Set(null);

                        mMessageBoxOpen = false;
                        SetEditInProgress(false);
                        mNeedMissingExpressions = false;
                    }

                    SetPendingResult(new SolmetorResultSet());

                    // clear tag maps
                    mEvMessageHandler.TagMapCollection.Clear();

                    SetNeedExpressionsAfterMsgBox(false);
                    mReadyForTrim = false;
                    mCellsNeededForUI = null;
                }
            }
        }

        /// <summary>
        /// This is a counter limited to 0 or 1 rather than a plain flag. A true request only raises
        /// it from zero, and a false request lowers it if it is above zero.
        /// </summary>
        private void SetNeedExpressionsAfterMsgBox(bool needExpressions)
        {
            lock (this)
            {
                if (needExpressions && this.mNeedExpressionsAfterMsgBox == 0)
                {
                    mNeedExpressionsAfterMsgBox++;
                }
                else if (!needExpressions && mNeedExpressionsAfterMsgBox > 0)
                {
                    mNeedExpressionsAfterMsgBox--;
                }
            }
        }

        private void SetEditInProgress(bool editInProgress)
        {
            mEditInProgress = editInProgress;
            if (mSocket != null)
            {
                if (editInProgress)
                {
                    if (mSettings != null && mSettings.Version.CompareTo(new SolmetorHostVersion(2, 90, 0, 1, 0)) < 0)
                    {
                        mSocket.UseExtendedReceiveHeartBeat = true;
                    }
                }
                else
                {
                    mSocket.UseExtendedReceiveHeartBeat = false;
                }
            }
        }

        internal bool EditInProgress
        {
            get { return mEditInProgress; }
        }

        private void SendPaste(SolmetorCellRange selected, byte[] clipboard, short flags)
        {
            if (mMessageBoxOpen)
            {
                CancelMessageBox();
            }

            CheckConnected();
            CheckBusy();
            // The clipboard is split into chunks of maximumTransfer / 8 = 5000 bytes. For example,
            // 12000 bytes go out as chunks 0, 1 and 2 holding 5000, 5000 and 2000 bytes, and only
            // the last chunk carries the final flag of 1.
            const int maximumTransfer = 40000;
            const int packets = maximumTransfer / 8;

            try
            {
                if (clipboard != null && clipboard.Length != 0)
                {
                    bool loadExpressions = true;

                    // A clipboard that starts with 'CP: is reloaded only over the pasted
                    // selection. Any other content triggers a full expression and tag reload.
                    if (clipboard.Length > 4 && clipboard[0] == '\'' && clipboard[1] == 'C' && clipboard[2] == 'P' && clipboard[3] == ':')
                    {
                        loadExpressions = false;
                    }

                    int[] rowHeightsBeforePaste = null;
                    int[] colWidthsBeforePaste = null;

                    // Only selections that start at or below SpreadsheetRows have their row
                    // heights and column widths saved here, so they can be restored if the paste
                    // changes them.
                    if (selected.Row >= mJobInfo.ProcessorConstants.SpreadsheetRows)
                    {
                        // this can affect rows/columns sizes
                        rowHeightsBeforePaste = mJobInfo.GetRowHeights(selected);
                        colWidthsBeforePaste = mJobInfo.GetColumnWidths(selected);
                    }



                    int currentTransferCount;
                    int remaining = clipboard.Length;
                    for (int count = 0, sent = 0; 0 < remaining; ++count, sent += currentTransferCount)
                    {
                        currentTransferCount = remaining >= packets ? packets : remaining;
                        remaining -= currentTransferCount;

                        mWriter.Compose(IspMsgType.Paste, flags, selected.Location, 12);

                        mWriter.Write((short)selected.Rows);
                        mWriter.Write((short)selected.Columns);
                        mWriter.Write((short)count);
                        mWriter.Write((short)currentTransferCount);
                        mWriter.Write((short)((remaining == 0) ? 1 : 0));
                        mWriter.Write((short)packets);
                        // Each chunk repeats the total clipboard length and the chunk size, so the
                        // sensor can reassemble the pieces.
                        mWriter.Write(clipboard.Length);

                        for (int i = 0; i < currentTransferCount; ++i)
                        {
                            mWriter.Write(clipboard[sent + i]);
                        }

                        // wait for response
                        if (remaining == 0)
                        {
                            try
                            {
                                SetLoadExpressionsInProgress(true);
                                const int timeout = 45000;
                                MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Response, timeout);
                                if (waiter.MsgReceived)
                                {
                                    if (loadExpressions)
                                    {
                                        GrabExpressionsAndTags();
                                    }
                                    else
                                    {
                                        GrabExpressionsAndTags(selected, new SolmetorCellRange[0]);
                                    }

                                    // if rows or columns were resized due to the paste,
                                    // reset their sizes to what they were before the paste...
                                    if (rowHeightsBeforePaste != null)
                                    {
                                        int[] rowHeightsNow = mJobInfo.GetRowHeights(selected);
                                        if (!ArraysAreEqual(rowHeightsNow, rowHeightsBeforePaste))
                                        {
                                            mJobInfo.SetRowHeights(selected, rowHeightsBeforePaste);
                                        }
                                        int[] colWidthsNow = mJobInfo.GetColumnWidths(selected);
                                        if (!ArraysAreEqual(colWidthsNow, colWidthsBeforePaste))
                                        {
                                            mJobInfo.SetColumnWidths(selected, colWidthsBeforePaste);
                                        }
                                    }

                                    MakeNewResult(true);
                                }
                                else if (waiter.MessageBoxOpened)
                                {
                                    // A message box blocked the reply, so the expression reload is
                                    // deferred until the box closes; GrabMessageBoxPreventedData
                                    // then carries it out.
                                    FailedToGetResponse = true;
                                    SetNeedExpressionsAfterMsgBox(true);
                                }
                                else
                                {
                                    // if no response was obtained, can't be sure what sort of terrible state we're in
                                    FailedToGetResponse = true;
                                }
                            }
                            finally
                            {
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
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        // only called during connect to identify the path to the jobs folder in the
        // connected sensor.  If this returns an empty path, it will be transparently
        // ignored when the jobs are loaded off of the device
        internal void SendJobServerPathReq()
        {
            if (mWriter == null) { return; }
            try
            {
                mWriter.Compose(IspMsgType.JobServerPathReq, 2);
                MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.JobServerPathResp);

                if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
                {
                    throw new SolmetorNetworkException(InSight.Resources.InSight.NoResponse);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        private bool FirmwareDrivenTestRunSupported
        {
            get { return (mJobInfo != null) && mJobInfo.ProcessorConstants.FirmwareDrivenTestRunSupported; }
        }

        private bool SendJobNameSupported
        {
            get { return FirmwareDrivenTestRunSupported ||
                    !(Sensor.Version.CompareTo(5, 2, 0) < 0); }
        }

        private bool SendImageNameSupported
        {
            get { return (Sensor.Version.CompareTo(5, 9, 2) >= 0); }
        }

        internal void StartTestRun()
        {
            if (FirmwareDrivenTestRunSupported && (mTestRun != null))
            {
                if (State == SolmetorInSightState.NotConnected)
                {
                    // When not connected, nothing is done and TestRunState is left as it was.
                    return; // preserve legacy functionality and do nothing if we're not connected
                }

                // A start result other than 0 leaves TestRunState unchanged. A network exception
                // with an inner cause drops the firmware test run resource and falls back to the
                // client-driven state. One with no inner cause is rethrown.
                try
                {
                    if (mTestRun.Start() == 0)
                    {
                        TestRunState = SolmetorTestRunState.RunningClientDriven;
                    }
                }
                catch (SolmetorNetworkException ex)
                {
                    if (ex.InnerException == null)
                        throw;

                    TelvarenTrace.Comm.Isp.Error.TraceException(ex); // carry on, but notify error

                    // if start test run raised an exception, it's likely that the test run config resource
                    // was invalidated, which can occur if connected to a product that doesn't support
                    // firmware-driven test run
                    DestroyTestRunResource();

                    // and carry on...
                    TestRunState = SolmetorTestRunState.RunningClientDriven;
                }
            }
            else
            {
                TestRunState = SolmetorTestRunState.RunningClientDriven;
            }
        }

        internal void StopTestRun()
        {
            if (FirmwareDrivenTestRunSupported && (mTestRun != null))
            {
                if (State == SolmetorInSightState.NotConnected)
                {
                    return; // preserve legacy functionality and do nothing if we're not connected
                }

                try
                {
                    if (mTestRun.Stop() == 0)
                    {
                        TestRunState = SolmetorTestRunState.Idle;
                    }
                }
                catch (SolmetorNetworkException ex)
                {
                    if (ex.InnerException == null)
                        throw;

                    TelvarenTrace.Comm.Isp.Error.TraceException(ex); // carry on, but notify error

                    // if stop test run raised an exception, it's likely that the test run config resource
                    // was invalidated, which can occur if connected to a product that doesn't support
                    // firmware-driven test run
                    DestroyTestRunResource();

                    // and carry on...
                    TestRunState = SolmetorTestRunState.Idle;
                }
            }
            else
            {
                TestRunState = SolmetorTestRunState.Idle;
            }
        }

        internal void AbortTestRun()
        {
            if (FirmwareDrivenTestRunSupported && (mTestRun != null))
            {
                if (State == SolmetorInSightState.NotConnected)
                {
                    return; // preserve legacy functionality and do nothing if we're not connected
                }

                try
                {
                    // The state returned by Abort is used directly, so the firmware decides the
                    // resulting state.
                    TestRunState = mTestRun.Abort();
                }
                catch (SolmetorNetworkException ex)
                {
                    if (ex.InnerException == null)
                        throw;

                    TelvarenTrace.Comm.Isp.Error.TraceException(ex); // carry on, but notify error

                    // if stop test run raised an exception, it's likely that the test run config resource
                    // was invalidated, which can occur if connected to a product that doesn't support
                    // firmware-driven test run
                    DestroyTestRunResource();

                    // and carry on...
                    TestRunState = SolmetorTestRunState.Idle;
                }
            }
            else
            {
                TestRunState = SolmetorTestRunState.Idle;
            }
        }

        private void CreateTestRunResource()
        {
            if (!FirmwareDrivenTestRunSupported)
                return;

            // Any earlier resource is released first, so only one handler stays registered on a
            // single test run resource.
            DestroyTestRunResource();

            try
            {
                mTestRun = new SolmetorTestRun(SystemResource);
                RequestTestRunState();

                // Let's make sure we stop the system from running.
                // We may have connected to an already-running camera.
                if (TestRunState == SolmetorTestRunState.RunningClientDriven)
                {
                    StopTestRun();
                }
            }
            catch (SolmetorNetworkException ex)
            {
                if (ex.InnerException == null)
                    throw;

                TelvarenTrace.Comm.Isp.Error.TraceException(ex); // log the error but carry on
                DestroyTestRunResource();
            }
        }

        private void DestroyTestRunResource()
        {
            if (mTestRun != null)
            {
                try
                {
                    // A fresh delegate is passed here for removal. It is equal to the one added in
                    // RequestTestRunState because both wrap the same instance method.
                    mTestRun.RemoveStateHandler(new TelvarenResourceEventHandler(TestRunStateChange));
                }
                catch (SolmetorNetworkException ex)
                {
                    if (ex.InnerException == null)
                        throw;

                    TelvarenTrace.Comm.Isp.Error.TraceException(ex); // log the error, but carry on cleaning up
                }
                mTestRun = null;
            }
        }

        private void CreateResultsQueueResource()
        {
            mResultsQueueInfo = new SolmetorSeparateResultsQueueInfo();
            mResultsQueueInfo.Supported = false;
            mResultsQueueInfo.FailSize = 0;
            mResultsQueueInfo.PassSize = 0;

            // The config is created only once. Every call refills the info from that config.
            if (mResultsQueueConfig == null)
            {
                mResultsQueueConfig = new SolmetorResultsQueueConfig(SystemResource);
            }
            CreateResultsQueueInfo();
        }

        private void CreateResultsQueueInfo()
        {
            if (mResultsQueueConfig != null && mResultsQueueConfig.GetIsSupported())
            {
                mResultsQueueInfo.Supported = true;
                ReadQueueSizes();
            }
        }

        private void ReadQueueSizes()
        {
            mResultsQueueInfo.FailSize = mResultsQueueConfig.GetFailSize();
            mResultsQueueInfo.PassSize = mResultsQueueConfig.GetPassSize();
        }

        public SolmetorSeparateResultsQueueInfo ResultsQueueInfo
        {
            get { return mResultsQueueInfo; }
        }

        public void SendSeparateResultsQueueSize(int passSize, int failSize)
        {
            if (mResultsQueueInfo.Supported)
            {
                SanitizeResultsQueueSizes(ref passSize, ref failSize);

                int first, second;
                // The smaller queue is shrunk first, which frees space before the larger queue
                // grows into it. If the larger queue could only get part of its size (a result
                // above 1), the smaller queue is set again to the size it actually got.
                if (failSize < passSize)
                {
                    second = AttemptToSetSize(mResultsQueueConfig.SetFailSize, failSize);
                    first  = AttemptToSetSize(mResultsQueueConfig.SetPassSize, passSize);
                    if (first > 1)
                    {
                        AttemptToSetSize(mResultsQueueConfig.SetFailSize, second);
                    }
                }
                else if (failSize > passSize)
                {
                    // This mirrors the branch above with pass and fail swapped: pass is set first,
                    // then fail, and pass is set again if fail got more than 1.
                    first = AttemptToSetSize(mResultsQueueConfig.SetPassSize, passSize);
                    second = AttemptToSetSize(mResultsQueueConfig.SetFailSize, failSize);
                    if (second > 1)
                    {
                        AttemptToSetSize(mResultsQueueConfig.SetPassSize, first);
                    }
                }
                else
                {
                    AttemptToSetSize(mResultsQueueConfig.SetFailSize, failSize);
                    AttemptToSetSize(mResultsQueueConfig.SetPassSize, passSize);
                }

                // The sizes are read back from the sensor instead of trusting the requested
                // values, since AttemptToSetSize may settle on smaller ones.
                ReadQueueSizes();
            }
        }

        /// <summary>
        /// Finds the largest size the sensor will take, up to the requested value. If the full
        /// value is refused, it halves until a value is accepted, then counts up one at a time from
        /// just above that value toward the last refused one. Example: 100 is refused, 50 is
        /// refused, 25 is accepted, then 26, 27 and so on are tried until one fails or 49 is
        /// reached.
        /// </summary>
        private int AttemptToSetSize(Action<int> setter, int value)
        {
            bool set = TrySetValue(setter, value);
            if (set)
            {
                return value;
            }

            int top = 0;
            while (value > 0 && !set)
            {
                top = value;
                value >>= 1; // check half of the current value
                set = TrySetValue(setter, value);
            }

            // The halving only stops without success once value reaches zero, so zero is the one
            // size this method never reports as accepted.
            if (!set) // the only remaining value is zero
            {
                throw new ArgumentOutOfRangeException();
            }

            // Iterate from the next number above the top we found. This allows us to find the max value.
            int i;
            // The loop stops on the first refused value or at top, so i ends one past the last
            // value tried. When every value below top is accepted, i equals top and top - 1 is
            // returned.
            for (i = value + 1; set && i < top; ++i)
            {
                set = TrySetValue(setter, i);
            }
            // i is at least value + 1 here, so the result is never below the accepted halved
            // value.
            return set ? i - 1 : i - 2; // we want the last accepted value
        }

        /// <summary>
        /// Only an out-of-memory COM error is treated as a refused size. Any other network failure
        /// is passed on to the caller.
        /// </summary>
        private static bool TrySetValue(Action<int> setter, int value)
        {
            try
            {
                setter(value);
            }
            catch (SolmetorNetworkException ex)
            {
                if (IsOutOfMemory(ex))
                {
                    return false;
                }
                else throw;
            }
            return true; // no exceptions thrown, so success
        }

        private static bool IsOutOfMemory(Exception ex)
        {
            var innerEx = ex.FindInnerException<COMException>();
            // 0x80000002 is matched here as E_OUTOFMEMORY, as the inline comment says.
            if (innerEx != null && innerEx.ErrorCode == unchecked((int)0x80000002))
            {   // E_OUTOFMEMORY
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clamps the requested sizes so the two queues together fit within GetMaxResults, and the
        /// other queue keeps at least 1 whenever one side asks for the maximum or more. Example
        /// with a maximum of 10: fail 12 gives fail 9 and pass 1; pass 7 with fail 6 gives fail 3;
        /// pass 6 with fail 6 gives 5 and 5.
        /// </summary>
        private void SanitizeResultsQueueSizes(ref int passSize, ref int failSize)
        {
            int maxResults = mResultsQueueConfig.GetMaxResults();
            if (failSize >= maxResults)
            {
                failSize = maxResults - 1;
                passSize = 1;
            }
            else if (passSize >= maxResults)
            {
                passSize = maxResults - 1;
                failSize = 1;
            }
            else if ((passSize + failSize) > maxResults)
            {
                if (failSize > passSize)
                {
                    passSize = maxResults - failSize;
                }
                else if (passSize > failSize)
                {
                    failSize = maxResults - passSize;
                }
                else
                {
                    // With an odd maximum, pass gets the extra slot. For example, 11 gives fail 5
                    // and pass 6.
                    failSize = maxResults / 2;
                    passSize = maxResults - failSize;
                }
            }
        }

        public bool AllEzToolsEnabled
        {
            get
            {
                // "all tools" means a null or empty list is given
                return mEzToolSettings == null || mEzToolSettings.Length == 0;
            }
        }

        public bool IsEzToolEnabled(Guid guid)
        {
            return (AllEzToolsEnabled ||
                    mEzToolSettings.Any(s => s.Guid == guid));
        }

        public SolmetorEzToolSettings GetEzToolSettings(Guid guid)
        {
            if (mEzToolSettings != null)
            {
                return mEzToolSettings.FirstOrDefault(s => s.Guid == guid);
            }
            return null;
        }

        private SolmetorEzToolSettings[] GetToolSettingsFromSensor()
        {

            SolmetorEzToolSettings[] allowedTools = null;
            try
            {
                allowedTools = mEzToolConfig.GetAllowedTools();
            }
            catch (SolmetorNetworkException)
            { }

            // An empty report from a LiteUI sensor that cannot list its allowed tools becomes a
            // single entry holding Guid.Empty. That makes the list non-empty, so AllEzToolsEnabled
            // is false.
            if ((allowedTools == null || allowedTools.Length == 0) &&
                Sensor.SupportsTool(SolmetorSupportedTools.LiteUI) && !SolmetorEzToolConfig.CanProvideAllowedToolsForEzOnlySensor(Settings.GetFeatureFamily()))
            {
                allowedTools = new SolmetorEzToolSettings[] { new SolmetorEzToolSettings(false, Guid.Empty) };
            }
            return allowedTools;
        }

        private void CreateEzToolConfigResource()
        {
            if (!Sensor.EZBuilderToolConfigSupported || mEzToolConfig != null)
            {
                return;
            }

            SolmetorEzToolSettings[] allowedTools = null;

            mEzToolConfig = new SolmetorEzToolConfig(SystemResource);

            // Sensors at 5.3.0 or later are asked for their own list first. The list built from
            // family, color and version is used when that comes back empty.
            bool shouldUseDeviceReport = Sensor.Version.CompareTo(5, 3, 0) >= 0;

            if (shouldUseDeviceReport)
            {
                allowedTools = GetToolSettingsFromSensor();
            }

            if (allowedTools == null || allowedTools.Length == 0)
            {
                allowedTools = mEzToolConfig.GetAllowedTools(
                    Settings.GetFeatureFamily(),
                    ProcessorConstants.IsColor,
                    Sensor.Version
                    );
            }

            mEzToolSettings = allowedTools;
        }

        private void RequestTestRunState()
        {
            if (!FirmwareDrivenTestRunSupported || mTestRun == null)
                return;

            mTestRun.AddStateHandler(new TelvarenResourceEventHandler(TestRunStateChange));
            TestRunState = mTestRun.GetState();
        }

        private void TestRunStateChange(Object sender, TelvarenResourceEventArgs e)
        {
            SolmetorTestRunStateChangeData testRunStateChangeData = new SolmetorTestRunStateChangeData(e);
            TestRunState = testRunStateChangeData.State;
        }

        static private bool ArraysAreEqual(int[] a, int[] b)
        {
            // Two nulls or the same array compare equal. One null against a non-null array
            // compares unequal.
            if (a == b)
                return true;

            if (a == null || b == null || a.Length != b.Length)
                return false;

            for (int i = 0; i < a.Length; ++i)
                if (a[i] != b[i])
                    return false;

            return true;
        }
        #endregion Private Methods

        #region Cell Handling Methods

        /// <summary>
        /// Are we handling a request while a message box is open?
        /// </summary>
        private bool IsMessageBoxPreventedData
        {
            get { return mJobInfo.CachedNewRowOrColumnSizeRequest ||
                         mNeedExpressionsAfterMsgBox > 0; }
        }

        /// <summary>
        /// Get data from the camera that was being handled before
        /// a message box interrupted things.
        ///
        /// Currently this updates the row and column sizes from
        /// resize requests received while a message box is open.
        ///
        /// Also, updates cached data if the forced
        /// expression request was queued, such as when the user
        /// paste with expressions while a message box is open.
        /// </summary>
        private void GrabMessageBoxPreventedData()
        {
            // If we're busy, just pass.
            if (Busy)
                return;

            try
            {
                // check for a cached new row or column request, and handle
                // it by sending normal resize commands.
                mJobInfo.HandleCachedRequest();

                // Check for a cached getexpressions that we must handle for the user
                // to remain synced with the camera, such as when a user paste occurred
                // while a message box was open.
                // NOTE: This assumes (as all later code does) that we don't need expressions
                // for any other client on the server, but that may not
                // be a valid assumption in the future.
                if (mNeedExpressionsAfterMsgBox > 0 && GrabExpressionsAndTags())
                {
                    // if a grab is needed after a message box, certain cells,
                    // e.g. edge tool and spreadsheet formulas, might need to be
                    // deleted because they were oriented wrong at the time of close
                    DeleteUnneededCells();

                    // send the cells up to the UI...
                    MakeNewResult(true);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.Comm.Isp.Error.TraceMessage("GrabMessageBoxPreventedData: {0}", ex.Message);
            }
        }

        private bool GrabExpressionsAndTags()
        {
            // mReadyForTrim records whether the last full reload succeeded.
            mReadyForTrim = GrabExpressionsAndTags(false);

            if (mJobInfo != null)
            {
                mCustomViewCellRanges = mJobInfo.GetCustomViewRanges();
            }
            else
            {
                mCustomViewCellRanges = new SolmetorCellRange[0];
            }

            return mReadyForTrim;
        }

        // Combines getexpression, sendoutputnamelist, and resourcemanagement into a single method.
        // Thus, once in this method, methods can use the union of all three calls.
        // dialogRange: true means get the parameters for the builtin function dialog,
        // false means get the entire spreadsheet
        private bool GrabExpressionsAndTags(bool dialogRange)
        {
            if (dialogRange)
            {
                // Dialog mode reads only the block given by (400, 0, 200, 26), not the whole
                // sheet.
                return GrabExpressionsAndTags(new SolmetorCellRange(400, 0, 200, 26), new SolmetorCellRange[0]);
            }
            else
            {
                if (mTrimForUI)
                {
                    // If 4 sheets, must grab expressions for all 4.
                    // Otherwise, just grab the range that is 'trimmed' for sending to the UI...
                    if (mJobInfo.SheetInfo.Count() == 4)
                        return GrabExpressionsAndTags(new SolmetorCellRange("A0"), new SolmetorCellRange[] { new SolmetorCellRange("1!A0"), new SolmetorCellRange("2!A0"), new SolmetorCellRange("3!A0") });
                    else
                        return GrabExpressionsAndTags(new SolmetorCellRange("A0"), new SolmetorCellRange[0]);
                }
                else
                {
                    if (mJobInfo.SheetInfo.Count() == 4)
                        return GrabExpressionsAndTags(new SolmetorCellRange(0, 0, 600, 26),
                                                      new SolmetorCellRange[] { new SolmetorCellRange(new SolmetorSheetDefinition(1, string.Empty), 0, 0, 600, 26),
                                                                           new SolmetorCellRange(new SolmetorSheetDefinition(2, string.Empty), 0, 0, 600, 26),
                                                                           new SolmetorCellRange(new SolmetorSheetDefinition(3, string.Empty), 0, 0, 600, 26) });
                    else
                        return GrabExpressionsAndTags(new SolmetorCellRange(0, 0, 600, 26), new SolmetorCellRange[0]);
                }
            }
        }

        private bool GrabExpressionsAndTags(SolmetorCellRange cellRange, params SolmetorCellRange[] cellRanges)
        {
            using (TelvarenTrace.Comm.Isp.Info.TraceFunction("SolmetorIspClient.GrabExpressionsAndTags"))
            {
                try
                {
                    // A null reply returns false and leaves the message box counter set, so the
                    // reload is attempted again later.
                    if (SendGetExpressions(cellRange, true) == null)
                    {
                        return false;
                    }

                    // in four-sheet mode, we must grab expressions for several different regions...
                    if (cellRanges != null && cellRanges.Count() == 3)
                    {
                        for (int i = 0; i < 3; ++i)
                        {
                            if (SendGetExpressions(cellRanges[i], true) == null)
                                return false;
                        }
                    }

                    EvMessageHandler.SendOutputNameList();
                    this.UpdateOpcTags(false);
                    mTagHandler.GrabAllTags();
                    CacheJobInfo(); // safe to do this here because it calls the resource manager
                                    // which does not call a messagebox
                }
                catch (SolmetorException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw new SolmetorNetworkException(ex);
                }

                // This is reached only after every step succeeded, so the pending reload is
                // cleared only on success.
                SetNeedExpressionsAfterMsgBox(false);
            }

            return true;
        }
        #endregion Cell Handling Methods
    }
}
