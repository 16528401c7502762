using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Sdk.OsSupport;
using Cognex.Launcher.Sdk.Properties;
using Cognex.Remoting.CogSocket;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Launcher.Sdk.Internal;

namespace Cognex.Launcher.Sdk.All
{
    /// <summary>
    /// This implementation of the <see cref="IFirmwareUpdateService"/> accepts
    /// IP connected sensors.
    /// </summary>
    internal class NetworkService : NetworkServiceBase
    {

        protected enum InSightCogNamerAttributeThatWeNeed
        {
            /// <summary>
            /// The member's value is given explicitly as 72 instead of being left to default
            /// numbering.
            /// </summary>
            Hwtype = 72,
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NetworkService(Factory factory, bool trackNetwork = false)
            : base(factory, trackNetwork)
        {
            // This allocates a one-slot array, and its single entry is never assigned here.
            _supportedTypes = new CogNamerNetworkDeviceType[1];
        }

        protected override Task ReadServiceInfo(DeviceModel model, IProgress<DeviceModel> progress, CancellationToken cts, bool readAll = false, NetworkCredential userCredentials = null,
            bool reportStatusError = false)
        {
            // forceConnection and unlock are always false on this path, and reportStatusError is
            // not passed on.
            return ReadInfo(model, progress, cts, GetUserCredentials(userCredentials), readAll, false, false);
        }

        /// <summary>
        /// Reads the information from the camera.
        /// </summary>
        /// <param name="update">The model.</param>
        /// <param name="progress">Provides progress for our status reporting.</param>
        /// <param name="cts">For cancelling</param>
        /// <param name="userCredentials">For status tests with credentials</param>
        /// <param name="all">Indicates if we should read everything we can, used for testing.</param>
        /// <param name="forceConnection">forces the connection even if the device is not in an update-allowed state, used for testing.</param>
        /// <param name="unlock">Indicates if we should attempt to unlock the camera via CogSocket.</param>
        protected async Task ReadInfo(DeviceModel update, IProgress<DeviceModel> progress, CancellationToken cts,
            NetworkCredential userCredentials, bool all, bool forceConnection, bool unlock = false)
        {
            // A missing IP address records an error and ends the read.
            if (update.IPAddress == null)
            {
                update.OperationError = new ArgumentNullException(Resource.FirmwareUpdateService_ReadInfo_The_IP_address_is_missing_);
                return;
            }

            GetLogger(update).Log(update, "Reading the information for: {0}", update.HostName);

            try
            {
                ReportProgress(update, progress, Resource.FirmwareUpdateService_ReadInfo_Reading_sensoring_information, 0, all);

                // Passing the token to Task.Run only stops the work if it is cancelled before the
                // work starts; after that, only ReadCogNamer can react to cancellation.
                await Task.Run(() =>
                {
                    ReadCogNamer(update, progress, cts, false);
                }, cts);

                ReportProgress(update, progress, Resources.ReadCogNamerInformation, 50, all);
            }
            // Invalid credentials
            catch (SdkException e)
            {
                // Error code 3 marks bad credentials, which means support could not be determined
                // rather than a failed read, so OperationError is left unset.
                if (e.ErrorCode == 3)
                {
                    GetLogger(update).Log(update, "Invalid credentials in readinfo\\n {0}", e.ToString());
                    update.InvalidLoginToDetermineSupport = true;
                    update.OperationAuthorized = false;
                    update.UpgradeSupported = false;
                    update.InformationReadFromCogNamer = true;
                    // This early return skips the common flag at the end, which is why
                    // InformationReadFromCogNamer is set just above.
                    return;
                }
                GetLogger(update).Log(update, "Exception in readinfo\\n {0}", e.ToString());
                update.OperationError = e;
                update.UpgradeSupported = false;
            }
            catch (OperationCanceledException)
            {
                // The cancellation is replaced with one that carries a user-facing message and
                // also sets Cancelled.
                update.OperationError = new OperationCanceledException(Resource.FirmwareUpdateService_ReadInfo_Reading_sensor_information_has_been_cancelled__unable_to_update);
                update.UpgradeSupported = false;
                update.Cancelled = true;
            }
            catch (Exception e)
            {
                GetLogger(update).Log(update, "Exception in readinfo\\n {0}", e.ToString());
                update.OperationError = e;
                update.UpgradeSupported = false;
            }
            // This runs after both success and recorded failure, so it means the read was
            // attempted, not that it succeeded.
            update.InformationReadFromCogNamer = true;
        }
    }
}
