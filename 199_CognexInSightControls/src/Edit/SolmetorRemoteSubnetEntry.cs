using System;
using System.Collections.Generic;
using System.Net;
using System.Xml.Serialization;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// A remote subnet the explorer reaches through the network: its address and mask, and the
    /// gateway a route to it goes through when a custom gateway is enabled. The options file stores
    /// it as XML, the addresses as text.
    /// </summary>
    [Serializable]
    public class SolmetorRemoteSubnetEntry
    {
        /// <summary>The name the user gives the subnet (the add/edit control binds its text box to it).</summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlIgnore]
        public IPAddress IPAddress { get; set; }

        [XmlIgnore]
        public IPAddress Mask { get; set; }

        [XmlIgnore]
        public IPAddress CustomGateway { get; set; }

        public bool CustomGatewayEnabled { get; set; }

        [XmlAttribute("IPAddress")]
        public string IPAddressText
        {
            get { return IPAddress?.ToString(); }
            set { IPAddress = string.IsNullOrEmpty(value) ? null : IPAddress.Parse(value); }
        }

        [XmlAttribute("Mask")]
        public string MaskText
        {
            get { return Mask?.ToString(); }
            set { Mask = string.IsNullOrEmpty(value) ? null : IPAddress.Parse(value); }
        }

        [XmlAttribute("CustomGateway")]
        public string CustomGatewayText
        {
            get { return CustomGateway?.ToString(); }
            set { CustomGateway = string.IsNullOrEmpty(value) ? null : IPAddress.Parse(value); }
        }

        /// <summary>
        /// True when both entries name the same subnet through the same gateway, i.e. make the
        /// same route.
        /// </summary>
        public bool Matches(SolmetorRemoteSubnetEntry other)
        {
            return other != null
                && Equals(IPAddress, other.IPAddress)
                && Equals(Mask, other.Mask)
                && CustomGatewayEnabled == other.CustomGatewayEnabled
                && Equals(CustomGateway, other.CustomGateway);
        }

        public SolmetorRemoteSubnetEntry Clone()
        {
            return (SolmetorRemoteSubnetEntry)MemberwiseClone();
        }
    }

    /// <summary>
    /// The remote subnets of the explorer's options; a clone copies every entry, so the copy can
    /// be edited apart from the original.
    /// </summary>
    [Serializable]
    public class SolmetorRemoteSubnetCollection : List<SolmetorRemoteSubnetEntry>, ICloneable
    {
        public SolmetorRemoteSubnetCollection()
        {
        }

        public SolmetorRemoteSubnetCollection(IEnumerable<SolmetorRemoteSubnetEntry> entries)
        {
            foreach (SolmetorRemoteSubnetEntry entry in entries)
                Add(entry.Clone());
        }

        public object Clone()
        {
            return new SolmetorRemoteSubnetCollection(this);
        }
    }
}
