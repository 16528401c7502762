#region Using directives

using System;
using System.Drawing;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection.Emit;

using Cognex.Telvaren;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Sensor;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Controls;
#if !TELVAREN_WINDOWFORMS_DISABLED
#endif
using Cognex.InSight.Net;
using Cognex.InSight.Spreadsheet;

#endregion // Using directives

namespace Cognex.InSight.Internal
{
    sealed public partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
    {
        internal void SetExpression(SolmetorCellLocation location, string expression, bool updateExecutionOrder, bool wait)
        {
            CheckConnected();
            SolmetorCell cell = mPendingResult.Get().Cells[location];
            if (null != cell && cell.Hidden)
            {
                throw new SolmetorCellProtectionException(InSight.Resources.InSight.ProtectedCell, location);
            }

            CheckBusy();

            int rows = ProcessorConstants.SpreadsheetTotalRows;
            int cols = ProcessorConstants.SpreadsheetColumns;
            int sheet = location.Sheet.Index;
            if (mJobInfo != null)
            {
                if (sheet >= 0 && sheet < mJobInfo.SheetInfo.Length)
                {
                    rows = mJobInfo.SheetInfo[sheet].NumRows;
                    cols = mJobInfo.SheetInfo[sheet].NumColumns;
                }
            }
            if ((location.Row < 0 || location.Row >= rows) || (location.Column < 0 || location.Column >= cols))
            {
                throw new ArgumentException(InSight.Resources.InSight.InvalidCell);
            }

            expression = (expression == null) ? "" : expression;

            // Deleting a cell is sent as a copy to the same location.
            if (expression.Length == 0)
            {
                CheckBusy();
                try
                {
                    SendCopy(new SolmetorCellRange(location, new Size(1, 1)), SaveType.CLEAR);
                }
                catch (SolmetorException)
                {
                    throw;
                }
                catch (Exception exc)
                {
                    throw new SolmetorNetworkException(exc);
                }
            }
            else
            {
                if (!mTrimForUI)
                {
                    SolmetorParse parseResult = SolmetorParse.Parse(FunctionTable, ProcessorConstants, expression, expression.Length, JobInfo != null ? JobInfo.SheetContext : SolmetorSheetContext.SingleSheetContext);
                    if (!parseResult.AllowOK || (parseResult.FinishedExpression != expression))
                    {
                        throw new ArgumentException(InSight.Resources.InSight.InvalidExpression);
                    }
                }

                CheckConnected();
                CheckBusy();
                try
                {
                    int execute = updateExecutionOrder ? 1 : 0;
                    int sizeUtf8 = mWriter.GetStringSize(expression) + 1;
                    int sizeS1000 = (sizeUtf8 + 4) & ~0x03;

                    //--------------------------------
                    // Here we are sending the message
                    // "SetExpr" to the sensor.
                    //--------------------------------

                    mWriter.Compose(IspMsgType.SetExpr, (short)execute, location, 16 + sizeS1000);

                    // CelNumber
                    mWriter.Write(0);
                    // expressionlen
                    mWriter.Write(sizeUtf8);
                    // expression Text
                    mWriter.Write(expression, sizeS1000);
                    if (wait)
                    {
                        mBlockMessageBox = true;
                        try {
                            // This is a synchronous call to the sensor, the call will block until
                            // the new result is available or a message box is popped.

                            MsgWaiter wait2 = new MsgWaiter(this, mWriter, location, expression, MsgWaiter.MaxWaitTime);
                            if (wait2.MsgReceived)
                            {
                                // Open a new result
                                MakeNewResult(true);
                            }

                            if (wait2.MessageBoxOpened)
                            {
                                throw new SolmetorExpressionException(mLastMessageBoxMessage);
                            }
                        } finally {
                            mBlockMessageBox = false;
                        }
                    }
                    else
                    {
                        mForceCheckExpressions = true;
                        SendBuffer(mWriter);
                    }
                }
                catch (SolmetorException)
                {
                    throw;
                }
                catch (Exception exc)
                {
                    throw new SolmetorNetworkException(exc);
                }
            }
        }

        internal void SendSetCurrentView(SolmetorView view)
        {
            CheckConnected();
            CheckBusy();
            CacheJobInfo();

            // clear flyover graphics
            lock (this)
            {
                mGraphicsBuild.RemoveFlyoverGraphics();
            }

            mWriter.Compose(IspMsgType.SetCurrentView, (short)0, view.CurrentLocation, 24);
            SolmetorCellRange range = view.VisibleCells;
            mWriter.Write((short)range.Row);
            mWriter.Write((short)range.Column);
            mWriter.Write((short)range.LastRow);
            mWriter.Write((short)range.LastColumn);
            mWriter.Write((short)view.Bounds.Top);
            mWriter.Write((short)view.Bounds.Left);
            mWriter.Write((short)view.Bounds.Bottom);
            mWriter.Write((short)view.Bounds.Right);
            SendBuffer(mWriter);

            // Silently request a new result - the results are subject to
            // change until they're retrieved.
            MakeNewPendingResult();
        }

        internal void SwitchCurrentView(bool customView, bool makeNewResult)
        {
            CheckConnected();
            CheckBusy();

            mWriter.Compose(IspMsgType.SwitchCurrentView, (short)(customView ? 1 : 0), 4);
            SendBuffer(mWriter);
            TelvarenTrace.Comm.Isp.Info.TraceMessage("SwitchCurrentView: IsCustomView={0}", customView);

            if (makeNewResult)
            {
                MakeNewPendingResult();
            }
        }

        internal void SetInteger(SolmetorCellLocation location, int cellValue)
        {
            SetInteger(location, cellValue, true);
        }
        internal void SetInteger(SolmetorCellLocation location, int cellValue, bool wait)
        {
            CheckConnected();
            SolmetorCell cell = mPendingResult.Get().Cells[location];
            if (!(cell is SolmetorCellEditInt))
            {
                throw new ArgumentException(InSight.Resources.InSight.InvalidCell);
            }
            else if (cell.ProtectionState == SolmetorCellIPProtection.Unlicensed)
            {
                throw new SolmetorCellProtectionException(InSight.Resources.InSight.UnlicensedCell, location);
            }
            SolmetorCellEditInt intCell = (SolmetorCellEditInt)cell;
            if ((cellValue < intCell.MinValue) || (cellValue > intCell.MaxValue))
            {
                throw new ArgumentException(InSight.Resources.InSight.InvalidValue);
            }
            CheckBusy();
            try
            {
                mWriter.Compose(IspMsgType.EditIntEvent, (short)0, location, 12);
                mWriter.Write(cellValue);
                SendBuffer(mWriter);
                if (wait)
                {
                    SendGetProcStatus(true);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }
        }
        internal void SetFloat(SolmetorCellLocation location, float cellValue)
        {
            CheckConnected();
            SolmetorCell cell = mPendingResult.Get().Cells[location];
            if (!(cell is SolmetorCellEditFloat))
            {
                throw new ArgumentException(InSight.Resources.InSight.InvalidCell);
            }
            else if (cell.ProtectionState == SolmetorCellIPProtection.Unlicensed)
            {
                throw new SolmetorCellProtectionException(InSight.Resources.InSight.UnlicensedCell, location);
            }
            SolmetorCellEditFloat floatCell = (SolmetorCellEditFloat)cell;
            if ((cellValue < floatCell.MinValue) || (cellValue > floatCell.MaxValue))
            {
                throw new ArgumentException(InSight.Resources.InSight.InvalidValue);
            }
            CheckBusy();
            try
            {
                mWriter.Compose(IspMsgType.EditFloatEvent, (short)0, location, 12);
                mWriter.Write((float)cellValue);
                SendBuffer(mWriter);
                SendGetProcStatus(true);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }
        }
        internal void SetCheckBox(SolmetorCellLocation location, bool cellValue, bool wait = true)
        {
            CheckConnected();
            SolmetorCell cell = mPendingResult.Get().Cells[location];
            if (!(cell is SolmetorCellCheckBox))
            {
                throw new ArgumentException(InSight.Resources.InSight.InvalidCell);
            }
            else if (cell.ProtectionState == SolmetorCellIPProtection.Unlicensed)
            {
                throw new SolmetorCellProtectionException(InSight.Resources.InSight.UnlicensedCell, location);
            }
            CheckBusy();
            try
            {
                mWriter.Compose(IspMsgType.CheckBoxEvent, (short)0, location, 12);
                mWriter.Write(cellValue ? 1 : 0);
                SendBuffer(mWriter);
                if (wait)
                {
                    SendGetProcStatus(true);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }
        }

        internal SolmetorCellComment GetComment(SolmetorCellLocation location)
        {
            CheckConnected();

            // Trigger retrieve of result if one is not present
            SolmetorCellTag sourceTag = Results.CellTags.ExtractCellTag(location);

            return (SolmetorCellComment)SolmetorComment.FromTag(sourceTag);
        }

        internal void SetComment(SolmetorCellLocation location, SolmetorCellComment comment)
        {
            CheckConnected();
            CheckBusy();

            // Trigger retrieve of result if one is not present

            SolmetorCellTag sourceTag = Results.CellTags.ExtractCellTag(location);
            SolmetorComment currentComment = SolmetorComment.FromTag(sourceTag) ?? new SolmetorComment();

            // Send comment only if changed, maintaining the existing tag
            if (!comment.Equals(currentComment))
            {
                currentComment.Text = comment.Text;
                currentComment.FlagColor = comment.FlagColor;

                SolmetorComment.ToTag(sourceTag, currentComment);

                this.TagHandler.SendTagAndGetNewResults(sourceTag);
            }
        }

        internal void SetString(SolmetorCellLocation location, string cellValue)
        {
            CheckConnected();
            cellValue = cellValue ?? "";
            SolmetorCell cell = mPendingResult.Get().Cells[location];
            if (!(cell is SolmetorCellEditString))
            {
                throw new ArgumentException(InSight.Resources.InSight.InvalidCell);
            }
            else if (cell.ProtectionState == SolmetorCellIPProtection.Unlicensed)
            {
                throw new SolmetorCellProtectionException(InSight.Resources.InSight.UnlicensedCell, location);
            }
            SolmetorCellEditString stringCell = (SolmetorCellEditString)cell;
            int size = mWriter.GetStringSize(cellValue);
            if (size > stringCell.MaxChars)
            {
                throw new ArgumentException(InSight.Resources.InSight.InvalidValue);
            }
            CheckBusy();
            try
            {
                mWriter.Compose(IspMsgType.EditStringEvent, (short)0, location, 13 + size);
                mWriter.Write(size);
                mWriter.Write(cellValue, size + 1);
                SendBuffer(mWriter);
                SendGetProcStatus(true);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }
        }
        internal void SetListBoxIndex(SolmetorCellLocation location, int index)
        {
            CheckConnected();
            SolmetorCell cell = mPendingResult.Get().Cells[location];
            if (!(cell is SolmetorCellListBox))
            {
                throw new ArgumentException(InSight.Resources.InSight.InvalidCell);
            }
            else if (cell.ProtectionState == SolmetorCellIPProtection.Unlicensed)
            {
                throw new SolmetorCellProtectionException(InSight.Resources.InSight.UnlicensedCell, location);
            }
            SolmetorCellListBox listCell = (SolmetorCellListBox)cell;
            if ((index < 0) || (index > (listCell.NumSelections - 1)))
            {
                throw new ArgumentException(InSight.Resources.InSight.InvalidValue);
            }
            CheckBusy();
            try
            {
                mWriter.Compose(IspMsgType.ListBoxEvent, (short)0, location, 12);
                mWriter.Write(index);
                SendBuffer(mWriter);
                SendGetProcStatus(true);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }

        }

        internal byte[] SendCopy(SolmetorCellRange selected, SaveType mode)
        {
            if (mMessageBoxOpen)
            {
                CancelMessageBox();
            }
            CheckConnected();
            CheckBusy();

            byte[] expressionData = null;
            mCopyData = null;
            try
            {
                SetLoadExpressionsInProgress(true);
                mWriter.Compose(IspMsgType.Copy, (short)mode, selected.Location, 12);
                mWriter.Write((short)(selected.Rows));
                mWriter.Write((short)(selected.Columns));

                MsgWaiter wait = new MsgWaiter(this, mWriter, IspMsgType.Response);
                if (!wait.MsgReceived)
                {
                    this.FailedToGetResponse = true;
                }
                else
                {
                    expressionData = mCopyData;

                    if (mTrimForUI)
                    {
                        mCopyData = null;
                    }
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }
            finally
            {
                this.SetLoadExpressionsInProgress(false);
            }

            return expressionData;
        }

        internal void SetEditGraphic(SolmetorGraphic graphic)
        {
            CheckConnected();
            SolmetorCell cell = mPendingResult.Get().Cells[graphic.CellLocation];
            if (!(cell is SolmetorCellEditGraphic))
            {
                throw new ArgumentException(InSight.Resources.InSight.InvalidCell);
            }
            else if (cell.ProtectionState == SolmetorCellIPProtection.Unlicensed)
            {
                throw new SolmetorCellProtectionException(InSight.Resources.InSight.UnlicensedCell, graphic.CellLocation);
            }
            CheckBusy();
            try
            {
                // Write the edit graphic to the stream writer, wait for the ack
                graphic.WriteBinary(mWriter);
                new MsgWaiter(this, mWriter, IspMsgType.UpdateComplete);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }
        }

        internal SolmetorSntpCurrentData SendGetSntpCurrentData()
        {
            CheckConnected();
            CheckBusy();

            mWriter.Compose(IspMsgType.SntpGetData, 1, 4);
            MsgWaiter wait = new MsgWaiter(this, mWriter, IspMsgType.SntpCurrData);
            if (!wait.MsgReceived && !wait.MessageBoxOpened)
            {
                throw new SolmetorNetworkException(InSight.Resources.InSight.NoResponse);
            }
            return mSntpCurrentData;
        }

        internal SolmetorTimeZones SendGetTimeZones()
        {
            CheckConnected();
            CheckBusy();

            mWriter.Compose(IspMsgType.SntpGetData, 2, 4);
            MsgWaiter wait = new MsgWaiter(this, mWriter, IspMsgType.TimeZone);
            if (!wait.MsgReceived && !wait.MessageBoxOpened)
            {
                throw new SolmetorNetworkException(InSight.Resources.InSight.NoResponse);
            }
            return TimeZones;
        }

        internal SolmetorDefaultRegion SendGetDefaultRegion()
        {
            CheckConnected();
            CheckBusy();

            if (mSettings.SupportsIspMsgType(IspMsgType.DefaultRegionReq))
            {
                mWriter.Compose(IspMsgType.DefaultRegionReq, 0, 4);
                MsgWaiter wait = new MsgWaiter(this, mWriter, IspMsgType.DefaultRegion);
                if (!wait.MsgReceived)
                {
                    throw new SolmetorNetworkException(InSight.Resources.InSight.NoResponse);
                }
                return DefaultRegion;
            }
            return null;
        }

        internal void SendTimeDateData(SolmetorTimeDateData tdd)
        {
            CheckConnected();
            CheckBusy();

            mWriter.Compose(IspMsgType.SntpSetDateTime, 0, 28);
            mWriter.Write(tdd.Seconds);
            mWriter.Write(tdd.Minutes);
            mWriter.Write(tdd.Hours);
            mWriter.Write(tdd.Day);
            mWriter.Write(tdd.Month);
            mWriter.Write(tdd.RawYear);
            SendBuffer(mWriter);

            SendGetSntpCurrentData();
        }

        /// <summary>
        /// Synchronize SolmetorCellTagMap with names/exposure-state in SpreadsheetData.Cells collection.
        /// If fireResultsChanged is true, create new result interval and raise InSight.ResultsChanged.
        /// </summary>
        internal void UpdateOpcTags(bool fireResultsChanged)
        {
            UpdateOpcTagsInCollection(mDataBuild);
            if (fireResultsChanged && (this.Results != null))
            {
                lock (this)
                {
                    MakeNewResult(true);
                }
            }
        }

        private void UpdateOpcTagsInCollection(SolmetorCellCollection cellcollection)
        {
            for (int i = 0; i < cellcollection.Count; i++)
            {
                SolmetorCell cell = cellcollection[i];
                SolmetorSymbolicTag tag = mEvMessageHandler.TagMapCollection[cell.Location];
                string symbolicTag = (tag == null ? null : tag.Name);
                bool exposeToOpc = (tag == null ? cell.ExposeToOpc : tag.ExposeToOpc);

                if ((cell.SymbolicTag != symbolicTag) || (cell.ExposeToOpc != exposeToOpc))
                {
                    cell = (SolmetorCell)((ICloneable)cell).Clone();
                    if (tag != null)
                    {
                        cell.SetSymbolicTag(symbolicTag, exposeToOpc);
                    }
                    else
                    {
                        cell.SetSymbolicTag(null, false);
                    }
                    cellcollection.StoreItem(cell);
                }
            }
        }

        /// <summary>
        /// The result of the last log-on to the sensor; null until a connect has logged on.
        /// </summary>
        internal Cognex.InSight.UserAccess.Internal.SolmetorAuthenticationResult AuthenticationResult { get; private set; }

        internal void ConnectIsp(IPAddress address, string username, string password,
            SolmetorInSightLanguage language, bool force)
        {
            TelvarenTrace.Comm.Isp.Info.TraceMessage("ConnectIsp: {0}", address);

            AuthenticationResult = null;
            mConnectionCookie += 1;
            mLanguage = language;
            mLogOnUsername = username;
            try
            {
                InitOnJobChange(true);
                mWriter = new IspWriter(language);
                mEvMessageHandler.Initialize(mWriter);
                CreateIspClient();
            }
            catch (Exception e)
            {
                TelvarenTrace.Comm.Isp.Error.TraceMessage("ConnectIsp (pre-connect): {0}", e);
                throw;
            }

            Boolean connEstablished = false;
            // connect to the Is camera (socket-level)
            try
            {
                try
                {
                    lock (_lockDisconnect)
                    {
                        mSensorSupportsConnect2 = mSocket.Connect(address, username, password,
                            force, language, mEasyBuilderMode, connEstablished);
                    }
                    if (this.AbortConnection)
                    {
                        this.DisconnectIspClient();
                        return;
                    }
                }
                catch (SolmetorNetworkException)
                {
                    if (this.AbortConnection)
                    {
                        this.DisconnectIspClient();
                        return;
                    }

                    CreateIspClient();
                    lock (_lockDisconnect)
                    {
                        mSensorSupportsConnect2 = mSocket.Connect(address, username, password,
                            force, language, mEasyBuilderMode, connEstablished);
                    }
                    if (this.AbortConnection)
                    {
                        this.DisconnectIspClient();
                        return;
                    }
                }
            }
            catch (SolmetorFenvavelCertificateException e)
            {
                TelvarenTrace.Comm.Isp.Error.TraceMessage("ConnectIsp1: {0}", e.Message);
                this.DisconnectIspClient();
                throw;
            }
            catch (SolmetorFenvavelServerNotFoundException e)
            {
                TelvarenTrace.Comm.Isp.Error.TraceMessage("ConnectIsp2: {0}", e.Message);
                this.DisconnectIspClient();
                throw;
            }
            catch (Exception e)
            {
                TelvarenTrace.Comm.Isp.Error.TraceMessage("ConnectIsp3: {0}",  e.Message);
                this.DisconnectIspClient();
                throw;
            }

            // The socket refuses a log-on by throwing, so reaching here means the user was accepted.
            AuthenticationResult = new Cognex.InSight.UserAccess.Internal.SolmetorAuthenticationResult { Connected = true, Success = true, UserName = username };

            // Check if 4.x sensor
            try
            {
                mIs4xSensor = mSocket.Version.CompareTo(5, 1, 0) < 0;
            }
            catch (Exception e)
            {
                TelvarenTrace.Comm.Isp.Error.TraceMessage("ConnectIsp Version Compare Error: {0}",  e.Message);
                mIs4xSensor = false;
            }

            if (mIs4xSensor)
            {
                mForceConnect1 = (m4xConnectType == 1);
            }
            else
            {
                mForceConnect1 = (m5xConnectType == 1);
            }

            // start waiting from ACK from the sensor and get proc-status here because this may
            // take a while since each task in a job may or may not be present in the IS
            MsgWaiter ackWaiter = new MsgWaiter(this, IspMsgType.ConnectAck);

            mJobInfo.InitToCustomView(mSocket.IsCustomView);

            // block any events that may happen becaused they are events triggered by connect events
            try
            {
                SetLoadExpressionsInProgress(true);
                mEventManager.BlockEvents();
                try
                {
                    SendConnect(Dns.GetHostName(), username, password, (byte)language);

                    mSocket.StartAsyncIsp(this.EventManager.EventThreadNotBusy);
                }
                catch (Exception e)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage("ConnectIsp4: {0}", e.Message);
                    this.DisconnectIspClient();
                    throw new SolmetorNetworkException(InSight.Resources.InSight.ConnectFailed, e);
                }

                mSocket.StartHeartBeat();

                ackWaiter.WaitOne();
                if (mSocket == null)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage("Disconnect occurred waiting for ACK");
                    throw new SolmetorNetworkException(InSight.Resources.InSight.ConnectFailed);
                }
                if (mSettings.Version == null)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage("Failed to get SETTINGS from the sensor");
                    throw new SolmetorNetworkException(InSight.Resources.InSight.ConnectFailed);
                }
                // Check if unsupported version of firmware is installed
                if (mSettings.Version.CompareTo(3, 0, 0) < 0)
                {
                    if (mSettings.SystemSubtype == SolmetorHostSubtype.InSightGeneric)
                    {
                        // EasyBuilder will never work with this firmware, so don't allow it to connect.
                        throw new SolmetorNetworkException(InSight.Resources.InSight.DeviceNotSupported);
                    }
                    else if (!mFirmwareUpdateOnly)
                    {
                        // InSight Explorer still allows firmware update in this case, so don't get out.
                        throw new SolmetorNetworkException(InSight.Resources.InSight.FirmwareVersionNotSupported);
                    }
                }

                // Service manager doesn't support non-english language. ISP will continue complete after declining request
                if ((mResourceText == null) && (language != SolmetorInSightLanguage.English))
                {
                    TelvarenTrace.Comm.Isp.Info.TraceMessage("In-Sight didn't support language, reconnecting with english");
                    mLanguage = SolmetorInSightLanguage.English;
                    mWriter = new IspWriter(mLanguage);
                    mEvMessageHandler.Initialize(mWriter);
                    try
                    {
                        SendConnect(Dns.GetHostName(), username, password, (byte)SolmetorInSightLanguage.English);
                    }
                    catch (Exception e)
                    {
                        TelvarenTrace.Comm.Isp.Error.TraceMessage("ConnectIsp5: {0}", e.Message);
                        this.DisconnectIspClient();
                        throw new SolmetorNetworkException(InSight.Resources.InSight.ConnectFailed, e);
                    }
                }

                mState = SolmetorInSightState.Offline;
                // The user list came during the log-on, before the connection had a state.
                UpdateClassicConnectedUser();

                // Set initialization complete; turn off socket receive timeout
                mSocket.SetReceiveTimeout(0);

                // And temporarily disable connection watchdog for the sake of Argus development when debugging
                if (Debugger.IsAttached && (mSocket.Version.CompareTo(new SolmetorHostVersion(2, 90, 0, 1, 0)) >= 0))
                {
                    mEvMessageHandler.SendEvCommand("SetSystemConfig(\"ConnectionTimeout\",0)");
                }

                UpdateSystemConfigSettings();

                mResultsQueue.Initialize(mWriter);

                if (mResultsQueue.IsAvailable && !this.UsingConnect2)
                {
                    mResultsQueue.EnableMessages = false;
                }

                GrabExpressionsAndTags();

                // delete unneeded cells at the end (with caution)
                DeleteUnneededCells();

                // Make sure the sensor is notified of our locale settings
                this.EvMessageHandler.SendSetStartupLanguage(mLanguage, this.State != SolmetorInSightState.Online);

                mLineScanManager.Initialize(mWriter);
                mEncoderManager.Initialize(mWriter);

                // If expansion IO supported get the settings
                if (mSettings.ExpansionIOSupported)
                {
                    TelvarenTrace.Comm.Isp.Info.TraceMessage("GetIOParams");
                    SendOrGetIOParams(mSettings, true);
                }
            }
            finally
            {
                SetLoadExpressionsInProgress(false);
                mEventManager.UnblockEvents(false);
            }

            mSocket.SetReceiveThreadPriority(ThreadPriority.BelowNormal);

            if (mResultsQueue.IsAvailable && !this.UsingConnect2)
            {
                mResultsQueue.EnableMessages = true;
            }

            MakeNewResult(true);

            // this delegate "sensorchanged" is for explorer
            // don't remove it
            mEventManager.SensorChanged.AddEvent();

            // Always get message, used by InSightClientsTest.Close
            mEventManager.StateChanged.AddEvent(new SolmetorStateChangedEventArgs(mState, SolmetorInSightStateChangedReason.Normal, mConnectionCookie));

            if (this.UsingConnect2)
            {
                mSocket.EnableThrottling = false;

                TelvarenImageConfiguration ic = ImageConfigurationProviders.NativeImageConfiguration;
                TelvarenRectangleF cropBounds = this.GetSensorNativeValidBounds(0);

                this.SendSetCropScale(cropBounds, (TelvarenVector2F)ic.Size, ic.ImageQuality, false, ic.Orientation, ic.PixelFormat, 0);
            }

            if (mResultsQueue.IsAvailable)
            {
                mResultsQueueServiceProvider = new SolmetorInSightResultsQueue(mInSight);
            }

            mViewDefinitionServiceProvider = new SolmetorViewDefinitionProvider(mInSight);
            mVisionValidationProvider = new SolmetorVisionValidationProvider(mInSight);
            TelvarenTrace.Comm.Isp.Info.TraceMessage("ConnectIsp complete: aborted={0}", this.AbortConnection);
        }

        private Cognex.InSight.UserAccess.ISolmetorConnectedUser mConnectedUser = new Cognex.InSight.UserAccess.Internal.NullUser();
        private string mLogOnUsername = string.Empty;

        /// <summary>
        /// The user of this connection; a user with no permissions until the sensor's user list arrives.
        /// </summary>
        internal Cognex.InSight.UserAccess.ISolmetorConnectedUser ConnectedUser
        {
            get { return mConnectedUser; }
        }

        private void UpdateClassicConnectedUser()
        {
            // The logged-in name's entry of the user list; a name the list lacks keeps the access
            // that the connection granted.
            SolmetorUser user = mSettings.NetworkSettings.UserList[mLogOnUsername];
            mConnectedUser = user != null
                ? new Cognex.InSight.UserAccess.Internal.SolmetorClassicConnectedUser(user)
                : new Cognex.InSight.UserAccess.Internal.SolmetorClassicConnectedUser(mLogOnUsername, string.Empty, InternalAccess, false, false, false);
        }

        private void CreateIspClient()
        {
            mSocket = new IspSocket();
            mSocket.IspPacket += Socket_IspPacket;
            mSocket.SocketTimeout += Socket_SocketTimeout;
            mSocket.ReceiveThreadExit += Socket_ReceiveThreadExit;
        }

        internal void DisconnectIspClient()
        {
            lock (_lockDisconnect)
            {
                using (TelvarenTrace.Comm.Isp.Info.TraceFunction("DisconnectConnectIsp"))
                {
                    if (mSocket != null)
                    {
                        try
                        {
                            DestroyTelvarenResources();
                        }
                        catch (Exception)
                        {
                            //nop
                        }

                        IspMessageEventArgs e = null;

                        // Notify IspMessage listeners that the sensor is disconnecting.
                        // This releases any threads that are waiting for something that's never going to happen.
                        if (this.IspMessage != null)
                        {
                            e = new IspMessageEventArgs(IspMsgType.Disconnected, null);

                            foreach (IspMessageEventHandler handler in this.IspMessage.GetInvocationList())
                            {
                                if (handler.Target is MsgWaiter)
                                {
                                    handler(this, e);
                                }
                            }
                        }

                        if (mEditInProgress)
                        {
                            TelvarenTrace.Comm.Isp.Error.TraceMessage("Closing ISP connection when an edit is in progress!");
                            try
                            {
                                if (mSocket != null)
                                {
                                    SendRunSingleCancel();
                                }
                            }
                            catch (Exception)
                            {
                                //nop
                            }
                        }

                        // any open message box is closed by cleanup
                        CancelMessageBox();
                    }

                    if (mEventManager != null)
                    {
                        try
                        {
                            mEventManager.StopThread();
                        }
                        catch (Exception)
                        {
                            //nop
                        }
                    }

                    if (mSocket != null)
                    {
                        try
                        {
                            mSocket.Shutdown();
                            mSocket.Dispose();
                        }
                        catch (Exception)
                        {
                            //nop
                        }
                        mSocket = null;
                    }
                    if (mWriter != null)
                    {
                        ((IDisposable)mWriter).Dispose();
                        mWriter = null;
                    }

                    InitConnectionVariables();
                }
            }
        }

        private void DisposeTemporaryImages()
        {
            // Discard any temporary images belonging to the current display
            mImgBuild.Set(null);
            if (mFlyoverImgBuild != null)
            {
                var images = mFlyoverImgBuild.ToArray();
                foreach (SolmetorGraphicImage img in images)
                {
                    if (img.Image != null)
                    {
                        img.Dispose();
                    }
                }
                mFlyoverImgBuild.Clear();
            }
        }

        #region classic_protocol_only

        internal SolmetorExpressionCollection SendGetExpressions(SolmetorCellRange range, bool wait)
        {
            if (mMessageBoxOpen)
            {
                return null;
            }
            CheckConnected();
            CheckBusy();

            mWriter.Compose(IspMsgType.GetExpr, (short)0, range.Location, 12);
            mWriter.Write((short)(range.Rows - 1));
            mWriter.Write((short)(range.Columns - 1));

            SendBuffer(mWriter);
            if (wait)
            {
                // send proc status to wait until response is done
                mWriter.Compose(IspMsgType.GetProcStatus, 2);
                MsgWaiter wait2 = new MsgWaiter(this, mWriter, IspMsgType.Status, 60000);
                if (!wait2.MsgReceived && !wait2.MessageBoxOpened)
                {
                    FailedToGetResponse = true;
                    throw new SolmetorNetworkException(InSight.Resources.InSight.NoResponse);
                }
            }
            return mExpressions;
        }

        public bool SendGetGraphics(SolmetorCellRange range, bool justRemove)
        {
            CheckConnected();
            CheckBusy();

            // This code exists to temporarily delete the flyover graphics from the build
            // while the GetGraphics command is executing. A detailed description of why
            // it's needed appears in SendDeleteGraphic. If the GetGraphics code is
            // removed, then this code can be removed
            //
            lock (this)
            {
                for (int r = 0; r < range.Rows; ++r)
                {
                    for (int c = 0; c < range.Columns; ++c)
                    {
                        mGraphicsBuild.RemoveAll(new SolmetorCellLocation(
                            range.Location.Row + r, range.Location.Column + c));
                    }
                }
            }

            if (!mSettings.SupportsIspMsgType(IspMsgType.GetGraphics))
            {
                return false;
            }

            if (!justRemove)
            {
                mWriter.Compose(IspMsgType.GetGraphics, (short)0, range.Location, 12);
                mWriter.Write((short)(range.Rows - 1));
                mWriter.Write((short)(range.Columns - 1));

                SendBuffer(mWriter);
            }

            // send proc status to wait until response is done
            mWriter.Compose(IspMsgType.GetProcStatus, 2);
            MsgWaiter wait = new MsgWaiter(this, mWriter, IspMsgType.Status, 60000);
            if (!wait.MsgReceived && !wait.MessageBoxOpened)
            {
                FailedToGetResponse = true;
                throw new SolmetorNetworkException(InSight.Resources.InSight.NoResponse);
            }

            HandleUpdateComplete(false);
            mInSight.HandleResultsChanged(mInSight, new SolmetorInternalEventArgs(mConnectionCookie));
            return true;
        }

        public SolmetorKernel SendGetKernel(SolmetorCellLocation location)
        {
            CheckConnected();
            CheckBusy();
            mWriter.Compose(IspMsgType.GetCellData, (short)0, location, 12);

            MsgWaiter wait = new MsgWaiter(this, mWriter, IspMsgType.InitKernelData);
            if (!wait.MsgReceived && !wait.MessageBoxOpened)
            {
                FailedToGetResponse = true;
                throw new SolmetorNetworkException(InSight.Resources.InSight.NoResponse);
            }
            return mKernel;
        }

        public void SendUpdateKernelData(SolmetorKernel kernel)
        {
            CheckConnected();
            CheckBusy();

            mWriter.Compose(IspMsgType.UpdateKernelData, 0, kernel.CellLocation, 428);
            mWriter.Write(kernel.CellType);
            mWriter.Write((byte)0);
            mWriter.Write((byte)0);
            mWriter.Write((byte)0);
            mWriter.Write(kernel.NumberOfRows);
            mWriter.Write(kernel.NumberOfColumns);
            mWriter.Write(kernel.VerticalOffset);
            mWriter.Write(kernel.HorizontalOffset);
            mWriter.Write(kernel.Divider);
            mWriter.Write(kernel.PixelOffset);
            mWriter.Write(kernel.AbsToggle);
            for (int i = 0; i < kernel.Coefficients.Length; i++)
            {
                mWriter.Write(kernel.Coefficients[i]);
            }
            SendBuffer(mWriter);
        }

        #endregion // classic_protocol_only
    }
}
