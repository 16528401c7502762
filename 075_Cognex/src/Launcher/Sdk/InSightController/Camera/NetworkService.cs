using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Telvaren.Net.Implementation.Managers;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.Properties;
using Cognex.Sockets.Dataset;

namespace Cognex.Launcher.Sdk.InSightController.Camera
{
    /// <summary>
    /// Network service for InSightController devices; it reads CogNamer attributes and, for sensors
    /// in fail-safe mode, falls back to DMCC for the product ID and minimum version.
    /// </summary>
    internal class NetworkService : NetworkServiceBase
    {
        /// <summary>
        /// InSightController specific attributes on the CogNamer Device
        /// </summary>
        protected enum InSightCogNamerAttributeThatWeNeed
        {
            /// <summary>
            /// see: MOZART-2042 and the CogNamer IP Protocol
            /// </summary>
            Hwtype = 72
        }

        public NetworkService(Factory factory, bool trackNetwork = false)
            : base(factory, trackNetwork)
        {

            // Only InSightControllerClone devices are handled by this service; other CogNamer
            // device types are left to other services.
            _supportedTypes = new[] {
                CogNamerNetworkDeviceType.InSightControllerClone,
            };

        }

        protected override Task ReadServiceInfo(DeviceModel model, IProgress<DeviceModel> progress, CancellationToken cts, bool readAll = false, NetworkCredential userCredentials = null, bool reportStatusError = false)
        {
            // The readAll, userCredentials and reportStatusError arguments are ignored here;
            // ReadInfo always does the same reads.
            return ReadInfo(model, progress, cts);
        }

        protected async Task ReadInfo(DeviceModel update, IProgress<DeviceModel> progress, CancellationToken cts)
        {
            // A missing IP address only records an error and does not return, so the reads below
            // still run and their exceptions may overwrite this error.
            if (update.IPAddress == null)
            {
                update.OperationError = new ArgumentNullException(Resource.FirmwareUpdateService_ReadInfo_The_IP_address_is_missing_);
            }
            
            GetLogger(update).Log(update, "Reading the information for: {0}", update.HostName);

            try
            {
                // ReportProgress is called with 0 before any read, so listeners see the start even
                // if a later read throws.
                ReportProgress(update, progress, Resource.FirmwareUpdateService_ReadInfo_Reading_sensoring_information, 0, true);

                // our service info:
                ReadCogNamer(update, progress, cts);

                // if we're in failsafe mode, get the information from DMCC:
                if (update.InFailSafeMode)
                {
                    // ReadDmcc runs only after ReadCogNamer, because InFailSafeMode is expected to
                    // be set by the CogNamer read.
                    await ReadDmcc(update, progress, cts);
                }

                // These flags are set only when no exception left the try block, so a cancelled or
                // failed read leaves them unchanged.
                update.InformationReadFromServices = true;

                update.UpgradeSupported = true;
         
                // Backup and restore is always reported as unsupported for this device type, while
                // firmware upgrade is always reported as supported.
                update.BackupRestoreSupported = false;

            }
            catch (TaskCanceledException)
            {
                // TaskCanceledException derives from OperationCanceledException, so this block and
                // the next one give the same result.
                update.OperationError = new OperationCanceledException(Resource.FirmwareUpdateService_ReadInfo_Reading_sensor_information_has_been_cancelled__unable_to_update);
                update.Cancelled = true;
            }
            catch (OperationCanceledException)
            {
                update.OperationError = new OperationCanceledException(Resource.FirmwareUpdateService_ReadInfo_Reading_sensor_information_has_been_cancelled__unable_to_update);
                update.Cancelled = true;

            }
            catch (SdkException e)
            {
                // Only SdkException is caught here; any other exception type propagates to the
                // caller without setting OperationError.
                GetLogger(update).Log(update, "Exception in readinfo\\n {0}", e.ToString());
                update.OperationError = e;
            }
        }

