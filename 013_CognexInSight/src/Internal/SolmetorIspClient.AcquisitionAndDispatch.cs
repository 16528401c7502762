namespace Cognex.InSight.Internal {
    using System;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Configuration;
	using System.Diagnostics.Contracts;
	using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Permissions;
    using System.Text;
    using System.Threading;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Resources;
    using Cognex.InSight.Sensor;
    using Microsoft.Win32;

    public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider {
        #region Connection/disconnection logic

        /// <summary>
        /// Set / Reset the Online state of the Insight
        /// </summary>
        /// <param name="online">True - To live state, False - To Edit state</param>
        private void SendOnline(bool online) {
            if (mResultsQueueServiceProvider != null) {
                mResultsQueueServiceProvider.BeforeSendOnline(online);
            }

            CheckConnected();
            CheckBusy();

            try {
                BlockEvents();

                // Per ISP spec (v2.3.44, Editing->Closing), we should make sure to turn off
                // live acquisition before putting the target offline.
                // 
                // Effectively we will have a completely different acquisition state
                // after we switch to edit, or go back to online mode, so we don't
                // care about the state of the live flag (at least for now).
                if (AnyLiveAcquisition) {
                    this.SendLive(false, false, mCameraIndexes);
                }

                // we try once, then twice more if the target doesn't respond in a timely fashion. this both
                // handles lost network packets and allows the router periodic polling to determine whether the
                // target has gone offline while we happen to be using it.
                bool firstTry = true;
                for (int tries = 0; this.SoftOnline != online && tries < 20; tries++, firstTry = !firstTry) {
                    if (firstTry) {
                        try {
                            WriteOnlineMessageBuffer(online);
                        } catch {
                            // if the first message fails, don't try again. The machine probably already went offline
                            // due to a quick responding ISP message, or the GUI will go offline and we don't want to
                            // flash messages repeatedly.
                            break;
                        }
                    } else {
                        System.Threading.Thread.Sleep(128);
                    }
                }

                if (this.SoftOnline && mResultsQueueServiceProvider != null) {
                    // swith back to asynch operation for this thread
                    mResultsQueueServiceProvider.InternalUnfreezeQueue();
                }
            } finally {
                UnblockEvents();
            }
        }

        private void WriteOnlineMessageBuffer(bool online) {
            mWriter.Compose(IspMsgType.Online, online ? (short)1 : (short)0, 4);
			
            SendBuffer(mWriter);

            // wait for the target to acknowledge that it proecessed the online command and the  get the status
            try {
                SendGetProcStatus(true);
            } catch (Exception ex) {
                TelvarenTrace.Comm.Isp.Error.TraceMessage("SendOnline GetProcStatus: {0}", ex.Message);
                throw;
            }
        }

        // send ISP command for capabilities
        private void SendGuiCaps() {
            CheckConnected();
            CheckBusy();

            mWriter.Compose(IspMsgType.GuiCaps, (short)mGuiCaps, 4);
            SendBuffer(mWriter);
        }

        #endregion Connection/disconnection logic

        #region Live acquisition logic

        /// <summary>
        /// Set live acquisition status.  When this mode is true, the target
        /// will continuously acquire images and run jobs.
        /// Will send a new image to the client.
        /// </summary>
        /// <param name="live">True to run live acquisition, False to stop</param>
        /// <param name="focus">True to do focus metric calculations</param>
        public void SendLive(bool live, bool focus) {
            this.SendLive(live, focus, null);
        }

        /// <summary>
        /// Sets live acquisition for one or more cameras.
        /// </summary>
        /// <param name="live">TRUE to run live acquisition, FALSE to stop</param>
        /// <param name="focus">TRUE to do focus metric calculations</param>
        /// <param name="cameraIndexes">Camera index to send command. assumed all if null</param>
        public void SendLive(bool live, bool focus, int[] cameraIndexes) {
            ValidateCameraIndexes(ref cameraIndexes);
            CheckConnected();
            CheckBusy();

            try {
                // size of buffer is 4 bytes data (flags) + 4 bytes per camera index included + 4 bytes for count
                int bufferSize = 4 + ((cameraIndexes.Length + 1) * 4);

                mWriter.Compose(IspMsgType.SetLive, (short)((live ? 1 : 0) | (focus ? 16 : 0)), bufferSize);
                mWriter.Write(cameraIndexes.Length);
                foreach (int index in cameraIndexes) {
                    mWriter.Write(index);
                }

                SendBuffer(mWriter);
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
            // only if no SolmetorException occurred, remember that we have toggled the mode
            foreach (int index in cameraIndexes) {
                this.mLiveAcqList[index] = live;
            }
        }

        internal void ManualAcquire(bool wait) {
            this.ManualAcquire(wait, null);
        }

        /// <summary>
        /// Send a ISP message for manual acquisition to the acquisition provider for a
        /// list of cameras.  once the request has been made, that sensor exits from live Acquisition.
        /// So, if a manual acquisition is done on a sensor with live acquisition on, it breaks that.
        /// Unless the cameras are stopped individually by using SendLive(false) before, we will not
        /// be able to send Manual Acquisition for that sensor.
        /// </summary>
        /// <param name="wait">Whether to wait for completion of a manual acquisition.</param>
        /// <param name="cameraIndexes">Camera index to send command. assumed all if null</param>
        /// <exception cref="SolmetorNetworkException"/>
        internal void ManualAcquire(bool wait, int[] cameraIndexes)
        {
            ValidateCameraIndexes(ref cameraIndexes);
            CheckConnected();
            if (cameraIndexes.All(GetLiveAcquisition)) {
                throw new SolmetorLiveAcquisitionException();
            }
            CheckBusy();
            try {
                // if any live acquisition on? let us make sure that the client is updated
                // with correct information about the live acquisition status before
                // issuing manual acq.
                if (cameraIndexes.Any(GetLiveAcquisition)) {
                    this.SetLiveAcquisition(false, cameraIndexes);
                }

                // size of buffer is 4 bytes data (flags) + 4 bytes per camera index included + 4 bytes for count
                int bufferSize = 4 + ((cameraIndexes.Length + 1) * 4);

                mWriter.Compose(IspMsgType.Manual, (short)0, bufferSize);
                mWriter.Write(cameraIndexes.Length);
                foreach (int index in cameraIndexes) {
                    mWriter.Write(index);
                }

                if (mJobInfo.CustomViewWithNoResults) {
                    // jobs relying on a custom view instead of results don't wait for completion
                    wait = false;   // disregard wait parameter
                } else {
                    // ignore results until the acquisition has been processed
                    mIgnoreResult = true;
                }

                if (wait) {
                    int intialId = mID;

                    // Processing has finished when we recieve a response to the manual
                    // acquisition command, or when we recieve an update complete, since
                    // the recieving of the response itself doesn't mean that all
                    // inspetion have been completed
                    new MsgWaiter(this, mWriter, IspMsgType.UpdateComplete, delegate {
                        try {
                            // Request the next result so that the result queue is fetched and
                            // populated, also for event-driven sensors.
                            this.SendGUIReady();

                            if ((mState == SolmetorInSightState.Offline) || (mJobInfo.AnyCustomViews && mJobInfo.CustomViewConditionalRefresh)) {
                                return true;
                            }
                            // b30441 Manual Acquire in Events Mode now compatible with pre-3.3 Manual Acquire
                            return (mID - intialId >= 2 || mNewImage);
                        } catch (Exception ex) {
                            TelvarenTrace.Comm.Isp.Error.TraceMessage("Manual Acquire: {0}", ex.Message);
                            return true;
                        }
                    }, MsgWaiter.MaxWaitTime);

                    MakeNewResult(true);
                } else {
                    SendBuffer(mWriter);
                }
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// check the camera list provided by caller;.
        /// empty /null list is interpreted as "all".
        /// If none specified, will get all connected indexes
        /// </summary>
        /// <param name="cameraIndexes">list of cameras by connection index</param>
        private void ValidateCameraIndexes(ref int[] cameraIndexes) {
            int[] connectedIndices = this.mCameraIndexes;

            if (cameraIndexes == null || cameraIndexes.Length == 0) cameraIndexes = connectedIndices;

            // desired list must be a subset of current list
            if (cameraIndexes.Length > this.mLiveAcqList.Length) {
                throw new ArgumentException("cameraIndexes array is larger than expected for this connection.");
            }
            foreach (int check in cameraIndexes) {
                if (!connectedIndices.Contains(check)) {
                    throw new IndexOutOfRangeException("index in cameraIndexes is invalid for this connection.");
                }
            }
        }

        #endregion Live acquisition logic

        #region Setting / Probing the target. ISP requests; results

        /// <summary>
        /// Send an ISP Current I/O Params request to the device.<br/>
        /// This will overwrite the device settings with the passed in data.
        /// </summary>
        /// <param name="settings">The settings to use when sending the request.</param>
        /// <param name="doGet">Whether to perform a get (true) or a set (false)</param>
        internal void SendOrGetIOParams(SolmetorSettings settings, bool doGet) {
            CheckConnected();
            CheckBusy();

            int flags = (doGet ? 1 : 0) | (settings.DeEnergizeOutputsWhileOffline ? 2 : 0);

            mWriter.Compose(IspMsgType.CmdToProc, (short)0, 20);
            if (settings.UniversalIOSupported || settings.EthernetIOSupported) { 
                mWriter.Write(4864);
            } else {
                mWriter.Write(4100);
            }
            
            mWriter.Write(0);
            mWriter.Write(0);
            mWriter.Write(flags);
            settings.WriteBinaryIOSet(mWriter, doGet);

            MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.RespFromProc);
            if (!waiter.MsgReceived && waiter.MessageBoxOpened == false) {
                throw new SolmetorNetworkException(InSight.NoResponse);
            }
        }

        /// <summary>
        /// Sends the ISP tag data to the target to set the user tag (string) in 
        /// the job or a bit in the Low Byte Bit Field Tag.  According to the ISP
        /// spec, this is intentional asynchronous.  Param name is kept standard to enable
        /// old COM apps to continue to run
        /// </summary>
        /// <param name="range"></param>
        /// <param name="data"></param>
        /// <param name="totalLen"></param>
        internal void SendTagData(SolmetorCellRange range, byte[] data, int totalLen) {
            CheckConnected();

            // Jobs without the job tag can't have their tags set, so refuse
            // instead of failing when the client tries to set the tag.
            if (!this.ProcessorConstants.IsJobTagSupported) {
                throw new NotSupportedException(InSight.TagHandlerTagsNotSupportedException);
            }

            CheckBusy();

            int maxPacketDataSize = 40000 / 8; // it doesn't do to use way more than ethernet is capable of packing
            int packetDataSize;
            int packetNumber = 0;
            int sentByteCount = 0;
            int remainingByteCount = totalLen;

            do {
                packetDataSize = System.Math.Min(remainingByteCount, maxPacketDataSize);
                remainingByteCount -= packetDataSize;

                // the total length is the user supplied value which is a count of the total data string + 1 for the null
                mWriter.Compose(IspMsgType.SetTag,
                    (short)0,
                    range.Location,
                    12,
                    Sensor.MultiSheetSupported);

                mWriter.Write((short)range.Rows);
                mWriter.Write((short)range.Columns);

                mWriter.Write((short)packetNumber); // which packet we're on
                mWriter.Write((short)packetDataSize); // how many bytes we're sending in this packet
                mWriter.Write((short)(remainingByteCount == 0 ? 1 : 0)); // is this the last packet?
                mWriter.Write((short)maxPacketDataSize); // the max data size of this packet, usually 5000 which we just calculated
                mWriter.Write(totalLen); // the total bytes to be sent to the target

                // add the data
                if (packetDataSize > 0) {
                    mWriter.Write(data, sentByteCount, packetDataSize);	// data of the actual tag
                }
                if (TelvarenTrace.Comm.Isp.Sent.Enabled) {
                    TelvarenTrace.Comm.Isp.Sent.TraceMessage("SetTag:row={0},col={1})", range.Row, range.Column);
                }

                // are we sending the last packet?
                if (remainingByteCount == 0) {
                    MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Response);
                    if (!waiter.MsgReceived) {
                        FailedToGetResponse = true;
                    }
                } else {
                    SendBuffer(mWriter); // send it and don't wait, that's OK, the buffer is big enough to continue

                    packetNumber++;
                    sentByteCount += packetDataSize; // keeps track of which part of the tag we're on
                }
            } while (remainingByteCount > 0);
        }


        /// <summary>
        /// Sets IP protection password for user text and/or voyager image cells.
        /// </summary>
        /// <param name="range">The range of cells to assign the password to. SolmetorRegion.Empty sets license-level passwords.</param>
        /// <param name="password">The IP protection password text.</param>
        /// <exception cref="SolmetorNetworkException"></exception>
        public void SetIPProtect(SolmetorCellRange range, string password) {
            SendSetIPProtect(range, password, SolmetorIPProtectAction.Set);
        }

        /// <summary>
        /// Clears IP protection for user text and/or voyager image cells.
        /// </summary>
        /// <param name="range"></param>
        /// <exception cref="SolmetorNetworkException"></exception>
        public void ClearIPProtect(SolmetorCellRange range) {
            SendSetIPProtect(range, null, SolmetorIPProtectAction.Clear);
        }

        public void BeginTemporaryEdit(string password) {
            SendSetIPProtect(SolmetorCellRange.Empty, password, SolmetorIPProtectAction.TempEditStart);
        }

        public void EndTemporaryEdit(string password) {
            SendSetIPProtect(SolmetorCellRange.Empty, password, SolmetorIPProtectAction.TempEditEnd);
        }

        private void SendSetIPProtect(SolmetorCellRange range, string password, SolmetorIPProtectAction action) {
            CheckConnected();

            if (!this.mSettings.LicensingSupported) {
                throw new NotSupportedException("Licensing is not supported");
            }

            CheckBusy();

            try {
                SolmetorCellLocation location = range.Location;
                short rows           = (short) range.Rows;
                short columns        = (short) range.Columns;

                var passwordBytes = new Byte[16];

                switch (action) {
                    // Compute the hash of the password for future verification.
                    case SolmetorIPProtectAction.Set: {
                        byte[] encodedPassword = Encoding.UTF8.GetBytes(password);
                        using (var encryption = new MD5CryptoServiceProvider())
                            passwordBytes = encryption.ComputeHash(encodedPassword);
                        break;
                    }
                    case SolmetorIPProtectAction.TempEditStart: {
                        byte[] encodedPassword = Encoding.UTF8.GetBytes(password);
                        using (var encryption = new MD5CryptoServiceProvider())
                            passwordBytes = encryption.ComputeHash(encodedPassword);
                        location = SolmetorCellLocation.PropertySheet;
                        break;
                    }
                    case SolmetorIPProtectAction.TempEditEnd: {
                        byte[] encodedPassword = Encoding.UTF8.GetBytes(password);
                        using (var encryption = new MD5CryptoServiceProvider())
                            passwordBytes = encryption.ComputeHash(encodedPassword);
                        location = SolmetorCellLocation.PropertySheet;
                        break;
                    }
                }
                mWriter.Compose(IspMsgType.SetIPProtect, 0, location, 12);
                mWriter.Write(rows);
                mWriter.Write(columns);
                mWriter.Write(passwordBytes, 0, passwordBytes.Length);
                mWriter.Write((short) action);

                var waiter = new MsgWaiter(this, mWriter, IspMsgType.Response);
                if (!waiter.MsgReceived && waiter.MessageBoxOpened == false) {
                    throw new SolmetorNetworkException(InSight.NoResponse);
                }

            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal string SendGetCellState(SolmetorCellRange selected) {
            string state    = null;                 // 1st state, if any
            for (int row = selected.Row; row <= selected.LastRow; row++) {
                for (int col = selected.Column; col <= selected.LastColumn; col++) {
                    SolmetorCell cell = Results.Cells.GetCell(row, col);
                    if (cell != null) {
                        if (state == null) {
                            state = cell.CellState;
                        } else if (!state.Equals(cell.CellState)) {
                            return "?";         // states don't all match
                        }
                    }
                }
            }
            return state ?? "";     // common state, or empty if no states at all
        }

        /// <summary>
        /// Request an OCV font definition from the target.
        /// </summary>
        internal void SendGetOCVFont(bool getCharacters, bool getSegments, bool getImages, bool getData, int label, int instance, bool wait, short flags) {
            CheckConnected();
            CheckBusy();
            try {
                mWriter.Compose(IspMsgType.GetOcvFont, flags, 28);
                mWriter.Write((getCharacters ? 1 : 0));
                mWriter.Write((getSegments ? 1 : 0));
                mWriter.Write((getImages ? 1 : 0));
                mWriter.Write((getData ? 1 : 0));
                mWriter.Write(label);
                mWriter.Write(instance);

                new MsgWaiter(this, mWriter, IspMsgType.OcvFont, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Sets the edited OCV Font model on the target and receives new
        /// OCV font model based on the instance id and other parameters passed.
        /// </summary>
        /// <param name="imageFlags">ipl_IMAGE_FLAGS_BINARY</param>
        /// <param name="id"> texel index  </param>
        /// <param name="height">height of the image << 16 |  (width of segment) </param>
        /// <param name="width">width of the image << 16 |  (number of segments) </param>
        /// <param name="imageDataInBytes">number of bytes contained in imagedata</param>
        /// <param name="imageData">  bitmap  </param>
        internal void SendOcvEditedFontModel(short imageFlags, int id, int height, int width, int imageDataInBytes, byte[] imageData, bool wait) {

            CheckConnected();
            CheckBusy();

            byte[] imageDescriptionLabel = new byte[18];

            try {
                byte[] arrayPlaceHolder = new byte[24]; // using 12 intergers for imageNumberLines, lookup data

                mWriter.Compose(IspMsgType.EditFontModel, imageFlags
                    , 86 + imageDataInBytes);

                mWriter.Write((UInt16)id);

                mWriter.Write(imageDescriptionLabel);

                mWriter.Write(height);

                mWriter.Write(width);

                mWriter.Write(arrayPlaceHolder);

                mWriter.Write(imageDataInBytes);

                mWriter.Write(arrayPlaceHolder);

                mWriter.Write(imageData);

                new MsgWaiter(this, mWriter, IspMsgType.OcvFont, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Requests OCR Max font data from the target.
        /// </summary>
        /// <param name="loc"></param>
        /// <param name="getFont"></param>
        /// <param name="getCharacterImages"></param>
        /// <param name="getOcrMaxSettings"></param>
        /// <param name="getResults"></param>
        /// <param name="getResultImages"></param>
        internal void SendGetOcrMaxFontData(SolmetorCellLocation loc, bool getFont, bool getCharacterImages, bool getOcrMaxSettings, bool getResults, bool getResultImages) {
            CheckConnected();
            CheckBusy();

            // Do not allow a request to return OCRMax2 result images without results.
            if (getResultImages) getResults = true;

            try {
                mWriter.Compose(IspMsgType.GetOcrMaxFontData, (short)0, 28);
                mWriter.Write(getFont ? 1 : 0);
                mWriter.Write(getCharacterImages ? 1 : 0);
                mWriter.Write(getOcrMaxSettings ? 1 : 0);
                mWriter.Write(getResults ? 1 : 0);
                mWriter.Write(getResultImages ? 1 : 0);
                mWriter.Write((short)loc.Row);
                mWriter.Write((short)loc.Column);

                new MsgWaiter(this, mWriter, IspMsgType.OcrMaxFontData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendGetOcrMaxSegmentedInspectionRegion(SolmetorCellLocation loc) {
            CheckConnected();
            CheckBusy();
            try {
                this.mWriter.Compose(IspMsgType.OcrMaxAutoTuneCmd, /* flag data: */ 0, /* payload: */ 12);
                this.mWriter.Write((short)loc.Row);
                this.mWriter.Write((short)loc.Column);
                this.mWriter.Write((int)OcrMaxAutoTuneSubCommands.GetOcrMaxInspectionImage);

                var waiter = new MsgWaiter(this, this.mWriter, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                if (!waiter.MsgReceived && waiter.MessageBoxOpened == false) {
                    throw new SolmetorNetworkException(InSight.NoResponse);
                }
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Requests OCR Max font exported from target to host.
        /// </summary>
        /// <param name="loc"></param>
        internal void SendExportOcrMaxFont(SolmetorCellLocation loc) {
            CheckConnected();
            CheckBusy();

            try {
                mWriter.Compose(IspMsgType.OcrMaxExport, (short)0, 8);
                mWriter.Write((short)loc.Row);
                mWriter.Write((short)loc.Column);

                new MsgWaiter(this, mWriter, IspMsgType.OcrMaxExportData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Imports an OCR Max font into the sensor.
        /// </summary>
        /// <param name="loc"></param>
        /// <param name="data"></param>
        internal void SendImportOcrMaxFont(SolmetorCellLocation loc, byte[] data) {
            CheckConnected();
            CheckBusy();

            int maxPacketDataSize = 40000 / 8; // it doesn't do to use way more than ethernet is capable of packing
            int packetDataSize;
            int packetNumber = 0;
            int sentByteCount = 0;
            int remainingByteCount = data.Length;

            do {
                packetDataSize = Math.Min(remainingByteCount, maxPacketDataSize);
                remainingByteCount -= packetDataSize;

                mWriter.Compose(IspMsgType.OcrMaxImport, (short)0, 24 + packetDataSize);

                mWriter.Write((short)loc.Row);
                mWriter.Write((short)loc.Column);

                mWriter.Write((short)1); // Rows
                mWriter.Write((short)1); // Columns

                mWriter.Write((short)packetNumber); // which packet we're on
                mWriter.Write((short)packetDataSize); // how many bytes we're sending in this packet
                mWriter.Write((short)(remainingByteCount == 0 ? 1 : 0)); // is this the last packet?
                mWriter.Write((short)maxPacketDataSize); // the max data size of this packet, usually 5000 which we just calculated
                mWriter.Write(data.Length); // the total bytes to be sent to the target

                // add the data
                if (packetDataSize > 0) {
                    mWriter.Write(data, sentByteCount, packetDataSize); // data of the actual tag
                }

                // are we sending the last packet?
                if (remainingByteCount == 0) {
                    var waiter = new MsgWaiter(this, this.mWriter, IspMsgType.Response);
                    if (!waiter.MsgReceived) {
                        this.FailedToGetResponse = true;
                    }
                }
                else {
                    SendBuffer(mWriter);                            // send it and don't wait, that's OK, the buffer is big enough to continue

                    packetNumber++;
                    sentByteCount += packetDataSize; // keeps track of which part of the tag we're on
                }
            } while (remainingByteCount > 0);
        }

        /// <summary>
        /// HACK - Sends a message that simulates an OCRMax Autotune dialog
        /// box launch.
        /// </summary>
        /// <param name="loc"></param>
        internal void SendOcrMaxAutoTuneClickEvent(SolmetorCellLocation loc) {
            CheckConnected();
            CheckBusy();
            try {
                this.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, /* flag data: */ 0, /* payload: */ 12);
                this.Writer.Write((short)loc.Row);
                this.Writer.Write((short)SolmetorCellLocation.CombineSheetColumn(loc.Sheet.Index, loc.Column));
                this.Writer.Write((int)OcrMaxAutoTuneSubCommands.AutoTuneClickEvent);
                var waiter = new MsgWaiter(this, this.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                if (!waiter.MsgReceived && waiter.MessageBoxOpened == false) {
                    throw new SolmetorNetworkException(InSight.NoResponse);
                }
            }
            catch (SolmetorException) {
                throw;
            }
            catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Sets the state of the OCRMax AutoTune dialog; provided
        /// for testing purposes only.
        /// </summary>
        /// <param name="loc"></param>
        /// <param name="state"></param>
        internal void SendSetOcrMaxAutoTuneDialogState(SolmetorCellLocation loc, int state) {
            CheckConnected();
            CheckBusy();
            try {
                this.Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, /* flag data: */ 0, /* payload: */ 16);
                this.Writer.Write((short)loc.Row);
                this.Writer.Write((short)loc.Column);
                this.Writer.Write((int)OcrMaxAutoTuneSubCommands.AutoTuneDialogState);
                this.Writer.Write(state);
                var waiter = new MsgWaiter(this, this.Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
                if (!waiter.MsgReceived && waiter.MessageBoxOpened == false) {
                    throw new SolmetorNetworkException(InSight.NoResponse);
                }
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendGetPolygon(SolmetorCellLocation loc, bool wait) {
            CheckConnected();
            CheckBusy();

            try {
                mWriter.Compose(IspMsgType.GetPolygon, 0, loc, 12);

                new MsgWaiter(this, mWriter, IspMsgType.PolygonData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendSetPolygon(SolmetorCellLocation loc, SolmetorImageLocation[] points, bool wait) {
            CheckConnected();
            CheckBusy();

            try {
                short flags = 0;
                int bufferSize = 20 + (2 * points.Length * 4);

                // validate input
                if (points.Length < 3) {
                    throw new ArgumentException(string.Format(InSight.PolygonMinimumPoints, 3));
                }
                if (points.Length > 100) {
                    throw new ArgumentException(string.Format(InSight.PolygonMaximumPoints, 100));
                }

                mWriter.Compose(IspMsgType.SetPolygon, flags, loc, bufferSize);
                mWriter.Write(1u); // Version 1 of polygon protocol
                mWriter.Write((uint)points.Length);
                foreach (SolmetorImageLocation p in points) {
                    mWriter.Write((float)p.Row);
                    mWriter.Write((float)p.Column);
                }

                new MsgWaiter(this, mWriter, IspMsgType.PolygonData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendGetCompositeRegion(SolmetorCellLocation loc, bool wait) {
            CheckConnected();
            CheckBusy();

            try {
                mWriter.Compose(IspMsgType.GetComposite, 0, loc, 12);

                new MsgWaiter(this, mWriter, IspMsgType.CompositeRegionData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendCompositeRegionCommands(SolmetorCellLocation loc, 
            SolmetorCompositeRegionEditor.Command[] commands, bool wait) {

            CheckConnected();
            CheckBusy();

            try {
                short flags = 0;

                // 17 = 12 (location flags & length) + 4 (version) + 1 (number of commands)
                int bufferSize = 17;
                for (int i = 0; i < commands.Length; i++) {
                    bufferSize += commands[i].CommandLength;
                }

                mWriter.Compose(IspMsgType.CompositeRegionCmd, flags, loc, bufferSize);
                mWriter.Write(1u);               // Version 1

                mWriter.Write((byte)commands.Length);
                for (int i = 0; i < commands.Length; i++) {
                    commands[i].Write(mWriter);
                }

                new MsgWaiter(this, mWriter, IspMsgType.CompositeRegionData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendSetCompositeRegion(SolmetorCellLocation loc, SolmetorCompositeSubregion[] subregions, bool wait) {
            CheckConnected();
            CheckBusy();

            try {
                short flags = 0;

                // 17 = 12 (location flags & length) + 4 (version) + 1 (sequence length)
                int bufferSize = 17;

                bufferSize += 2;                    // AddSequence is 2-bytes
                bufferSize += SolmetorCompositeRegionEditor.SubRegionListBufferSize(subregions);

                mWriter.Compose(IspMsgType.CompositeRegionCmd, flags, loc, bufferSize);
                mWriter.Write(1u);                       // Version 1

                mWriter.Write((byte)1);                 // specify a command sequence length of 1
                mWriter.Write((byte)0);                 // Don't suppress redraw
                mWriter.Write((byte)0);                 // Composite Don't edit - have SolmetorSubRegionHandle read the sub-regions

                SolmetorCompositeRegionEditor.WriteSubRegionList(subregions, mWriter);

                new MsgWaiter(this, mWriter, IspMsgType.CompositeRegionData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException) {
                throw;
            }
            catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        public void SendGetDefectList(SolmetorCellLocation loc) {
            CheckConnected();
            CheckBusy();

            try {
                const short flags = 0;

                // 8 = location flags & length
                int bufferSize = 8;

                bufferSize += 4;			// ISP Protocol version

                mWriter.Compose(IspMsgType.GetDefectData, flags, loc, bufferSize);
                mWriter.Write(73u);

                new MsgWaiter(this, mWriter, IspMsgType.DefectData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            } catch (SolmetorException) {
                throw;
            } catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        #endregion Setting / Probing the target. ISP requests; results

		#region Event dispatching

        private void HandleLinkEvent(SolmetorCellFlags flags, SolmetorCellLocation location, int eventId) {
            if (LinkEvent != null) {
                LinkEventArgs args = new LinkEventArgs(flags, location, eventId);
                foreach (LinkEventHandler handler in LinkEvent.GetInvocationList()) {
                    handler(this, args);
                }
            }
        }

        private void HandleArgInteger(SolmetorCellInt cellData) {
            if (ArgInteger != null) {
                ArgIntegerEventArgs args = new ArgIntegerEventArgs(cellData);
                foreach (ArgIntegerEventHandler handler in ArgInteger.GetInvocationList()) {
                    handler(this, args);
                }
            }
        }

        private void HandleArgFloat(SolmetorCellFloat cellData) {
            if (ArgFloat != null) {
                ArgFloatEventArgs args = new ArgFloatEventArgs(cellData);
                foreach (ArgFloatEventHandler handler in ArgFloat.GetInvocationList()) {
                    handler(this, args);
                }
            }
        }

        private void HandleArgString(SolmetorCellString cellData) {
            if (ArgString != null) {
                ArgStringEventArgs args = new ArgStringEventArgs(cellData);
                foreach (ArgStringEventHandler handler in ArgString.GetInvocationList()) {
                    handler(this, args);
                }
            }
        }

        private void HandleExpression(SolmetorExpression expression) {
            if (Expression != null) {
                ExpressionEventArgs args = new ExpressionEventArgs(expression);
                foreach (ExpressionEventHandler handler in Expression.GetInvocationList()) {
                    handler(this, args);
                }
            }
        }

        internal void HandleUndoChanged(UndoEventType type) {
            if (UndoChanged != null) {
                UndoEventArgs args = new UndoEventArgs(type);
                foreach (UndoEventHandler handler in UndoChanged.GetInvocationList()) {
                    handler(this, args);
                }
            }
        }

        internal void HandlePreUndoChanged(UndoEventType type) {
            if (PreUndoChanged != null) {
                UndoEventArgs args = new UndoEventArgs(type);
                foreach (UndoEventHandler handler in PreUndoChanged.GetInvocationList()) {
                    handler(this, args);
                }
            }
        }

        internal bool IsIspMessageSubscribed {
			get {
				return IspMessage != null || IsMessageBoxPreventedData;
			}
		}

		/// <summary>
		/// Dispatches the designer IspMessage events outside the result queue
		/// thread.  Will display a MessageBox to the user if it detects any
		/// messages that require one when not subscribed by the user.
		/// </summary>
		internal void HandleIspMessage(object sender, IspMessageEventArgs args) {
			bool handled = false;
			if (IsMessageBoxPreventedData && !Busy && args.Type != IspMsgType.Disconnected) {
				GrabMessageBoxPreventedData();
			}
			if (IspMessage != null) {
				if (args.Type != IspMsgType.MessageBox || !mBlockMessageBox) {
					foreach (IspMessageEventHandler handler in IspMessage.GetInvocationList()) {
						handler(sender, args);
					}
					handled = args.Handled;
				}
			}
			if (!handled && args.Type == IspMsgType.MessageBox) {
				this.mTrappedMessageId = SolmetorInSightMessageId.None;
				// If there is no subscriber for MessageBox message, and the message hasn't
				// been trapped, send the message back that the OK button was clicked.
				// This handles the case when running a CDW macro loaded on the target
				// to automatically click and dismiss targets so that
				// continuous processing can proceed continue
				this.SendMessageBoxSelect(this.mDefaultMessageBoxAction);
			}
		}

		internal bool IsResultsQueueStatusChangedSubscribed {
			get {
				return ResultsQueueStatusChanged != null;
			}
		}

		/// <summary>
		/// Like above for the ResultsQueueStatusChanged
		/// </summary>
		internal void HandleResultsQueueStatusChanged(object sender, IspMessageEventArgs args) {
			if (ResultsQueueStatusChanged != null) {
				foreach (IspMessageEventHandler handler in ResultsQueueStatusChanged.GetInvocationList()) {
					handler(sender, args);
				}
			}
		}

		internal bool IsTestRunChangedSubscribed {
			get {
				return TestRunChanged != null;
			}
		}

        /// <summary>
        /// Like above for the TestRunChanged
        /// </summary>
        internal void HandleTestRunChanged(object sender, EventArgs args) {
            if (TestRunChanged != null) {
                foreach (var handler in TestRunChanged.GetInvocationList().Cast<EventHandler>()) {
                    handler(sender, args);
                }
            }
        }

		internal bool IsEditGraphicRequestedSubscribed {
			get {
				return EditGraphicRequested != null;
			}
		}

		/// <summary>
		/// Invoke subscribers to the <see cref="EditGraphicRequested"/> event in a try-catch block.
		/// </summary>
		internal void HandleEditGraphicRequested(object sender, EditGraphicRequestedEventArg args) {
			var eventHandler = EditGraphicRequested;
			if (eventHandler != null) {
				foreach (EditGraphicRequestedHandler handler in eventHandler.GetInvocationList()) {
					try {
						handler(sender, args);
					} catch (Exception) {
						throw;
					}
				}
			}
		}

		internal bool IsMsgWaiterProgressRequestedSubscribed
		{
			get
			{
			    return MsgWaiterProgressRequested != null;
			}
		}

		internal void HandleMsgWaiterProgressRequested(MsgWaiterProgressRequestedEventArgs args) {
			var eventHandler = MsgWaiterProgressRequested;
			if (eventHandler != null) {
				foreach (MsgWaiterProgressRequestedHandler handler in eventHandler.GetInvocationList()) {
					try {
						handler(this, args);
					} catch (Exception) {
						throw;
					}
				}
			}
		}


		/// <summary>
		/// IspMessageEventHandler for ArgProperties event.
		/// </summary>
		internal void HandleArgProperties(IspMessageEventArgs args) {
			if (ArgProperties != null) {
				foreach (IspMessageEventHandler handler in ArgProperties.GetInvocationList()) {
					handler(this, args);
				}
			}
		}

		#endregion Event dispatching

        #region Initialization and Shutdown

		/// <summary>
		/// Should be called after the object is constructed to initialize resources (and other work),
        /// or after any operation which ends normally but requires a reset in all state variables.
        /// (For example, indirectly after disconnection.)
		/// </summary>
		private void InitConnectionVariables() {
            mResult.Set(null);
			mLoadExpressionsInProgress = false;
			mForceCheckExpressions = false;
            mBlockMessageBox = false;

			mState = SolmetorInSightState.NotConnected;
			mSoftOnline = false;
			mDiscreteOnline = true;
			mNativeOnline = true;
			mID = 0;
			mFocusMetric = 0;
			mGuiCaps = 20592;
			mNewImage = false;
			mUndoHandler.Reset();

            mResourceText = null;
            mFunctionTable = null;

            mJobInfo.Initialize();
            CacheJobInfo();

			mImageConfigurationProviders = null;

			if (mResultsQueueServiceProvider != null) {
				mResultsQueueServiceProvider.Dispose();
				mResultsQueueServiceProvider = null;
			}

			mVisionValidationProvider = null;
			this.mTrappedMessageId = SolmetorInSightMessageId.None;

			// No LiveAcq initially on a sensor.
			for (int i = 0; i < mLiveAcqList.Length; i++) {
				mLiveAcqList[i] = false;
			}
        }

        private void SocketTimeout() {
            lock (this) { if (this.timeoutInProgress) return; this.timeoutInProgress = true; }
            try {
                lock (this) this.timeoutInProgress = true;

                TelvarenTrace.Comm.Isp.Error.TraceMessage("SOCKET RECEIVE TIMEOUT");
                if (mEventManager != null) {
                    mEventManager.FireImmediateStateChanged(new SolmetorStateChangedEventArgs(SolmetorInSightState.NotConnected, SolmetorInSightStateChangedReason.Timeout, mConnectionCookie));
                } else {
                    DisconnectIspClient();
                }
            } finally {
                lock (this) this.timeoutInProgress = false;
            }
        }

        private void Socket_ReceiveThreadExit(object sender, EventArgs e) {
            DisposeTemporaryImages();
        }

        #endregion
    }
}
