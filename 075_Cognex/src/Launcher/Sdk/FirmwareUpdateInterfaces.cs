using Cognex.CogNamer.Client.Attributes;
using System;
using System.Collections.Generic;
using System.Net;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// What the selected update file allows for backup, restore and bank switching.
    /// </summary>
    public class FirmwareUpdateCapablities
    {
        ///<summary>True if Backup is supported for selected update file</summary>
        ///<remarks>For update of device from 4.3.0.0 to 4.3.0.1 and above backup is supported. It's not supported for lower versions</remarks>
        public bool BackupSupported { get; set; }
        ///<summary>True if Restore is supported for selected update file</summary>
        ///<remarks>Some device needs restore application after firmware update</remarks>
        public bool RestoreRequired { get; set; }
        ///<summary>True if Bank switch is allowed for the update file selected</summary>
        ///<remarks>Use to enable disable switch state when swiching using DualImageSwitcher</remarks>
        public bool StateSwitchAllowed { get; set; }
    }

    ///<summary>Defines backup manifest
    ///<remarks> package format:
    ///  backup.ipk
    ///      +-manifest.json
    ///      +-backup.tar.gz
    ///          +-usr/images
    ///              +-cmxsettings.ini
    ///              +-filemap.ini
    ///              +-insight.dhcp
    ///              +-<App>.dhcp (Optional)
    ///              +-sysinfo.ini
    ///              +-ssl/user-cert.pem
    ///              +-ssl/user-key.pem
    ///              +-ssl/user-cert.p12
    ///              +-ssl/user-cert-<CertCommonName>.pem
    ///              +-ssl/user-key-<CertCommonName>.pem
    ///              +-ssl/user-cert-<CertCommonName>.p12
    ///              +-license/insight.lic
    ///              +-license/<App>.lic (Optional)
    ///              +-license/insight.dhcp.lic
    ///              +-license/<App>.dhcp.lic (Optional)
    ///  </remarks>
    public class BackupManifest
    {
        /// <summary>
        /// Contents of named files read for the backup, keyed by name; starts empty.
        /// </summary>
        public Dictionary<string, byte[]> ReadNamedFiles { get; set; } = new Dictionary<string, byte[]>();
        public BackupManifest()
        {
        }

        public BackupManifest(BackupManifest toCopy)
        {
            Copy(toCopy);
        }

        ///<summary>Time when backup was created</summary>
        public DateTime BackupTime { get; set; }
        ///<summary>Language selected in the device</summary>
        public CognexLanguage Language { get; set; }
        ///<summary>FENVAVEL Server configured in the device</summary>
        public string FenvavelServer { get; set; }
        ///<summary>FENVAVEL Mode selected in the device</summary>
        public string FenvavelMode { get; set; }
        ///<summary>Device id of the device this backup package is created for</summary>
        public DeviceId Id { get; set; }

        /// <summary>
        /// Copies all values; Id and ReadNamedFiles are copied into new instances, and a missing Id
        /// becomes a fresh empty DeviceId.
        /// </summary>
        public void Copy(BackupManifest toCopy)
        {
            BackupTime = toCopy.BackupTime;
            Language = toCopy.Language;
            FenvavelServer = toCopy.FenvavelServer;
            FenvavelMode = toCopy.FenvavelMode;
            ReadNamedFiles = toCopy.ReadNamedFiles == null ? null : new Dictionary<string, byte[]>(toCopy.ReadNamedFiles);
            Id = toCopy.Id == null ? new DeviceId() : new DeviceId(toCopy.Id);
        }
    }

    ///<summary>Device Identity</summary>
    public class DeviceId
    {
        #region Constructors
        public DeviceId()
        {
        }

        public DeviceId(DeviceId toCopy)
        {
            Copy(toCopy);
        }
        #endregion
        #region Public Properties
        ///<summary>Product Id for a device or None</summary>
        public UInt32 ProductId { get; set; }
        ///<summary>Mac Id of Device. Valid only if Type is set to Device</summary>
        public Int64 MacIdLong { get; set; }
        ///<summary>HostName of Device. Valid only if Type is set to Device</summary>
        public String HostName { get; set; }
        ///<summary>Mac id of device. Format: XX:XX:XX:XX:XX:XX</summary>
        public String MacId { get; set; }
        ///<summary>Serial number of device</summary>
        public String SerialNumber { get; set; }
        ///<summary>Camera model</summary>
        public String Model { get; set; }
        ///<summary>Type of device, invalid or device</summary>
        public CogNamerNetworkDeviceType Type { get; set; }

        ///<summary>Version info of software running in device</summary>
        public String VersionId { get; set; }
        ///<summary>Network settings for device</summary>
        public NetworkSettings Network { get; set; }
        #endregion

        /// <summary>
        /// Deep-copies Network, so toCopy.Network must be non-null.
        /// </summary>
        public void Copy(DeviceId toCopy)
        {
            HostName = toCopy.HostName;
            ProductId = toCopy.ProductId;
            MacId = toCopy.MacId;
            MacIdLong = toCopy.MacIdLong;
            SerialNumber = toCopy.SerialNumber;
            Model = toCopy.Model;
            Type = toCopy.Type;
            VersionId = toCopy.VersionId;
            Network = new NetworkSettings(toCopy.Network);
        }
    }

    /// <summary>Network settings of a device.</summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class NetworkSettings
    {
        #region Constructors
        public NetworkSettings()
        {
        }

        public NetworkSettings(NetworkSettings toCopy)
        {
            Copy(toCopy);
        }
        #endregion
        #region Public Properties

        /// <summary>Host name.</summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public string HostName { get; set; } = null;

        /// <summary>DHCP enabled.</summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public bool DhcpEnabled { get; set; } = false;

        /// <summary>IP Address.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public IPAddress IPAddress { get; set; } = null;

        /// <summary>Subnet mask.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public IPAddress SubnetMask { get; set; } = null;

        /// <summary>Default gateway.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public IPAddress DefaultGateway { get; set; } = null;

        /// <summary>Dns Server address.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public IPAddress DnsServer { get; set; }

        /// <summary>IP Address.</summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public string IPAddressString
        {
            // Null when IPAddress is null; with EmitDefaultValue false the member is then left out
            // of the serialized data.
            get
            {
                return IPAddress?.ToString();
            }
            set
            {
                IPAddress = !String.IsNullOrWhiteSpace(value) ?
                            System.Net.IPAddress.Parse(value) : System.Net.IPAddress.None;
            }
        }

        /// <summary>Subnet mask.</summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public string SubnetMaskString
        {
            get
            {
                return SubnetMask?.ToString();
            }
            // Same rule as IPAddressString: blank becomes None, bad text throws.
            set
            {
                SubnetMask = !String.IsNullOrWhiteSpace(value) ?
                            System.Net.IPAddress.Parse(value) : System.Net.IPAddress.None;
            }
        }

        /// <summary>Default gateway.</summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public string DefaultGatewayString
        {
            get
            {
                return DefaultGateway?.ToString();
            }
            // Same rule as IPAddressString: blank becomes None, bad text throws.
            set
            {
                DefaultGateway = !String.IsNullOrWhiteSpace(value) ?
                            System.Net.IPAddress.Parse(value) : System.Net.IPAddress.None;
            }
        }

        /// <summary>Dns server address.</summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public string DnsServerString
        {
            get
            {
                return DnsServer?.ToString();
            }
            // Same rule as IPAddressString: blank becomes None, bad text throws.
            set
            {
                DnsServer = !String.IsNullOrWhiteSpace(value) ?
                            System.Net.IPAddress.Parse(value) : System.Net.IPAddress.None;
            }
        }

        /// <summary>Domain name.</summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false)]
        public string DomainName { get; set; }
        #endregion

        /// <summary>
        /// Addresses are copied by reference, not cloned.
        /// </summary>
        public void Copy(NetworkSettings toCopy)
        {
            HostName = toCopy.HostName;
            DhcpEnabled = toCopy.DhcpEnabled;
            IPAddress = toCopy.IPAddress;
            SubnetMask = toCopy.SubnetMask;
            DefaultGateway = toCopy.DefaultGateway;
            DnsServer = toCopy.DnsServer;
            DomainName = toCopy.DomainName;
        }

        /// <summary>
        /// Compares every field, DHCP or not; null addresses only match null.
        /// </summary>
        public override bool Equals(object obj)
        {
            NetworkSettings other = obj as NetworkSettings;
            return other == null
                ? false
                : (HostName == other.HostName)
                    && (DhcpEnabled == other.DhcpEnabled)
                    && SameIp(IPAddress, other.IPAddress)
                    && SameIp(SubnetMask, other.SubnetMask)
                    && SameIp(DefaultGateway, other.DefaultGateway)
                    && SameIp(DnsServer, other.DnsServer)
                    && (DomainName == other.DomainName);
        }


        /// <summary>
        /// With DHCP on, only the host name is hashed. Objects that are equal share all fields, so
        /// their hashes still agree.
        /// </summary>
        public override int GetHashCode()
        {
            if (DhcpEnabled)
                return HostName?.GetHashCode() ?? 0;
            else
                return ((HostName?.GetHashCode() ?? 0) &
                      (IPAddress?.GetHashCode() ?? 0) &
                      (SubnetMask?.GetHashCode() ?? 0) &
                      (DefaultGateway?.GetHashCode() ?? 0) &
                      (DnsServer?.GetHashCode() ?? 0) &
                      (DomainName?.GetHashCode() ?? 0));
        }

        /// <summary>
        /// Missing values print as NA.
        /// </summary>
        public override string ToString()
        {
            return "HostName: " + (HostName ?? "NA") + Environment.NewLine +
                    "DHCP Enabled: " + DhcpEnabled + Environment.NewLine +
                    "IPAddress: " + (IPAddress != null ? IPAddress.ToString() : "NA") + Environment.NewLine +
                    "SubnetMask: " + (SubnetMask != null ? SubnetMask.ToString() : "NA") + Environment.NewLine +
                    "DefaultGateway: " + (DefaultGateway != null ? DefaultGateway.ToString() : "NA") + Environment.NewLine +
                    "DnsServer: " + (DnsServer != null ? DnsServer.ToString() : "NA") + Environment.NewLine +
                    "DomainName: " + (DomainName != null ? DomainName : "NA");
        }

        /// <summary>
        /// Two nulls match; a null never matches a non-null address.
        /// </summary>
        bool SameIp(IPAddress ip1, IPAddress ip2)
        {
            if (ip1 == null || ip2 == null)
                return ip1 == null && ip2 == null;

            return ip1.Equals(ip2);
        }
    }
}
