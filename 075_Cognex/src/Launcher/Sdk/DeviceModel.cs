using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Sdk.Internal;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// What the launcher knows of one device on the network: its identity (host name, address,
    /// MAC), what was read from it (versions, hardware type, state) and the state of the
    /// operation that runs on it. The services work on copies (see the copy constructor), so a
    /// progress report never sees later changes.
    /// </summary>
    [CLSCompliant(false)]
    public partial class DeviceModel
    {
        /// <summary>The run state of the device.</summary>
        public enum State
        {
            Unknown,
            Available,
            Online,
            Offline,
            Run,
            Program,
            ConfiguringForRun,
            Connecting,
            Disconnected,
            Booting,
            Rebooted,
            ToBeRebooted,
            Installing,
            Updating,
            BadFirmwareUpdate,
            Maintenance,
            Missing,
            Misconfigured,
            NoNetworkCommunication,
            NoNetworkConnect,
            Error,
            Fault,
            Faulted
        }

        /// <summary>How the device was found and whether it can be reached.</summary>
        public enum Scope
        {
            Discovered,
            Local,
            Authorized,
            Misconfigured,
            // The GigE service's timeout names it (value chosen, no source).
            Remote
        }

        /// <summary>Who uses the device now.</summary>
        public enum UsageType
        {
            None,
            Free,
            Locked,
            LocalUser,
            RemoteUser,
            InUseByOther,
            Monitor,
            Viewing,
            Edit,
            Editing,
            Modification,
            Maintenance
        }

        public DeviceModel()
        {
            CurrentState = State.Unknown;
            ReturnToState = State.Unknown;
            NetworkScope = Scope.Discovered;
            CurrentUserUse = UsageType.None;
            Capabilties = new Dictionary<string, object>();
            DuplicateDevices = new List<DeviceId>();
        }

        /// <summary>Makes an independent copy of <paramref name="toCopy"/>.</summary>
        public DeviceModel(DeviceModel toCopy) : this()
        {
            Copy(toCopy);
        }

        public string HostName { get; set; }
        public IPAddress IPAddress { get; set; }
        public IPAddress DiscoveredThroughIPAddress { get; set; }
        public string MacAddress { get; set; }

        /// <summary>The MAC address as a number (the six bytes of <see cref="MacAddress"/>).</summary>
        public long MacAddressLong
        {
            get
            {
                if (string.IsNullOrEmpty(MacAddress))
                    return 0;
                return Convert.ToInt64(MacAddress.Replace(":", string.Empty).Replace("-", string.Empty), 16);
            }
            set
            {
                var hex = value.ToString("X12");
                MacAddress = string.Join(":", Enumerable.Range(0, 6).Select(i => hex.Substring(i * 2, 2)));
            }
        }

        public CogNamerNetworkDeviceType CogNamerDeviceType { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public int ApplicationId { get; set; }
        public CognexLanguage Language { get; set; }
        public string RequestedApiVersion { get; set; }
        public string ApiVersion { get; set; }

        public Version Version { get; set; }
        public string VersionString { get; set; }
        public Version MinVersion { get; set; }
        public Version FactoryInstalledVersion { get; set; }
        public Version BootVersion { get; set; }
        public Version FailSafeVersion { get; set; }
        public int FlashSize { get; set; }
        public uint ProductId { get; set; }
        public uint HwType { get; set; }
        public uint UpdType { get; set; }
        public string UpgradeFileFromSensor { get; set; }
        public bool UpgradeSupported { get; set; }
        public bool BackupRestoreSupported { get; set; }
        public bool InFailSafeMode { get; set; }
        /// <summary>The device is the PC's emulator.</summary>
        public bool IsEmulator { get; set; }
        /// <summary>The device's firmware takes the improved log-on encryption.</summary>
        public bool IsImprovedEncryptionSupported { get; set; }
        /// <summary>The log-on was refused while reading what the device supports, so that is not known.</summary>
        public bool InvalidLoginToDetermineSupport { get; set; }
        public bool InformationReadFromCogNamer { get; set; }

        public int TelnetPort { get; set; }
        public int MaintenancePort { get; set; }
        /// <summary>The device's DMCC port; negative: the standard DMCC port.</summary>
        public int DmccPort { get; set; } = -1;
        public int RebootReconnectDelay { get; set; }
        public int MaxConnectedDevices { get; set; }
        public NetworkSettings NetworkSettings { get; set; }
        public Dictionary<string, object> Capabilties { get; set; }
        public IEnumerable<DeviceId> DuplicateDevices { get; set; }
        public IEnumerable<DeviceModel> ConnectedDevices { get; set; }

        public State CurrentState { get; set; }
        public string CurrentStateString { get; set; }
        public State ReturnToState { get; set; }
        public Scope NetworkScope { get; set; }
        public UsageType CurrentUserUse { get; set; }
        public bool Locked { get; set; }
        public string User { get; set; }
        public string UserLocation { get; set; }
        public string StartupProjectOrJob { get; set; }
        public bool StartupInRunOrOnline { get; set; }
        public string CurrentlyRunningProjectOrJob { get; set; }
        public BackupRestoreState LastBackupRestoreState { get; set; }

        public bool AllowStateChange { get; set; }
        public bool IgnoreConnectedUsers { get; set; }
        public bool OperationAuthorized { get; set; }
        public bool OperationCancelable { get; set; }
        public bool Updating { get; set; }
        public bool Rebooting { get; set; }
        public bool Cancelled { get; set; }
        public int OperationProgress { get; set; }
        public string OperationStatus { get; set; }
        public Exception OperationError { get; set; }
        public Exception[] OperationErrorList { get; set; }
        public string OperationErrorMessage => OperationError?.Message;
        public bool HasError => OperationError != null;
        public bool OperationComplete { get; set; }
        public TaskCompletionSource<DeviceModel> RebootComplete { get; set; }

        /// <summary>True when the device was found through <paramref name="address"/>.</summary>
        public bool WasDiscoveredThrough(IPAddress address)
        {
            return DiscoveredThroughIPAddress != null && DiscoveredThroughIPAddress.Equals(address);
        }

        /// <summary>True when both models name the same device (same MAC address).</summary>
        public bool IsEqual(DeviceModel other)
        {
            return other != null && MacAddressLong == other.MacAddressLong;
        }

        /// <summary>
        /// Takes the values of <paramref name="other"/> when it is the same device.
        /// </summary>
        /// <returns>True when <paramref name="other"/> is this device and was taken.</returns>
        public bool Update(DeviceModel other)
        {
            if (!IsEqual(other))
                return false;
            Copy(other);
            return true;
        }

        /// <summary>Copies every value of <paramref name="from"/> into this model.</summary>
        public void Copy(DeviceModel from)
        {
            foreach (var property in typeof(DeviceModel).GetProperties())
            {
                if (property.CanWrite && property.CanRead && property.GetIndexParameters().Length == 0)
                    property.SetValue(this, property.GetValue(from));
            }
            Capabilties = from.Capabilties == null ? null : new Dictionary<string, object>(from.Capabilties);
            DuplicateDevices = from.DuplicateDevices?.ToList();
        }

        /// <summary>
        /// The text encoding of the device's native mode connection for its <see cref="Language"/>:
        /// code page 932 for the western languages and Japanese, 949 Korean, 936 simplified
        /// Chinese, else 1252.
        /// </summary>
        public Encoding GetEncoding()
        {
            try
            {
                switch (Language)
                {
                    case CognexLanguage.English:
                    case CognexLanguage.German:
                    case CognexLanguage.Spanish:
                    case CognexLanguage.French:
                    case CognexLanguage.Italian:
                    case CognexLanguage.Japanese:
                        return Encoding.GetEncoding(932);
                    case CognexLanguage.Korean:
                        return Encoding.GetEncoding(949);
                    case CognexLanguage.SimplifiedChinese:
                        return Encoding.GetEncoding(936);
                    default:
                        return Encoding.GetEncoding(1252);
                }
            }
            catch
            {
                return Encoding.GetEncoding(1252);
            }
        }

        public override string ToString()
        {
            return HostName ?? IPAddress?.ToString() ?? MacAddress ?? base.ToString();
        }
    }
}
