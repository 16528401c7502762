/*
 * Builds ISP request messages for a vision sensor host, sends them, and keeps the replies that the
 * asynchronous handlers read. Most send methods follow one pattern. They check the connection (and
 * often the busy state), compose a message of a given type and declared length into the shared
 * mWriter, and write fields in wire order. They then either send with SendBuffer or hand the
 * writer to a MsgWaiter, which in those paths replaces the explicit send and reports whether the
 * awaited reply type or a message box arrived. Handlers such as HandlePassFail, HandleCrc and
 * HandleFocusMetric read from the shared mReader into fields that the waiting request methods and
 * properties return. Non-Solmetor exceptions are wrapped in SolmetorNetworkException, while
 * Solmetor exceptions pass through; several requests do nothing, or return null, on hosts below a
 * version or without Connect2.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal.CommunicationViaIsp.Shout;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.Sensor;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Imaging;

namespace Cognex.InSight.Internal {
    /// <summary>
    /// ISP Communication to an InSight vision sensor.
    /// </summary>
    public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider {

        /// <summary>
        /// Add _specific job function_ help topics to the RequiredFunctionHelpIds collection.
        /// </summary>
        /// <param name="ids"></param>
        public static void AddRequiredFunctionHelpIds(Int16[] ids) {
            // A null or empty array leaves the existing static list untouched, so calling with
            // nothing is a no-op rather than a reset.
            if (ids != null && ids.Length > 0) {
                // The existing array is copied into a new list, so the old array is never changed
                // in place; the first call starts from an empty list.
                var list = sRequiredFunctionHelpIds == null ? new List<short>() : new List<short>(sRequiredFunctionHelpIds);
                list.AddRange(ids);
                // Distinct removes duplicates both within ids and against the ids already held,
                // keeping first-occurrence order; e.g. existing {3, 5} plus ids {5, 7, 7} gives
                // {3, 5, 7}.
                sRequiredFunctionHelpIds = list.Distinct().ToArray();
            }
        }

        /// <summary>
        /// Sends the ready-to-go signal to InSight host.
        /// For host versions that use Isp.Connect2, releases the image.
        /// </summary>
        public void SendGUIReady() {
            // Hosts that do not use Connect2 get nothing, and the call returns without error or a
            // connection check.
            if (UsingConnect2) {
                using (SolmetorCommunicationCounters.GUIReady.Timing()) {
                    CheckConnected();
                    try {
                        mWriter.Compose(IspMsgType.ResultSetOptions, 0, 4 * 4);
                        mWriter.Write((int)ResultOp.GuiReady);
                        // _seqNum is post-incremented, so each GuiReady and SetResultItems message
                        // takes the next value from the one counter they share.
                        mWriter.Write(_seqNum++);
                        TelvarenTrace.Comm.Isp.Sent.TraceMessage(Strings.NL("GuiReady(ResultSetOptions)"));
                        SendBuffer(mWriter);
                    } catch (SolmetorException) {
                        // Solmetor exceptions, such as those from CheckConnected or SendBuffer,
                        // are rethrown as they are; anything else becomes a
                        // SolmetorNetworkException so callers see one failure type.
                        throw;
                    } catch (Exception e) {
                        throw new SolmetorNetworkException(e);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the Set ResultItems command to the host.
        /// </summary>
        private void SendSetResultItems() {
            if (UsingConnect2) {
                using (SolmetorCommunicationCounters.GUIReady.Timing()) {
                    CheckConnected();
                    try {
                        mWriter.Compose(IspMsgType.ResultSetOptions, 0, 5 * 4);
                        mWriter.Write((int)ResultOp.SetResultItems);
                        mWriter.Write(_seqNum++);
                        // After the operation code and sequence number come an operation version
                        // of 1 and the mIspResultItems value cast to an int.
                        mWriter.Write(1); // Version of this operation
                        mWriter.Write((int)(mIspResultItems));
                        TelvarenTrace.Comm.Isp.Sent.TraceMessage(Strings.NL("SetResultSet(ResultSetOptions)"));
                        SendBuffer(mWriter);
                    } catch (SolmetorException) {
                        throw;
                    } catch (Exception e) {
                        throw new SolmetorNetworkException(e);
                    }
                }
            }
        }

        /// <summary>
        /// Turns a requested view (valid source bounds, output size, quality, orientation and pixel
        /// format) into one SetCropScale message on Connect2 hosts; other hosts are left alone.
        /// </summary>
        internal void SendSetCropScale(TelvarenRectangleF validBounds, TelvarenVector2F size,
            TelvarenImageQuality imageQuality, bool compress, TelvarenCoordinateOrientation orientation, TelvarenPixelFormat pixelFormat) {
            if (UsingConnect2) {
                CheckConnected();
                // Thumbnail quarters and DraftQuality halves the requested output size before
                // clamping, e.g. 640x480 becomes 160x120 or 320x240; other qualities keep the size
                // given.
                switch (imageQuality) {
                    case TelvarenImageQuality.Thumbnail:
                        size = new TelvarenVector2F(size.X / 4, size.Y / 4);
                        break;
                    case TelvarenImageQuality.DraftQuality:
                        size = new TelvarenVector2F(size.X / 2, size.Y / 2);
                        break;
                }
                // Each axis is clamped to the processor image dimensions after the quality
                // scaling, so a scaled-down size is never enlarged here.
                size.X = Math.Min(size.X, ProcessorConstants.ImageWidth);
                size.Y = Math.Min(size.Y, ProcessorConstants.ImageHeight);

                // The trace text is built only when Info tracing is on, which avoids the string
                // concatenation otherwise.
                if (TelvarenTrace.Comm.Isp.Info.Enabled) {
                    TelvarenTrace.Comm.Isp.Info.TraceMessage(mInSight.Sensor.HostName + ".ImageConfiguration: ValidBounds=" + validBounds.ToString() + " Size=" + size.ToString());
                }
                try {
                    // The declared length is 15 * 4 = 60, and the fields below must be written in
                    // exactly this order.
                    mWriter.Compose(IspMsgType.ResultSetOptions, (Int16)0, 15 * 4);
                    mWriter.Write((int)ResultOp.SetCropScale);
                    // field is seqNum, but must be 1
                    mWriter.Write(1);
                    //srcScale type is always ForceSize
                    mWriter.Write((int)TelvarenCropScaleType.ForceSize);
                    // cast RectangleF coordinates to float for host
                    mWriter.Write((float)(validBounds.Y + 0.5f));
                    // The source rectangle goes Y before X, with 0.5 added to each origin
                    // coordinate and the sizes written as they are.
                    mWriter.Write((float)(validBounds.X + 0.5f));
                    mWriter.Write((float)validBounds.SizeY);
                    mWriter.Write((float)validBounds.SizeX);
                    // Size Y, Size X of Output
                    mWriter.Write((int)size.Y);
                    // The output size is also written Y first, and each float is truncated to an
                    // int.
                    mWriter.Write((int)size.X);
                    // Filter
                    mWriter.Write(0);
                    // Output Format
                    compress = false;
                    mWriter.Write((compress ? (int)ImageDataDepth.Idd8Compressed : (int)ImageDataDepth.Idd8));
                    // Orientation
                    int isrcOrientation = (int)ImageOrientation.Normal;
                    // An orientation with no case here leaves the Normal value set above.
                    switch (orientation) {
                        case TelvarenCoordinateOrientation.Normal:
                            isrcOrientation = (int)ImageOrientation.Normal;
                            break;
                        case TelvarenCoordinateOrientation.MirrorHorizontal:
                            isrcOrientation = (int)ImageOrientation.MirrorHorizontal;
                            break;
                        case TelvarenCoordinateOrientation.MirrorVertical:
                            isrcOrientation = (int)ImageOrientation.MirrorVertical;
                            break;
                        case TelvarenCoordinateOrientation.Flip180:
                            isrcOrientation = (int)ImageOrientation.Flip180;
                            break;
                        case TelvarenCoordinateOrientation.Rotate270:
                            isrcOrientation = (int)ImageOrientation.Rotate270;
                            break;
                        case TelvarenCoordinateOrientation.Rotate90:
                            isrcOrientation = (int)ImageOrientation.Rotate90;
                            break;
                        case TelvarenCoordinateOrientation.Rotate180:
                            isrcOrientation = (int)ImageOrientation.Rotate180;
                            break;
                    }
                    mWriter.Write(isrcOrientation);
                    // Image Type
                    int imageType = 0;
                    // Color32 and Rgb565 ask for colour only at HighQuality and fall back to
                    // Luminance at other qualities; CLine and Xxx24 map directly, and every other
                    // format sends Luminance.
                    switch (pixelFormat) {
                        case TelvarenPixelFormat.Color32:
                            imageType = (imageQuality == TelvarenImageQuality.HighQuality) ? (int)ImageType.Rgb : (int)ImageType.Luminance;
                            break;
                        case TelvarenPixelFormat.Rgb565:
                            imageType = (imageQuality == TelvarenImageQuality.HighQuality) ? (int)ImageType.Rgb565 : (int)ImageType.Luminance;
                            break;
                        case TelvarenPixelFormat.CLine:
                            imageType = (int)ImageType.CLine;
                            break;
                        case TelvarenPixelFormat.Xxx24:
                            imageType = (int)ImageType.Xxx;
                            break;
                        default:
                            imageType = (int)ImageType.Luminance;
                            break;
                    }
                    mWriter.Write(imageType);
                    
                    TelvarenTrace.Comm.Isp.Sent.TraceMessage(Strings.NL("SetCropScale(ResultSetOptions)"));
                    SendBuffer(mWriter);

                    // If the results queue is frozen, it is asked for its queued image after the
                    // new crop and scale settings have been sent.
                    if (mResultsQueueServiceProvider != null && mResultsQueueServiceProvider.IsFrozen) {
                        mResultsQueueServiceProvider.RequestQueuedImage();
                    }
                } catch (SolmetorException) {
                    throw;
                } catch (Exception e) {
                    throw new SolmetorNetworkException(e);
                }
            }
        }

        /// <summary>
        /// Sends the specified SetPassFail CommandCommand to host
        /// </summary>
        public void SendSetPassFail(SolmetorPassFailSettings passFailSettings) {
            // CheckConnected runs before the version test, so a disconnected client throws even
            // when the host is too old for the command.
            CheckConnected();
            // Hosts older than 4.1.0.1.0 ignore the request without error; the message is neither
            // built nor sent.
            if (mSettings.Version.CompareTo(new SolmetorHostVersion(4, 1, 0, 1, 0)) >= 0) {
                try {
                    // The declared length is 86 bytes, matching the fields below: three ints, two
                    // shorts and six ints plus the composed header.
                    mWriter.Compose(IspMsgType.ResultSetOptions, 0, 86);

                    mWriter.Write((int)ResultOp.SetPassFail);
                    mWriter.Write(0);

                    /*
                     * bit 0 = enable(1)/disable(0) pass/fail indicator
                     * bit 1 = network output enable (unused, always 1)
                     * bit 2 = no data indicator enable
                    */
                    mWriter.Write(7);


                    // The row and column are narrowed to 16-bit values, so indexes outside the
                    // short range wrap.
                    mWriter.Write((short)passFailSettings.Row);
                    mWriter.Write((short)passFailSettings.Col);
                    // The six status values follow in negative, zero, positive, error, string,
                    // struct order.
                    mWriter.Write((int)passFailSettings.StatusNeg);
                    mWriter.Write((int)passFailSettings.StatusZero);
                    mWriter.Write((int)passFailSettings.StatusPos);
                    mWriter.Write((int)passFailSettings.StatusErr);
                    mWriter.Write((int)passFailSettings.StatusString);
                    mWriter.Write((int)passFailSettings.StatusStruct);

                    TelvarenTrace.Comm.Isp.Sent.TraceMessage(Strings.NL("SetPassFail(ResultSetOptions)"));
                    SendBuffer(mWriter);
                } catch (SolmetorException) {
                    throw;
                } catch (Exception e) {
                    throw new SolmetorNetworkException(e);
                }
            }
            return;
        }

        /// <summary>
        /// Sends the GetPassFail command to host and returns the received settings.
        /// </summary>
        public SolmetorPassFailSettings SendGetPassFail() {
            CheckConnected();
            if (mSettings.Version.CompareTo(new SolmetorHostVersion(4, 1, 0, 1, 0)) >= 0) {
                try {
                    mWriter.Compose(IspMsgType.ResultSetOptions, 0, 3 * 4);
                    mWriter.Write((int)ResultOp.GetPassFail);
                    mWriter.Write(0);

                    TelvarenTrace.Comm.Isp.Sent.TraceMessage(Strings.NL("GetPassFail(ResultSetOptions)"));
                    // MsgWaiter waits for a PassFail reply, which HandlePassFail stores in
                    // mPassFailSettings for the return below.
                    MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.PassFail);
                    // An opened message box counts as a response too; in that case the returned
                    // settings are whatever mPassFailSettings held before, possibly null.
                    if (!(w.MsgReceived || w.MessageBoxOpened)) {
                        throw new SolmetorNetworkException(Strings.NoResponse());
                    }
                } catch (SolmetorException) {
                    throw;
                } catch (Exception e) {
                    throw new SolmetorNetworkException(e);
                }
                return mPassFailSettings;
            }
            // Hosts older than 4.1.0.1.0 yield null rather than an exception.
            return null;
        }

        /// <summary>
        /// InSight Client (communications module) asynchronously receives pass-fail settings from InSight host
        /// </summary>
        private void HandlePassFail() {
            // The 16-bit sequence number is read and discarded so the reader is positioned at the
            // settings data.
            mReader.ReadInt16(); // seqNum
            mPassFailSettings = new SolmetorPassFailSettings();
            mPassFailSettings.ReadBinary(mReader);
            // The pass/fail cell location is cached from the settings just read, so it always
            // matches the latest reply.
            mJobPassFailCellLoc = new SolmetorCellLocation(mPassFailSettings.Row, mPassFailSettings.Col);
        }

        /// <summary>
        /// Asynchronously receives focus metric from InSight host.
        /// </summary>
        private void HandleFocusMetric(int msgLen) {
            // The sequence number is read only to move the reader past it.
            mReader.ReadInt16(); // seqNum
            mFocusMetric = mReader.ReadSingle();
            // A body of 2 bytes of sequence number plus 4 bytes of float is 6 bytes, so only a
            // longer message carries a position; shorter ones set FocusPosition to -1.
            mFocusPosition = (msgLen > 6) ? mReader.ReadInt32() : -1;
        }

        /// <summary>
        /// Focus metric (ranging from 0 to 100) for the current frame in calibration mode.
        /// </summary>
        public float FocusMetric {
            get {
                // The value is whatever the last focus-metric message left, and it keeps that
                // value until another one arrives.
                return mFocusMetric;
            }
        }

        /// <summary>
        /// The current focus actuator position.
        /// </summary>
        public int FocusPosition {
            get {
                return mFocusPosition;
            }
        }

        /// <summary>
        /// Sends a CRC message to the InSight host.
        /// </summary>
        /// <param name="msgType">CrcMsgType enum value.</param>
        public SolmetorCrcResponse SendCrcMsg(CrcMsgType msgType) {
            // InSightCrc.None selects the summary CRC instead of a specific one.
            return SendCrcMsg(msgType, InSightCrc.None);
        }

        /// <summary>
        /// Sends a CRC message to the InSight host.
        /// </summary>
        /// <param name="msgType">CrcMsgType enum value.</param>
        /// <param name="whichCrc">Specific CRC to query, if querying for a specific CRC. Pass InSightCrc.None to get the summary CRC.</param>
        public SolmetorCrcResponse SendCrcMsg(CrcMsgType msgType, InSightCrc whichCrc) {
            CheckConnected();

            // The CRC command needs host version 4.1.0.1.157 or later; older hosts return null
            // without sending anything.
            if (mSettings.Version.CompareTo(new SolmetorHostVersion(4, 1, 0, 1, 157)) >= 0) {
                try {
                    // The declared length is 12 for both forms, even though the specific-CRC form
                    // writes one more int.
                    mWriter.Compose(IspMsgType.CrcMsg, (Int16)0, 12);
                    mWriter.Write((int)msgType);
                    mWriter.Write(0); // seqnum
                    // A flag of 0 asks for the summary CRC with no index; a flag of 1 is followed
                    // by the id of the CRC wanted.
                    if (whichCrc == InSightCrc.None) {
                        mWriter.Write(0);
                    } else {
                        mWriter.Write(1);
                        mWriter.Write((int)whichCrc);
                    }

                    MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.Crc);
                    if (!(w.MsgReceived || w.MessageBoxOpened)) {
                        throw new SolmetorNetworkException(Strings.NoResponse());
                    }
                } catch (SolmetorException) {
                    throw;
                } catch (Exception e) {
                    throw new SolmetorNetworkException(e);
                }
                // mCrcResponse is filled by HandleCrc when the Crc reply arrives; if a message box
                // satisfied the wait instead, it may hold an earlier response or null.
                return mCrcResponse;
            }
            return null;
        }

        /// <summary>
        /// Handles a CRC response from the InSight host. The message is stored to be returned to a caller of SendCrcMsg.
        /// </summary>
        private void HandleCrc() {
            // Each reply replaces the stored response object rather than updating it, so a
            // reference returned earlier keeps the old data.
            mCrcResponse = new SolmetorCrcResponse();
            mCrcResponse.ReadBinary(mReader);
        }

        /// <summary>
        /// Replaces the current settings with those found on the host.
        /// </summary>
        public void UpdateSystemConfigSettings() {
            // Unlike the send methods, failures are traced and rethrown unchanged, not wrapped in
            // SolmetorNetworkException.
            try {
                // Each settings fetch runs only when the host reports support for it, so on a host
                // with neither this does nothing.
                if (mSettings.AuditMessagesSupported) {
                    // Blocking calls
                    mInSight.Sensor.GetAuditMessageSettings();
                }
                if (mSettings.FenvavelSupported) {
                    // Blocking call
                    mInSight.Sensor.GetFenvavelSettings();
                }
            } catch (Exception ex) {
                TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("UpdateSystemConfigSettings: {0}"), ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Requests the list of host names from the InSight host.
        /// </summary>
        public void SendRequestHostList(bool refresh) {
            CheckConnected();
            CheckBusy();
            try {
                // The refresh choice travels in the header value as 1 or 0; the message has no
                // body fields.
                mWriter.Compose(IspMsgType.GetHostNames, (Int16)(refresh ? 1 : 0), 4);
                // A refresh sends the refresh request without waiting, sleeps 3 s, then repeats
                // the call without refresh to fetch and wait for the HostNames reply, so a refresh
                // blocks at least 3 s.
                if (refresh) {
                    SendBuffer(mWriter);
                    Thread.Sleep(3000);
                    SendRequestHostList(false);
                } else {
                    MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.HostNames);
                    if (!(w.MsgReceived || w.MessageBoxOpened)) {
                        throw new SolmetorNetworkException(Strings.NoResponse());
                    }
                }
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// System resource information reported by the InSight sensor.
        /// </summary>
        public ITelvarenResource SystemResource {
            get {
                // Null is returned while the connection is still being made or when the host does
                // not support resource messages.
                if ((State != SolmetorInSightState.Connecting) && mSettings.ResourceMessagesSupported) {
                    return mEventManager.ResourceHandler.SystemResource;
                } else {
                    return null;
                }
            }
        }

        /// <summary>
        /// Resets the result build collections under a lock on this instance, keeping the first
        /// data element (the "AllCells" entry) and starting empty graphics and authorized-value
        /// collections.
        /// </summary>
        public void ClearResultElements()
        {
            lock (this)
            {
                // Retain "AllCells" element on results data build
                TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("ClearResultElements"));
                // The data build must hold at least one element here, since index 0 is read before
                // the collection is replaced.
                SolmetorCell allCellsElement = mDataBuild[0];
                mDataBuild = new SolmetorCellCollection();
                // The kept element is stored into the fresh collection, so later result data
                // builds on it again.
                mDataBuild.StoreItem(allCellsElement);
                mGraphicsBuild = new SolmetorGraphicCollection();
                mAuthorizedValuesBuild = new SolmetorAuthorizedValueCollection();
            }
        }

        /// <summary>
        /// Copies the current authorized-value build into a new dictionary keyed by cell location;
        /// if a location appears twice, the later value wins.
        /// </summary>
        public Dictionary<SolmetorCellLocation, object> GetAuthorizedValues()
        {
            Dictionary<SolmetorCellLocation, object> authorizedValues = new Dictionary<SolmetorCellLocation, object>();
            foreach (SolmetorAuthorizedValue authorizedValue in mAuthorizedValuesBuild)
            {
                authorizedValues[authorizedValue.Location] = authorizedValue.Value;
            }
            return authorizedValues;
        }

        /// <summary>
        /// Sends the specified file type to the InSight sensor to return the
        /// a list of directories and file names in the FileList.
        /// </summary>
        public void SendRequestFileList(string type, string host, string username, string password) {
            CheckConnected();
            CheckBusy();
            try {
                // A null or empty host skips FixPath; otherwise the host string is normalised by
                // FixPath before it is measured and written.
                if (!String.IsNullOrEmpty(host)) {
                    host = FixPath(Strings.NL("") + host);
                }
                // Two wire layouts exist: without encrypted job load/save support the username and
                // password go in plain 32-byte fields, otherwise the fixed encrypted layout below
                // is used.
                if (!ProcessorConstants.IsEncryptJobLoadSaveSupported)
                {
                    // (len + 4) & ~3 rounds up to a multiple of 4 and always leaves room for a
                    // terminator; e.g. length 10 gives 12 and length 12 gives 16.
                    mWriter.Compose(IspMsgType.File, 0, 4 + 16 + 32 + 32 + ((host.Length + 0x4) & ~0x3));
                    mWriter.Write(username, 32);
                    mWriter.Write(password, 32);
                    mWriter.Write(type, 16);
                    mWriter.Write(host, ((mWriter.GetStringSize(host) + 0x4) & ~0x3));
                }
                else
                {
                    // The encrypted layout has a fixed size of 4 + 32 + 32 + 16 + 256 + 128 + 128
                    // = 596, whatever the string lengths.
                    mWriter.Compose(IspMsgType.File, 0, 4 + 32 + 32 + 16 + 256 + 128 + 128);
                    //write special key for cryption
                    byte[] specialKey = new byte[32];
                    // Only the first 16 bytes of the 32-byte buffer come from
                    // IspSocket.SpecialKey; the rest stay zero, and the same buffer fills both the
                    // key field and the padding field.
                    Array.Copy(IspSocket.SpecialKey, specialKey, 16);
                    mWriter.Write(specialKey);  
                    //write padding
                    mWriter.Write(specialKey);
                    //write msg data
                    mWriter.Write(type, 16);
                    mWriter.Write(host, 256);
                    IspEncoding isptarg = IspEncoding.GetEncoding(Language);
                    byte[] content = new byte[128];
                    // The username is encoded into a zero-filled 128-byte buffer; an encoding
                    // longer than 128 bytes makes CopyTo throw, which is wrapped as a network
                    // exception.
                    isptarg.GetBytes(username).CopyTo(content, 0);
                    mWriter.Write(content);
                    // The buffer is cleared before it is reused, so no username bytes are left
                    // beyond the end of the password.
                    Array.Clear(content, 0, content.Length);
                    isptarg.GetBytes(password).CopyTo(content, 0);
                    //call cryption dll
                    content = Telephone.Call(content);
                    mWriter.Write(content);
                }

                
                // The wait is for a FileList reply, which carries the directory and file names.
                MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.FileList);
                if (!(w.MsgReceived || w.MessageBoxOpened)) {
                    throw new SolmetorNetworkException(Strings.NoResponse());
                }
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Sends the specified file name to the InSight sensor to save the contents
        /// of the active buffer to flash memory.
        /// </summary>
        public void SendFileSave(string fileName, string username, string password) {
            CheckConnected();
            CheckBusy();
            // An occurrence of this local-host marker in the file name is swapped for the
            // connected socket's host address, so the sensor gets a name it can resolve.
            string uriFileString = Strings.NL("127.0.0.1" );
            
            int uriIndex = fileName.IndexOf(uriFileString);

            if (uriIndex != -1) {
                // Only the first occurrence is replaced, and the text before and after it is kept
                // as it was.
                fileName = fileName.Substring(0, uriIndex) + mSocket.HostAddressAsString + fileName.Substring(uriIndex + uriFileString.Length);
            }

            try {
                // The saved name is recorded before sending, so it is set even when the send later
                // fails.
                mLastFileSaved = fileName;
                if (!ProcessorConstants.IsEncryptJobLoadSaveSupported)
                {
                    mWriter.Compose(IspMsgType.Save, 0, 4 + 32 + 32 + ((fileName.Length + 0x4) & ~0x3));
                    mWriter.Write(username, 32);
                    mWriter.Write(password, 32);
                    mWriter.Write(fileName, ((mWriter.GetStringSize(fileName) + 0x4) & ~0x3));
                }
                else
                {
                    // The encrypted save layout is 4 + 32 + 32 + 256 + 128 + 128 = 580 bytes; it
                    // has no 16-byte type field, unlike the file-list request.
                    mWriter.Compose(IspMsgType.Save, 0, 4 + 32 + 32 + 256 + 128 + 128);
                    //create special key for cryption
                    byte[] specialKey = new byte[32];
                    Array.Copy(IspSocket.SpecialKey, specialKey, 16);
                    //write special key
                    mWriter.Write(specialKey);
                    //write padding for cryption
                    mWriter.Write(specialKey);
                    //write msg content
                    mWriter.Write(fileName, 256);
                    IspEncoding enc = IspEncoding.GetEncoding(Language);
                    byte[] content = new byte[128];
                    enc.GetBytes(username).CopyTo(content, 0);
                    mWriter.Write(content);
                    Array.Clear(content, 0, content.Length);
                    enc.GetBytes(password).CopyTo(content, 0);
                    content = Telephone.Call(content);
                    mWriter.Write(content);
                }
                // A save is sent without waiting for a reply; completion is not checked here.
                SendBuffer(mWriter);
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Sends the specified file name to the InSight sensor to load the active 
        /// buffer with the contents of the file.
        /// </summary>
        public void SendLoadFile(string fileName, string username, string password) {
            CheckConnected();
            CheckBusy();
            // A load is refused while events are blocked, meaning another file operation has not
            // finished yet.
            if (mEventManager.EventsBlocked) {
                throw new SolmetorInSightLockedException(Strings.FileOperationInProgress());
            }
            try {
                // Only names ending in ".job", in any letter case, count as job loads and set the
                // expressions-loading flag.
                mLastLoadJob = fileName.ToLower(CultureInfo.CurrentCulture).EndsWith(".job");
                if (mLastLoadJob) {
                    SetLoadExpressionsInProgress(true);
                }
                TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("SendLoadFile: {0}"), fileName);
                // FixPath is applied after the trace, so the trace shows the name as the caller
                // passed it.
                fileName = FixPath(fileName);
                if (!ProcessorConstants.IsEncryptJobLoadSaveSupported)
                {
                    mWriter.Compose(IspMsgType.Load, 0, 4 + 32 + 32 + ((fileName.Length + 0x4) & ~0x3));
                    mWriter.Write(username, 32);
                    mWriter.Write(password, 32);
                    mWriter.Write(fileName, ((mWriter.GetStringSize(fileName) + 0x4) & ~0x3));
                }
                else
                {
                    mWriter.Compose(IspMsgType.Load, 0, 4 + 32 + 32 + 256 + 128 + 128);
                    //create special key for cryption
                    byte[] specialKey = new byte[32];
                    Array.Copy(IspSocket.SpecialKey, specialKey, 16);
                    //write special key
                    mWriter.Write(specialKey);
                    //write padding for cryption
                    mWriter.Write(specialKey);
                    //write msg content
                    mWriter.Write(fileName, 256);
                    IspEncoding enc = IspEncoding.GetEncoding(Language);
                    byte[] content = new byte[128];
                    enc.GetBytes(username).CopyTo(content, 0);
                    mWriter.Write(content);
                    Array.Clear(content, 0, content.Length);
                    enc.GetBytes(password).CopyTo(content, 0);
                    content = Telephone.Call(content);
                    mWriter.Write(content);
                }
                try {
                    // Events are blocked before the send so nothing is handled mid-load; if the
                    // send throws they are unblocked again, and on success they stay blocked after
                    // this method returns.
                    BlockEvents();
                    SendBuffer(mWriter);
                } catch (Exception) {
                    UnblockEvents();
                    throw;
                }
            } catch (SolmetorException) {
                // Both failure paths clear the expressions-loading flag, so a failed job load does
                // not leave it set.
                SetLoadExpressionsInProgress(false);
                throw;
            } catch (Exception e) {
                SetLoadExpressionsInProgress(false);
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Requests profile data for the specified cell from the InSight sensor.
        /// </summary>
        public void SendGetProfile(SolmetorProfile.ProfileFlags flags, SolmetorCellLocation location) {
            CheckConnected();
            CheckBusy();
            // EXECFROM clears the existing profile item data before the request, so results from
            // an earlier profile do not mix with the new ones.
            if ((flags & SolmetorProfile.ProfileFlags.EXECFROM) != 0) {
                mProfile.ClearItemData();
            }
            try {
                // The flags are narrowed to Int16 to travel in the header value.
                mWriter.Compose(IspMsgType.GetProfile, (Int16)flags, location, 8);
                // Profiling can take long, so the wait uses a 90-second timeout instead of
                // MsgWaiter's default.
                MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.ProfileComplete, 90000); // Wait for 90s.
                if (!(w.MsgReceived || w.MessageBoxOpened)) {
                    throw new SolmetorNetworkException(Strings.NoResponse());
                }
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Posts selected MessageBox user response such as BUTTON1, BUTTON2,
        /// BUTTON3, BUTTON4, YES, NO, and CANCEL back to InSight software.
        /// </summary>
        public void SendMessageBoxSelect(MessageBoxFlags flags) {
            CheckConnected();
            try {
                // The header value ORs 0x1000 into the selected button flags; the message has no
                // body.
                mWriter.Compose(IspMsgType.MBSelect, (Int16)(0x1000 | (int)flags), 4);
                SendBuffer(mWriter);
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
            // Any of Cancel, OK, Yes or No marks the message box closed; other button flags leave
            // mMessageBoxOpen as it was.
            if ((flags & MessageBoxFlags.Cancel) != 0) {
                mMessageBoxOpen = false;
            }
            if ((flags & MessageBoxFlags.OK) != 0) {
                mMessageBoxOpen = false;
            }
            if ((flags & MessageBoxFlags.Yes) != 0) {
                mMessageBoxOpen = false;
            }
            if ((flags & MessageBoxFlags.No) != 0) {
                mMessageBoxOpen = false;
            }

            // This runs only after a successful send, since a failure throws before reaching it.
            GrabMessageBoxPreventedData();
        }

        /// <summary>
        /// Posts the specified DialogEvent command to the InSight host.
        /// </summary>
        public void SendDialogEvent(SolmetorCellLocation location, int eventNumber,
            string title, int flags, bool wait) {
            CheckConnected();
            CheckBusy();
            // The size counts one extra byte for the terminator, then is padded; e.g. a string
            // size of 5 gives 6, and (6 + 4) & ~3 = 8.
            int size = mWriter.GetStringSize(title) + 1;
            int paddedSize = (size + 0x4) & ~0x3;
            try {
                // The declared length is 16 plus the padded title, which holds the event number,
                // the unpadded size and the title field.
                mWriter.Compose(IspMsgType.DialogEvent, (Int16)flags, location, 16 + paddedSize);
                mWriter.Write(eventNumber);
                mWriter.Write(size);
                mWriter.Write(title, paddedSize);
                // With wait set, the call blocks until a DialogDataEx reply or a message box
                // arrives; otherwise it only sends.
                if (wait) {
                    MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.DialogDataEx);
                    if (!(w.MsgReceived || w.MessageBoxOpened)) {
                        throw new SolmetorNetworkException(Strings.NoResponse());
                    }
                } else {
                    SendBuffer(mWriter);
                }
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Posts the specified WizardEvent command to the InSight host.
        /// </summary>
        public void SendWizardEvent(SolmetorCellLocation location) {
            CheckConnected();
            CheckBusy();
            try {
                mWriter.Compose(IspMsgType.WizardEvent, 0, location, 12);
                mWriter.Write(0); // Wizard Unclosable flag.  Make, ignored in later versions.
                // The call blocks until the WizardData reply or a message box arrives.
                MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.WizardData);
                if (!(w.MsgReceived || w.MessageBoxOpened)) {
                    throw new SolmetorNetworkException(Strings.NoResponse());
                }
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Constructs and sends a SelectEvent message to the InSight host.
        /// </summary>
        public void SendSelectEvent(SolmetorCellLocation location) {
            CheckConnected();
            CheckBusy();
            try {
                // Two SelectEvent messages are sent back to back for the same cell, the first with
                // 1 and the second with 0.
                for (int i = 1; i >= 0; i--) {
                    mWriter.Compose(IspMsgType.SelectEvent, 0, location, 12);
                    mWriter.Write(i);
                    SendBuffer(mWriter);
                }
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Constructs and sends a LinkEvent message to the InSight host.
        /// </summary>
        public void SendLinkEvent(SolmetorCellLocation location) {
            CheckConnected();
            CheckBusy();
            try {
                mWriter.Compose(IspMsgType.LinkEvent, 0, location, 8);
                SendBuffer(mWriter);
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Constructs and sends an AuthorizeEvent message to the InSight host.
        /// </summary>
        public void SendAuthorizeEvent(SolmetorCellLocation location) {
            CheckConnected();
            CheckBusy();
            try {
                mWriter.Compose(IspMsgType.AuthorizeEvent, 0, location, 12);
                mWriter.Write(0); // seqNum
                SendBuffer(mWriter);
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Constructs and sends an AuthorizationEvent message to the InSight host.
        /// </summary>
        public void SendAuthorizationEvent(string username, SolmetorCellLocation location, bool authorized) {
            CheckConnected();
            CheckBusy();

            // logonSize includes a terminator byte, while the name itself goes in a fixed 32-byte
            // field within the 64-byte message.
            int logonSize = mWriter.GetStringSize(username) + 1;
            try {
                mWriter.Compose(IspMsgType.AuthorizationEvent, 0, location, 64);
                mWriter.Write(authorized ? 1 : 0);
                mWriter.Write(logonSize);
                mWriter.Write(username, 32);
                SendBuffer(mWriter);
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Constructs and sends an AuthorizeChangeEvent message to the InSight host.
        /// </summary>
        /// <param name="locations">The cell locations to authorize.</param>
        public void SendAuthorizeChangeEvent(SolmetorCellLocation location, SolmetorCellLocation[] locations) {
            CheckConnected();
            CheckBusy();
            try {
                // After the count, each location adds two 16-bit values, row then column,
                // truncated to short.
                mWriter.Compose(IspMsgType.AuthorizeChangeEvent, 0, location, 12);
                // A null locations array throws here and reaches the caller as a
                // SolmetorNetworkException.
                mWriter.Write(locations.Length);
                foreach (SolmetorCellLocation cellLoc in locations) {
                    mWriter.Write((short)cellLoc.Row);
                    mWriter.Write((short)cellLoc.Column);
                }
                SendBuffer(mWriter);
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Constructs and sends an AuthorizeChangeAdvancedEvent message to the InSight host.
        /// </summary>
        /// <param name="locations">The cell locations to authorize.</param>
        public void SendAuthorizeChangeAdvancedEvent(SolmetorCellLocation location, SolmetorCellLocation[] locations,
            string username, string password) {
            CheckConnected();
            CheckBusy();
            // The password is encoded and transformed before the try block, so a too-long password
            // or a failure in Telephone.Call escapes unwrapped instead of as a
            // SolmetorNetworkException.
            byte[] buff = new byte[128];
            IspEncoding enc = IspEncoding.GetEncoding(mWriter.Language);
            enc.GetBytes(password).CopyTo(buff, 0);
            buff = Telephone.Call(buff);
            int usernameSize = mWriter.GetStringSize(username) + 1;
            int passwordSize = mWriter.GetStringSize(password) + 1;
            // Each string size includes a terminator and is rounded up to a multiple of 4; e.g. a
            // size of 4 gives 5, then 8.
            int paddedStrsSize = ((usernameSize + 0x4) & ~0x3) + ((passwordSize + 0x4) & ~0x3);
            try {
                mWriter.Compose(IspMsgType.AuthorizeChangeAdvancedEvent, 0, location, 16 + paddedStrsSize);
                mWriter.Write(locations.Length);
                // The body goes in this order: count, username in a fixed 128-byte field, the
                // 128-byte transformed password, then the row/column pairs.
                mWriter.Write(username, 128);
                mWriter.Write(buff);
                foreach (SolmetorCellLocation cellLoc in locations) {
                    mWriter.Write((short)cellLoc.Row);
                    mWriter.Write((short)cellLoc.Column);
                }
                SendBuffer(mWriter);
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Send the SntpSync command to host.
        /// </summary>
        public void SendSNTPSync() {
            CheckConnected();
            CheckBusy();
            try {
                // The message has only a header, with a declared length of 4 and no body fields.
                mWriter.Compose(IspMsgType.SntpSync, 0, 4);
                SendBuffer(mWriter);
            } catch (SolmetorException) {
                throw;
            } catch (Exception e) {
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Uses the defaults: no waiting for update completion, and a .job file name is remembered.
        /// </summary>
        public void SendLoadBuf(string filename)
        {
            SendLoadBuf(filename, false, false);
        }

        /// <summary>
        /// Sends the InSight Load Buf command to host
        /// </summary>
        public void SendLoadBuf(string filename, bool waitForUpdateComplete, bool ignoreFileName) {
            CheckConnected();
            CheckBusy();
            // FileInfo.Length throws FileNotFoundException for a missing file, and since this is
            // outside the try, CachedFileName is left unchanged in that case.
            FileInfo fi = new FileInfo(filename);
            // Empty files and files above Int32.MaxValue bytes are rejected before anything is
            // sent.
            if ((fi.Length > Int32.MaxValue) || (fi.Length == 0)) {
                throw new ArgumentException(string.Format(Strings.NL("File:{0} empty or too large."), filename), Strings.NL("filename"));
            }
            string ext = "";
            // The extension is everything from the last dot, dot included; a name with no dot
            // gives an empty extension.
            int extIndex = filename.LastIndexOf(Strings.NL("."));
            if (extIndex != -1) {
                ext = filename.Substring(extIndex);
            }
            // Only an exact, case-sensitive ".job" extension updates CachedFileName;
            // ignoreFileName stores an empty string instead of the path.
            if(ext == Strings.NL(".job"))
            {
                if (ignoreFileName)
                {
                    CachedFileName = string.Empty;
                }
                else
                {
                    CachedFileName = filename;
                }
            }
            TelvarenTrace.Comm.Isp.Info.TraceMessage(Strings.NL("SendLoadBuf: {0}"), filename);
            try {
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read)) {
                    // The file is opened read-only and closed by the using block once the stream
                    // overload returns; false is passed as its third argument.
                    SendLoadBuf(fs, ext, false, waitForUpdateComplete);
                }
            } catch (FileNotFoundException e) {
                TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("SendLoadBuf: {0}"), e.Message);
                // Every failure path sets CachedFileName to null, not empty; file errors are
                // rethrown as they are, while unexpected exceptions are wrapped.
                CachedFileName = null;
                throw;
            } catch (IOException e) {
                TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("SendLoadBuf: {0}"), e.Message);
                CachedFileName = null;
                throw;
            } catch (SolmetorException) {
                CachedFileName = null;
                throw;
            } catch (Exception e) {
                CachedFileName = null;
                throw new SolmetorNetworkException(e);
            }
        }

        /// <summary>
        /// Stream overload that passes false for both extra flags.
        /// </summary>
        public void SendLoadBuf(Stream inStream, string fileExt)
        {
            SendLoadBuf(inStream, fileExt, false, false);
        }
    }
}
