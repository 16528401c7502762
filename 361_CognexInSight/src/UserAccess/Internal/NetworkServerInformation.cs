using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// What is known about a Cognex Network Server: whether it is configured and reachable, its
    /// names, its type, and (when read) its devices.
    /// </summary>
    [ComVisible(false)]
    public class NetworkServerInformation : ICloneable
    {
        /// <summary>
        /// The kinds of server.
        /// </summary>
        public enum ServerTypes
        {
            Standard = 0,
            Professional = 1,
            Simulated = 2
        }

        /// <summary>
        /// A network server is configured for this system.
        /// </summary>
        public bool IsNetworkServerConfigured { get; set; }

        /// <summary>
        /// LDAP Server is available.
        /// </summary>
        public bool IsLdapServerUp { get; set; }

        /// <summary>
        /// Control Service is available.
        /// </summary>
        public bool IsControlServiceUp { get; set; }

        /// <summary>
        /// Server name.
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// The server's other names (as the server stores them).
        /// </summary>
        public string ServerAlternativeNames { get; set; }

        /// <summary>
        /// The kind of server.
        /// </summary>
        public ServerTypes Type { get; set; }

        /// <summary>
        /// Server info is current with the actual service.
        /// </summary>
        public bool HasCurrentProductInfo { get; set; }

        /// <summary>
        /// Server has emergency accounts.
        /// </summary>
        public bool HasEmergencyUsers { get; set; }

        /// <summary>
        /// Server's admin UI URL.
        /// </summary>
        public Uri AdminUiUri { get; set; }

        /// <summary>
        /// The server differs from the one currently connected.
        /// </summary>
        public bool ConnectedServerMismatch { get; set; }

        /// <summary>
        /// Gets or sets the inspection stations the server knows.
        /// </summary>
        public List<InSightProxy> InSightList { get; set; }

        /// <summary>
        /// Gets or sets the server's device directory; it starts as an empty root group.
        /// </summary>
        public ISolmetorDeviceGroup DeviceDirectory { get; set; }

        public NetworkServerInformation()
        {
            InSightList = new List<InSightProxy>();
            DeviceDirectory = new FenvavelDeviceGroup(FenvavelAccess.DeviceDirectoryID, FenvavelAccess.DeviceDirectoryID, null);
        }

        /// <summary>
        /// Two snapshots are equal when their states, names and device directories are equal.
        /// </summary>
        public static bool operator ==(NetworkServerInformation info1, NetworkServerInformation info2)
        {
            if ((object)info1 == null && (object)info2 == null)
            {
                return true;
            }
            else if ((object)info1 == null || (object)info2 == null)
            {
                return false;
            }

            FenvavelDeviceGroup group1 = info1.DeviceDirectory as FenvavelDeviceGroup;
            FenvavelDeviceGroup group2 = info2.DeviceDirectory as FenvavelDeviceGroup;
            if (group1 != null && group2 != null)
            {
                if (!group1.Compare(group2))
                {
                    return false;
                }
            }
            else if (!object.ReferenceEquals(info1.DeviceDirectory, info2.DeviceDirectory))
            {
                return false;
            }

            return (info1.IsNetworkServerConfigured == info2.IsNetworkServerConfigured &&
                info1.IsLdapServerUp == info2.IsLdapServerUp &&
                info1.IsControlServiceUp == info2.IsControlServiceUp &&
                info1.ServerName == info2.ServerName &&
                info1.ServerAlternativeNames == info2.ServerAlternativeNames &&
                info1.Type == info2.Type &&
                info1.HasEmergencyUsers == info2.HasEmergencyUsers &&
                info1.AdminUiUri == info2.AdminUiUri &&
                info1.ConnectedServerMismatch == info2.ConnectedServerMismatch &&
                info1.HasCurrentProductInfo == info2.HasCurrentProductInfo);
        }

        public static bool operator !=(NetworkServerInformation info1, NetworkServerInformation info2)
        {
            return !(info1 == info2);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as NetworkServerInformation);
        }

        public override int GetHashCode()
        {
            return (this.ServerName ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// Copies this object, with copies of the station list and the device directory.
        /// </summary>
        public object Clone()
        {
            var inSightList = this.InSightList == null ? null : this.InSightList.ConvertAll(i => new InSightProxy(i));
            return new NetworkServerInformation()
            {
                IsNetworkServerConfigured = this.IsNetworkServerConfigured,
                IsLdapServerUp = this.IsLdapServerUp,
                IsControlServiceUp = this.IsControlServiceUp,
                ServerName = this.ServerName,
                ServerAlternativeNames = this.ServerAlternativeNames,
                Type = this.Type,
                HasCurrentProductInfo = this.HasCurrentProductInfo,
                HasEmergencyUsers = this.HasEmergencyUsers,
                AdminUiUri = this.AdminUiUri,
                ConnectedServerMismatch = this.ConnectedServerMismatch,
                InSightList = inSightList,
                DeviceDirectory = this.DeviceDirectory == null ? null : (ISolmetorDeviceGroup)this.DeviceDirectory.Clone()
            };
        }
    }
}
