/*
 * Reads firmware-update information about InSight sensors into a DeviceModel, along one of two
 * paths chosen by InFailSafeMode. A fail-safe sensor is read over DMCC, with up to two restarts
 * when the connection times out. Any other sensor is read from CogNamer, then from machine status
 * if the telnet port is unknown, then over native mode for the hardware type. When all is set,
 * native mode also supplies versions, state and lock, and the ISP channel supplies the upgrade
 * file. ReadInfo catches every failure into OperationError or Cancelled and sets
 * InformationReadFromCogNamer at the end, except when the IP address is missing.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.InSight.Internal;
using Cognex.Launcher.Sdk.Properties;
using Newtonsoft.Json;

namespace Cognex.Launcher.Sdk.InSight
{
    /// <summary>
    /// InSight network service; ReadServiceInfo is its entry point, and the readers and the restart
    /// helper below serve ReadInfo and ReadDmcc.
    /// </summary>
    class NetworkService : NetworkServiceBase
    {
        #region CogNamerAttribute Codes

        // ReSharper disable once InconsistentNaming
        protected enum InSightCogNamerAttributeThatWeNeed : int
        {
            Hwtype = 0x48
        }
        #endregion CogNamerAttribute Codes

        #region Constructors

        /// <summary>
        /// Sets the supported device types to InSight alone; trackNetwork is passed straight to the
        /// base.
        /// </summary>
        public NetworkService(Factory factory, bool trackNetwork = false)
            : base(factory, trackNetwork)
        {
            _supportedTypes = new[] { CogNamerNetworkDeviceType.InSight };
        }

        #endregion Constructors

        #region ReadDevice(s) Methods

        /// <summary>
        /// Always reads without forcing the connection and without unlocking; readAll decides
        /// whether the full read runs.
        /// </summary>
        protected override Task ReadServiceInfo(DeviceModel model,
            IProgress<DeviceModel> progress, CancellationToken cts, bool readAll = false,
            NetworkCredential userCredentials = null, bool reportStatusError = false)
        {
            return ReadInfo(model, progress, cts, GetUserCredentials(userCredentials), readAll, false, false);
        }

        #endregion ReadDevice(s) Methods

        #region ReadInfo

        /// <summary>
        /// Read the information from the device.
        /// </summary>
        /// <param name="update">The device model to read into</param>
        /// <param name="progress">The progress</param>
        /// <param name="cts">The cancellation token</param>
        /// <param name="userCredentials">Username and password</param>
        /// <param name="all">FALSE will only read the information about the hardware type (From CogNamer), TRUE gathers all info</param>
        /// <param name="forceConnection">Close the active connections.</param>
        /// <param name="unlock">Unlock the camera when reading is complete.</param>
        /// <returns>Nothing</returns>
        protected async Task ReadInfo(DeviceModel update,
            IProgress<DeviceModel> progress, CancellationToken cts, NetworkCredential userCredentials, bool all, bool forceConnection, bool unlock = false)
        {
            // A missing address is recorded and the read stops here.
            if (update.IPAddress == null)
            {
                // Returning here skips the final step, so InformationReadFromCogNamer stays
                // unchanged for a model with no address.
                update.OperationError = new ArgumentNullException(Resource.FirmwareUpdateService_ReadInfo_The_IP_address_is_missing_);
                return;
            }

            // Factory is healing a link-local address
            if (update.HasLinkLocalAddress)
            {
                GetLogger(update).Log(update, "Camera has a link local IP for increasing the timeout to 120sec");
                // Reconnect delay in seconds: 120 for a link-local address, 35 otherwise. ReadIsp
                // may later replace it with the sensor's own delay, or with 30 when verification
                // checks are overridden.
                update.RebootReconnectDelay = 120;
            }
            else
            {
                update.RebootReconnectDelay = 35;
            }

            userCredentials = GetUserCredentials(userCredentials);
            GetLogger(update).Log(update, "Reading the information for: {0}", update.HostName);

            // Assume it is supported unless we find out otherwise
            update.UpgradeSupported = true;

            try
            {
                ReportProgress(update, progress, Resource.FirmwareUpdateService_ReadInfo_Reading_sensoring_information, 0, all);

                // If this is a fail-safe camera then we need to connect to the DMCC port and extract info first
                if (update.InFailSafeMode)
                {
                    // A fail-safe sensor is read only over DMCC. CogNamer, native mode and ISP
                    // reads are skipped, so HwType and the other native-mode fields are not filled
                    // on this path.
                    await ReadDmcc(update, progress, cts);
                    ReportProgress(update, progress, Resources.ReadFailsafeInformation, 50, all);
                }
                else
                {
                    // Attributes come from the sensor advertising over UDP with CogNamer
                    await Task.Run(() => ReadCogNamer(update, progress, cts, false), cts);
                    ReportProgress(update, progress, Resources.ReadCogNamerInformation, 50, all);

                    // Reading the monitor data from machine status
                    if (update.TelnetPort <= 0)  // We get the telnet port from the CogNamer server. Missing means it wasnt in the message and needs to come from machineStatus
                    {
                        // ReadMonitor is synchronous; the token passed to Task.Run only keeps it
                        // from starting and does not interrupt a read in progress.
                        await Task.Run(() => ReadMonitor(update, progress, cts), cts);
                    }

                    // Hardware Type and other hardware state comes from NativeMode
                    if (update.HwType < 1 || all)
                    {
                        // ReadNativeMode stores its own failures in OperationError and returns
                        // normally, so a failed connection leaves HwType below 1 and the next step
                        // marks the upgrade unsupported.
                        await Task.Run(() => ReadNativeMode(update, all, unlock, userCredentials.UserName,
                            userCredentials.Password, progress), cts);
                        ReportProgress(update, progress, Resources.ReadNativeMode, 75, all);
                    }

                    // Use the map to determine the upgrade type and system type vs. the HW Type
                    if (update.HwType > 0)
                    {
                        // SysType and UpdType both take the converted type. ConvertHWType throws
                        // SdkException on a negative native code; the catch below records it in
                        // OperationError, and the ISP read is skipped.
                        update.SysType = update.UpdType = FirmwareUpdateHelper.ConvertHWType(update.HwType);
                        // OverrideVerificationChecks forces support on even when the native
                        // library rejects the hardware type; backup and restore follow the same
                        // flag.
                        update.UpgradeSupported = FirmwareUpdateHelper.UpdateSupported(update.HwType) || Factory.OverrideVerificationChecks;
                        update.BackupRestoreSupported = update.UpgradeSupported;
                    }
                    else
                    {
                        update.UpgradeSupported = false;
                    }

                    if (all)
                    {
                        ReportProgress(update, progress, Resource.FirmwareUpdateService_ReadInfo_Getting_sensor_update_file_, 0, true);
                        // ReadIsp catches its own errors, so InformationReadFromServices is set
                        // even when the ISP read only stored an error.
                        await Task.Run(() => ReadIsp(update, progress, userCredentials.UserName, userCredentials.Password, forceConnection), cts);
                        update.InformationReadFromServices = true;
                    }
                }

                // This is just complete the read info, not the device is complete.
                ReportProgress(update, progress, Resource.FirmwareUpdateService_ReadInfo_Read_information_complete, 100, all);
            }
            catch (SdkException e)
            {
                // Error code 3 is logged as invalid credentials and sets
                // InvalidLoginToDetermineSupport, leaving OperationError unchanged.
                if (e.ErrorCode == 3)
                {
                    GetLogger(update).Log(update, "Invalid credentials in readinfo\\n {0}", e.ToString());
                    update.InvalidLoginToDetermineSupport = true;
                }
                else
                {
                    GetLogger(update).Log(update, "Exception in readinfo\\n {0}", e.ToString());
                    update.OperationError = e;
                }
            }
            catch (OperationCanceledException)
            {
                // The token's exception is replaced by one with a readable message, and Cancelled
                // is set.
                update.OperationError = new OperationCanceledException(Resource.FirmwareUpdateService_ReadInfo_Reading_sensor_information_has_been_cancelled__unable_to_update);
                update.Cancelled = true;
            }
            catch (Exception e)
            {
                GetLogger(update).Log(update, "Exception in readinfo\\n {0}", e.ToString());
                update.OperationError = e;
            }

            // This is the last step incase they disconnect which will throw an error, we are done reading and closed all our connections
            update.InformationReadFromCogNamer = true;
        }

        /// <summary>
        /// Reads information from a fail-safe camera.
        /// </summary>
        /// <param name="update"></param>
        /// <param name="progress"></param>
        /// <param name="cts"></param>
        protected async Task ReadDmcc(DeviceModel update, IProgress<DeviceModel> progress, CancellationToken cts)
        {
            // Counts restarts triggered by connection timeouts; the limit is checked after each
            // failed attempt.
            int restartCnt = 0;
            ReportProgress(update, progress, Resource.FirmwareUpdateService_ReadInfo_Reading_sensor_status_information_, 0, true);
            // The loop ends by break after a complete read, by an exception, or on cancellation.
            // If the token is already cancelled on entry, nothing is read and the method returns
            // normally.
            while (!cts.IsCancellationRequested)
            {
                bool restart = false;
                try
                {
                    // A new socket is created and disposed on every attempt.
                    using (DmccSocket dmcc = new DmccSocket(mLogger))
                    {
                        var telvarenTask = dmcc.Connect(update);
                        // Connect races a 5000 ms delay. WhenAny does not throw, so the await
                        // below rethrows a faulted Connect, while a timeout or a cancelled delay
                        // falls through to Disconnect.
                        Task t = await Task.WhenAny(telvarenTask, Task.Delay(5000, cts));
                        if (t == telvarenTask)
                        {
                            await telvarenTask;

                            // read our product id
                            string productId = await dmcc.GetProductId();
                            if (!string.IsNullOrEmpty(productId))
                            {
                                try
                                {
                                    update.UpdType = update.ProductId = BitConverter.ToUInt32(
                                        productId.Split('.').Select(byte.Parse)
                                            .Reverse()
                                            .ToArray(), 0);
                                }
                                catch (Exception)
                                {
                                    throw new SdkException(0,
                                        Resource
                                            .FirmwareUpdateService_ReadDmcc_Invalid_data_returned_from_the_faulted_vision_system_);
                                }
                            }
                            else
                            {
                                // An empty or missing product id is treated the same as one that
                                // fails to parse.
                                throw new SdkException(0,
                                    Resource
                                        .FirmwareUpdateService_ReadDmcc_Invalid_data_returned_from_the_faulted_vision_system_);
                            }

                            GetLogger(update).Log(update, "Product ID for faulted sensor {0}", update.ProductId);

                            // read our min version
                            string minVer = await dmcc.GetMinVersion();
                            GetLogger(update).Log(update, "Min version for faulted sensor {0}", minVer);
                            if (Version.TryParse(minVer, out var ver))
                            {
                                // Fields 3 and 4 of the parsed text are swapped, so the version compares
                                // like the versions read from UPD files; a text with fewer than four
                                // fields has nothing to swap and is used as is.
                                update.MinVersion = ver.Revision < 0 ? ver : new Version(ver.Major, ver.Minor, ver.Revision, ver.Build);
                                update.UpgradeSupported = true;
                            }
                            else
                            {
                                GetLogger(update).Log(update, "Failed to parse Min version for faulted sensor {0}", minVer);
                                throw new SdkException(0,
                                    Resource
                                        .FirmwareUpdateService_ReadDmcc_Invalid_data_returned_from_the_faulted_vision_system_);
                            }

                            // Leaves the loop only after both the product id and the minimum
                            // version were read.
                            break;
                        }

                        // Reached only when the 5 second wait ended before Connect completed; a
                        // restart is requested unless the token was cancelled.
                        dmcc.Disconnect();
                        if (!cts.IsCancellationRequested)
                        {
                            restart = true;
                        }
                    }
                }
                catch (ObjectDisposedException)
                {
                    // An ObjectDisposedException is turned into cancellation, which ReadInfo
                    // records with Cancelled set.
                    GetLogger(update).Log(update, "Dmcc Read Cancelled");
                    throw new OperationCanceledException();
                }
                catch (SdkException)
                {
                    // The invalid-data errors leave UpgradeSupported true before they reach
                    // ReadInfo.
                    update.UpgradeSupported = true;
                    throw;
                }
                catch (Exception e)
                {
                    // Every other failure, including a faulted Connect, becomes a
                    // CogNamerCommunicationException with the connect-failure message.
                    GetLogger(update).Log(update, "Dmcc Read Exception: {0} ", e.ToString());
                    throw new CogNamerCommunicationException(Resource.FirmwareUpdateService_ReadDmcc_Unable_to_connect_to_faulted_vision_system_);
                }

                // A cancelled delay lands here and throws OperationCanceledException, so no
                // restart is attempted.
                cts.ThrowIfCancellationRequested();

                if (restart)
                {
                    // Post-increment allows two restarts (count 0 and 1). The third timeout is
                    // reported as a connection failure.
                    if (restartCnt++ < 2)
                    {
                        // Restarts with DefaultUserName and an empty password and waits for the
                        // reboot before the loop reconnects. If the device cannot be resolved it
                        // returns at once, and the loop simply tries again. Exceptions from the
                        // restart are not caught in this method.
                        await CogNamerOrNativeRestart(update, DefaultUserName, "", progress, cts);
                    }
                    else
                    {
                        throw new CogNamerCommunicationException(Resource.FirmwareUpdateService_ReadDmcc_Unable_to_connect_to_faulted_vision_system_);
                    }
                }
            }
        }

        /// <summary>
        /// Reads machinestatus on port 7000
        /// </summary>
        protected void ReadMonitor(DeviceModel update, IProgress<DeviceModel> progress, CancellationToken cts)
        {
            // Connection errors are not caught here; they reach ReadInfo, which then skips the
            // rest of the read.
            ReportProgress(update, progress, Resource.FirmwareUpdateService_ReadInfo_Reading_sensor_status_information_, 0, true);
            using (MachineStatusClient machinestatus = new MachineStatusClient())
            {
                machinestatus.Connect(update.IPAddress);
                TelvarenMachineStatus status = machinestatus.GetStatusBuffer(0);
                // Without a status buffer, the telnet port is assumed to be 23.
                if (status == null)
                {
                    ReportProgress(update, progress, Resource.FirmwareUpdateService_ReadInfo_Unable_to_read_sensor_status_information__Assuming_TelNet_on_port_23_, 0, true);
                    update.TelnetPort = 23;
                    return;
                }

                update.TelnetPort = status.TelnetPort;
            }
        }

        /// <summary>
        /// Read data from NativeModeClient on port 23
        /// </summary>
        /// <param name="update"></param>
        /// <param name="all"></param>
        /// <param name="unlock"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        protected uint ReadNativeMode(DeviceModel update, bool all, bool unlock, string username, string password, IProgress<DeviceModel> progress)
        {
            // Always returns 0; failures are stored in OperationError rather than thrown, so
            // ReadInfo continues after it.
            try
            {
                using (var native = new NativeModeClient(update.GetEncoding()))
                {
                    // Logs in on the telnet port taken from CogNamer or from ReadMonitor.
                    native.Connect(update.IPAddress, username, password, update.TelnetPort);
                    GetLogger(update).Log(update, "Connected NativeMode to {0}", update.IPAddress);

                    // Set only after Connect returns without throwing.
                    update.OperationAuthorized = true;
                    // The hardware type is read only when unknown. Diag mode is reset in finally,
                    // so the sensor leaves it even if a read throws; a diag result of 0 falls back
                    // to the product config query.
                    if (update.HwType < 1)
                    {
                        native.SetDiagMode();
                        try
                        {
                            update.HwType = native.GetHwTypeViaDiag();
                            if (update.HwType == 0)
                                update.HwType = native.GetHwTypeViaGetProdConfigInfo();
                        }
                        finally
                        {
                            native.ResetDiagMode();
                        }
                    }

                    if (all)
                    {
                        // Diag mode is entered again just for the factory version and reset the
                        // same way.
                        native.SetDiagMode();
                        try
                        {
                            update.FactoryInstalledVersion = native.GetSoxVersionViaDiag();
                        }
                        finally
                        {
                            native.ResetDiagMode();
                        }
                        GetLogger(update).Log(update, "ReadInfo {0} Factory Version {1}", update.IPAddress, update.FactoryInstalledVersion);

                        update.MinVersion = native.GetMinVersion();
                        GetLogger(update).Log(update, "ReadInfo {0} Min Version {1}", update.IPAddress, update.MinVersion);
                        // A major of 0 from the sensor is replaced by the native lookup, which
                        // returns int.MaxValue in every field when the type is unknown.
                        if (update.MinVersion.Major == 0)
                        {
                            update.MinVersion = FirmwareUpdateHelper.LookupMinVersion(update.HwType);
                            GetLogger(update).Log(update, "Used Lookup for {0} Min Version {1}", update.IPAddress, update.MinVersion);
                        }

                        update.FlashSize = native.GetFlashSize();
                        GetLogger(update).Log(update, "ReadInfo {0} Flash Size {1}", update.IPAddress, update.FlashSize);

                        update.BootVersion = native.GetApploaderVersion();
                        GetLogger(update).Log(update, "ReadInfo {0} Boot Version {1}", update.IPAddress, update.BootVersion);

                        update.FailSafeVersion = native.GetFailSafeVersion();
                        GetLogger(update).Log(update, "ReadInfo {0} FailSafe Version {1}", update.IPAddress, update.FailSafeVersion);

                        // Online maps to the Run state and offline to Program.
                        if (native.IsNativeOnline())
                        {
                            update.CurrentState = DeviceModel.State.Run;
                            update.CurrentStateString = Resources.Online;
                        }
                        else
                        {
                            update.CurrentState = DeviceModel.State.Program;
                            update.CurrentStateString = Resources.Offline;
                        }
                        GetLogger(update).Log(update, "ReadInfo {0} Current State {1}", update.IPAddress, update.CurrentStateString);

                        update.Locked = native.IsCameraLocked();
                        update.CurrentUserUse = update.Locked ? DeviceModel.UsageType.Locked : DeviceModel.UsageType.Free;
                        GetLogger(update).Log(update, "ReadInfo {0} IsLocked {1}", update.IPAddress, update.Locked);
                    }

                    GetLogger(update).Log(update, "ReadInfo {0} HwType {1}", update.IPAddress, update.HwType);
                    // Unlocking happens only on request; ReadServiceInfo never asks for it.
                    if (unlock)
                        native.SetCameraLock(false);

                    // Reports 65 percent; ReadInfo reports 75 once this returns.
                    ReportProgress(update, progress, Resource.FirmwareUpdateService_ReadInfo_Completed_reading_the_sensor_information, 65, all);
                }
            }
            catch (SdkException e)
            {
                update.OperationError = e;
            }
            catch (Exception e)
            {
                // Non-SDK failures are wrapped in an SdkException with code 1, with the original
                // exception passed along.
                update.OperationError = new SdkException(1, Resources.ExpectedError, e);
            }
            return 0;
        }

        /// <summary>
        /// Read information from the ISP channel
        /// </summary>
        /// <param name="update"></param>
        /// <param name="progress"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="forceConnection"></param>
        /// <returns></returns>
        protected async Task ReadIsp(DeviceModel update, IProgress<DeviceModel> progress, string username, string password, bool forceConnection)
        {
            // With verification overridden, the ISP read is skipped and the reconnect delay is set
            // to 30.
            if (Factory.OverrideVerificationChecks)
            {
                GetLogger(update).Log(update, "Abort ISP read, safeties are off");
                update.RebootReconnectDelay = 30; // Time for the camera to still reboot after the upgrade was done
                return;
            }

            try
            {
                // The local machine's host name is passed along with the sensor credentials.
                var ispChannel = new Cognex.Launcher.Sdk.InSight.Internal.IspConnection(Dns.GetHostName(), username, password, update, GetLogger(update));
                GetLogger(update).Log(update, "Isp Connection {0}", update.IPAddress);
                var info = await ispChannel.GetSettingsFromIsp(update.IPAddress, progress, forceConnection);
                // Missing settings are stored as an error, and the reconnect delay set by ReadInfo
                // is kept.
                if (info == null)
                {
                    update.OperationError = new Exception(Resource.FirmwareUpdateService_GetIspInfo_Get_ISP_upgrade_no_settings);
                }
                else
                {
                    update.UpgradeFileFromSensor = info.FirmwareUpgradeFilename;
                    GetLogger(update).Log(update, "ReadInfo {0} Update Filename {1}", update.IPAddress, update.UpgradeFileFromSensor);
                    // The sensor's own delay replaces the 120 or 35 set by ReadInfo.
                    update.RebootReconnectDelay = info.FirmwareUpgradeReconnectDelay;
                    GetLogger(update).Log(update, "ReadInfo {0} Reconnect Delay {1}", update.IPAddress, update.RebootReconnectDelay);
                }
            }
            catch (SdkException e)
            {
                update.OperationError = e;
                GetLogger(update).Log(update, "ReadIsp SdkException {0}", e);
            }
            catch (AggregateException e)
            {
                // Only the first inner exception's message is appended to the connect-failure
                // text.
                update.OperationError = new Exception(Resource.FirmwareUpdateService_GetIspInfo_Unabled_to_connect_ISP_channel_ + e.InnerExceptions[0].Message);
                GetLogger(update).Log(update, "ReadIsp AggregateException {0}", e);
            }
            catch (Exception e)
            {
                update.OperationError = new Exception(Resource.FirmwareUpdateService_GetIspInfo_Unabled_to_connect_ISP_channel_ + e.Message);
                GetLogger(update).Log(update, "ReadIsp Exception {0}", e);
            }
        }

        /// <summary>
        /// Tries a CogNamer restart, then a native-mode ResetSystem, and waits for the reboot
        /// unless dontWait is set. If the address cannot be resolved to a CogNamer device, nothing
        /// is restarted and the method returns at once.
        /// </summary>
        protected async Task CogNamerOrNativeRestart(DeviceModel model, string username, string password,
            IProgress<DeviceModel> progress, CancellationToken cts, bool dontWait = false)
        {
            GetLogger(model).Log(model, "Sending CogNamer Restart");

            // Use the API to send the data
            CogNamerDevice device = null;
            try
            {
                // A resolution failure is logged and leaves device null.
                device = CogNamerListener.ResolveDevice(model.IPAddress);
            } catch (CogNamerCommunicationException)
            {
                GetLogger(model).Log(model, "Error finding device");
            }

            if (device != null)
            {
                bool restarted = false;
                try
                {
                    // Only CogNamerCommunicationException leads to the native fallback; other
                    // exceptions propagate to the caller.
                    await DoRestart(model, username, password, progress, cts, false);
                    restarted = true;
                }
                catch (CogNamerCommunicationException)
                {
                    GetLogger(model).Log(model, "CogNamer Restart Failed, attempting native mode");
                }

                if (!restarted)
                {
                    try
                    {
                        // Only CogNamerCommunicationException is swallowed here, so other
                        // connection or login errors from the native fallback propagate.
                        using (var native = new NativeModeClient(model.GetEncoding()))
                        {
                            native.Connect(model.IPAddress, username, password, model.TelnetPort);
                            GetLogger(model).Log(model, "Connected NativeMode to {0}", model.IPAddress);

                            native.ResetSystem();
                            restarted = true;
                        }
                    }
                    catch (CogNamerCommunicationException)
                    {
                    }
                }

                // The model gets a fresh completion source and is added to mRestartingDevices
                // before WaitForReboot is awaited.
                if (restarted && !dontWait)
                {
                    GetLogger(model).Log(model, "Waiting for reboot");
                    model.RebootComplete = new TaskCompletionSource<DeviceModel>();
                    mRestartingDevices.Add(model);
                    await WaitForReboot(model, progress, cts);
                }
            }
        }
        #endregion ReadInfo
    }
}
