/*
 * Builds Isp protocol requests and sends them from this client to a connected sensor. The requests
 * cover system-setting queries, host and file lists, job and file save and load by path or by
 * streamed buffer, profile requests, message-box, dialog, wizard, select, link and authorization
 * events, and single-cell edit runs. Most senders first check the connection and busy state and
 * compose a message into the shared mWriter. They then either send it with SendBuffer or pass it
 * to a MsgWaiter along with the reply type to block for. If the reply does not arrive and no
 * message box opened, the sender throws a SolmetorNetworkException, and any other failure that is
 * not a SolmetorException is wrapped in that type. Loads also block events around the send and set
 * a load-expressions-in-progress flag, which these methods clear only when the load fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net;
using Telephone = Cognex.InSight.FirmwareUpdate.Internal.Telephone;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// The class handles all of the Isp level communications between an instance
    /// of SolmetorInSight and a connected sensor.  Methods in this class generally pass
    /// responsibility for handling messages and communication errors on to other
    /// classes.  A viable instance of this class is only created when the connect
    /// method is called on a SolmetorInSight.  Another instance is created after the sensor
    /// has been reset.
    /// </summary>
    public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
    {
        /// <summary>
        /// Gets all interesting system configuration settings and queues the values.
        /// </summary>
        public void UpdateSystemConfigSettings()
        {
            // Each sensor Get call is gated by a capability flag in mSettings, so the sensor is
            // asked only for settings its flags say it supports. The calls only issue requests.
            // Nothing is read back here.
            try
            {
                if (mSettings.AuditMessagesSupported)
                {
                    mInSight.Sensor.GetAuditMessageSettings();
                }
                if (mSettings.RamDiskSupported)
                {
                    mInSight.Sensor.GetRamDiskSize();
                }
                if (mSettings.EipWatchdogTimeoutActionSupported)
                {
                    mInSight.Sensor.GetEipWatchdogTimeoutAction();
                }
                if (mSettings.ProtocolServiceSupported)
                {
                    mInSight.Sensor.GetProtocolService();
                }
                if (mSettings.OnlineImageResolutionSupported)
                {
                    // One capability flag gates three separate queries: live mode, online image
                    // and DHCP timeout.
                    mInSight.Sensor.GetLiveMode();
                    mInSight.Sensor.GetOnlineImage();
                    mInSight.Sensor.GetDhcpTimeout();
                }
                if (mSettings.TelnetPortSupported)
                {
                    mInSight.Sensor.GetTelnetPort();
                }
                if (mSettings.EthernetIOAddressSupported)
                {
                    mInSight.Sensor.GetEthernetIOAddress();
                }
                if (mSettings.ModbusSettingsSupported)
                {
                    mInSight.Sensor.GetModbusSettings();
                }
                // Bit depths are requested only when both conditions hold: the job's processor
                // constants report color, and record mode on the sensor is supported.
                if (mJobInfo.ProcessorConstants.IsColor &&
                    mSettings.RecordModeOnSensorSupported)
                {
                    mInSight.Sensor.GetOnlineImagesBitDepth();
                    mInSight.Sensor.GetLiveImagesBitDepth();
                }
                if (mSettings.PowerlinkSettingsSupported)
                {
                    mInSight.Sensor.GetPowerlinkSettings();
                }
                if (mSettings.ForceNetworkLinkModeSupported)
                {
                    mInSight.Sensor.GetSupportedNetworkLinkModes();
                    mInSight.Sensor.GetNetworkLinkModeSetting();
                }
                // The actual link mode is queried for every sensor, unlike the supported modes and
                // the configured setting above, which need ForceNetworkLinkModeSupported.
                mInSight.Sensor.GetActualNetworkLinkMode();
                if (mSettings.RemoteJobServerSupported)
                {
                    mInSight.Sensor.GetJobServerSettings();
                }
                if (mSettings.FenvavelSupported)
                {
                    mInSight.Sensor.GetFenvavelSettings();
                }
                if (mSettings.MultipleEthernetIPsSupported)
                {
                    mInSight.Sensor.GetMultipleNetworkSettings();
                }
            }
            catch (Exception e)
            {
                // The failure is traced with its message and rethrown unchanged, so an exception
                // from one query skips all the queries after it.
                TelvarenTrace.Comm.Isp.Error.TraceMessage("UpdateSystemConfigSettings: {0}", e.Message);
                throw;
            }
        }

        /// <summary>
        /// Requests the sensor's host names. With refresh true, the method sends a refresh request
        /// without waiting, sleeps, then calls itself once with refresh false to wait for the
        /// HostNames reply. A refresh call therefore blocks for at least three seconds plus the
        /// reply wait.
        /// </summary>
        public void SendRequestHostList(bool refresh)
        {
            CheckConnected();
            CheckBusy();
            try
            {
                // The short parameter carries the refresh flag as 1 or 0, and the declared message
                // size is 4.
                mWriter.Compose(IspMsgType.GetHostNames, refresh ? (short)1 : (short)0, 4);
                if (refresh)
                {
                    SendBuffer(mWriter);

                    // This blocks the calling thread for 3000 ms before the follow-up request,
                    // which is the one that actually waits for the list.
                    Thread.Sleep(3000);
                    SendRequestHostList(false);
                }
                else
                {
                    MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.HostNames);
                    // A missing HostNames reply counts as an error only when the waiter also saw
                    // no message box open.
                    if (!w.MsgReceived && !w.MessageBoxOpened)
                    {
                        throw new SolmetorNetworkException(Resources.InSight.NoResponse);
                    }
                }
            }
            catch (SolmetorException)
            {
                // SolmetorExceptions pass through unchanged, and any other exception is wrapped in a
                // SolmetorNetworkException. The same pattern is used by every sender below.
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Non-null only when the client is not offline and the sensor supports resource messages.
        /// The create and destroy methods below treat null as a signal to do nothing.
        /// </summary>
        public Telvaren.ComponentModel.ITelvarenResource SystemResource
        {
            get
            {
                if (State != SolmetorInSightState.Offline && mSettings.ResourceMessagesSupported)
                {
                    return mEventManager.ResourceHandler.SystemResource;
                }

                return null;
            }
        }

        /// <summary>
        /// The four resources are created in a fixed order, and mSettings.ReadResources runs only
        /// after all of them exist.
        /// </summary>
        public void CreateTelvarenResources()
        {
            if (SystemResource == null)
            {
                return;
            }

            CreateTestRunResource();
            CreateEzToolConfigResource();
            CreateResultsQueueResource();
            CreateIlluminationResource();
            mSettings.ReadResources();
        }

        /// <summary>
        /// Only the test-run resource is destroyed here. The other three created above are not
        /// touched.
        /// </summary>
        public void DestroyTelvarenResources()
        {
            if (SystemResource == null)
            {
                return;
            }

            DestroyTestRunResource();
        }

        /// <summary>
        /// Takes the data cell in the data build cell collection, re-initializes it, 
        /// and then stores it in a new collection.  Following this, the graphics
        /// build collection is re-initialized.
        /// </summary>
        public void ClearResultElements()
        {
            // Locking on this instance makes replacing the three build collections atomic with
            // respect to other code that locks the same instance.
            lock (this)
            {
                TelvarenTrace.Comm.Isp.Info.TraceMessage("ClearResultElements");

                // Element 0 must exist in mDataBuild. That first cell carries over into the new
                // collection, and every other cell is dropped.
                SolmetorCell firstCell = mDataBuild[0];
                mDataBuild = new SolmetorCellCollection();
                mDataBuild.StoreItem(firstCell);

                mGraphicsBuild = new SolmetorGraphicCollection();

                mAuthorizedValuesBuild = new SolmetorAuthorizedValueCollection();
            }
        }

        /// <summary>
        /// Maps each location in the current authorized-values build to its value. If two entries
        /// share a location, the indexer assignment keeps the later one. An empty build yields an
        /// empty dictionary.
        /// </summary>
        public Dictionary<SolmetorCellLocation, object> GetAuthorizedValues()
        {
            Dictionary<SolmetorCellLocation, object> values = new Dictionary<SolmetorCellLocation, object>();

            foreach (SolmetorAuthorizedValue avr in mAuthorizedValuesBuild)
            {
                values[avr.Location] = avr.Value;
            }

            return values;
        }

        /// <summary>
        /// Sends IspMsgFileCmd.GenListComplete to an instance of SolmetorInSight.
        /// This method waits for data to be returned.
        /// </summary>
        public void SendRequestFileList(string type, string host, string username, string password)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                if (!String.IsNullOrEmpty(host))
                {
                    host = FixPath("ftp://" + host);
                }

                if (!ProcessorConstants.IsEncryptJobLoadSaveSupported)
                {
                    // Plain layout: a 32-byte username, a 32-byte password, a 16-byte type, then
                    // the host padded to a multiple of 4. The declared size 84 is the 80 fixed
                    // bytes plus 4. The rounding (n + 4) & ~3 always adds at least one byte, so a
                    // 10-character host gives 12 and a 12-character host gives 16.
                    mWriter.Compose(IspMsgType.File, 0, 84 + ((host.Length + 4) & ~3));

                    mWriter.Write(username, 32);
                    mWriter.Write(password, 32);
                    mWriter.Write(type, 16);
                    mWriter.Write(host, (mWriter.GetStringSize(host) + 4) & ~3);
                }
                else
                {
                    // Fixed-size layout: two 32-byte key blocks, a 16-byte type, a 256-byte host,
                    // a 128-byte username and a 128-byte password block. These add up to
                    // 32+32+16+256+128+128 = 592 bytes, plus 4 gives the declared 596.
                    mWriter.Compose(IspMsgType.File, 0, 596);

                    // Only the first 16 bytes of the 32-byte block come from IspSocket.SpecialKey,
                    // and the rest stay zero. The same block is then written twice.
                    byte[] key = new byte[32];
                    Array.Copy(IspSocket.SpecialKey, key, 16);
                    mWriter.Write(key);
                    mWriter.Write(key);

                    mWriter.Write(type, 16);
                    mWriter.Write(host, 256);

                    // Username and password bytes come from the IspEncoding for this client's
                    // Language.
                    IspEncoding encoding = IspEncoding.GetEncoding(Language);
                    byte[] temp = new byte[128];

                    // An encoded name longer than 128 bytes makes CopyTo throw. Inside this try,
                    // that surfaces as a SolmetorNetworkException.
                    encoding.GetBytes(username).CopyTo(temp, 0);
                    mWriter.Write(temp);

                    // The buffer is cleared between fields so leftover username bytes do not trail
                    // a shorter password.
                    Array.Clear(temp, 0, temp.Length);
                    encoding.GetBytes(password).CopyTo(temp, 0);

                    // The 128-byte password buffer goes through Telephone.Call, and the array it
                    // returns is what gets written, not the raw bytes.
                    temp = Telephone.Call(temp);
                    mWriter.Write(temp);
                }

                // The MsgWaiter is given the composed writer and waits for a FileList reply. The
                // list data itself is not handled in this method.
                MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.FileList);
                if (!w.MsgReceived && !w.MessageBoxOpened)
                {
                    throw new SolmetorNetworkException(Resources.InSight.NoResponse);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMsgFileCmd.Save to an instance of SolmetorInSight.  This method
        /// does not retrieve data from the remote sensor.
        /// </summary>
        public void SendFileSave(string fileName, string username, string password)
        {
            // This overload passes checkPath as true, so loopback addresses in the path are
            // rewritten.
            this.SendFileSave(fileName, username, password, true);
        }

        /// <summary>
        /// Sends IspMsgFileCmd.Save to an instance of SolmetorInSight.  This method
        /// does not retrieve data from the remote sensor.
        /// </summary>
        public void SendFileSave(string fileName, string username, string password, bool checkPath)
        {
            CheckConnected();
            CheckBusy();

            if (checkPath)
            {
                const string localhost = "127.0.0.1";
                // Here saving file, replace 127.0.0.1 with local address. Sensor knows nothing about
                // proxy, so saving "ftp://127.0.0.1:54321/file.job" ...saves the file in a folder
                // named "127.0.0.1:54321". Prevent that.
                int pos = fileName.IndexOf(localhost);
                if (pos != -1)
                {
                    fileName = fileName.Substring(0, pos) + mSocket.HostAddressAsString +
                               fileName.Substring(pos + localhost.Length);
                }
            }

            try
            {
                // The path is recorded before composing, so mLastFileSaved holds it even if
                // composing or sending then fails.
                mLastFileSaved = fileName;

                if (!ProcessorConstants.IsEncryptJobLoadSaveSupported)
                {
                    // The declared size 68 is the two 32-byte credential fields plus 4. The path
                    // is padded with the same +4 rounding as the file-list request.
                    mWriter.Compose(IspMsgType.Save, 0, 68 + ((fileName.Length + 4) & ~3));

                    mWriter.Write(username, 32);
                    mWriter.Write(password, 32);
                    mWriter.Write(fileName, (mWriter.GetStringSize(fileName) + 4) & ~3);
                }
                else
                {
                    // 580 = 32 + 32 + 256 + 128 + 128 plus 4. This is the file-list layout without
                    // its 16-byte type field.
                    mWriter.Compose(IspMsgType.Save, 0, 580);

                    byte[] key = new byte[32];
                    Array.Copy(IspSocket.SpecialKey, key, 16);
                    mWriter.Write(key);
                    mWriter.Write(key);

                    mWriter.Write(fileName, 256);

                    IspEncoding encoding = IspEncoding.GetEncoding(Language);
                    byte[] temp = new byte[128];

                    encoding.GetBytes(username).CopyTo(temp, 0);
                    mWriter.Write(temp);

                    Array.Clear(temp, 0, temp.Length);
                    encoding.GetBytes(password).CopyTo(temp, 0);

                    temp = Telephone.Call(temp);
                    mWriter.Write(temp);
                }

                // Save is fire-and-forget: the message is sent and no reply is awaited.
                SendBuffer(mWriter);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMsgFileCmd.Load to an instance of SolmetorInSight.
        /// This method does not retrieve data from the remote sensor.
        /// </summary>
        public void SendLoadFile(string fileName, string username, string password)
        {
            // This overload passes checkPath as true, so the name goes through FixPath before
            // sending.
            this.SendLoadFile(fileName, username, password, true);
        }

        /// <summary>
        /// Sends IspMsgFileCmd.Load to an instance of SolmetorInSight.
        /// This method does not retrieve data from the remote sensor.
        /// </summary>
        public void SendLoadFile(string fileName, string username, string password, bool checkPath)
        {
            CheckConnected();
            CheckBusy();

            // The load is refused with a locked exception, not queued, while the event manager
            // reports events blocked.
            if (mEventManager.EventsBlocked)
            {
                throw new SolmetorInSightLockedException(Resources.InSight.FileOperationInProgress);
            }

            // completed is set only on failure. In that case the finally block clears the
            // load-expressions flag. On success this method leaves the flag set.
            bool completed = false;
            try
            {
                // The job test is a case-insensitive ".job" suffix check. Because it runs on every
                // call, a non-job load resets mLastLoadJob to false.
                mLastLoadJob = fileName.EndsWith(".job", StringComparison.CurrentCultureIgnoreCase);

                // ".upd" files also set the load-expressions flag, even though mLastLoadJob stays
                // false for them.
                if (mLastLoadJob || fileName.EndsWith(".upd", StringComparison.CurrentCultureIgnoreCase))
                {
                    SetLoadExpressionsInProgress(true);
                }
                TelvarenTrace.Comm.Isp.Info.TraceMessage("SendLoadFile: {0}", fileName);
                if (checkPath)
                {
                    // FixPath runs after the trace, so the trace shows the name as the caller
                    // passed it.
                    fileName = FixPath(fileName);
                }

                if (!ProcessorConstants.IsEncryptJobLoadSaveSupported)
                {
                    mWriter.Compose(IspMsgType.Load, 0, 68 + ((fileName.Length + 4) & ~3));

                    mWriter.Write(username, 32);
                    mWriter.Write(password, 32);
                    mWriter.Write(fileName, (mWriter.GetStringSize(fileName) + 4) & ~3);
                }
                else
                {
                    mWriter.Compose(IspMsgType.Load, 0, 580);

                    byte[] key = new byte[32];
                    Array.Copy(IspSocket.SpecialKey, key, 16);
                    mWriter.Write(key);
                    mWriter.Write(key);

                    mWriter.Write(fileName, 256);

                    IspEncoding encoding = IspEncoding.GetEncoding(Language);
                    byte[] temp = new byte[128];

                    encoding.GetBytes(username).CopyTo(temp, 0);
                    mWriter.Write(temp);

                    Array.Clear(temp, 0, temp.Length);
                    encoding.GetBytes(password).CopyTo(temp, 0);

                    temp = Telephone.Call(temp);
                    mWriter.Write(temp);
                }

                try
                {
                    // Events are blocked before the send. If sending throws, they are unblocked
                    // and the exception goes on to the outer handlers. On success they stay
                    // blocked after this method returns.
                    BlockEvents();
                    SendBuffer(mWriter);
                }
                catch (Exception)
                {
                    UnblockEvents();
                    throw;
                }
            }
            catch (SolmetorException)
            {
                completed = true;
                throw;
            }
            catch (Exception se)
            {
                completed = true;

                throw new SolmetorNetworkException(se);
            }
            finally
            {
                if (completed)
                {
                    SetLoadExpressionsInProgress(false);
                }
            }
        }

        /// <summary>
        /// Sends IspMsgGetProfile to an instance of SolmetorInSight.
        /// This method waits for data to be returned.
        /// </summary>
        public void SendGetProfile(SolmetorProfile.ProfileFlags flags, SolmetorCellLocation location)
        {
            CheckConnected();
            CheckBusy();

            // When EXECFROM is set, the profile's existing item data is cleared before the new
            // request is sent.
            if ((flags & SolmetorProfile.ProfileFlags.EXECFROM) != 0)
            {
                mProfile.ClearItemData();
            }

            try
            {
                mWriter.Compose(IspMsgType.GetProfile, (short)flags, location, 8);

                // 90000 is passed as this waiter's wait time for ProfileComplete. Other waiters in
                // this file use the constructor without that argument.
                MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.ProfileComplete, 90000);
                if (!w.MsgReceived && !w.MessageBoxOpened)
                {
                    throw new SolmetorNetworkException(Resources.InSight.NoResponse);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMessageBox.IspMsgMBSelect to an instance of SolmetorInSight.
        /// This method does not wait for data to be returned.
        /// </summary>
        /// <param name="flags">Type of button to push on the message box.</param>
        public void SendMessageBoxSelect(MessageBoxFlags flags)
        {
            // There is no busy check here, unlike most senders, so a message-box answer can be
            // sent while the client is busy.
            CheckConnected();

            try
            {
                // The 0x1000 bit is ORed with the button flags and sent as the short parameter.
                mWriter.Compose(IspMsgType.MBSelect, (short)(0x1000 | (int)flags), 4);

                SendBuffer(mWriter);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }

            // Any of Cancel, OK, Yes or No marks the box closed. Other flags leave mMessageBoxOpen
            // as it was. These lines run only after a successful send, because a send failure
            // throws first.
            if ((flags & MessageBoxFlags.Cancel) != 0)
            {
                mMessageBoxOpen = false;
            }
            if ((flags & MessageBoxFlags.OK) != 0)
            {
                mMessageBoxOpen = false;
            }
            if ((flags & MessageBoxFlags.Yes) != 0)
            {
                mMessageBoxOpen = false;
            }
            if ((flags & MessageBoxFlags.No) != 0)
            {
                mMessageBoxOpen = false;
            }

            // Runs after every successful select, whatever the flags were.
            GrabMessageBoxPreventedData();
        }

        /// <summary>
        /// Sends IspMessageWidget.IspMsgDialogEvent to an instance of SolmetorInSight.
        /// </summary>
        public void SendDialogEvent(SolmetorCellLocation location, int eventNumber, string title, int flags, bool wait)
        {
            CheckConnected();
            CheckBusy();

            // stringSize counts one extra byte, and the padded size uses the +4 rounding. For
            // example, if GetStringSize returns 3, stringSize is 4 and alignStringSize is (4 + 4)
            // & ~3 = 8.
            int stringSize = mWriter.GetStringSize(title) + 1;
            int alignStringSize = (stringSize + 4) & ~3;

            try
            {
                // The declared size is 16 plus the padded title. The unpadded stringSize is
                // written before the title, so the receiver gets the text length separately from
                // the padding.
                mWriter.Compose(IspMsgType.DialogEvent, (short)flags, location, 16 + alignStringSize);

                mWriter.Write(eventNumber);
                mWriter.Write(stringSize);
                mWriter.Write(title, alignStringSize);

                // With wait true, the method blocks until a DialogDataEx reply. Otherwise it sends
                // and returns at once.
                if (wait)
                {
                    MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.DialogDataEx);
                    if (!w.MsgReceived && !w.MessageBoxOpened)
                    {
                        throw new SolmetorNetworkException(Resources.InSight.NoResponse);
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
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMsgWizardEvent to an instance of SolmetorInSight.
        /// This method waits for data to be returned.
        /// </summary>
        public void SendWizardEvent(SolmetorCellLocation location)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                mWriter.Compose(IspMsgType.WizardEvent, 0, location, 12);

                mWriter.Write(0); // Event Number

                // The WizardData reply is awaited under the same rule: no reply is an error unless
                // a message box opened.
                MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.WizardData);
                if (!w.MsgReceived && !w.MessageBoxOpened)
                {
                    throw new SolmetorNetworkException(Resources.InSight.NoResponse);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMsgSelectEvent to an instance of SolmetorInSight.
        /// This method does not wait for data to be returned.
        /// </summary>
        public void SendSelectEvent(SolmetorCellLocation location)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                // Two SelectEvent messages are sent for the same location, with state 1 first and
                // then state 0. If the first send fails, the second is never sent.
                for (int selState = 1; selState >= 0; selState--)
                {
                    mWriter.Compose(IspMsgType.SelectEvent, 0, location, 12);

                    mWriter.Write(selState);

                    SendBuffer(mWriter);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMsgLinkEvent to an instance of SolmetorInSight.
        /// This method does not wait for data to be returned.
        /// </summary>
        public void SendLinkEvent(SolmetorCellLocation location)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                // A location-only message: the declared size is 8 and no extra fields are written.
                mWriter.Compose(IspMsgType.LinkEvent, 0, location, 8);

                SendBuffer(mWriter);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMsgGraphicEvent.IspMsgAdvancedAuthorizationEvent to an instance of SolmetorInSight.
        /// </summary>
        public void SendAuthorizeEvent(SolmetorCellLocation location)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                mWriter.Compose(IspMsgType.AuthorizeEvent, 0, location, 12);

                mWriter.Write(0); // EVENT number is always 0

                SendBuffer(mWriter);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMsgGraphicEvent.IspMsgAdvancedAuthorizationEvent to an instance of SolmetorInSight.
        /// </summary>
        public void SendAuthorizationEvent(string username, SolmetorCellLocation location, bool authorized)
        {
            CheckConnected();
            CheckBusy();

            // The size sent is the username size plus one, but the name itself is written into a
            // fixed 32-byte field. The authorized flag goes as the integer 1 or 0.
            int stringSize = mWriter.GetStringSize(username) + 1;

            try
            {
                mWriter.Compose(IspMsgType.AuthorizationEvent, 0, location, 64);

                mWriter.Write(authorized ? 1 : 0);
                mWriter.Write(stringSize);
                mWriter.Write(username, 32);

                SendBuffer(mWriter);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMsgGraphicEvent.IspMsgAuthorizeChangeEvent to an instance of SolmetorInSight.
        /// </summary>
        public void SendAuthorizeChangeEvent(SolmetorCellLocation location, SolmetorCellLocation[] locations)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                // The body is the location count followed by each location as a row short and a
                // column short, so each location takes 4 bytes. An empty array sends only the
                // count. A null array fails on Length inside the try and surfaces as a
                // SolmetorNetworkException.
                mWriter.Compose(IspMsgType.AuthorizeChangeEvent, 0, location, 12);

                mWriter.Write(locations.Length);
                foreach (SolmetorCellLocation loc in locations)
                {
                    // Row and column are cast to 16 bits when written.
                    mWriter.Write((short)loc.Row);
                    mWriter.Write((short)loc.Column);
                }

                SendBuffer(mWriter);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMsgGraphicEvent.IspMsgAuthorizeChangeAdvancedEvent to an instance of SolmetorInSight.
        /// </summary>
        public void SendAuthorizeChangeAdvancedEvent(SolmetorCellLocation location, SolmetorCellLocation[] locations,
                                                     string username, string password)
        {
            CheckConnected();
            CheckBusy();

            // The password is encoded with the writer's language into a 128-byte buffer and passed
            // through Telephone.Call before the try. An encoded password longer than 128 bytes
            // therefore throws from CopyTo unwrapped, not as a SolmetorNetworkException.
            byte[] encryptedPassword = new byte[128];
            IspEncoding.GetEncoding(mWriter.Language).GetBytes(password).CopyTo(encryptedPassword, 0);
            encryptedPassword = Telephone.Call(encryptedPassword);

            int usernameSize = mWriter.GetStringSize(username) + 1;
            int passwordSize = mWriter.GetStringSize(password) + 1;
            // Both sizes get one extra byte and are padded with the +4 rounding. For example,
            // sizes 5 and 8 become 8 and 12, so 16 + 20 = 36 is declared.
            int alignedRequirement = ((usernameSize + 4) & ~3) + ((passwordSize + 4) & ~3);

            try
            {
                mWriter.Compose(IspMsgType.AuthorizeChangeAdvancedEvent, 0, location, 16 + alignedRequirement);

                // Body order: the location count, a 128-byte username field, the returned password
                // block, then the row and column shorts for each location.
                mWriter.Write(locations.Length);
                mWriter.Write(username, 128);
                mWriter.Write(encryptedPassword);

                foreach (SolmetorCellLocation loc in locations)
                {
                    mWriter.Write((short)loc.Row);
                    mWriter.Write((short)loc.Column);
                }

                SendBuffer(mWriter);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMsgSntpSyncEvent to an instance of SolmetorInSight.
        /// </summary>
        public void SendSNTPSync()
        {
            CheckConnected();
            CheckBusy();

            try
            {
                // The message has only its 4-byte declared size and no body, and nothing is
                // awaited.
                mWriter.Compose(IspMsgType.SntpSync, 0, 4);

                SendBuffer(mWriter);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMsgLoadBuf to an instance of SolmetorInSight.
        /// This method does not accept a remote file path only a local file path.
        /// </summary>
        public void SendLoadBuf(string filename)
        {
            // The path overloads default to not waiting for update complete, keeping the file
            // name, and target 0.
            SendLoadBuf(filename, false, false, 0);
        }

        public void SendLoadBuf(string filename, int target)
        {
            SendLoadBuf(filename, false, false, target);
        }

        public void SendLoadBuf(string filename, bool waitForUpdateComplete)
        {
            SendLoadBuf(filename, waitForUpdateComplete, false, 0);
        }

        /// <summary>
        /// Sends IspMsgLoadBuf to an instance of SolmetorInSight.
        /// This method does not accept a remote file path only a local file path.
        /// <param name="filename">Full path to a file on the local system.</param>
        /// <param name="waitForUpdateComplete"></param>
        /// <param name="ignoreFileName"></param>
        /// </summary>
        public void SendLoadBuf(string filename, bool waitForUpdateComplete, bool ignoreFileName, int target)
        {
            CheckConnected();
            CheckBusy();

            // check the file exits:
            FileInfo info = new FileInfo(filename);
            // FileInfo.Length throws FileNotFoundException for a missing file here, before the try
            // blocks below, so that case is neither traced nor wrapped. The upper bound matters
            // because the stream overload casts the length to int.
            if (info.Length == 0 || info.Length > Int32.MaxValue)
            {
                throw new ArgumentException($"File:{filename} empty or too large.", nameof(filename));
            }

            string fileExt = "";
            // The extension is the text from the last dot onward, dot included. A path with no dot
            // leaves fileExt empty.
            int dotIndex = filename.LastIndexOf(".");
            if (dotIndex != -1)
            {
                fileExt = filename.Substring(dotIndex);
            }

            // This comparison is case-sensitive, so ".JOB" leaves CachedFileName as it was. The
            // stream overload checks ".job" case-insensitively for mLastLoadJob.
            if (fileExt.Equals(".job"))
            {
                // this will be the local filename of the job
                if (ignoreFileName)
                {
                    CachedFileName = null;
                }
                else
                {
                    CachedFileName = filename;
                }
            }

            string imageFileName = null;
            // The image check ignores case, so ".BMP" or ".Jpeg" also record the name for sending
            // after the load.
            if (IsImageExtension(fileExt))
            {
                imageFileName = filename;
            }

            TelvarenTrace.Comm.Isp.Info.TraceMessage("SendLoadBuf: {0}", filename);

            // on error we need to clear the cache file name
            try
            {
                try
                {
                    using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                    {
                        // The name passed on is the cached job name if one is set, otherwise the
                        // image path, otherwise null.
                        var fn = CachedFileName != null ? CachedFileName :
                                 imageFileName != null ? imageFileName : null;
                        SendLoadBuf(fs, fileExt, false, waitForUpdateComplete, target, fn);
                    }
                }
                catch (FileNotFoundException e)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage("SendLoadBuf: {0}", e.Message);
                    throw;
                }
                catch (IOException e)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage("SendLoadBuf: {0}", e.Message);
                    throw;
                }
                catch (SolmetorException)
                {
                    throw;
                }
                catch (Exception se)
                {
                    throw new SolmetorNetworkException(se);
                }
            }
            catch
            {
                CachedFileName = null;
                throw;
            }
        }

        public void SendLoadBuf(Stream inStream, string fileExt)
        {
            SendLoadBuf(inStream, fileExt, false, false);
        }
        public void SendLoadBuf(Stream inStream, string fileExt, string fileName)
        {
            SendLoadBuf(inStream, fileExt, false, false, 0, fileName);
        }
        public void SendLoadBuf(Stream inStream, string fileExt, bool wait, bool waitForUpdateComplete)
        {
            SendLoadBuf(inStream, fileExt, wait, waitForUpdateComplete, 0, null);
        }

        public void SendLoadBuf(Stream inStream, string fileExt, bool wait, bool waitForUpdateComplete, int target, string fileName)
        {
            CheckConnected();
            CheckBusy();

            // The extension is normalized to start with a dot, so "job" and ".job" are handled
            // alike.
            if (!fileExt.StartsWith("."))
            {
                fileExt = "." + fileExt;
            }

            // Only BMP input is examined for 16-bit depth. The stream that comes back is rewound
            // because a converted stream is left at its end after saving.
            if (IsBmpExtension(fileExt))
            {
                inStream = Inflate16BitColorTo24bit(inStream);
                inStream.Position = 0;
            }

            // The remote name is cached only when no cached name exists and a name was supplied. A
            // value the path overload already set is kept.
            if (fileExt == ".job")
            {
                // this will be a remote file name
                if (CachedFileName == null && !string.IsNullOrEmpty(fileName))
                {
                    CachedFileName = fileName;
                }
            }

            // The two BlockEvents calls here pair with the two UnblockEvents calls in finally, so
            // the counts stay matched on every path. Changing one side without the other leaves
            // them unbalanced.
            mEventManager.BlockEvents();

            mEventManager.BlockEvents();
            // completed marks failure, as in SendLoadFile, and decides whether finally clears the
            // load-expressions flag.
            bool completed = false;
            try
            {
                // Unlike the check above, this job test ignores case, by upper-casing both sides
                // in the invariant culture.
                mLastLoadJob = fileExt.ToUpper(CultureInfo.InvariantCulture).Equals(".job".ToUpper(CultureInfo.InvariantCulture));
                if (mLastLoadJob)
                {
                    SetLoadExpressionsInProgress(true);
                }
                using (TelvarenTrace.Comm.Isp.Info.TraceBlock("SendLoadBuf"))
                {
                    // The cast relies on the length fitting in Int32. The path overload checks
                    // this, but callers that pass a stream directly are not checked. Length also
                    // requires a stream that supports seeking.
                    int fileLength = (int)inStream.Length;

                    // Data goes out in chunks of at most 19800 bytes. For example, a 50000-byte
                    // file is sent as 19800, 19800 and 10400 bytes with sequences 0, 1 and 2, and
                    // only the last chunk carries the final flag 1.
                    const int chunkSize = 19800;

                    TelvarenTrace.Comm.Isp.Sent.TraceMessage("{0}, TotalLength = {1}, ChunkSize = {2}",
                        fileExt, fileLength, chunkSize);

                    var emulator = Sensor.SystemType.IsEmulator();
                    try
                    {
                        int remainingLength = fileLength;
                        int currentLength;
                        byte[] chunk = new byte[chunkSize];

                        // Both waiters are constructed before any chunk is sent, and WaitOne is
                        // called only after the last chunk has gone out.
                        MsgWaiter waiter = null;
                        if (wait)
                        {
                            waiter = new MsgWaiter(this, IspMsgType.LoadBuf);
                        }

                        MsgWaiter updateWaiter = null;
                        if (waitForUpdateComplete)
                        {
                            updateWaiter = new MsgWaiter(this, IspMsgType.UpdateComplete);
                        }

                        int sequence = 0;
                        int streamLen = 0;

                        while (remainingLength > 0)
                        {
                            currentLength = remainingLength >= chunkSize ? chunkSize : remainingLength;

                            // Chunk header fields, in order: the sequence short, the chunk length
                            // short, the last-chunk byte, the target byte, the nominal chunk size
                            // short, the total length int, and an 8-byte extension field. The
                            // sequence short wraps after 32767 chunks, about 649 MB at this chunk
                            // size.
                            mWriter.Compose(IspMsgType.LoadBuf, 0, 4);

                            mWriter.Write((short)sequence);
                            mWriter.Write((short)currentLength);
                            // The final flag is set when the remaining length is at most one
                            // chunk, meaning this chunk carries everything left.
                            mWriter.Write((remainingLength <= chunkSize) ? (byte)1 : (byte)0);
                            mWriter.Write((byte)target);
                            mWriter.Write((short)chunkSize);
                            mWriter.Write(fileLength);
                            mWriter.Write(fileExt, 8);

                            int charsRead = 0;
                            int thisRead = 0;

                            // Stream.Read may return fewer bytes than requested, because some
                            // implementations don't block until the full number of bytes is read.
                            // Therefore the chunk is read in a loop until it is complete.
                            while (charsRead < currentLength && thisRead >= 0)
                            {

                                thisRead = inStream.Read(chunk, 0, (currentLength - charsRead));

                                // Each partial read goes straight into the writer, so several
                                // reads assemble one chunk body in order. The chunk array is
                                // reused from offset 0 each time.
                                mWriter.Write(chunk, 0, thisRead);

                                if (thisRead > 0)
                                    charsRead = charsRead + thisRead;
                                else
                                    throw new EndOfStreamException("Stream ended before its reported length.");
                            }

                            remainingLength -= currentLength;

                            // After the last chunk's data, zero bytes pad the message to a 4-byte
                            // boundary. For example, writer position 10411 rounds to 10412 and
                            // gets one zero byte.
                            if (remainingLength == 0)
                            {
                                int writePos = (int)mWriter.Position;

                                for (int cnt = ((writePos + 3) & ~3), pad = 0; pad < (cnt - writePos); pad++)
                                {
                                    mWriter.Write((byte)0);
                                }
                            }

                            SendBuffer(mWriter);

                            sequence++;
                            streamLen += currentLength;
                        }

                        // The client's own BlockEvents runs once all chunks are sent. With wait
                        // true, the method then blocks for the LoadBuf reply. With
                        // waitForUpdateComplete, it sends GUI ready before blocking for
                        // UpdateComplete.
                        BlockEvents();
                        if (wait)
                        {
                            waiter.WaitOne();
                        }

                        if (waitForUpdateComplete)
                        {
                            SendGUIReady();
                            updateWaiter.WaitOne();
                        }
                    }
                    catch (IOException e)
                    {
                        // Every failure path sets completed. IO and Solmetor exceptions are traced
                        // and rethrown unchanged, and any other exception is traced and wrapped.
                        completed = true;
                        TelvarenTrace.Comm.Isp.Error.TraceMessage("SendLoadBuf: {0}", e.Message);
                        throw;
                    }
                    catch (SolmetorException e)
                    {
                        completed = true;
                        TelvarenTrace.Comm.Isp.Error.TraceMessage("SendLoadBuf: {0}", e.Message);
                        throw;
                    }
                    catch (Exception se)
                    {
                        completed = true;
                        TelvarenTrace.Comm.Isp.Error.TraceMessage("SendLoadBuf: {0}", se.Message);
                        throw new SolmetorNetworkException(se);
                    }
                }
            }
            finally
            {
                if (completed)
                {
                    SetLoadExpressionsInProgress(false);
                }
                // The event manager is unblocked on success and failure alike, unlike the
                // client-level BlockEvents above, which this method does not undo.
                mEventManager.UnblockEvents();

                mEventManager.UnblockEvents();
            }

            try
            {
                // The image name goes out only after a successful load of a named .bmp, .jpg or
                // .jpeg. A failure here is traced and swallowed, so it never fails the load
                // itself.
                if (!completed && !string.IsNullOrEmpty(fileName) && IsImageExtension(fileExt))
                {
                    SendImageName(fileName);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.Comm.Isp.Error.TraceException(ex);
            }

        }

        /// <summary>
        /// All three extension checks compare against a literal that includes the dot, ignoring
        /// case in the invariant culture.
        /// </summary>
        private static bool IsImageExtension(string fileExt) => IsBmpExtension(fileExt) || IsJpgExtension(fileExt) || IsJpegExtension(fileExt);

        private static bool IsBmpExtension(string fileExt) => string.Equals(fileExt, ".bmp", StringComparison.InvariantCultureIgnoreCase);

        private static bool IsJpgExtension(string fileExt) => string.Equals(fileExt, ".jpg", StringComparison.InvariantCultureIgnoreCase);

        private static bool IsJpegExtension(string fileExt) => string.Equals(fileExt, ".jpeg", StringComparison.InvariantCultureIgnoreCase);

        //this method will inflate 16-bit color stream to 24-bit color stream
        //on inflation fail, stream returned unchanged.
        private Stream Inflate16BitColorTo24bit(Stream stream)
        {
            // Offset 28 of a standard BMP header holds the bits-per-pixel field. Two bytes are
            // read there and the stream is rewound.
            stream.Seek(28, SeekOrigin.Begin);
            byte[] ba = new byte[2];
            stream.Read(ba, 0, ba.Length);
            stream.Position = 0; // moves stream position to zero, in order to not leave it uninitialized

            // Only a depth of exactly 16 leads to conversion. Any other value returns the
            // original, rewound stream.
            if (BitConverter.ToInt16(ba, 0) == 16)
            {
                try
                {
                    MemoryStream output = new MemoryStream();
                    // The decoded image is drawn at full size onto a new 24bpp bitmap, which is
                    // saved as BMP into a new MemoryStream. On any failure the empty catch falls
                    // through and the original stream is returned, and the caller rewinds
                    // whichever stream comes back.
                    using (Bitmap bitmap = (Bitmap)Image.FromStream(stream))
                    {
                        var width = bitmap.Width;
                        var height = bitmap.Height;

                        using (Bitmap inflatedBitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
                        {
                            using (Graphics g = Graphics.FromImage(inflatedBitmap))
                            {
                                g.DrawImage(bitmap, 0, 0, new Rectangle(0, 0, width, height), GraphicsUnit.Pixel);
                            }
                            inflatedBitmap.Save(output, ImageFormat.Bmp);
                        };
                    }

                    // This MemoryStream is positioned at its end after Save, and the caller resets
                    // it to 0.
                    return output;
                }
                catch
                {
                }
            }
            return stream;
        }

        /// <summary>
        /// Sends IspMessageMisc.IspMsgRestoreDlgCells to an instance of SolmetorInSight.
        /// </summary>
        public void SendRestoreDlgCells(byte[] backupData)
        {
            CheckConnected();
            CheckBusy();

            // Null or empty data returns quietly after the connection and busy checks, and nothing
            // is sent.
            if (backupData == null || backupData.Length == 0)
            {
                return;
            }

            try
            {
                // The body is the raw backup bytes. The declared size is 4 plus their length, with
                // no padding to 4.
                mWriter.Compose(IspMsgType.RestoreDlgData, 0, 4 + backupData.Length);

                mWriter.Write(backupData);

                // Unlike the other waiters, this one's result is not checked, so the refresh below
                // runs even if EmptyRange never arrives within MaxWaitTime.
                new MsgWaiter(this, mWriter, IspMsgType.EmptyRange, MsgWaiter.MaxWaitTime);

                // After the restore, expressions and tags are reread and a new result is built,
                // both with the argument true.
                GrabExpressionsAndTags(true);

                MakeNewResult(true);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        /// <summary>
        /// Sends IspMessageMisc.IspMsgRequestIPsecRuleList to an instance of SolmetorInSight.
        /// </summary>
        internal void SendGetIPsecRuleList()
        {
            CheckConnected();

            // There is no busy check. The method returns without sending when mSettings says the
            // sensor does not support this message type.
            if (!mSettings.SupportsIspMsgType(IspMsgType.RequestIPsecRuleList))
            {
                return;
            }

            try
            {
                mWriter.Compose(IspMsgType.RequestIPsecRuleList, 2);

                MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.IPsecRuleList);
                if (!w.MsgReceived && !w.MessageBoxOpened)
                {
                    throw new SolmetorNetworkException(Resources.InSight.NoResponse);
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

        public void SendBeadPathGraphic(SolmetorGraphicBeadPath beadpath)
        {
            // Both bead-path senders call SendBeadPath with EditBeadPathEvent. Graphic edits pass
            // no caliper flags, and area edits pass FillEdge1, FillEdge2 and Ignore together.
            SendBeadPath(beadpath, IspMsgType.EditBeadPathEvent, SolmetorGraphicBeadPath.CaliperInspectionFlags.None);
        }

        public void SendBeadPathAreas(SolmetorGraphicBeadPath beadpath)
        {
            SolmetorGraphicBeadPath.CaliperInspectionFlags aflags = SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge1 |
                                                               SolmetorGraphicBeadPath.CaliperInspectionFlags.FillEdge2 |
                                                               SolmetorGraphicBeadPath.CaliperInspectionFlags.Ignore;
            SendBeadPath(beadpath, IspMsgType.EditBeadPathEvent, aflags);
        }

        public void SendRunSingleInit(SolmetorCellLocation location, string expr)
        {
            CheckConnected();

            // With no expression given, the method fetches expressions for this one cell and uses
            // its stored text. A failed fetch or an empty expression is traced, and the method
            // returns without sending or setting the edit flag.
            if (String.IsNullOrEmpty(expr))
            {
                try
                {
                    GrabExpressionsAndTags(new SolmetorCellRange(location));
                    expr = mExpressions[location].Expression;
                }
                catch (Exception e)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage(
                        "SendRunSingleInit: Exception while getting expression: {0}", e.Message);
                    return;
                }
                if (String.IsNullOrEmpty(expr))
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage("SendRunSingleInit: No expression available");
                    return;
                }
            }

            // The edit flag is set before composing and cleared on every failure path below. On
            // success it stays set, and SendRunSingleCancel clears it.
            SetEditInProgress(true);

            // Same sizing as dialog events: the string size plus one, padded with the +4 rounding,
            // after 12 fixed bytes.
            int stringSize = mWriter.GetStringSize(expr) + 1;
            int alignedStringSize = (stringSize + 4) & ~3;

            try
            {
                mWriter.Compose(IspMsgType.RunSingleInit, 0, location, 12 + alignedStringSize);

                mWriter.Write(stringSize);
                mWriter.Write(expr, alignedStringSize);

                // This waiter is given two reply types, LastInGroup and UpdateComplete, and a wait
                // argument of 90000.
                MsgWaiter w = new MsgWaiter(this, mWriter, IspMsgType.LastInGroup, IspMsgType.UpdateComplete, 90000);
                if (!w.MsgReceived && !w.MessageBoxOpened)
                {
                    // The client is disconnected before NoResponse is thrown. That exception is
                    // caught below as a SolmetorException, which also clears the edit flag.
                    DisconnectIspClient();
                    throw new SolmetorNetworkException(Resources.InSight.NoResponse);
                }
            }
            catch (SolmetorException)
            {
                SetEditInProgress(false);
                throw;
            }
            catch (Exception se)
            {
                SetEditInProgress(false);
                // Only non-Solmetor failures send a cancel to the sensor.
                SendRunSingleCancel();
                throw new SolmetorNetworkException(se);
            }
        }

        public void SendRunSingleCancel()
        {
            // The edit flag and the last property-sheet cell are reset before the connection
            // check, so local state is cleared even if CheckConnected then fails.
            SetEditInProgress(false);

            mLastPropertySheetCell = null;

            CheckConnected();

            try
            {
                mWriter.Compose(IspMsgType.RunSingleCancel, 0, 4);
                SendBuffer(mWriter);
                // Graphics stored under location (-1, -1) are removed from the build only after
                // the cancel was sent.
                mGraphicsBuild.RemoveAll(new SolmetorCellLocation(-1, -1));
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception se)
            {
                throw new SolmetorNetworkException(se);
            }
        }

    }
}
