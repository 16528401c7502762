/*
 * Holds a read-only record of one directory device together with the group that owns it. Copy
 * rebuilds the record under a new parent during a group tree copy. DeviceCompare provides value
 * equality, hashing and field-by-field ordering over the same six values, taking the parent by
 * name only.
 */
using System;

namespace Cognex.InSight.UserAccess.Internal
{
    class FenvavelDevice : ISolmetorFenvavelDevice
    {
        private readonly FenvavelDeviceGroup _parent;

        public FenvavelDevice(string name, string id, FenvavelDeviceGroup parent, string physicalAddress, string ipAddress, string productType)
        {
            _parent = parent;
            UID = id;
            Name = name;
            PhysicalID = physicalAddress;
            IpAddress = ipAddress;
            ProductType = productType;
        }

        internal string UID { get; private set; }

        public string Name { get; private set; }

        public string PhysicalID { get; private set; }

        public string IpAddress { get; private set; }

        public ISolmetorDeviceGroup ParentGroup { get { return _parent; } }
        public string ProductType { get; private set; }

        /// <summary>
        /// Copies every value and changes only the parent, so the copy equals the original under
        /// DeviceCompare whenever the new parent has the same name.
        /// </summary>
        public FenvavelDevice Copy(FenvavelDeviceGroup newParent)
        {
            return new FenvavelDevice(Name, UID, newParent, PhysicalID, IpAddress, ProductType);
        }

    }

    class DeviceCompare : System.Collections.Generic.IEqualityComparer<FenvavelDevice>, System.Collections.Generic.IComparer<FenvavelDevice>
    {

        // For use of the Set function.
        public bool Equals(FenvavelDevice d1, FenvavelDevice d2)
        {
            // Returns false when either argument is null, including when both are null.
            return (d1 != null && d2 != null && d1.Name == d2.Name && d1.PhysicalID == d2.PhysicalID && d1.UID == d2.UID && d1.ProductType == d2.ProductType && d1.IpAddress == d2.IpAddress && d1.ParentGroup.Name == d2.ParentGroup.Name);
        }

        /// <summary>
        /// Hashes the same fields that Equals compares, so devices that are equal produce the same
        /// hash.
        /// </summary>
        public int GetHashCode(FenvavelDevice d)
        {
            var s = String.Format("{0}{1}{2}{3}{4}{5}", d.Name, d.ParentGroup.Name, d.PhysicalID, d.IpAddress, d.ProductType, d.UID);
            return s.GetHashCode();
        }

        public int Compare(FenvavelDevice x, FenvavelDevice y)
        {
            // This orders field by field, so only devices that are equal compare as 0.
            int c = String.CompareOrdinal(x.Name, y.Name);
            if (c == 0) c = String.CompareOrdinal(x.ParentGroup.Name, y.ParentGroup.Name);
            if (c == 0) c = String.CompareOrdinal(x.PhysicalID, y.PhysicalID);
            if (c == 0) c = String.CompareOrdinal(x.IpAddress, y.IpAddress);
            if (c == 0) c = String.CompareOrdinal(x.ProductType, y.ProductType);
            if (c == 0) c = String.CompareOrdinal(x.UID, y.UID);
            return c;
        }
    }
}
