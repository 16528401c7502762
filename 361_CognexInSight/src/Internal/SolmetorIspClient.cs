/*
 * Builds and sends edit, run, status, file, paste, button and job-info messages to a connected
 * sensor, and exposes connection, access, online and live-acquisition state to callers. Each
 * sender first checks the connection, and usually the busy state, then composes a message into the
 * shared mWriter and either sends it with SendBuffer or hands it to a MsgWaiter along with the
 * reply types to wait for. A missing reply, where no message box opened either, becomes an
 * exception, and other failures are wrapped in SolmetorNetworkException while Solmetor exceptions
 * pass through unchanged. Property-sheet edits run in a set order: SendRunSingleInit marks an edit
 * as in progress, the RunSingleChange and RunSingleRun senders push intermediate values, and
 * SendRunSingleOK or SendRunSingleCancel end the edit and clear the editing graphics.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Imaging;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Sensor;
using Globalization = System.Globalization;

namespace Cognex.InSight.Internal
{
    public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
    {
        #region ISP RunSingle message handlers

        /// <summary>
        /// Starts a property-sheet edit for a cell. When expr is null or empty it is read from the
        /// cell's stored expression, and the method only traces and returns if that lookup throws
        /// or also gives an empty string. The edit flag is set before anything is sent, so every
        /// failure path below must clear it again.
        /// </summary>
        public void SendRunSingleInit(SolmetorCellLocation location, string expr)
        {
            CheckConnected();

            if (string.IsNullOrEmpty(expr))
            {
                try
                {
                    GrabExpressionsAndTags(new SolmetorCellRange(location), new SolmetorCellRange[0]);
                    expr = mExpressions[location].Expression;
                }
                catch (Exception ex)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage("SendRunSingleInit: Exception while getting expression: {0}", new object[] { ex.Message });
                    return;
                }

                if (string.IsNullOrEmpty(expr))
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage("SendRunSingleInit: No expression available");
                    return;
                }
            }
            SetEditInProgress(true);

            // The size counts the terminating byte; padSize rounds it up to the next multiple of 4
            // above it, e.g. a 5-byte string gives exprsize 6 and (6 + 4) & -4 = 8, and exprsize 8
            // gives 12.
            int exprsize = mWriter.GetStringSize(expr) + 1;
            int padSize = (exprsize + 4) & -4;

            try
            {
                // No SendBuffer call follows Compose here; the composed message goes to the
                // MsgWaiter, which waits up to 90000 for LastInGroup and UpdateComplete rather
                // than the usual MsgWaiter.MaxWaitTime.
                mWriter.Compose(Cognex.InSight.Internal.IspMsgType.RunSingleInit, 0, location, 12 + padSize);
                mWriter.Write(exprsize);
                mWriter.Write(expr, padSize);

                Cognex.InSight.Internal.MsgWaiter waiter = new Cognex.InSight.Internal.MsgWaiter
                (
                    this,
                    this.mWriter,
                            Cognex.InSight.Internal.IspMsgType.LastInGroup,
                            Cognex.InSight.Internal.IspMsgType.UpdateComplete,
                            90000
                );
                // A message box opening counts as an answer. Only true silence drops the
                // connection before the exception is thrown.
                if (waiter.MsgReceived == false && waiter.MessageBoxOpened == false)
                {
                    DisconnectIspClient();
                    throw new SolmetorNetworkException(Resources.InSight.NoResponse);
                }
            }
            catch (SolmetorException)
            {
                SetEditInProgress(false);
                throw;
            }
            catch (Exception ex)
            {
                SetEditInProgress(false);
                // This tells the sensor to drop the half-started edit. SendRunSingleCancel can
                // itself throw SolmetorNotConnectedException, and that would replace the wrapped error.
                SendRunSingleCancel();
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Local edit state is cleared before CheckConnected, so a caller on a dropped connection
        /// still leaves the edit flag and mLastPropertySheetCell reset even though the call then
        /// throws SolmetorNotConnectedException.
        /// </summary>
        public void SendRunSingleCancel()
        {
            SetEditInProgress(false);
            mLastPropertySheetCell = null;

            CheckConnected();
            try
            {
                mWriter.Compose(Cognex.InSight.Internal.IspMsgType.RunSingleCancel, 0, 4);
                SendBuffer(this.mWriter);

                // Clear out any editing graphics.
                mGraphicsBuild.RemoveAll(new SolmetorCellLocation(-1, -1));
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
        /// Commits the edited expression for the cell. Like cancel, it clears the edit state before
        /// the connection check; the payload is eight zero floats, the string size and the string
        /// padded as in SendRunSingleInit.
        /// </summary>
        public void SendRunSingleOK(SolmetorCellLocation location, string expr)
        {
            SetEditInProgress(false);
            mLastPropertySheetCell = null;

            CheckConnected();
            int exprsize = mWriter.GetStringSize(expr) + 1;
            int padSize = (exprsize + 4) & -4;

            try
            {
                mWriter.Compose(Cognex.InSight.Internal.IspMsgType.RunSingleOK, 0, location, 44 + padSize);
                for (int i = 0; i < 8; i++)
                {
                    mWriter.Write((float)0);
                }
                mWriter.Write(exprsize);
                mWriter.Write(expr, padSize);
                SendBuffer(this.mWriter);

                // Set after a successful send so the stored expressions are checked again.
                mForceCheckExpressions = true;

                // Clear out any editing graphics.
                mGraphicsBuild.RemoveAll(new SolmetorCellLocation(-1, -1));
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
        /// Runs an expression without committing it; trigger becomes the message flag, 1 or 0.
        /// Unlike Init and OK, the string is written at its exact size with no padding to a
        /// multiple of 4.
        /// </summary>
        public void SendRunSingleRun(string expr, bool trigger, bool wait)
        {
            CheckConnected();

            int exprsize = mWriter.GetStringSize(expr) + 1;

            try
            {
                mWriter.Compose(Cognex.InSight.Internal.IspMsgType.RunSingleRun,
                    trigger ? (short)1 : (short)0, 44 + exprsize);
                for (int i = 0; i < 8; i++)
                {
                    mWriter.Write((float)0);
                }
                mWriter.Write(exprsize);
                mWriter.Write(expr, exprsize);

                // With wait, the MsgWaiter receives the composed message and blocks until
                // LastInGroup and UpdateComplete. Without wait, the message is just sent and the
                // method returns at once.
                if (wait)
                {
                    Cognex.InSight.Internal.MsgWaiter waiter = new Cognex.InSight.Internal.MsgWaiter
                    (
                        this,
                        this.mWriter,
                                Cognex.InSight.Internal.IspMsgType.LastInGroup,
                                Cognex.InSight.Internal.IspMsgType.UpdateComplete,
                                Cognex.InSight.Internal.MsgWaiter.MaxWaitTime
                    );
                    if (waiter.MsgReceived == false && waiter.MessageBoxOpened == false)
                    {
                        // InSight did not respond within acceptable amount of time
                        throw new SolmetorNetworkException(Resources.InSight.NoResponse);
                    }
                }
                else
                {
                    this.SendBuffer(this.mWriter);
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

        /// <summary>
        /// Changes one numeric argument: first and last are both argIndex, fixtured is 1, refType
        /// is 0, there is no internal data and done is 0, so the call waits for LastInGroup and
        /// UpdateComplete.
        /// </summary>
        public void SendFloatRunSingleChange(string expr, int argIndex, float val)
        {
            float[] newVal = new float[1];
            newVal[0] = val;
            SendRunSingleChange(expr, (short)1, (short)0,
                (short)argIndex, (short)argIndex, newVal, null, 0);
        }

        /// <summary>
        /// Sends new float values for the argument range first..last of expr. newVal must hold at
        /// least last - first + 1 entries when that count is 8 or less.
        /// </summary>
        public void SendRunSingleChange(string expr, short fixtured, short refType,
            short first, short last, float[] newVal, float[] internalData, short done)
        {
            CheckConnected();
            int exprsize = mWriter.GetStringSize(expr) + 1;

            try
            {
                mWriter.Compose(Cognex.InSight.Internal.IspMsgType.RunSingleChange, done, 84 + exprsize);
                // The real internalData.Length is written, but at most the first eight values
                // follow, zero-filled to eight; e.g. 6 values give 6, then six floats and two
                // zeros.
                if (internalData != null)
                {
                    mWriter.Write(internalData.Length);
                    for (int i = 0; i < 8; i++)
                    {
                        if (i < internalData.Length)
                            mWriter.Write((float)internalData[i]);
                        else
                            mWriter.Write((float)0);
                    }
                }
                else
                {
                    mWriter.Write(0);
                    for (int i = 0; i < 8; i++) mWriter.Write((float)0);
                }
                mWriter.Write(fixtured);
                mWriter.Write(refType);
                // For a range of up to eight arguments, newVal[0..last-first] is written and the
                // rest zero-filled; e.g. first 2, last 4 sends three values and five zeros. If
                // last is below first, the difference is negative and every slot is zero.
                if (last - first < 8)
                {
                    mWriter.Write(first);
                    mWriter.Write(last);
                    for (int i = 0; i < 8; i++)
                        if (i <= (last - first))
                            mWriter.Write((float)newVal[i]);
                        else
                            mWriter.Write((float)0);
                }
                else
                {
                    // A range of nine or more arguments is written as first and first - 1, and no
                    // values are sent.
                    mWriter.Write(first);
                    mWriter.Write((short)(first - 1));
                    for (int i = 0; i < 8; i++) mWriter.Write((float)0);
                }
                mWriter.Write(exprsize);
                mWriter.Write(expr, exprsize);

                Cognex.InSight.Internal.MsgWaiter waiter;
                // With done set, only UpdateComplete is awaited; otherwise the waiter needs
                // LastInGroup as well.
                if (done != 0)
                {
                    waiter = new Cognex.InSight.Internal.MsgWaiter(this, this.mWriter,
                        Cognex.InSight.Internal.IspMsgType.UpdateComplete, Cognex.InSight.Internal.MsgWaiter.MaxWaitTime);
                }
                else
                {
                    waiter = new Cognex.InSight.Internal.MsgWaiter(this, this.mWriter,
                        Cognex.InSight.Internal.IspMsgType.LastInGroup,
                        Cognex.InSight.Internal.IspMsgType.UpdateComplete, Cognex.InSight.Internal.MsgWaiter.MaxWaitTime);
                }
                if (waiter.MsgReceived == false && waiter.MessageBoxOpened == false)
                {
                    // InSight did not respond within acceptable amount of time
                    throw new SolmetorNetworkException(Resources.InSight.NoResponse);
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

        /// <summary>
        /// Same layout as the float overload, but each argument in range carries a row and a column
        /// short from newRow and newCol, so both arrays need last - first + 1 entries. This
        /// overload waits for LastInGroup and UpdateComplete whatever done holds.
        /// </summary>
        public void SendRunSingleChange(string expr, short fixtured, short refType,
            short first, short last, short[] newRow, short[] newCol, float[] internalData,
            short done)
        {
            CheckConnected();
            int exprsize = mWriter.GetStringSize(expr) + 1;

            try
            {
                mWriter.Compose(Cognex.InSight.Internal.IspMsgType.RunSingleChange, done, 44 + exprsize);
                if (internalData != null)
                {
                    mWriter.Write(internalData.Length);
                    for (int i = 0; i < 8; i++)
                    {
                        if (i < internalData.Length)
                            mWriter.Write((float)internalData[i]);
                        else
                            mWriter.Write((float)0);
                    }
                }
                else
                {
                    mWriter.Write(0);
                    for (int i = 0; i < 8; i++) mWriter.Write((float)0);
                }
                mWriter.Write(fixtured);
                mWriter.Write(refType);
                if (last - first < 8)
                {
                    mWriter.Write(first);
                    mWriter.Write(last);
                    for (int i = 0; i < 8; i++)
                        if (i <= (last - first))
                        {
                            mWriter.Write(newRow[i]);
                            mWriter.Write(newCol[i]);
                        }
                        else
                            mWriter.Write((float)0);
                }
                else
                {
                    mWriter.Write(first);
                    mWriter.Write((short)(first - 1));
                    for (int i = 0; i < 8; i++) mWriter.Write((float)0);
                }
                mWriter.Write(exprsize);
                mWriter.Write(expr, exprsize);

                Cognex.InSight.Internal.MsgWaiter waiter = new Cognex.InSight.Internal.MsgWaiter(this, this.mWriter,
                    Cognex.InSight.Internal.IspMsgType.LastInGroup,
                    Cognex.InSight.Internal.IspMsgType.UpdateComplete, Cognex.InSight.Internal.MsgWaiter.MaxWaitTime);
                if (waiter.MsgReceived == false && waiter.MessageBoxOpened == false)
                {
                    // InSight did not respond within acceptable amount of time
                    throw new SolmetorNetworkException(Resources.InSight.NoResponse);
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

        /// <summary>
        /// Dispatches an edited graphic to the matching sender. Blob, polygon and composite
        /// graphics end in SendRunSingleRun with waiting, and for them done and editGraphicDesc are
        /// not used. Every other graphic goes through the float RunSingleChange over the
        /// EditStart..EditEnd range, with done selecting how the reply is awaited.
        /// </summary>
        public void SendRunSingleChange(string expr, SolmetorGraphic editGraphic,
            SolmetorFunctionGraphic editGraphicDesc, bool done)
        {
            float[] preValue = null;
            float[] internalData = null;

            if (editGraphic is SolmetorGraphicBlobProperties)
            {
                SolmetorGraphicBlobProperties bp = (SolmetorGraphicBlobProperties)editGraphic;
                string fl3Fmt = "{0:f3}";
                string fl1Fmt = "{0:f1}";
                string intFmt = "{0:f0}";
                // Invariant culture keeps '.' as the decimal separator on every locale, so the
                // expression text parses the same way on the sensor.
                IFormatProvider format = Globalization.CultureInfo.InvariantCulture;

                expr = SolmetorParse.ReplaceArg(expr, 3, string.Format(format, fl3Fmt, bp.Angle)); // blobANGLE
                expr = SolmetorParse.ReplaceArg(expr, 4, string.Format(format, fl1Fmt, 20.0)); // blobANGLEINIEXC

                expr = SolmetorParse.ReplaceArg(expr, 6, string.Format(format, fl3Fmt, (double)bp.Area)); // blobAREA
                // The paired argument gets 20 percent of the measured value; e.g. Area 150 writes
                // "150.000" into argument 6 and "30.0" into argument 7.
                expr = SolmetorParse.ReplaceArg(expr, 7, string.Format(format, fl1Fmt, 0.2 * bp.Area)); // blobAREAINIEXC

                expr = SolmetorParse.ReplaceArg(expr, 9, string.Format(format, fl3Fmt, (double)bp.Elongation)); // blobELONG
                expr = SolmetorParse.ReplaceArg(expr, 10, string.Format(format, fl1Fmt, 1.0)); // blobELONGINIEXC

                expr = SolmetorParse.ReplaceArg(expr, 12, string.Format(format, intFmt, bp.Hole)); // blobHOLE
                expr = SolmetorParse.ReplaceArg(expr, 13, string.Format(format, intFmt, 1)); // blobHOLEINIEXC

                expr = SolmetorParse.ReplaceArg(expr, 15, string.Format(format, intFmt, (double)bp.Perimeter)); // blobPERIM
                expr = SolmetorParse.ReplaceArg(expr, 16, string.Format(format, fl1Fmt, (double)(0.2 * bp.Perimeter))); // blobPERIMINIEXC

                expr = SolmetorParse.ReplaceArg(expr, 18, string.Format(format, fl3Fmt, (double)bp.Spread)); // blobSPREAD
                expr = SolmetorParse.ReplaceArg(expr, 19, string.Format(format, fl3Fmt, 1.0)); // blobSPREADINIEXC

                SendRunSingleRun(expr, false, true);
            }
            else if (editGraphic is SolmetorGraphicPolygon)
            {
                SolmetorGraphicPolygon poly = (SolmetorGraphicPolygon)editGraphic;

                // The polygon points are set at the property-sheet location and the expression is
                // then run, so the run uses the new polygon.
                SendSetPolygon(SolmetorCellLocation.PropertySheet, poly.Points, true);

                SendRunSingleRun(expr, false, true);
            }
            else if (editGraphic is SolmetorGraphicCompositeBase)
            {
                SolmetorGraphicCompositeBase graphic = (SolmetorGraphicCompositeBase)editGraphic;
                SendSetCompositeRegion(SolmetorCellLocation.PropertySheet, graphic.Subregions, true);

                SendRunSingleRun(expr, false, true);
            }
            else
            {
                // The graphic's InternalData serves as both the new values and the internal data.
                // A region without it is described by six values, row, column, height, width,
                // angle and curve, so the internal data block carries 6 and two zero fillers.
                preValue = editGraphic.InternalData;
                internalData = preValue;
                if (preValue == null && editGraphic is SolmetorGraphicRegion)
                {
                    SolmetorGraphicRegion region = (SolmetorGraphicRegion)editGraphic;
                    preValue = new float[] { (float)region.Location.Row, (float)region.Location.Column,
						(float)region.Height, (float)region.Width, (float)region.Angle,
						(float)region.Curve};
                    internalData = preValue;
                }

                SendRunSingleChange(expr, (short)4, (short)0,
                    (short)editGraphicDesc.EditStart, (short)editGraphicDesc.EditEnd, preValue, internalData,
                    done ? (short)1 : (short)0);
            }
        }

        #endregion // ISP RunSingle message handlers

        /// <summary>
        /// An open message box blocks every caller, including the async thread. mBusy is ignored
        /// only when the caller is the thread stored in mAsyncThread.
        /// </summary>
        public void CheckBusy()
        {
            if (mMessageBoxOpen)
            {
                throw new SolmetorInSightLockedException(Resources.InSight.BusyMessageBoxMsg);
            }
            if (mAsyncThread == null || !ReferenceEquals(Thread.CurrentThread, mAsyncThread))
            {
                if (mBusy)
                {
                    throw new SolmetorInSightLockedException(Resources.InSight.BusyInSightMsg);
                }
            }
        }

        /// <summary>
        /// Both a missing writer and the NotConnected state mean no connection. Most senders call
        /// this first, so they throw before touching mWriter.
        /// </summary>
        public void CheckConnected()
        {
            if (mWriter == null)
            {
                throw new SolmetorNotConnectedException();
            }
            if (State == SolmetorInSightState.NotConnected)
            {
                throw new SolmetorNotConnectedException();
            }
        }

        internal IspWriter Writer { get { return mWriter; } }
        internal Thread AsyncThread { get { return mAsyncThread; } set { mAsyncThread = value; } }
        internal string CachedFileName { get; set; }

        /// <summary>
        /// Only acts while a message box is open and a socket exists. It answers the box with
        /// Cancel, and any exception from that send is swallowed so closing the connection can
        /// carry on.
        /// </summary>
        internal void CancelMessageBox()
        {
            if (mMessageBoxOpen)
            {
                TelvarenTrace.Comm.Isp.Error.TraceMessage("Closing ISP connection when a messagebox is open!");
                try
                {
                    if (mSocket != null)
                    {
                        SendMessageBoxSelect(MessageBoxFlags.Cancel);
                    }
                }
                catch (Exception) { }
            }
        }

        internal SolmetorInSightLanguage Language { get { return mLanguage; } }

        /// <summary>
        /// Reads and writes take a lock on this client, so a flag set on one thread is seen by the
        /// connection code on another.
        /// </summary>
        internal bool AbortConnection
        {
            get { lock (this) { return mAbortConnection; } }
            set { lock (this) { mAbortConnection = value; } }
        }

        internal bool SocketConnected
        {
            get { return ((mSocket != null) && (mSocket.Connected)); }
        }

        public event MessageReceivedHandler MessageReceived;

        internal SolmetorProcessorConstants ProcessorConstants { get { return mJobInfo.ProcessorConstants; } }
        internal SolmetorSettings Settings { get { return mSettings; } }
        /// <summary>
        /// Gives None when disconnected or without a socket.
        /// </summary>
        internal SolmetorInSightSecurityAccess Access
        {
            get
            {
                if (State == SolmetorInSightState.NotConnected || mSocket == null)
                {
                    return SolmetorInSightSecurityAccess.None;
                }

                // If our username is mapped to a user, use the user's access level.  Doing
                // this allows for downgrading the connecting user's username to a user and all
                // UI enabling/disabling is appropriate.
                SolmetorUser user = mSettings.NetworkSettings.UserList[mInSight.Username];
                // A user-list entry for the connected username takes precedence, which may be
                // lower than the port's level.
                if (user != null) return user.Access;

                // Otherwise, fallback on the access level the port requires.
                return (SolmetorInSightSecurityAccess)mSocket.Access;
            }
        }

        internal bool AccessDowngraded
        {
            get { return mSocket.AccessDowngraded; }
        }

        /// <summary>
        /// Gets the actual access that the network port requires.  This value ignores
        /// downgrades and UI lockdowns.  Code that determines whether you can interact
        /// with the network port should use this value rather than "Access".
        /// @precondition None
        /// @postcondition None
        /// @post  $result == ((State == SolmetorInSightState.NotConnected ||
        ///  ClientSocket == null) ? SolmetorInSightSecurityAccess.None :
        ///  ((SolmetorInSightSecurityAccess) ClientSocket.Access))
        /// @param None
        /// @return A security level
        /// </summary>
        public SolmetorInSightSecurityAccess InternalAccess
        {
            get
            {
                if (State == SolmetorInSightState.NotConnected || mSocket == null)
                {
                    return SolmetorInSightSecurityAccess.None;
                }

                // Return the access level by which we actually logged in with and acquired.
                return (SolmetorInSightSecurityAccess)mSocket.Access;
            }
        }

        /// <summary>
        /// Determines whether the node's UI would be in lockdown after restarting and onlining.
        /// This returns the on disk state, which would be the UI lock state after the next online.
        /// The sequence is:
        /// 1) Offline, check IsNodeLocked.  
        /// 2) Reset, Configure Login, set IP Lock Dialog enabled
        /// 3) Online.  
        /// </summary>
        public bool IsNodeLocked
        {
            get
            {
                // Only an "admin" entry with Protected access counts as locked; a list with no
                // admin entry gives false.
                bool isNodeLocked = false;

                // Get the on-disk state of the current user list.
                SolmetorUser adminUser = mSettings.NetworkSettings.UserList["admin"];
                if (adminUser != null && adminUser.Access == SolmetorInSightSecurityAccess.Protected)
                {
                    isNodeLocked = true;
                }

                return isNodeLocked;
            }
        }

        /// <summary>
        /// Returns true if the connected user is permitted to write files on the sensor.
        /// </summary>
        public bool IsFtpWriteable
        {
            get { return mInSight.ConnectedUser.HasModifyPermission("IS.WRITEFILE"); }
        }

        /// <summary>
        /// Returns true if getting files from the sensor is allowed.
        /// </summary>
        public bool IsFtpReadable
        {
            get { return mInSight.ConnectedUser.HasModifyPermission("IS.OPENFILE"); }
        }

        /// <summary>
        /// Determines if the currently connected user has the ability to issue the "Save" command
        /// while connected online.
        /// </summary>
        public bool CanSaveJobsWhileOnline
        {
            get { return mInSight.ConnectedUser.HasModifyPermission("IS.SAVEALL"); }
        }

        internal SolmetorSensor Sensor { get { return mInSight.Sensor; } }
        /// <summary>
        /// Unlike ProcessorConstants, which reads mJobInfo directly, this getter throws when not
        /// connected.
        /// </summary>
        internal SolmetorJobInfo JobInfo { get { CheckConnected(); return mJobInfo; } }

        public ISolmetorResultsQueue ResultsQueue { get { return mResultsQueue; } }

        internal SolmetorTimeZones TimeZones { get { return mTimeZones; } }
        internal SolmetorDefaultRegion DefaultRegion { get { return mDefaultRegion; } }

        internal SolmetorInSightState State { get { return mState; } }

        /// <summary>
        /// Reads as false whenever not connected. The setter compares against the stored
        /// mSoftOnline, not the getter, and only throws for turning on while disconnected; turning
        /// off still goes through CheckBusy and SendOnline.
        /// </summary>
        internal bool SoftOnline
        {
            get
            {
                if (State == SolmetorInSightState.NotConnected)
                {
                    return false;
                }

                return mSoftOnline;
            }

            set
            {
                if (mSoftOnline == value) { return; }
                if ((State == SolmetorInSightState.NotConnected) && value)
                {
                    throw new SolmetorNotConnectedException();
                }
                CheckBusy();
                SendOnline(value);
            }
        }

        internal bool NativeOnline
        {
            get
            {
                if (State == SolmetorInSightState.NotConnected)
                {
                    return false;
                }

                return mNativeOnline;
            }
        }

        internal bool DiscreteOnline
        {
            get
            {
                if (State == SolmetorInSightState.NotConnected)
                {
                    return false;
                }

                return mDiscreteOnline;
            }
        }

        public SolmetorTestRunState TestRunState
        {
            get
            {
                if (State == SolmetorInSightState.NotConnected) { return SolmetorTestRunState.NoConfigLoaded; }
                return mTestRunState;
            }

            // TestRunChanged is queued only when the value actually changes and an EventManager is
            // attached.
            private set
            {
                if (mTestRunState == value) { return; }
                mTestRunState = value;
                if (EventManager != null)
                {
                    EventManager.TestRunChanged.AddEvent();
                }
            }
        }

        public bool UseAggressiveReferenceCounting
        {
            get { return mUseAggressiveReferenceCounting; }
            set { mUseAggressiveReferenceCounting = value; }
        }

        /// <summary>
        /// Gets the results aggregator associated with this client.
        /// </summary>
        internal SolmetorResultSet Results
        {
            // A new empty result set is returned while disconnected, so callers never receive a
            // stale one.
            get { return State == SolmetorInSightState.NotConnected ? new SolmetorResultSet() : mResult.Get(); }
        }

        /// <summary>
        /// Gets the pending results aggregator associated with this client.
        /// </summary>
        public SolmetorResultSet PendingResults { get { return mPendingResult.Get(); } }
        public SolmetorResultSet PendingQueuedResults { get { return mPendingQueuedResult.Get(); } }

        internal SolmetorSntpCurrentData sntpCurrentData { get { return mSntpCurrentData; } }

        /// <summary>
        /// Builds the sorted camera indexes of all sheets that have one (CameraIndex 0 or above),
        /// keeping duplicates. E.g. sheets with 2, -1 and 0 give [0, 2]. With none, DefaultIfEmpty
        /// yields [0], so the array always has at least one entry.
        /// </summary>
        private void SetupCameraIndexesAndLiveAcqList()
        {
            if (mJobInfo == null)
            {
                return;
            }

            mCameraIndexes = mJobInfo.SheetContext.Sheets.
                Where(s => s.CameraIndex >= 0).Select(s => s.CameraIndex).OrderBy(i => i).
                DefaultIfEmpty(0).ToArray();

            // Resize the live acq list every time camera indexes is setup to so they match
            if (mCameraIndexes.Length != mLiveAcqList.Length)
            {
                mLiveAcqList = new bool[mCameraIndexes.Length];
            }
        }

        /// <summary>
        /// Returns a copy of the flags when offline; in any other state the result is all false
        /// with the same length.
        /// </summary>
        internal bool[] GetAllLiveAcquisitions()
        {
            if (this.LiveAcqListValid)
            {
                return mLiveAcqList.ToArray();
            }

            return new bool[mLiveAcqList.Length];
        }

        /// <summary>
        /// cameraIndex is used directly as a position in mLiveAcqList. A negative index asks
        /// whether any camera is live, and every answer is false unless the state is Offline.
        /// </summary>
        internal bool GetLiveAcquisition(int cameraIndex)
        {
            if (!this.LiveAcqListValid)
            {
                return false;
            }

            // if cameraIndex is Negative get all.
            if (cameraIndex >= 0)
            {
                return mLiveAcqList[cameraIndex];
            }

            return this.AnyLiveAcquisition;
        }

        private bool LiveAcqListValid
        {
            get { return State == SolmetorInSightState.Offline; }
        }

        private bool AnyLiveAcquisition
        {
            get
            {
                if (this.LiveAcqListValid)
                {
                    return mLiveAcqList.Any(b => b);
                }

                return false;
            }
        }

        /// <summary>
        /// ValidateCameraIndexes may replace the array through ref before it is used. The early
        /// return happens before any state checks, so a request that changes nothing never throws.
        /// </summary>
        internal void SetLiveAcquisition(bool live, int[] cameraIndexes)
        {
            ValidateCameraIndexes(ref cameraIndexes);

            // No change necessary
            if (cameraIndexes.All(i => mLiveAcqList[i] == live)) { return; }

            // Only turning live on needs a connected, offline sensor; turning off is sent in any
            // state that passes CheckBusy.
            if ((State == SolmetorInSightState.NotConnected) && live) { throw new SolmetorNotConnectedException(); }
            if (!(State == SolmetorInSightState.Offline) && live) { throw new SolmetorNotOfflineException(); }
            CheckBusy();

            SendLive(live, false, cameraIndexes);

            // After live stops, a frozen results queue is asked for its queued image and a results
            // change is raised, so the display leaves the live image.
            if (!live && mResultsQueueServiceProvider != null && mResultsQueueServiceProvider.IsFrozen)
            {
                mResultsQueueServiceProvider.RequestQueuedImage();
                AddResultsChangedEvent();
            }

            EventManager.LiveAcquisitionChanged.AddEvent();
        }

        public SolmetorIOStatus IOStatus { get { return mIoStatus; } }
        
        internal EventManager EventManager { get { return mEventManager; } set { mEventManager = value; } }

        /// <summary>
        /// Falls back to a plain waiting SendGetProcStatus unless progress events are requested and
        /// the MsgWaiterProgressRequested event has subscribers.
        /// </summary>
        private void SendGetProcStatusWithProgress()
        {
            if (!mRequestEventProgress || !this.IsMsgWaiterProgressRequestedSubscribed)
            {
                this.SendGetProcStatus(true);
                return;
            }

            using (TelvarenTrace.Comm.Isp.Sent.TraceBlock("GetProcStatusWithProgress"))
            {
                this.CheckConnected();
                this.CheckBusy();

                try
                {
                    this.mWriter.Compose(IspMsgType.GetProcStatus, 2);

                    // One short wait of 3000 with the extra true argument. On silence, the waiter
                    // is passed to the progress handler instead of throwing a timeout.
                    MsgWaiter waiter = new MsgWaiter(
                            this,
                            this.mWriter,
                            IspMsgType.Status,
                            3000,
                            true);

                    if (waiter.MsgReceived == false && waiter.MessageBoxOpened == false)
                    {
                        TelvarenTrace.Comm.Isp.Sent.TraceMessage("GetProcStatus - Waiting again!");
                        this.HandleMsgWaiterProgressRequested(new MsgWaiterProgressRequestedEventArgs(waiter));
                    }
                    return;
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
        }

        /// <summary>
        /// With wait, the status request gets a 3000 wait and then a second wait at the MsgWaiter
        /// default. Only when both go unanswered with no message box does it throw, and that throw
        /// is a SolmetorTimeoutException, not a network error.
        /// </summary>
        public void SendGetProcStatus(bool wait)
        {
            using (TelvarenTrace.Comm.Isp.Sent.TraceBlock("GetProcStatus"))
            {
                this.CheckConnected();
                this.CheckBusy();

                try
                {
                    this.mWriter.Compose(IspMsgType.GetProcStatus, 2);
                    if (wait)
                    {
                        MsgWaiter waiter = new MsgWaiter(
                            this,
                            this.mWriter,
                            IspMsgType.Status,
                            3000);

                        if (waiter.MsgReceived == false && waiter.MessageBoxOpened == false)
                        {
                            TelvarenTrace.Comm.Isp.Sent.TraceMessage("GetProcStatus - Waiting again!");
                            waiter = new MsgWaiter(
                                this,
                                this.mWriter,
                                IspMsgType.Status);
                        }

                        if (waiter.MsgReceived == false && waiter.MessageBoxOpened == false)
                        {
                            // InSight did not respond within acceptable amount of time
                            TelvarenTrace.Comm.Isp.Sent.TraceMessage("GetProcStatus - timeout");
                            throw new SolmetorTimeoutException(Resources.InSight.NoResponse);
                        }
                    }
                    else
                    {
                        this.SendBuffer(this.mWriter);
                    }
                    return;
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
        }

        /// <summary>
        /// The username and password go into fixed 32-byte fields, and the file name is padded to a
        /// multiple of 4, e.g. a 5-byte name takes 8 bytes.
        /// </summary>
        internal void SendFileDelete(string fileName, string username, string password)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                mWriter.Compose(IspMsgType.Save, 1, 136 + ((fileName.Length + 4) & -4));
                mWriter.Write(username, 32);
                mWriter.Write(password, 32);
                mWriter.Write(fileName, (mWriter.GetStringSize(fileName) + 4) & -4);
                SendBuffer(mWriter);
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

        public void SendPaste(SolmetorCellRange selected, byte[] clipboard)
        {
            SendPaste(selected, clipboard, 0);
        }

        /// <summary>
        /// The flag 0x1000 is what sets this apart from a normal paste, which sends 0.
        /// </summary>
        public void SendRestorePaste(SolmetorCellRange selected, byte[] clipboard)
        {
            // A restore paste can take long, so the extended heartbeat is used for it. The
            // previous setting is put back whether or not SendPaste succeeds.
            bool wasExtended = mSocket.UseExtendedReceiveHeartBeat;
            mSocket.UseExtendedReceiveHeartBeat = true;
            try
            {
                SendPaste(selected, clipboard, 0x1000);
            }
            finally
            {
                mSocket.UseExtendedReceiveHeartBeat = wasExtended;
            }
        }

        internal static bool EnableReceiveHeartBeatFailure
        {
            get { return mEnableReceiveHeartBeatFailure; }
            set { mEnableReceiveHeartBeatFailure = value; }
        }

        public bool UseExtendedReceiveHeartBeat
        {
            get { return mSocket.UseExtendedReceiveHeartBeat; }
            set { mSocket.UseExtendedReceiveHeartBeat = value; }
        }

        internal void BlockEvents()
        {
            if (mEventManager != null)
            {
                mEventManager.BlockEvents();
            }
        }

        internal void UnblockEvents()
        {
            if (mEventManager != null)
            {
                mEventManager.UnblockEvents();
            }
        }

        /// <summary>
        /// Call this when the client wishes to UpdateComplete.  Normally, the display will not update until the
        /// Done message is sent.  The client has the option of disabling that behavior.  Using this method, the
        /// client can explictly trigger the UpdateComplete.
        /// @precondition None
        /// @postcondition SendGUIReady is called on the Control this class is attached to.
        /// @param None
        /// @return None
        /// @throws SolmetorInSightLockedExcpetion Sensor is busy
        /// </summary>
        public void AcceptUpdate()
        {
            SendGUIReady();
        }

        internal void FireUpdateReceived()
        {
            if (mImageConfigurationProviders != null)
            {
                int subSystemCount = Math.Max(1, mJobInfo.SheetInfo.Length);
                for (int i = 0; i < subSystemCount; ++i)
                {
                    TelvarenImageConfigureProvider provider = mImageConfigurationProviders[i] as TelvarenImageConfigureProvider;
                    provider.UpdateNativeValidBounds();
                    provider.StartingImageOrientation = GetStartingImageOrientation(i);
                }
            }

            if (UpdateReceived != null)
            {
                UpdateReceived(this, EventArgs.Empty);
            }
        }

        private TelvarenCoordinateOrientation GetStartingImageOrientation(int subSystem)
        {
            TelvarenCoordinateOrientation retVal = TelvarenCoordinateOrientation.Normal;
            try
            {
                SolmetorTag tag = mTagHandler.GetTag(subSystem);

                if (tag != null)
                {
                    object imageOrientationObject = tag["IMGO"];
                    if (imageOrientationObject != null && imageOrientationObject is int)
                    {
                        int imageOrientation = (int)imageOrientationObject;
                        switch (imageOrientation)
                        {
                            case 90:
                                retVal = TelvarenCoordinateOrientation.Rotate90;
                                break;

                            case 180:
                                retVal = TelvarenCoordinateOrientation.Rotate180;
                                break;

                            case 270:
                                retVal = TelvarenCoordinateOrientation.Rotate270;
                                break;
                        }
                    }
                }
            }
            catch (NotSupportedException)
            {
            }

            return retVal;
        }    

        /// <summary>
        /// Order matters: the tags are loaded first, then the job info snapshot is taken, then the
        /// pending result is rebuilt from both.
        /// </summary>
        internal void GrabAllTagsAndFireEvent()
        {
            mTagHandler.GrabAllTags();
            CacheJobInfo();
            MakeNewPendingResult();
        }

        /// <summary>
        /// Does nothing without a socket. EvCmd, ResultSetOptions and SetTag are left out of the
        /// sent-message trace, and MessageSent is raised only after the socket has taken the
        /// buffer.
        /// </summary>
        internal void SendBuffer(IspWriter writer)
        {
            if (mSocket == null) return;
            if (mSwitch.TraceInfo)
            {
                Trace.WriteLine("G->P " + writer.MessageType);
            }
            if (TelvarenTrace.Comm.Isp.Sent.Enabled)
            {
                if (writer.MessageType != IspMsgType.EvCmd &&
                    writer.MessageType != IspMsgType.ResultSetOptions &&
                    writer.MessageType != IspMsgType.SetTag)
                {
                    TelvarenTrace.Comm.Isp.Sent.TraceMessage(writer.MessageType.ToString());
                }
            }
            mSocket.SendBuffer(writer);
            if (this.MessageSent != null)
            {
                this.MessageSent(this, writer.GetMessageSentEventArgs());
            }
        }

        /// <summary>
        /// The button is looked up in the pending result, so a location that is not a button cell,
        /// or an unlicensed one, is rejected before the busy check or any send.
        /// </summary>
        internal void ClickButton(SolmetorCellLocation location, bool wait=true)
        {
            CheckConnected();

            SolmetorCell cell = mPendingResult.Get().Cells[location];

            if (!(cell is SolmetorCellButton)) { throw new ArgumentException(Resources.InSight.InvalidCell); }
            if (cell.ProtectionState == SolmetorCellIPProtection.Unlicensed) { throw new SolmetorCellProtectionException(Resources.InSight.UnlicensedCell, location); }
            CheckBusy();

            if (mSettings.ButtonClickSupported)
            {
                mWriter.Compose(IspMsgType.ButtonEvent, 1, location, 12);
                mWriter.Write(1);
                SendBuffer(mWriter);
            }
            else
            {
                // Without single-click support the click is sent as two ButtonEvent messages with
                // the values 1 and then 0.
                for (int i = 1; i >= 0; --i)
                {
                    mWriter.Compose(IspMsgType.ButtonEvent, 0, location, 12);
                    mWriter.Write(i);
                    SendBuffer(mWriter);
                }
            }

            // With wait, the status request makes the call return only after the sensor reports
            // status, with progress events where they are enabled.
            if (wait)
            {
                SendGetProcStatusWithProgress();
            }
        }

        /// <summary>
        /// The job info snapshot is always refreshed and the pending result rebuilt; the binary job
        /// info is sent only when asked for and a writer exists.
        /// </summary>
        internal void SendJobInfoUpdate(bool sendJobInfoToInSight)
        {
            CacheJobInfo();

            if (sendJobInfoToInSight && mWriter != null)
            {
                mWriter.Compose(IspMsgType.JobInfoUpdate, 1024);
                mJobInfo.WriteBinary(mWriter);
                SendBuffer(mWriter);
            }

            MakeNewPendingResult();

            // If there's a view definition service, tell it that everything might have changed, so it can recompute
            // everything and tell its clients.  (No pixels have changed in this case!)

            if (mViewDefinitionServiceProvider != null)
            {
                mViewDefinitionServiceProvider.InvalidateUIDocuments(true);
            }
        }

        internal void SendSheetInfoUpdate(bool sendSheetInfoToInSight, SolmetorSheetInfo sheetInfo)
        {
            CacheJobInfo();

            if (sendSheetInfoToInSight && mWriter != null)
            {
                mWriter.Compose(IspMsgType.SheetInfoUpdate, 1024);
                sheetInfo.WriteBinary(mWriter);
                SendBuffer(mWriter);
            }

            MakeNewPendingResult();

            // If there's a view definition service, tell it that everything might have changed, so it can recompute
            // everything and tell its clients.  (No pixels have changed in this case!)

            if (mViewDefinitionServiceProvider != null)
            {
                mViewDefinitionServiceProvider.InvalidateUIDocuments(true);
            }
        }

        /// <summary>
        /// Builds a new SolmetorJobInfo from mJobInfo and stores it in mCachedJobInfo.
        /// </summary>
        internal void CacheJobInfo()
        {
            mCachedJobInfo = new SolmetorJobInfo(mJobInfo);
        }

        /// <summary>
        /// Events stay blocked and the load flag stays set while New is sent and its status reply
        /// is awaited; the finally block undoes both even on failure. MakeNewResult comes after the
        /// finally block, so it runs only when every step succeeded.
        /// </summary>
        internal void CreateNewJob()
        {
            CheckConnected();
            CheckBusy();

            try
            {
                SetLoadExpressionsInProgress(true);

                BlockEvents();
                mWriter.Compose(IspMsgType.New, 2);
                SendBuffer(mWriter);

                // The status reply confirms the New command has been handled before the undo
                // history is reset and the expressions and tags are fetched again.
                mWriter.Compose(IspMsgType.GetProcStatus, 2);
                MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Status, MsgWaiter.MaxWaitTime);
                if (waiter.MsgReceived == false && waiter.MessageBoxOpened == false)
                {
                    throw new SolmetorNetworkException(Resources.InSight.NoResponse);
                }

                // Flush the undo buffer after the reset command.
                this.UndoHandler.Reset();

                GrabExpressionsAndTags();
            }
            finally
            {
                SetLoadExpressionsInProgress(false);
                UnblockEvents();
            }
            MakeNewResult(true);
        }

        /// <summary>
        /// The composed settings go to the MsgWaiter, which waits for a Settings reply at its
        /// default wait time.
        /// </summary>
        internal void SendSetSettings(SolmetorSettings settings)
        {
            CheckConnected();
            CheckBusy();
            mWriter.Compose(IspMsgType.SetSettings, 5000);
            settings.WriteBinary(mWriter);

            MsgWaiter waiter = new MsgWaiter(this, mWriter, Cognex.InSight.Internal.IspMsgType.Settings);
            if (waiter.MsgReceived == false && waiter.MessageBoxOpened == false)
            {
                throw new SolmetorNetworkException(Resources.InSight.NoResponse);
            }
        }

        /// <summary>
        /// Nothing is sent when the sensor lacks large user-list support, and no error is raised
        /// either.
        /// </summary>
        public void SetUserList(SolmetorSettings settings)
        {
            if (mSettings.LargeUserListSupported)
            {
                this.SendSetUserList(settings.NetworkSettings.UserList);
            }
        }
    }
}