        /// <summary>
        /// Copies the Hwtype device-specific attribute into the model when the device reports it.
        /// </summary>
        protected override void AddAdditionalInformationToModel(DeviceModel model, CogNamerDevice device)
        {
            // get the HWTYPE:
            byte[] hwtype = device.GetDeviceSpecificAttribute((int)InSightCogNamerAttributeThatWeNeed.Hwtype);

            if (hwtype != null)
            {
                // The byte array goes through ToInt and is then cast to uint, so a negative int
                // result wraps around to a large unsigned value.
                model.HwType = (uint)ToInt(hwtype);

                GetLogger(model).Log(model, "hwtype is {0}.", model.HwType);

            }
            else
            {
                // When the attribute is absent, HwType keeps whatever value the model already had.
                GetLogger(model).Log(model, "Unable to read the hwtype.");
            }


        }

        /// <summary>
        /// Try to get the DMCC information for a faulted sensor, restarting the sensor at most 2 times.
        /// </summary>
        /// <param name="update"></param>
        /// <param name="progress"></param>
        /// <param name="cts"></param>
        /// <returns></returns>
        protected async Task ReadDmcc(DeviceModel update, IProgress<DeviceModel> progress, CancellationToken cts)
        {
            // Each timed-out connect restarts the sensor, up to this many times; cnt++ is compared
            // before incrementing, so two restarts happen and the third timeout ends the loop.
            const int MAXTRIES = 2;

            int cnt = 0;

            ReportProgress(update, progress, Resource.FirmwareUpdateService_ReadInfo_Reading_sensor_status_information_, 0, true);

            // The loop exits on success (break), on cancellation, or when the restart limit is
            // reached; exceptions leave it by being rethrown.
            while (!cts.IsCancellationRequested)
            {
                /*
                 * Theory behind this reset/retry work
                 * On-dev there is a 5 second watchdog that will timeout and revert the sensor to operate "normally" if nobody
                 * sends any data to the sensor. This value can't be changed for obvious reasons. This means we must continually ping
                 * the device with data otherwise our connections will timeout and we will not be able to continue.
                 * 
                 * See: MOZART-2238 for details
                 */

                bool restart = false;
                try
                {
                    // A new socket is created on every attempt and disposed at the end of it, so
                    // no connection is carried over between attempts.
                    using (var dmcc = new DmccSocket(mLogger))
                    {

                        // simple way to time out connecting to the service if it's not available
                        Task telvarenTask = dmcc.Connect(update);
                        // A 5000 ms delay bounds the connect. The delay also takes the token, so
                        // cancellation makes the delay task finish first and takes the else
                        // branch.
                        Task retTask = await Task.WhenAny(telvarenTask, Task.Delay(5000, cts));

                        // Awaiting the connect task again rethrows any fault it had; the outer
                        // catch blocks handle that fault.
                        if (retTask == telvarenTask)
                        {
                            // already faulted, just bail, doesn't need to be wrapped in try catch
                            await telvarenTask;

                            string productId = await dmcc.GetProductId();

                            if (!string.IsNullOrEmpty(productId))
                            {
                                try
                                {
                                    // If ProductId throws on malformed input, the error is turned
                                    // into an SdkException so the outer catch rethrows it
                                    // unchanged.
                                    update.UpdType = update.ProductId = new ProductId(productId).All;
                                }
                                catch (Exception)
                                {
                                    throw new SdkException(NetErrors.RuntimeError, Resource.FirmwareUpdateService_ReadDmcc_Invalid_data_returned_from_the_faulted_vision_system_);
                                }
                            }
                            else
                            {
                                throw new SdkException(NetErrors.RuntimeError, Resource.FirmwareUpdateService_ReadDmcc_Invalid_data_returned_from_the_faulted_vision_system_);
                            }

                            // Product ID is logged before the version is read, so it still appears
                            // in the log if reading the version fails.
                            GetLogger(update).Log(update, "Product ID for faulted sensor {0}", update.ProductId);

                            string version = await dmcc.GetMinVersion();
                            GetLogger(update).Log(update, "Min version for faulted sensor {0}", version);

                            Version v;

                            if (Version.TryParse(version, out v))
                            {
                                update.MinVersion = v.Revision < 0 ? v : new Version(v.Major, v.Minor, v.Revision, v.Build);
                                break; // exit the loop
                            }
                            else
                            {
                                GetLogger(update).Log(update, "Failed to parse Min version for faulted sensor {0}", version);
                                throw new SdkException(NetErrors.RuntimeError, Resource.FirmwareUpdateService_ReadDmcc_Invalid_data_returned_from_the_faulted_vision_system_);
                            }
                        }
                        else
                        {
                            // A timeout disconnects before the using block disposes the socket.
                            dmcc.Disconnect();

                            // No restart is done when the timeout was caused by cancellation; the
                            // cancellation check after the try block then ends the loop.
                            if (!cts.IsCancellationRequested)
                            {
                                restart = true; // telvaren task failed
                            }
                        }
                    }
                }
                catch (ObjectDisposedException)
                {
                    // A disposed socket during a read is reported as a cancelled read.
                    GetLogger(update).Log(update, "Dmcc Read Cancelled");

                    throw new SdkException(NetErrors.RuntimeError, Resources.ReadingCancelled);
                }
                catch (SdkException)
                {
                    // SdkExceptions raised above keep their specific message instead of being
                    // wrapped as a connection failure.
                    throw;
                }
                catch (Exception e)
                {
                    GetLogger(update).Log(update, "Dmcc Read Exception: {0} ", e.ToString());
                    
                    // Any other failure, including a faulted connect, is reported as being unable
                    // to connect, with no retry.
                    throw new SdkException(NetErrors.RuntimeError, Resource.FirmwareUpdateService_ReadDmcc_Unable_to_connect_to_faulted_vision_system_);
                }

                cts.ThrowIfCancellationRequested();

                if (restart)
                {
                    // When the limit is reached the read is reported as a connection failure.
                    if (cnt++ >= MAXTRIES)
                    {
                        throw new SdkException(NetErrors.RuntimeError, Resource.FirmwareUpdateService_ReadDmcc_Unable_to_connect_to_faulted_vision_system_);
                    }

                    // on Restart we can't be sure that the Username/Password was correct, but we can be 
                    // sure that we could have issued the command.
                    await CogNamerRestart(update, DefaultUserName, "", progress, cts);
                }
            }
        }

