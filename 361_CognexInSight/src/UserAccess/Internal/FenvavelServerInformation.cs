using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.ServiceModel;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Cognex.InSight.UserAccess.Internal
{
    [ComVisible(false)]
    public class FenvavelServerInformation : ICloneable
    {
        /// <summary>
        /// This value is set to true if the Cognex Discovey Service is set up and outlined later in this class.
        /// </summary>
        public bool FenvavelConfigured { get; set; }

        /// <summary>
        /// LDAP Server is available.
        /// </summary>
        public bool IsLdapServerUp { get; set; }

        /// <summary>
        /// Control Service is available.
        /// </summary>
        public bool IsControlServiceUp { get; set; }

        /// <summary>
        /// Control Service is licensed.
        /// </summary>
        public bool IsLicensed { get; set; }

        /// <summary>
        /// List of licenses this device has.
        /// </summary>
        public List<string> Licenses { get; set; }

        /// <summary>
        /// FENVAVEL server name.
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// FENVAVEL server is licensed.
        /// </summary>
        public bool IsFenvavelServerLicensed { get; set; }

        /// <summary>
        /// FENVAVEL server info is current with the actual service.
        /// </summary>
        public bool HasCurrentProductInfo { get; set; }

        /// <summary>
        /// FENVAVEL server has emergency accounts.
        /// </summary>
        public bool HasEmergencyUsers { get; set; }

        /// <summary>
        /// FENVAVEL server's admin UI URL.
        /// </summary>
        public Uri AdminUiUri { get; set; }

        /// <summary>
        /// UI and server are at different versions.
        /// </summary>
        public bool ConnectedServerMismatch { get; set; }

        /// <summary>
        /// Gets or sets the inspection station's information.
        /// </summary>
        public List<InSightProxy> InSightList { get; set; }

        /// <summary>
        /// Gets or sets the inspection station's device directory.
        /// By default, there is a root group container for the device directory.
        /// If no device is shown, please create one.
        /// </summary>
        public ISolmetorDeviceGroup DeviceDirectory { get; set; }

        public FenvavelServerInformation()
        {
            // The lists and the root group start non-null, so Clone can read Count and call Clone
            // without checks unless a caller later assigns null.
            InSightList = new List<InSightProxy>();
            // The root group uses DeviceDirectoryID as both of its identifiers and has no parent.
            DeviceDirectory = new FenvavelDeviceGroup(FenvavelAccess.DeviceDirectoryID, FenvavelAccess.DeviceDirectoryID, null);
            Licenses = new List<string>();
        }

        /// <summary>
        /// Compare two FenvavelServerInformation to determine whether they are equals.
        /// </summary>
        /// <param name="info1">First object to compare.</param>
        /// <param name="info2">Second object to compare.</param>
        /// <returns>Whether these two objects are the same.</returns>
        public static bool operator ==(FenvavelServerInformation info1, FenvavelServerInformation info2)
        {
            // The casts to object force reference comparison; comparing with == on this type would
            // re-enter this operator and recurse without end.
            if ((object)info1 == null && (object)info2 == null)
            {
                return true;
            }
            else if ((object)info1 == null || (object)info2 == null)
            {
                return false;
            }

            // Now sort and compare
            bool licEquals = false;
            if (info1.Licenses != null && info2.Licenses != null)
            {
                // Sorting happens in place, so comparing two snapshots reorders the Licenses lists
                // of both operands; licence order is therefore never significant and callers must
                // not rely on it surviving a comparison.
                info1.Licenses.Sort();
                info2.Licenses.Sort();
                licEquals = info1.Licenses.SequenceEqual(info2.Licenses);
            }
            else
            {
                // A null list equals only another null list; a null list and an empty list are
                // unequal.
                licEquals = (info1.Licenses == null && info2.Licenses == null);
            }

            // Both DeviceDirectory values are cast to FenvavelDeviceGroup, so a snapshot holding any
            // other ISolmetorDeviceGroup implementation throws InvalidCastException here, and a null
            // directory throws as well.
            if (!((FenvavelDeviceGroup)info1.DeviceDirectory).Compare((FenvavelDeviceGroup)info2.DeviceDirectory))
            {
                return false;
            }

            // InSightList is not part of equality, so two snapshots that differ only in their
            // camera list still compare equal.
            return (info1.FenvavelConfigured == info2.FenvavelConfigured &&
                info1.IsLdapServerUp == info2.IsLdapServerUp &&
                info1.IsControlServiceUp == info2.IsControlServiceUp &&
                info1.IsLicensed == info2.IsLicensed &&
                licEquals &&
                info1.ServerName == info2.ServerName &&
                info1.IsFenvavelServerLicensed == info2.IsFenvavelServerLicensed &&
                info1.HasEmergencyUsers == info2.HasEmergencyUsers &&
                info1.AdminUiUri == info2.AdminUiUri &&
                info1.ConnectedServerMismatch == info2.ConnectedServerMismatch &&
                info1.HasCurrentProductInfo == info2.HasCurrentProductInfo);
        }

        /// <summary>
        /// Compare two FenvavelServerInformation to determine whether they are different.
        /// </summary>
        /// <param name="info1">First object to compare.</param>
        /// <param name="info2">Second object to compare.</param>
        /// <returns>Whether these two objects are different.</returns>
        public static bool operator !=(FenvavelServerInformation info1, FenvavelServerInformation info2)
        {
            return !(info1 == info2);
        }

        /// <summary>
        /// Check whether the given object is equal to the current object.
        /// </summary>
        /// <param name="obj">Object used to compare against the current object.</param>
        /// <returns>True if equal, false otherwise.</returns>
        public override bool Equals(System.Object obj)
        {
            // An obj of some other type, or a null obj, becomes null and falls through to the
            // null checks in the operator.
            return this == (obj as FenvavelServerInformation);
        }

        /// <summary>
        /// provides a hash for this object.
        /// </summary>
        /// <returns>The hash of this object.</returns>
        public override int GetHashCode()
        {
            // Only ServerName feeds the hash, which keeps it consistent with equality because
            // equal snapshots share a name; a null ServerName hashes to zero.
            return this.ServerName == null ? 0 : this.ServerName.GetHashCode();
        }

        /// <summary>
        /// Clone this object.
        /// </summary>
        /// <returns>A clone of this object.</returns>
        public object Clone()
        {
            // Each proxy is rebuilt from Name, ParentUID, PhysicalID and UID, so any other state
            // on the source proxies is not carried into the copy.
            var inInsightList = new List<InSightProxy>(this.InSightList.Count);
            this.InSightList.ForEach((i) => inInsightList.Add(new InSightProxy() { Name = i.Name, ParentUID = i.ParentUID, PhysicalID = i.PhysicalID, UID = i.UID }));
            var licenses = new List<string>(this.Licenses.Count);
            this.Licenses.ForEach((lc) => licenses.Add(string.Copy(lc)));
            return new FenvavelServerInformation()
            {
                AdminUiUri = this.AdminUiUri,
                FenvavelConfigured = this.FenvavelConfigured,
                ConnectedServerMismatch = this.ConnectedServerMismatch,
                DeviceDirectory = (ISolmetorDeviceGroup)this.DeviceDirectory.Clone(),
                HasCurrentProductInfo = this.HasCurrentProductInfo,
                HasEmergencyUsers = this.HasEmergencyUsers,
                InSightList = inInsightList,
                IsFenvavelServerLicensed = this.IsFenvavelServerLicensed,
                IsControlServiceUp = this.IsControlServiceUp,
                IsLdapServerUp = this.IsLdapServerUp,
                IsLicensed = this.IsLicensed,
                Licenses = licenses,
                ServerName = this.ServerName
            };
        }
    }
}
