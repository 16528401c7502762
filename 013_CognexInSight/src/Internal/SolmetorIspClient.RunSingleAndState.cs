/*
 * Sends spreadsheet edit, status, job, settings and user-list messages to the connected sensor,
 * and exposes connection, access, online and live-acquisition state. Almost every sender follows
 * one pattern: CheckConnected (often CheckBusy too), then Compose a header into the shared
 * mWriter, then Write the payload fields in a fixed order. Then it either calls SendBuffer or
 * passes the writer to a MsgWaiter that waits for a given reply type. Other exceptions are wrapped
 * as SolmetorNetworkException, while SolmetorException subclasses are rethrown as they are. The
 * state properties read fields such as mState, mSocket, mSettings and mLiveAcqList. Many of them
 * report a neutral value once State is NotConnected.
 */
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;
using System;
using System.Globalization;
using System.Threading;
using Timer = System.Threading.Timer;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;
namespace Cognex.InSight.Internal
{
    using InSight = Cognex.InSight.Resources.InSight;

    public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
    {
        public void SendRunSingleOK(SolmetorCellLocation location, string expr)
        {
            // The edit flag and the property-sheet cell are cleared before the connection check,
            // so they are reset even when CheckConnected throws.
            SetEditInProgress(false);
            mLastPropertySheetCell = null;
            CheckConnected();
            // The length sent is one more than the size GetStringSize reports for expr.
            int stringSize = mWriter.GetStringSize(expr) + 1;
            // Rounds up to the next multiple of 4 and always adds at least one byte: stringSize 5
            // gives 9 & -4 = 8, and stringSize 8 gives 12 & -4 = 12.
            int num2 = (stringSize + 4) & -4;
            try
            {
                // The declared size is a fixed 0x2c (44) bytes plus the padded string length num2,
                // not the raw stringSize.
                mWriter.Compose(IspMsgType.RunSingleOK, 0, location, 0x2c + num2);
                // Eight zero floats fill the fixed numeric block that comes before the string.
                for (int i = 0; i < 8; i++)
                {
                    mWriter.Write(0f);
                }
                // The unpadded length is sent as the count, while the string itself is written
                // into a field num2 bytes wide.
                mWriter.Write(stringSize);
                mWriter.Write(expr, num2);
                SendBuffer(mWriter);
                // These two steps run only after SendBuffer returns, so a failed send leaves the
                // expression-check flag and the graphics build list as they were.
                mForceCheckExpressions = true;
                mGraphicsBuild.RemoveAll(new SolmetorCellLocation(-1, -1));
            }
            catch (SolmetorException)
            {
                // Library exceptions pass through unchanged. Any other failure is wrapped as
                // SolmetorNetworkException below.
                throw;
            }
            catch (Exception exception)
            {
                throw new SolmetorNetworkException(exception);
            }
        }

        /// <summary>
        /// Unlike SendRunSingleOK, the expression is written at its exact size stringSize with no
        /// 4-byte padding, and no cell location goes into the header.
        /// </summary>
        public void SendRunSingleRun(string expr, bool trigger, bool wait)
        {
            CheckConnected();
            int stringSize = mWriter.GetStringSize(expr) + 1;
            try
            {
                // The trigger flag travels in the header's short field as 1 or 0.
                mWriter.Compose(IspMsgType.RunSingleRun, (short)(trigger ? 1 : 0), 0x2c + stringSize);
                for (int i = 0; i < 8; i++)
                {
                    mWriter.Write(0f);
                }
                mWriter.Write(stringSize);
                mWriter.Write(expr, stringSize);
                // With wait, the composed writer goes to a MsgWaiter for LastInGroup and
                // UpdateComplete instead of to SendBuffer. Without wait, the message is sent and
                // the method returns at once.
                if (wait)
                {
                    MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.LastInGroup, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                    // An open message box counts as a valid outcome. Only when no reply arrives
                    // and no box opens does this throw NoResponse.
                    if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
                    {
                        throw new SolmetorNetworkException(InSight.NoResponse);
                    }
                }
                else
                {
                    SendBuffer(mWriter);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new SolmetorNetworkException(exception);
            }
        }

        /// <summary>
        /// Sends a one-value change: first and last are both argIndex, so last - first is 0 and
        /// only val is written. fixtured is 1, refType 0 and done 0, so the call waits for
        /// LastInGroup and UpdateComplete.
        /// </summary>
        public void SendFloatRunSingleChange(string expr, int argIndex, float val)
        {
            float[] numArray1 = new float[] { val };
            this.SendRunSingleChange(expr, 1, 0, (short)argIndex, (short)argIndex, numArray1, null, 0);
        }

        /// <summary>
        /// Builds a RunSingleChange message for an argument range given as float values. The layout
        /// is an internal-data count plus 8 floats, two shorts for fixtured and refType, the first
        /// and last indexes, 8 value floats, and then the expression.
        /// </summary>
        public void SendRunSingleChange(string expr, short fixtured, short refType, short first, short last, float[] newVal, float[] internalData, short done)
        {
            CheckConnected();
            int stringSize = mWriter.GetStringSize(expr) + 1;
            try
            {
                // done goes into the header. Its value also decides which replies the waiter below
                // expects.
                mWriter.Compose(IspMsgType.RunSingleChange, done, 0x54 + stringSize);
                // The real length is sent as the count even when it exceeds 8, but only the first
                // 8 values fit. For example, 10 values send the count 10 followed by elements 0 to
                // 7.
                if (internalData != null)
                {
                    mWriter.Write(internalData.Length);
                    for (int j = 0; j < 8; j++)
                    {
                        if (j < internalData.Length)
                        {
                            mWriter.Write((float)internalData[j]);
                        }
                        else
                        {
                            mWriter.Write(0f);
                        }
                    }
                }
                else
                {
                    // With no internal data, the count is 0 and all eight slots are zero, so the
                    // block keeps the same size.
                    mWriter.Write(0);
                    for (int m = 0; m < 8; m++)
                    {
                        mWriter.Write(0f);
                    }
                }
                mWriter.Write(fixtured);
                mWriter.Write(refType);
                // A range of up to 8 arguments is sent in place. For first 3 and last 5, n runs 0
                // to 2 with newVal[0..2], then five zero floats. newVal must hold at least last -
                // first + 1 entries.
                if ((last - first) < 8)
                {
                    mWriter.Write(first);
                    mWriter.Write(last);
                    for (int n = 0; n < 8; n++)
                    {
                        if (n <= (last - first))
                        {
                            mWriter.Write((float)newVal[n]);
                        }
                        else
                        {
                            mWriter.Write(0f);
                        }
                    }
                }
                else
                {
                    // For a range wider than 8, last is replaced by first - 1, so the range sent
                    // is empty and all eight value slots are zero.
                    mWriter.Write(first);
                    mWriter.Write((short)(first - 1));
                    for (int num3 = 0; num3 < 8; num3++)
                    {
                        mWriter.Write(0f);
                    }
                }
                mWriter.Write(stringSize);
                mWriter.Write(expr, stringSize);
                MsgWaiter waiter = null;
                // A nonzero done waits only for UpdateComplete. Otherwise the waiter also expects
                // LastInGroup.
                if (done != 0)
                {
                    waiter = new MsgWaiter(this, mWriter, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                }
                else
                {
                    waiter = new MsgWaiter(this, mWriter, IspMsgType.LastInGroup, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                }
                // As in SendRunSingleRun, an opened message box is enough to avoid the NoResponse
                // exception.
                if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
                {
                    throw new SolmetorNetworkException(InSight.NoResponse);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new SolmetorNetworkException(exception);
            }
        }

        /// <summary>
        /// Same layout as the float overload, except each of the 8 value slots holds a row short
        /// followed by a column short. It always waits for LastInGroup and UpdateComplete, whatever
        /// done is.
        /// </summary>
        public void SendRunSingleChange(string expr, short fixtured, short refType, short first, short last, short[] newRow, short[] newCol, float[] internalData, short done)
        {
            CheckConnected();
            int stringSize = mWriter.GetStringSize(expr) + 1;
            try
            {
                // The declared size here is the fixed 0x2c plus stringSize, smaller than the 0x54
                // the float overload declares.
                mWriter.Compose(IspMsgType.RunSingleChange, done, 0x2c + stringSize);
                if (internalData != null)
                {
                    mWriter.Write(internalData.Length);
                    for (int j = 0; j < 8; j++)
                    {
                        if (j < internalData.Length)
                        {
                            mWriter.Write((float)internalData[j]);
                        }
                        else
                        {
                            mWriter.Write(0f);
                        }
                    }
                }
                else
                {
                    mWriter.Write(0);
                    for (int m = 0; m < 8; m++)
                    {
                        mWriter.Write(0f);
                    }
                }
                mWriter.Write(fixtured);
                mWriter.Write(refType);
                if ((last - first) < 8)
                {
                    mWriter.Write(first);
                    mWriter.Write(last);
                    for (int n = 0; n < 8; n++)
                    {
                        if (n <= (last - first))
                        {
                            // A row and column pair of shorts takes the same four bytes as one
                            // float, so the padding below keeps every slot the same width.
                            mWriter.Write(newRow[n]);
                            mWriter.Write(newCol[n]);
                        }
                        else
                        {
                            mWriter.Write(0f);
                        }
                    }
                }
                else
                {
                    mWriter.Write(first);
                    mWriter.Write((short)(first - 1));
                    for (int num3 = 0; num3 < 8; num3++)
                    {
                        mWriter.Write(0f);
                    }
                }
                mWriter.Write(stringSize);
                mWriter.Write(expr, stringSize);
                MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.LastInGroup, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
                {
                    throw new SolmetorNetworkException(InSight.NoResponse);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new SolmetorNetworkException(exception);
            }
        }

        /// <summary>
        /// Chooses how to apply an edited graphic by its runtime type. Blob properties rewrite the
        /// expression's arguments. Polygons and composite regions first send their geometry to the
        /// property sheet and then rerun the expression. Every other graphic is sent as a
        /// RunSingleChange over the edit range.
        /// </summary>
        public void SendRunSingleChange(string expr, SolmetorGraphic editGraphic, SolmetorFunctionGraphic editGraphicDesc, bool done)
        {
            float[] internalData = null;
            float[] numArray2 = null;
            if (editGraphic is SolmetorGraphicBlobProperties)
            {
                SolmetorGraphicBlobProperties properties = (SolmetorGraphicBlobProperties)editGraphic;
                string format = "{0:f3}";
                string str2 = "{0:f1}";
                string str3 = "{0:f0}";
                // The invariant culture keeps '.' as the decimal separator whatever the machine's
                // locale is.
                IFormatProvider provider = CultureInfo.InvariantCulture;
                // Each measured property replaces one argument, and the argument right after it
                // gets a fixed value or 20 percent of the measurement. For Area 150, argument 6
                // becomes "150.000" and argument 7 "30.0". For Perimeter 42.6, argument 16 (0x10)
                // becomes "43" through f0 and argument 17 "8.5".
                expr = SolmetorParse.ReplaceArg(expr, 3, string.Format(provider, format, new object[] { properties.Angle }));
                expr = SolmetorParse.ReplaceArg(expr, 4, string.Format(provider, str2, new object[] { 20.0 }));
                expr = SolmetorParse.ReplaceArg(expr, 6, string.Format(provider, format, new object[] { (double)properties.Area }));
                expr = SolmetorParse.ReplaceArg(expr, 7, string.Format(provider, str2, new object[] { 0.2 * properties.Area }));
                expr = SolmetorParse.ReplaceArg(expr, 9, string.Format(provider, format, new object[] { (double)properties.Elongation }));
                expr = SolmetorParse.ReplaceArg(expr, 10, string.Format(provider, str2, new object[] { 1.0 }));
                expr = SolmetorParse.ReplaceArg(expr, 12, string.Format(provider, str3, new object[] { properties.Hole }));
                expr = SolmetorParse.ReplaceArg(expr, 13, string.Format(provider, str3, new object[] { 1 }));
                expr = SolmetorParse.ReplaceArg(expr, 15, string.Format(provider, str3, new object[] { (double)properties.Perimeter }));
                expr = SolmetorParse.ReplaceArg(expr, 0x10, string.Format(provider, str2, new object[] { (double)(0.2 * properties.Perimeter) }));
                expr = SolmetorParse.ReplaceArg(expr, 0x12, string.Format(provider, format, new object[] { (double)properties.Spread }));
                expr = SolmetorParse.ReplaceArg(expr, 0x13, string.Format(provider, format, new object[] { 1.0 }));
                // The rewritten expression runs without a trigger and waits for the LastInGroup
                // and UpdateComplete replies.
                this.SendRunSingleRun(expr, false, true);
            }
            else if (editGraphic is SolmetorGraphicPolygon)
            {
                SolmetorGraphicPolygon polygon = (SolmetorGraphicPolygon)editGraphic;
                this.SendSetPolygon(SolmetorCellLocation.PropertySheet, polygon.Points, true);
                this.SendRunSingleRun(expr, false, true);
            }
            else if (editGraphic is SolmetorGraphicCompositeBase)
            {
                SolmetorGraphicCompositeBase base2 = (SolmetorGraphicCompositeBase)editGraphic;
                this.SendSetCompositeRegion(SolmetorCellLocation.PropertySheet, base2.Subregions, true);
                this.SendRunSingleRun(expr, false, true);
            }
            else
            {
                // The graphic's own InternalData is preferred. The same array is passed as both
                // internalData and newVal below.
                numArray2 = editGraphic.InternalData;
                internalData = numArray2;
                if ((numArray2 == null) && (editGraphic is SolmetorGraphicRegion))
                {
                    SolmetorGraphicRegion region = (SolmetorGraphicRegion)editGraphic;
                    // A region with no internal data is described by six floats in this order:
                    // row, column, height, width, angle, curve.
                    numArray2 = new float[] { (float)region.Location.Row, (float)region.Location.Column, (float)region.Height, (float)region.Width, (float)region.Angle, (float)region.Curve };
                    internalData = numArray2;
                }
                // fixtured 4 and refType 0 are sent, and the argument range comes from the
                // function graphic's EditStart and EditEnd.
                this.SendRunSingleChange(expr, 4, 0, (short)editGraphicDesc.EditStart, (short)editGraphicDesc.EditEnd, internalData, numArray2, done ? ((short)1) : ((short)0));
            }
        }

        /// <summary>
        /// Throws when the client cannot accept a new command. An open message box blocks every
        /// thread.
        /// </summary>
        public void CheckBusy()
        {
            if (mMessageBoxOpen)
            {
                throw new SolmetorInSightLockedException(InSight.BusyMessageBoxMsg);
            }
            // The busy flag is ignored on the thread stored as AsyncThread, so work running on
            // that thread can keep sending while mBusy is set. Every other thread is refused.
            if ((mAsyncThread == null) || (Thread.CurrentThread != mAsyncThread))
            {
                if (mBusy)
                {
                    throw new SolmetorInSightLockedException(InSight.BusyInSightMsg);
                }
            }
        }

        /// <summary>
        /// Either a missing writer or a NotConnected state counts as disconnected. Both raise the
        /// same exception.
        /// </summary>
        public void CheckConnected()
        {
            if (mWriter == null)
            {
                throw new SolmetorNotConnectedException();
            }
            if (this.State == SolmetorInSightState.NotConnected)
            {
                throw new SolmetorNotConnectedException();
            }
        }

        internal IspWriter Writer
        {
            get { return mWriter; }
        }

        internal Thread AsyncThread
        {
            get { return mAsyncThread; }
            set { mAsyncThread = value; }
        }

        internal string CachedFileName {get; set;}

        /// <summary>
        /// Sends a Cancel for an open message box while a socket still exists. Any failure is
        /// swallowed so the caller's shutdown continues.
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
                catch (Exception)
                {
                }
            }
        }

        internal SolmetorInSightLanguage Language
        {
            get
            {
                return mLanguage;
            }
        }

        /// <summary>
        /// Reads and writes take the instance lock, so a value set on one thread is seen on
        /// another.
        /// </summary>
        internal bool AbortConnection
        {
            get
            {
                lock (this)
                {
                    return mAbortConnection;
                }
            }
            set
            {
                lock (this)
                {
                    mAbortConnection = value;
                }
            }
        }

        internal bool SocketConnected
        {
            get
            {
                return (mSocket != null) && mSocket.Connected;
            }
        }

        /// <summary>
        /// Fired when a specific message has been received from the InSight.
        /// </summary>
        public event MessageReceivedHandler MessageReceived;

        internal SolmetorProcessorConstants ProcessorConstants
        {
            get { return mJobInfo.ProcessorConstants; }
        }

        internal SolmetorSettings Settings
        {
            get
            {
                return mSettings;
            }
        }

        /// <summary>
        /// Reports None when disconnected or when no socket exists. Otherwise the cached user-list
        /// entry for the current username decides. Only when no entry is found is the socket's own
        /// access level used.
        /// </summary>
        internal SolmetorInSightSecurityAccess Access
        {
            get
            {
                //When we don't have a connection, we don't have any access.
                if (this.State == SolmetorInSightState.NotConnected || mSocket == null)
                {
                    return SolmetorInSightSecurityAccess.None;
                }

                // Use local cached settings to get your access level
                SolmetorUser user = mSettings.NetworkSettings.UserList[ mInSight.Username ];

                if (user != null)
                {
                    return user.Access;
                }
                else
                {
                    return (SolmetorInSightSecurityAccess)mSocket.Access;
                }
            }
        }

        /// <summary>
        /// Reads the socket's flag directly, with no connection check.
        /// </summary>
        internal bool AccessDowngraded
        {
            get
            {
                return mSocket.AccessDowngraded;
            }
        }

        /// <summary>
        /// Unlike Access, ignores the cached user list and always reports the level the socket
        /// connection holds.
        /// </summary>
        public SolmetorInSightSecurityAccess InternalAccess
        {
            get
            {
                //When we don't have a connection, we don't have any access.
                if (this.State == SolmetorInSightState.NotConnected || mSocket == null)
                {
                    return SolmetorInSightSecurityAccess.None;
                }

                // Give the user what the original socket connection gave them
                return (SolmetorInSightSecurityAccess)mSocket.Access;
            }
        }


        /// <summary>
        /// The node counts as locked only when a user named "admin" exists in the cached settings
        /// with Protected access. Every other user is ignored.
        /// </summary>
        public bool IsNodeLocked
        {
            get
            {
                bool lockState = false;

                // Is the admin locked
                SolmetorUser user = mSettings.NetworkSettings.UserList["admin"];
                if ((user != null) && (user.Access == SolmetorInSightSecurityAccess.Protected))
                {
                    lockState = true;
                }

                return lockState;
            }
        }

        /// <summary>
        /// Both FTP flags and the online-save flag read the cached user-list entry for the current
        /// username.
        /// </summary>
        public bool IsFtpWriteable
        {
            get
            {
                return mSettings.NetworkSettings.UserList[mInSight.Username].FtpWriteEnabled;
            }
        }

        public bool IsFtpReadable
        {
            get
            {

                return mSettings.NetworkSettings.UserList[mInSight.Username].FtpReadEnabled;
            }
        }

        public bool CanSaveJobsWhileOnline
        {
            get
            {
                return mSettings.NetworkSettings.UserList[mInSight.Username].OnlineJobSaveEnabled;
            }
        }

        internal SolmetorSensor Sensor
        {
            get { return mInSight.Sensor; }
        }

        /// <summary>
        /// Throws SolmetorNotConnectedException instead of returning job info while disconnected.
        /// </summary>
        internal SolmetorJobInfo JobInfo
        {
            get
            {
                CheckConnected();
                return mJobInfo;
            }
        }

        public ISolmetorResultsQueue ResultsQueue
        {
            get { return mResultsQueue; }
        }

        internal SolmetorTimeZones TimeZones
        {
            get
            {
                return mTimeZones;
            }
        }

        internal SolmetorDefaultRegion DefaultRegion
        {
            get { return mDefaultRegion; }
        }

        internal SolmetorInSightState State
        {
            get { return mState; }
        }

        /// <summary>
        /// The getter reports false while disconnected, whatever mSoftOnline holds.
        /// </summary>
        internal bool SoftOnline
        {
            get
            {
                if (this.State == SolmetorInSightState.NotConnected)
                {
                    return false;
                }
                return mSoftOnline;
            }
            set
            {
                // Setting the current value does nothing. No busy check runs and no message is
                // sent.
                if (mSoftOnline == value)
                {
                    return;
                }
                // Going online needs a connection, while going offline is still passed on to
                // SendOnline.
                if (this.State == SolmetorInSightState.NotConnected && value)
                {
                    throw new SolmetorNotConnectedException();
                }

                CheckBusy();
                // The setter never assigns mSoftOnline itself. The getter keeps the previous value
                // until that field is changed by another path.
                SendOnline(value);
            }
        }

        internal bool NativeOnline
        {
            get
            {
                if (this.State == SolmetorInSightState.NotConnected)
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
                if (this.State == SolmetorInSightState.NotConnected)
                {
                    return false;
                }
                return mDiscreteOnline;
            }
        }

        /// <summary>
        /// A disconnected client always reports NoConfigLoaded.
        /// </summary>
        public SolmetorTestRunState TestRunState
        {
            get
            {
                if (this.State == SolmetorInSightState.NotConnected)
                {
                    return SolmetorTestRunState.NoConfigLoaded;
                }
                return mTestRunState;
            }
            private set
            {
                // The change event is queued only on a real change and only when an EventManager
                // is attached.
                if (mTestRunState == value)
                {
                    return;
                }

                mTestRunState = value;

                if (this.EventManager != null)
                {
                    this.EventManager.TestRunChanged.AddEvent();
                }
            }
        }

        public bool UseAggressiveReferenceCounting
        {
            get { return mUseAggressiveReferenceCounting; }
            set { mUseAggressiveReferenceCounting = value; }
        }


        /// <summary>
        /// A disconnected client gets a new empty result set instead of the last stored one.
        /// </summary>
        internal SolmetorResultSet Results
        {
            get
            {
                if (this.State == SolmetorInSightState.NotConnected)
                {
                    return new SolmetorResultSet();
                }
                return mResult.Get();
            }
        }


        /// <summary>
        /// Unlike Results, the pending sets have no connection check.
        /// </summary>
        public SolmetorResultSet PendingResults
        {
            get
            {
                return mPendingResult.Get();
            }
        }

        public SolmetorResultSet PendingQueuedResults
        {
            get { return mPendingQueuedResult.Get(); }
        }

        internal SolmetorSntpCurrentData sntpCurrentData
        {
            get
            {
                return mSntpCurrentData;
            }
        }

        /// <summary>
        /// Outside the Offline state, returns an all-false array of the same length. When Offline,
        /// ToArray returns a new array, so callers cannot change mLiveAcqList.
        /// </summary>
        internal bool[] GetAllLiveAcquisitions()
        {
            return LiveAcqListValid ? mLiveAcqList.ToArray() : new bool[mLiveAcqList.Length];
        }

        internal bool GetLiveAcquisition(int cameraIndex)
        {
            if (!LiveAcqListValid)
            {
                return false;
            }

            // A negative index asks whether any camera is live. For example, -1 returns true when
            // at least one flag is set.
            return cameraIndex >= 0 ? mLiveAcqList[cameraIndex] : AnyLiveAcquisition;
        }

        /// <summary>
        /// Live flags are treated as meaningful only while the sensor is Offline. In any other
        /// state every query reports not live.
        /// </summary>
        private bool LiveAcqListValid
        {
            get { return State == SolmetorInSightState.Offline; }
        }

        private bool AnyLiveAcquisition
        {
            get { return LiveAcqListValid ? mLiveAcqList.Any(b => b) : false; }
        }

        /// <summary>
        /// Rebuilds mCameraIndexes from the job's sheets and resizes mLiveAcqList to match. With no
        /// job info it leaves both unchanged.
        /// </summary>
        private void SetupCameraIndexesAndLiveAcqList()
        {
            if (mJobInfo == null)
            {
                return;
            }

            //For multi camera sheets, the first sub-sheet defines the camera index used for that sheet.
            mCameraIndexes = mJobInfo.SheetContext.Sheets
                .Where(s => s.CameraIndex >= 0)   //Sheets acquiring images have positive camera indexes
                .Select(s => s.CameraIndex)       //Get their indexes
                .OrderBy(i => i)                  //List them in order
                .DefaultIfEmpty(0)                //Make sure we have a minimum of an element (never ambiguous camera index, but workaround anyways)
                .ToArray();                       //Just hold on to the array.

            //Keep the liveAcqList sync with the camera indexes... it may not be a complete match (but probably is)
            if (mCameraIndexes.Length != mLiveAcqList.Length)
            {
                // The array is replaced only when its length changes, so the flags are kept on an
                // equal length and reset to false otherwise.
                mLiveAcqList = new bool[mCameraIndexes.Length];
            }
        }

        internal void SetLiveAcquisition(bool live, int[] cameraIndexes)
        {
            // ValidateCameraIndexes takes the array by ref, so it may replace the caller's array
            // before it is used here.
            ValidateCameraIndexes(ref cameraIndexes);

            // If every selected camera already has the requested state, nothing is sent and no
            // event is raised.
            if (cameraIndexes.All(i => mLiveAcqList[i] == live))
            {
                return;
            }

            //CheckConnected has the following logic:
            //If offline and going online is ok.
            //If online and going online is ok.
            if (this.State == SolmetorInSightState.NotConnected && live)
            {
                throw new SolmetorNotConnectedException();
            }

            //Check to see if we are offline - only proceed if we are
            //retreiving the Live state, even if offline.
            if (this.State != SolmetorInSightState.Offline && live)
            {
                throw new SolmetorNotOfflineException();
            }

            CheckBusy();
            SendLive(live, false, cameraIndexes);

            // Only when turning live off and the results queue is frozen is the queued image
            // requested and a results change raised.
            if (!live && mResultsQueueServiceProvider != null && mResultsQueueServiceProvider.IsFrozen)
            {
                // Go get the results for acq when going 'Live', also bring out the acq image ... but we need to make sure the image is there
                // Without this, the result goes away
                mResultsQueueServiceProvider.RequestQueuedImage();
                AddResultsChangedEvent();
            }

            // The change event is queued after every request that reached SendLive.
            this.EventManager.LiveAcquisitionChanged.AddEvent();
       }

        public SolmetorIOStatus IOStatus
        {
            get
            {
                return mIoStatus;
            }
        }

        /// <summary>
        /// Hold the input and output bitmasks that IState and OState return.
        /// </summary>
        private int mIState;
        private int mOState;

        /// <summary>
        /// Gets a bitmask of the input signals, as the last status message reported them.
        /// </summary>
        public int IState
        {
            get { return mIState; }
        }

        /// <summary>
        /// Gets a bitmask of the output signals, as the last status message reported them.
        /// </summary>
        public int OState
        {
            get { return mOState; }
        }

        internal EventManager EventManager
        {
            get
            {
                return mEventManager;
            }
            set
            {
                mEventManager = value;
            }
        }

        /// <summary>
        /// Falls back to the plain waiting SendGetProcStatus unless progress reporting is requested
        /// and has a subscriber. On the progress path, a silent first wait is handed to
        /// HandleMsgWaiterProgressRequested instead of throwing a timeout here.
        /// </summary>
        private void SendGetProcStatusWithProgress()
        {
            if (!mRequestEventProgress || !IsMsgWaiterProgressRequestedSubscribed)
            {
                this.SendGetProcStatus(true);
                return;
            }

            using (TelvarenTrace.Comm.Isp.Sent.TraceBlock("GetProcStatusWithProgress"))
            {
                // First make sure we can actually send a message
                CheckConnected();
                CheckBusy();

                try
                {
                    // Now we will send a get proc status and wait...
                    mWriter.Compose(IspMsgType.GetProcStatus, 2);
                    // The first wait is limited to 3000. The final true argument is the
                    // responder-lock flag.
                    MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Status, 3000, true /*lock the responder*/);

                    // How did we leave the waiter?
                    if ((!waiter.MsgReceived) && (!waiter.MessageBoxOpened))
                    {
                        // Should be showing status progress bar

                        TelvarenTrace.Comm.Isp.Sent.TraceMessage("GetProcStatus - Waiting again!");

                        // And wait again for another couple of Mins...
                        HandleMsgWaiterProgressRequested(new MsgWaiterProgressRequestedEventArgs(waiter));
                    }

                    return;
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
        }
        /// <summary>
        /// With wait false the request is only sent, and the status reply is not awaited here.
        /// </summary>
        public void SendGetProcStatus(bool wait)
        {
            using (TelvarenTrace.Comm.Isp.Sent.TraceBlock("GetProcStatus"))
            {
                // First make sure we can actually send a message
                CheckConnected();
                CheckBusy();

                try
                {
                    // Now we will send a get proc status and wait...
                    mWriter.Compose(IspMsgType.GetProcStatus, 2);
                    if (wait)
                    {
                        // Waits in two stages: 3000 first, then the waiter's default time. Only
                        // silence through both raises SolmetorTimeoutException rather than
                        // SolmetorNetworkException.
                        MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Status, 3000);

                        // How did we leave the waiter?
                        if ((!waiter.MsgReceived) && (!waiter.MessageBoxOpened))
                        {
                            // Should be showing status progress bar

                            TelvarenTrace.Comm.Isp.Sent.TraceMessage("GetProcStatus - Waiting again!");

                            // And wait again for another couple of Mins...
                            waiter = new MsgWaiter(this, mWriter, IspMsgType.Status);
                        }

                        if ((!waiter.MsgReceived) && (!waiter.MessageBoxOpened))
                        {
                            TelvarenTrace.Comm.Isp.Sent.TraceMessage("GetProcStatus - timeout");
                            throw new SolmetorTimeoutException(InSight.NoResponse);
                        }
                    }
                    else
                    {
                        // Without wait the request is only sent, so no reply check or timeout
                        // applies.
                        this.SendBuffer(mWriter);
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
        }

        /// <summary>
        /// Reuses the Save message type with header value 1 to ask for a delete. The username and
        /// password each fill a fixed 32-byte field. The size adds 128 + 8 to the name length
        /// rounded up to 4, so a 10-character name adds 12.
        /// </summary>
        internal void SendFileDelete(string fileName, string username, string password)
        {
            CheckConnected();
            CheckBusy();
            try
            {
                mWriter.Compose(IspMsgType.Save, (short)1, 128 + 8 + ((fileName.Length + 4) & -4));
                mWriter.Write(username, 32);
                mWriter.Write(password, 32);
                mWriter.Write(fileName, (mWriter.GetStringSize(fileName) + 4) & -4);

                this.SendBuffer(mWriter);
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

        /// <summary>
        /// A plain paste sends header value 0.
        /// </summary>
        public void SendPaste(SolmetorCellRange selected, byte[] clipboard)
        {
            this.SendPaste(selected, clipboard, 0);
        }

        /// <summary>
        /// Sends the paste with header value 4096 while the socket uses the extended receive
        /// heartbeat. The finally block restores the earlier heartbeat setting even when the paste
        /// throws.
        /// </summary>
        public void SendRestorePaste(SolmetorCellRange selected, byte[] clipboard)
        {
            bool useExtendedHeartbeat = mSocket.UseExtendedReceiveHeartBeat;
            mSocket.UseExtendedReceiveHeartBeat = true; // set to use the extended heartbeat timeout
            try
            {
                SendPaste(selected, clipboard, (short)4096);
            }
            finally
            {
                mSocket.UseExtendedReceiveHeartBeat = useExtendedHeartbeat; // Restore the flag to its original state
            }
        }

        /// <summary>
        /// Static, so one setting is shared by every client instance.
        /// </summary>
        internal static bool EnableReceiveHeartBeatFailure
        {
            get { return mEnableReceiveHeartBeatFailure; }
            set { mEnableReceiveHeartBeatFailure = value; }
        }

        /// <summary>
        /// Setting this flag value to true allow the client using this
        /// instance to specify a higher timeout setting for the heart beat.
        /// </summary>
        public bool UseExtendedReceiveHeartBeat
        {
            get
            {
                return mSocket.UseExtendedReceiveHeartBeat;
            }
            set
            {
                mSocket.UseExtendedReceiveHeartBeat = value;
            }
        }

        /// <summary>
        /// Both methods do nothing when no event manager is attached.
        /// </summary>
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

        public void AcceptUpdate()
        {
            //When we get UpdateReceived, we need to respond with a ReadyForUpdate.
            SendGUIReady();
        }

        internal void FireUpdateReceived()
        {
            if (mImageConfigurationProviders != null)
            {
                // At least one provider is refreshed even when the job has no sheet info. The
                // provider array must hold that many TelvarenImageConfigureProvider entries.
                int numImgCfgProviders = Math.Max(1, mJobInfo.SheetInfo.Length);

                for (int i = 0; i < numImgCfgProviders; i++)
                {
                    // Each provider gets new valid bounds and the starting orientation read from
                    // the tag of the same index.
                    TelvarenImageConfigureProvider imgCfgProvider = mImageConfigurationProviders[i] as TelvarenImageConfigureProvider;

                    imgCfgProvider.UpdateNativeValidBounds();
                    imgCfgProvider.StartingImageOrientation = GetStartingImageOrientation(i);
                }
            }

            // The event is raised after the providers are refreshed, so handlers see the updated
            // bounds and orientation.
            if (UpdateReceived != null)
            {
                UpdateReceived(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Maps the integer "IMGO" tag of a subsystem to an orientation. 90, 180 and 270 map to
        /// rotations. A missing tag, a non-integer value, any other angle, or a
        /// NotSupportedException from the tag lookup all give Normal.
        /// </summary>
        private TelvarenCoordinateOrientation GetStartingImageOrientation(int subSystem)
        {
            TelvarenCoordinateOrientation oraientation = TelvarenCoordinateOrientation.Normal;

            try
            {
                SolmetorTag handlerTag = mTagHandler.GetTag(subSystem);
                if (handlerTag != null)
                {
                    object objIMG0 = handlerTag["IMGO"];
                    if (objIMG0 != null && objIMG0 is int)
                    {
                        int angle = (int)objIMG0;
                        switch (angle)
                        {
                            case 90:
                                oraientation = TelvarenCoordinateOrientation.Right90;
                                break;
                            case 180:
                                oraientation = TelvarenCoordinateOrientation.Rotated180;
                                break;
                            case 270:
                                oraientation = TelvarenCoordinateOrientation.Left90;
                                break;
                        }
                    }
                }
            }
            catch (System.NotSupportedException)
            {
            }

            return oraientation;
        }

        internal void GrabAllTagsAndFireEvent()
        {
            // Grab the current tags so we can optimize some of the code we are about to execute.
            mTagHandler.GrabAllTags();

            // Cache the job info - the job is about to be unloaded when we do this.
            CacheJobInfo();

            // This cannot call SendGetAllTags. SendGetAllTags calls
            // the AsyncWrite which has a while(mReadPending) loop. The
            // other thread will start reading before the current
            // synchronous job command ends. That will confuse the ISM
            // message parsing in the IspClient.

            // Now make a new pending result so that we can access it (all tags).
            MakeNewPendingResult();
        }

        /// <summary>
        /// Sends the composed message through the socket, traces it, and then raises MessageSent.
        /// With no socket it returns silently, and MessageSent is not raised.
        /// </summary>
        internal void SendBuffer(IspWriter writer)
        {
            //Check if we're connected before attempting to send a buffer.  Certain operations cause
            //this to be null (On close of Edit, or on Disconnect operation).
            if (mSocket == null) return;

            if (mSwitch.TraceInfo)
            {
                System.Diagnostics.Trace.WriteLine("G->P " + writer.MessageType);
            }

            if (TelvarenTrace.Comm.Isp.Sent.Enabled)
            {
                // Filter out the periodic/spammy messages so that the tracing buffer can retain important information over a longer period of time.
                if (writer.MessageType != IspMsgType.EvCmd && writer.MessageType != IspMsgType.ResultSetOptions && writer.MessageType != IspMsgType.SetTag)
                {
                    TelvarenTrace.Comm.Isp.Sent.TraceMessage(writer.MessageType.ToString());
                }
            }

            mSocket.SendBuffer(writer);

            // MessageSent is raised only after the socket send returns. If that send throws, the
            // event is skipped.
            if (MessageSent != null)
            {
                MessageSent(this, writer.GetMessageSentEventArgs());
            }
        }



        /// <summary>
        /// Checks run in a fixed order: connection, then the cell type in the pending result, then
        /// the license, and only then the busy state. So an invalid or unlicensed cell is reported
        /// even while the client is busy.
        /// </summary>
        internal void ClickButton(SolmetorCellLocation location, bool wait = true)
        {
            CheckConnected();
            SolmetorCell solmetorCell = mPendingResult.Get().Cells[location];
            if (!(solmetorCell is SolmetorCellButton))
            {
                throw new ArgumentException(InSight.InvalidCell);
            }
            if (solmetorCell.ProtectionState == SolmetorCellIPProtection.Unlicensed)
            {
                throw new SolmetorCellProtectionException(InSight.UnlicensedCell, location);
            }
            CheckBusy();
            // A sensor that supports button clicks gets one message with header 1 and value 1.
            // Otherwise two messages are sent with header 0, first with value 1 and then with
            // value 0.
            if (mSettings.ButtonClickSupported)
            {
                mWriter.Compose(IspMsgType.ButtonEvent, (short)1, location, 12);
                mWriter.Write(1);
                SendBuffer(mWriter);
            }
            else
            {
                int num = 1;
                while (num >= 0)
                {
                    mWriter.Compose(IspMsgType.ButtonEvent, 0, location, 12);
                    mWriter.Write(num);
                    SendBuffer(mWriter);
                    num--;
                }
            }
            // With wait, the click is followed by a status request that may show progress while
            // the sensor processes.
            if (wait)
            {
                SendGetProcStatusWithProgress();
            }
            return;
        }

        /// <summary>
        /// The job info is cached before the optional send. The pending result and UI documents are
        /// refreshed even when nothing is sent because the flag is false or no writer exists.
        /// </summary>
        internal void SendJobInfoUpdate(bool sendJobInfoToInSight)
        {
            CacheJobInfo();
            if (sendJobInfoToInSight && mWriter != null)
            {
                // 1024 is the size given to Compose before the job info writes itself into the
                // message.
                mWriter.Compose(IspMsgType.JobInfoUpdate, 1024);
                mJobInfo.WriteBinary(mWriter);
                SendBuffer(mWriter);
            }

            MakeNewPendingResult();   // The orientation in result sheets determines the result orientation for displaying 'Results'.

            if (mViewDefinitionServiceProvider != null)
                mViewDefinitionServiceProvider.InvalidateUIDocuments(true);
        }

        /// <summary>
        /// Follows the same steps as SendJobInfoUpdate, but only the given sheet's info is sent.
        /// </summary>
        internal void SendSheetInfoUpdate(bool sendSheetInfoToInSight, SolmetorSheetInfo sheetInfo)
        {
            CacheJobInfo();
            if (sendSheetInfoToInSight && mWriter != null)
            {
                mWriter.Compose(IspMsgType.SheetInfoUpdate, 1024);
                sheetInfo.WriteBinary(mWriter);
                SendBuffer(mWriter);
            }

            MakeNewPendingResult();   // The orientation in result sheets determines the result orientation for displaying 'Results'.

            if (mViewDefinitionServiceProvider != null)
                mViewDefinitionServiceProvider.InvalidateUIDocuments(true);
        }

        /// <summary>
        /// Stores a new SolmetorJobInfo built from the current one, as the snapshot kept in
        /// mCachedJobInfo.
        /// </summary>
        internal void CacheJobInfo()
        {
            mCachedJobInfo = new SolmetorJobInfo(mJobInfo);
        }

        /// <summary>
        /// Creates a new job on the sensor with events blocked and expression loading marked as in
        /// progress. The New message is sent without waiting. The status request that follows
        /// confirms the sensor has responded before undo is reset and expressions and tags are read
        /// back.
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

                mWriter.Compose(IspMsgType.GetProcStatus, 2);
                MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Status, MsgWaiter.MaxWaitTime);

                if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
                {
                    throw new SolmetorNetworkException(InSight.NoResponse);
                }

                // Clear the undo-manager!
                UndoHandler.Reset();

                GrabExpressionsAndTags();
            }
            finally
            {
                // The finally block clears the loading flag and unblocks events even when the wait
                // times out or reading fails.
                SetLoadExpressionsInProgress(false);
                UnblockEvents();
            }

            // After a successful creation, we can create a new result...
            MakeNewResult(true);
        }

        /// <summary>
        /// Sends the settings with a size of 5000 and waits for a Settings reply. This method has
        /// no try block, so failures other than SolmetorException pass out unwrapped.
        /// </summary>
        internal void SendSetSettings(SolmetorSettings settings)
        {
            CheckConnected();
            CheckBusy();

            mWriter.Compose(IspMsgType.SetSettings, 5000);
            settings.WriteBinary(mWriter);

            MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Settings);
            if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
            {
                throw new SolmetorNetworkException(InSight.NoResponse);
            }
        }

        /// <summary>
        /// Does nothing unless the sensor supports large user lists.
        /// </summary>
        public void SetUserList(SolmetorSettings settings)
        {
            if (mSettings.LargeUserListSupported)
            {
                SendSetUserList(settings.NetworkSettings.UserList);
            }
            return;
        }

        /// <summary>
        /// An unchanged list returns before the connection and busy checks, so it succeeds even
        /// while disconnected.
        /// </summary>
        internal void SendSetUserList(SolmetorUserCollection userList)
        {
            if (userList.IsEqual(mSettings.NetworkSettings.UserList))
            {
                return;
            }

            CheckConnected();
            CheckBusy();
            try
            {
                // Rounds up to the next multiple of 10 that is strictly larger. 95 bytes give (9 +
                // 1) * 10 = 100, and 100 bytes give 110.
                int userListSize = ((userList.UserDataLength + SolmetorUserCollection.UserListMsgHeaderLength) / 10 + 1) * 10;
                mWriter.Compose(IspMsgType.SetUserList, userListSize);
                userList.WriteUserListBinary(mWriter);
                MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.UserList);

                if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
                {
                    throw new SolmetorNetworkException(InSight.NoResponse);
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

            // just to ensure everything is consistent...
            UpdateClassicConnectedUser();
        }

        internal void SendIOParams(SolmetorSettings settings)
        {
            this.SendOrGetIOParams(settings, false);
        }

        /// <summary>
        /// Sets a state string on a block of cells and then reads their expressions back. Only the
        /// block's top-left cell is checked against the spreadsheet limits. The row and column
        /// counts are sent as shorts without a check.
        /// </summary>
        internal void SendCellState(SolmetorCellRange selectedCells, string state)
        {
            CheckConnected();
            CheckBusy();
            if (selectedCells.Location.Row < 0 || selectedCells.Location.Row >= this.ProcessorConstants.SpreadsheetTotalRows || selectedCells.Location.Column < 0 || selectedCells.Location.Column >= this.ProcessorConstants.SpreadsheetColumns)
            {
                throw new ArgumentException(InSight.InvalidCell);
            }

            try
            {
                // The size is 0xC plus the state length plus one, and the location goes into the
                // header.
                mWriter.Compose(IspMsgType.SetCellState, (short)0, selectedCells.Location, 0xC + state.Length + 1);
                mWriter.Write((short)selectedCells.Rows);
                mWriter.Write((short)selectedCells.Columns);

                mWriter.Write(state, mWriter.GetStringSize(state) + 1);

                

                SendBuffer(mWriter);

                // Get the updated results.
                SendGetExpressions(selectedCells, true);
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

        /// <summary>
        /// Forwards to the four-argument overload with its third argument set to true.
        /// </summary>
        internal void SetExpression(SolmetorCellLocation location, string expression, bool wait)
        {
            this.SetExpression(location, expression, true, wait);
        }
    }
}