        /// <summary>
        /// Restarts the device through CogNamer and, unless dontWait is set, waits for it to
        /// reboot. If the device cannot be resolved, nothing is sent and no error is raised.
        /// </summary>
        protected override async Task CogNamerRestart(DeviceModel model, string username, string password, IProgress<DeviceModel> progress, CancellationToken cts, bool dontWait = false)
        {
            GetLogger(model).Log(model, "Sending CogNamer Restart");

            CogNamerDevice device = null;

            try
            {
                // Only an SdkException from resolving is swallowed; device then stays null and the
                // restart is skipped.
                device = CogNamerListener.ResolveDevice(model.IPAddress);
            }
            catch (SdkException)
            {
                GetLogger(model).Log(model, "Error finding device");
            }

            if (device != null)
            {
                bool restarted = false;
                try
                {
                    // A CogNamerException from DoRestart is logged and swallowed, so the caller
                    // still returns normally.
                    await DoRestart(model, username, password, progress, cts);
                    restarted = true;
                }
                catch (CogNamerException)
                {
                    // fall back to native mode
                    GetLogger(model).Log(model, "CogNamer Restart Failed, attempting native mode");
                }

                // The wait happens only after a restart that did not throw; otherwise it would
                // wait for a reboot that may never come.
                if (restarted && (!dontWait))
                {
                    GetLogger(model).Log(model, "Waiting for reboot");

                    await WaitForReboot(model, progress, cts);
                }
            }
        }
    }
}
