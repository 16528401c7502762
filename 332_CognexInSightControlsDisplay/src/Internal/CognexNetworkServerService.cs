/*
 * Connects to a Cognex network server for one sensor and switches the sensor between server-based
 * access and classic access. The constructor reads the sensor's FENVAVEL status once and prefills
 * the login from the saved host and credentials. ConnectToServer replaces the held server
 * connection and returns a status. EnableWebHmiHttps and DisableWebHmiHttps both call
 * ConnectToServer first, then register or remove the sensor in the server's device directory, and
 * then set the sensor's access mode. DetermineSensorHttpsStatus reads the status snapshot and
 * whatever server info the last connect attempt stored, and it yields the problems it finds.
 */
using Cognex.Telvaren.Diagnostics;
using Cognex.Common;
using Cognex.Explorer;
using Cognex.Explorer.Framework;
using Cognex.Explorer.InSight;
using Cognex.Explorer.ServiceModel;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class CognexNetworkServerService : ICognexNetworkServerInterface
    {
        private readonly IInSightModel _inSightModel;
        /// <summary>
        /// These sensor credentials are used for calls to the sensor itself, such as the time
        /// checks and UpdateAccessMode; they are separate from the server login.
        /// </summary>
        private readonly NetworkCredential _sensorCredential;
        private readonly FenvavelDeviceStatus _fenvavelDeviceStatus;

        /// <summary>
        /// Replaced on every ConnectToServer call. DetermineSensorHttpsStatus, the directory
        /// add/remove methods and SetSensorAccessMode all read the most recent attempt through it.
        /// </summary>
        private CognexNetworkServerAccess _serverConnection;

        /// <summary>
        /// If the device is not an IInSightModel, the status stays null, both configuration flags
        /// report false, and the login stays empty. Most other methods dereference _inSightModel
        /// directly, so they need a real model.
        /// </summary>
        public CognexNetworkServerService(ISolmetorDevice solmetorDevice, string userName, string password)
        {
            _inSightModel = solmetorDevice as IInSightModel;
            _sensorCredential = new NetworkCredential(userName, password);
            CognexNetworkServerLogin = new CognexNetworkServerLogin();

            // The status is read once, here. Every later check (secure, FENVAVEL, certificate host)
            // uses this snapshot, so a change made on the sensor afterwards is not seen.
            _fenvavelDeviceStatus = _inSightModel?.GetFenvavelStatus(true);

            if (IsSensorConfiguredForSecure)
            {
                string mac = solmetorDevice.GetFenvavelPhysicalId();
                // A host saved for this sensor's MAC takes priority. Only when none is saved does
                // the host come from the sensor's own FENVAVEL status.
                string host = CognexNetworkServerLoginOptions.GetCognexNetworkServerHostNameForDevice(mac)
                    ?? _fenvavelDeviceStatus?.FenvavelServer.Host;

                // When neither source supplies a host, HostAddress stays null, the saved-login
                // lookup returns null, and ConnectToServer later returns ConnectionFailed.
                CognexNetworkServerLogin.HostAddress = host;
                CognexNetworkServerLogin cognexNetworkServerLogin = CognexNetworkServerLoginOptions.GetCognexNetworkServerLogin(CognexNetworkServerLogin.HostAddress);

                // User name, password and SavePassword are copied only when a saved login exists
                // for this host; otherwise they keep the defaults of a new login.
                if (cognexNetworkServerLogin != null)
                {
                    CognexNetworkServerLogin.UserName = cognexNetworkServerLogin.UserName;
                    CognexNetworkServerLogin.Password = cognexNetworkServerLogin.Password;    
                    CognexNetworkServerLogin.SavePassword = cognexNetworkServerLogin.SavePassword;
                }
            }
        }

        public ICognexNetworkServerLogin CognexNetworkServerLogin { get; set; }

        public bool IsSensorConfiguredForSecure => _fenvavelDeviceStatus?.ConfiguredForSecure ?? false;

        public bool IsSensorConfiguredForFenvavel => _fenvavelDeviceStatus?.ConfiguredForFenvavel ?? false;

        /// <summary>
        /// Checks in order: the host is present, the server is reachable with both its LDAP and
        /// control services up, the credentials are non-blank, the login gives a user, that user
        /// has full server control, and the login succeeded. Only when all pass is the controller
        /// kept and ServerReady returned.
        /// </summary>
        public CognexNetworkServerConnectionStatus ConnectToServer()
        {
            if (string.IsNullOrEmpty(CognexNetworkServerLogin?.HostAddress))
            {
                TelvarenTrace.Comm.Http.Server.TraceMessage("Login or host address is null");
                return CognexNetworkServerConnectionStatus.ConnectionFailed;
            }

            // Moving to a server other than the current LDAP address tells the factory to switch
            // FENVAVEL access before a new controller is requested.
            if ((SolmetorUserAccessFactory.CurrentLDAPServerAddress != null) && (FenvavelUriConverter.StringToUri(CognexNetworkServerLogin.HostAddress) != SolmetorUserAccessFactory.CurrentLDAPServerAddress))
            {
                SolmetorUserAccessFactory.SwitchingToNewFenvavelAccess();
            }

            // The previous controller is disposed first. After a failed attempt, _serverConnection
            // is a fresh object with no Connection, and its ServerInfo is null if the server check
            // failed.
            _serverConnection?.Dispose();
            _serverConnection = new CognexNetworkServerAccess();
            var uri = FenvavelUriConverter.StringToUri(CognexNetworkServerLogin.HostAddress);
            NetworkServerInformation serverInfo = SolmetorUserAccessFactory.GetAnyLdapServerInfo(uri, true);
            if (serverInfo == null || !serverInfo.IsLdapServerUp || !serverInfo.IsControlServiceUp)
            {
                TelvarenTrace.Comm.Http.Server.TraceMessage($"Cognex network server {uri} is not accessible.");
                return CognexNetworkServerConnectionStatus.ConnectionFailed; 
            }

            // ServerInfo is stored before the credential check, so DetermineSensorHttpsStatus can
            // still use it when the credentials turn out to be blank or wrong.
            _serverConnection.ServerInfo = serverInfo;

            if (string.IsNullOrWhiteSpace(CognexNetworkServerLogin.UserName) ||
               string.IsNullOrWhiteSpace(CognexNetworkServerLogin.Password))
            {
                TelvarenTrace.Comm.Http.Server.TraceMessage("Cognex Network Server Login user name or password is empty");
                _serverConnection.AuthResult = new SolmetorAuthenticationResult { Success = false, Connected = false};
                return CognexNetworkServerConnectionStatus.InvalidUserCredentialsForServer;
            }

            ISolmetorUserAccessController connection = null;
            try
            {
                connection = SolmetorUserAccessFactory.GetController(FenvavelUriConverter.StringToUri(serverInfo.ServerName));
                _serverConnection.AuthResult = connection.ConnectToCognexNetworkServer(CognexNetworkServerLogin.UserName, CognexNetworkServerLogin.Password);

                // With no user in the result, the status comes from its error code:
                // LDAP_INVALID_CREDENTIALS maps to InvalidUserCredentialsForServer, and anything
                // else maps to ConnectionFailed.
                if (_serverConnection.AuthResult?.User == null)
                {
                    connection.Dispose();
                    return GetErrorStatusFromResult(_serverConnection.AuthResult);
                }

                // The permission check runs before Success is tested, so a known user without full
                // server control gets the permission status even if the login also failed. On this
                // path the controller is disposed and not stored.
                if (!SolmetorPermissionDefinitions.NETWORKSERVER.HasFullServerControl(_serverConnection.AuthResult.User))
                {
                    connection.Dispose();
                    return CognexNetworkServerConnectionStatus.InsufficientPermissionToUpdateServer;
                }

                if (!_serverConnection.AuthResult.Success)
                {
                    TelvarenTrace.Comm.Http.Server.TraceMessage("Server connection authorization result failed.");
                    connection.Dispose();
                    return CognexNetworkServerConnectionStatus.InvalidUserCredentialsForServer;
                }

                // Only this path stores the controller, and AddToCognexNetworkServer and
                // RemoveFromCognexNetworkServer depend on it being set.
                _serverConnection.Connection = connection;
            }
            catch (Exception e)
            {
                TelvarenTrace.Comm.Http.Server.TraceException(e);
                ExceptionHelper.Log(e);
                connection?.Dispose();
                _serverConnection.AuthResult = null;
                // Only a SolmetorFenvavelLoginException carries a result; any other exception
                // gives null here, which maps to ConnectionFailed.
                return GetErrorStatusFromResult((e as SolmetorFenvavelLoginException)?.AuthenticationResult);
            }

            // If the server reports no alternative names, the host address takes their place, so
            // the later certificate check compares against the host the user entered.
            if (string.IsNullOrWhiteSpace(_serverConnection.ServerInfo.ServerAlternativeNames) && !string.IsNullOrWhiteSpace(CognexNetworkServerLogin.HostAddress))
            {
                _serverConnection.ServerInfo.ServerAlternativeNames = CognexNetworkServerLogin.HostAddress;
            }

            return CognexNetworkServerConnectionStatus.ServerReady;
        }

        /// <summary>
        /// Order matters: the directory entry is added or updated before the sensor is switched to
        /// FENVAVEL mode. On any status other than ServerReady, neither the directory nor the
        /// sensor is touched.
        /// </summary>
        public void EnableWebHmiHttps()
        {
            CognexNetworkServerConnectionStatus connectionStatus = ConnectToServer();
            if (connectionStatus != CognexNetworkServerConnectionStatus.ServerReady)
            {
                TelvarenTrace.Comm.Http.Server.TraceMessage($"Not able to connect to server, status {connectionStatus}, enable HTTPS failed.");
                return;
            }

            AddToCognexNetworkServer();
            SetSensorAccessMode(HttpsConnectionAction.Enable);
        }

        /// <summary>
        /// The sensor is set back to classic access even when the server cannot be reached; only
        /// the directory removal depends on a ServerReady connection.
        /// </summary>
        public void DisableWebHmiHttps()
        {
            CognexNetworkServerConnectionStatus connectionStatus = ConnectToServer();
            if (connectionStatus == CognexNetworkServerConnectionStatus.ServerReady)
            {
                RemoveFromCognexNetworkServer();
            }
            else
            {
                TelvarenTrace.Comm.Http.Server.TraceMessage($"Not able to connect to server, status {connectionStatus}, disable HTTPS not able to remove sensor from server.");
            }

            SetSensorAccessMode(HttpsConnectionAction.Disable);
        }

        /// <summary>
        /// This is a lazy iterator, so its checks run only as the caller enumerates it. An empty
        /// sequence means the model does not support secure mode or the sensor is not configured
        /// for it. A certificate mismatch ends the sequence at once; otherwise both time problems
        /// and a network result can be yielded together. The network check runs only when a connect
        /// attempt has stored server info with LDAP up.
        /// </summary>
        public IEnumerable<CognexNetworkServerConnectionStatus> DetermineSensorHttpsStatus()
        {
            if (!_inSightModel.IsSecureSupported || !_fenvavelDeviceStatus.ConfiguredForSecure)
            {
                yield break;
            }

            if (!DoCertificateAndServerIdsMatch())
            {
                yield return CognexNetworkServerConnectionStatus.ConnectedInvalidCertificate;
                yield break;
            }

            if (!_inSightModel.HasValidTimeDifferenceForAuthentication(_sensorCredential))
            {
                yield return CognexNetworkServerConnectionStatus.TimeDifferenceTooLargeForAuthentication;
            }

            if (!IsEqualToLocalEmulator() && !_inSightModel.HasValidTimeSynchronization(_sensorCredential))
            {
                yield return CognexNetworkServerConnectionStatus.TimeSynchronizationNotConfigured;
            }

            if (_serverConnection?.ServerInfo != null && _serverConnection.ServerInfo.IsLdapServerUp)
            {
                yield return VerifyNetworkAddressesAndMasks();
            }
        }

        private CognexNetworkServerConnectionStatus GetErrorStatusFromResult(SolmetorAuthenticationResult result)
        {
            if (!(result?.ErrorCode == LdapError.LDAP_INVALID_CREDENTIALS))
            {
                return CognexNetworkServerConnectionStatus.ConnectionFailed;
            }

            return CognexNetworkServerConnectionStatus.InvalidUserCredentialsForServer;
        }

        /// <summary>
        /// Returns true when either the sensor's server host or the server's alternative names are
        /// unknown, so missing data never reports a mismatch. Otherwise the names are split on
        /// Environment.NewLine, and one of them has to end with the host, ignoring case. For
        /// example, the host "cns.plant.example" matches the list "a.example" and
        /// "cns.plant.example" through its second entry.
        /// </summary>
        private bool DoCertificateAndServerIdsMatch()
        {
            string cnsNameInProcSet = _fenvavelDeviceStatus?.FenvavelServer?.Host;
            string certificatesInUseByNetworkServer = _serverConnection?.ServerInfo?.ServerAlternativeNames;

            if (cnsNameInProcSet == null || certificatesInUseByNetworkServer == null)
            {
                return true;
            }

            string[] serverCertsInUse = certificatesInUseByNetworkServer.Split(
                new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            return serverCertsInUse.Any(san => san.EndsWith(cnsNameInProcSet, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// An emulator always gets ServerReady. Otherwise the sensor's IP address, mask and gateway
        /// all have to parse. For a server name with letters, only the gateway is tested against
        /// the device's subnet. For a numeric server name, the server's address is also tested
        /// against that subnet. If any of the three settings fails to parse, or a letter-free
        /// server name is not an IP address, the result is
        /// UnableToCheckForPotentialNetworkProblems.
        /// </summary>
        private CognexNetworkServerConnectionStatus VerifyNetworkAddressesAndMasks()
        {
            if (IsEqualToLocalEmulator())
            {
                return CognexNetworkServerConnectionStatus.ServerReady;
            }

            var serverName = _serverConnection.ServerInfo.ServerName;
            bool isServerKnownByDnsName = IsServerKnownByDnsName(serverName);
            var settings = _inSightModel.NetworkSettings;
            var deviceIpAddress = settings.IpAddress;
            var subnetMask = settings.SubnetMask;
            var deviceGateway = settings.Gateway;

            IPAddress parsedDeviceIpFromSensorSettings = null;
            IPAddress parsedSubnetMask = null;
            IPAddress parsedGatewayFromSensorSettings = null;
            IPAddress parsedServerIpAddress = null;

            if (IPAddress.TryParse(deviceIpAddress, out parsedDeviceIpFromSensorSettings) && 
                IPAddress.TryParse(subnetMask, out parsedSubnetMask) && 
                IPAddress.TryParse(deviceGateway, out parsedGatewayFromSensorSettings))
            {
                if (isServerKnownByDnsName || IPAddress.TryParse(serverName, out parsedServerIpAddress))
                {
                    if (!parsedDeviceIpFromSensorSettings.IsInSameSubnet(parsedGatewayFromSensorSettings, parsedSubnetMask))
                    {
                        // The DNS variant is chosen because a server that is reached by name also
                        // depends on the DNS server, not only on the gateway.
                        return isServerKnownByDnsName ? CognexNetworkServerConnectionStatus.CannotReachTheServerCheckTheDnsServerAndGateway : CognexNetworkServerConnectionStatus.CannotReachTheServerCheckTheGateway;
                    }

                    if (!isServerKnownByDnsName && !parsedDeviceIpFromSensorSettings.IsInSameSubnet(parsedServerIpAddress, parsedSubnetMask))
                    {
                        return CognexNetworkServerConnectionStatus.DeviceAndServerNotOnSameSubnet;
                    }
                }
                else
                {
                    return CognexNetworkServerConnectionStatus.UnableToCheckForPotentialNetworkProblems;
                }
            }
            else
            {
                return CognexNetworkServerConnectionStatus.UnableToCheckForPotentialNetworkProblems;
            }

            return CognexNetworkServerConnectionStatus.ServerReady;
        }

        private static bool IsServerKnownByDnsName(string serverName)
        {
            return serverName.Any(char.IsLetter);
        }

        private bool IsEqualToLocalEmulator()
        {
            return _inSightModel?.IsEmulator ?? false;
        }

        /// <summary>
        /// Disable sets Classic mode with no server. Enable sets Fenvavel mode with the login host,
        /// or the server name from the last connection when that host is null. The progress
        /// callback keeps Cancel false, so the update is not cancelled from here. An emulator is
        /// then restarted.
        /// </summary>
        private void SetSensorAccessMode(HttpsConnectionAction connectionMode)
        {
            bool isDisable = false;
            if(connectionMode == HttpsConnectionAction.Disable)
            {
                isDisable = true;
            }

            TelvarenTrace.Comm.Http.Server.TraceMessage($"Set sensor access mode to {connectionMode}");
            _inSightModel.UpdateAccessMode(
                isDisable ? AccessModes.Classic : AccessModes.Fenvavel,
                isDisable ? null : CognexNetworkServerLogin?.HostAddress ?? _serverConnection.ServerInfo.ServerName,
                _sensorCredential, 
                cmdProgress => { cmdProgress.Cancel = false; },
                true, 
                false);

            if (IsEqualToLocalEmulator())
            {
                SolmetorInSightPlugin.RestartEmulator(true, false);
            }
        }

        /// <summary>
        /// Two blank ids never match, so devices without a physical id are never paired; otherwise
        /// the comparison ignores case, and a blank id compared with a non-blank id is false.
        /// </summary>
        private static bool IsMatch(string id1, string id2)
        {
            if (string.IsNullOrWhiteSpace(id1) && string.IsNullOrWhiteSpace(id2))
            {
                return false;
            }

            return string.Equals(id1, id2, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsMatch(IInSightModel device, InSightProxy proxy)
        {
            return IsMatch(device?.FenvavelPhysicalId, proxy?.PhysicalID);
        }

        /// <summary>
        /// Looks for a directory entry whose physical id matches the sensor. If one exists, its
        /// name is refreshed and its IP address is updated; if none exists, a new entry is created
        /// under FenvavelAccess.DeviceDirectoryID. Exceptions are logged and not rethrown, so
        /// EnableWebHmiHttps still switches the sensor's access mode after a directory failure.
        /// </summary>
        private void AddToCognexNetworkServer()
        {
            try
            {
                ISolmetorFenvavelDeviceDirectoryController deviceDirectoryController = _serverConnection.Connection.GetDeviceDirectoryController();
                List<InSightProxy> sightProxy = deviceDirectoryController?.GetInSights();
                InSightProxy existingInstance = sightProxy?.Find(s => IsMatch(_inSightModel, s));
                if (existingInstance != null)
                {
                    TelvarenTrace.Comm.Http.Server.TraceMessage($"Updating existing insight {_inSightModel.Name} on Cognex Network Server");
                    existingInstance.Name = _inSightModel.Name;
                    var currentIpAddress = _inSightModel.NetworkSettings.IpAddress;
                    IPAddress ip;
                    if (IPAddress.TryParse(currentIpAddress, out ip) && !IPAddress.IsLoopback(ip))
                    {
                        existingInstance.IpAddress = currentIpAddress;
                    }

                    deviceDirectoryController.AddUpdateInSight(new List<InSightProxy>() { existingInstance });
                    return;
                }

                TelvarenTrace.Comm.Http.Server.TraceMessage($"Adding new insight {_inSightModel.Name} to Cognex Network Server");
                deviceDirectoryController?.AddUpdateInSight(new List<InSightProxy>()
                {
                    new InSightProxy
                    {
                        Name = _inSightModel.Name,
                        PhysicalID = _inSightModel.FenvavelPhysicalId,
                        IpAddress = _inSightModel.NetworkSettings.IpAddress,
                        ParentUID = FenvavelAccess.DeviceDirectoryID
                    }
                });
            }
            catch (Exception e)
            {
                TelvarenTrace.Comm.Http.Server.TraceException(e);
                IseExceptions.LogUnhandledException(e);
                ExceptionHelper.Log(e);
            }
        }

        /// <summary>
        /// Find returns only the first entry that matches, so just that one is deleted. Errors are
        /// logged and swallowed, and DisableWebHmiHttps goes on to set classic mode.
        /// </summary>
        private void RemoveFromCognexNetworkServer()
        {
            try
            {
                ISolmetorFenvavelDeviceDirectoryController deviceDirectoryController = _serverConnection.Connection.GetDeviceDirectoryController();
                List<InSightProxy> sightProxy = deviceDirectoryController?.GetInSights();
                InSightProxy deviceToRemove = sightProxy?.Find(s => 
                    IsMatch(_inSightModel, s));
                if (deviceToRemove != null)
                {
                    TelvarenTrace.Comm.Http.Server.TraceMessage($"Removing insight {deviceToRemove.Name} from Cognex Network Server");
                    deviceDirectoryController.DeleteInSight(new List<InSightProxy>() { deviceToRemove });
                }
            }
            catch (Exception e)
            {
                TelvarenTrace.Comm.Http.Server.TraceException(e);
                ExceptionHelper.Log(e);
            }

        }

        /// <summary>
        /// Bundles the result of one connect attempt: the controller, which is set only after a
        /// full success, the server info and the authentication result. Disposing it releases only
        /// the controller.
        /// </summary>
        private class CognexNetworkServerAccess : IDisposable
        {
            public ISolmetorUserAccessController Connection { get; set; }

            public NetworkServerInformation ServerInfo { get; set; }

            public SolmetorAuthenticationResult AuthResult { get; set; }

            public void Dispose()
            {
                Disposing(true);
            }

            ~CognexNetworkServerAccess()
            {
                Disposing(false);
            }

            /// <summary>
            /// When called from the finalizer, dispose is false and Connection is left alone,
            /// following the usual pattern of not touching managed objects during finalization.
            /// </summary>
            private void Disposing(bool dispose)
            {
                if (dispose)
                {
                    Connection?.Dispose();
                    Connection = null;
                }
            }
        }
    }
}
