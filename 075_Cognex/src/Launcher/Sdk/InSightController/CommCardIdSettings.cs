/*
 * Holds a communication card's IPv4 settings in the integer form used in JSON, with IPAddress
 * views that convert each value both ways.
 */
using System;
using Cognex.Launcher.Sdk.Internal;
using Newtonsoft.Json;
using System.Net;
using System.Runtime.Serialization;

namespace Cognex.Launcher.Sdk.InSightController
{
    [DataContract(Name = "FfpNetworkIpSettings")]
    public class CommCardIdSettings
    {
        [JsonProperty(PropertyName = "DhcpEnabled")]
        public bool DhcpEnabled { get; set; }

        [JsonProperty(PropertyName = "IPAddress")]
        public Int64 IpAddressAsInt { get; set; }

        [JsonIgnore]
        public IPAddress IpAddressString
        {
            get
            {
                return new IPAddress(IpAddressAsInt);
            }
            set
            {
                // Only IPv4 works here: ToUInt32 reads the first four bytes, read as unsigned so
                // the integer stays within the range IPAddress(long) accepts.
                IpAddressAsInt = BitConverter.ToUInt32(value.GetAddressBytes(), 0);
            }
        }

        [JsonProperty(PropertyName = "SubnetMask")]
        public Int64 SubnetMaskAsInt { get; set; }

        [JsonIgnore]
        public IPAddress SubnetMaskString
        {
            get
            {
                return new IPAddress(SubnetMaskAsInt);
            }
            set
            {
                SubnetMaskAsInt = BitConverter.ToUInt32(value.GetAddressBytes(), 0);
            }
        }
        [JsonProperty(PropertyName = "Gateway")]
        public Int64 GatewayAsInt { get; set; }

        [JsonIgnore]
        public IPAddress GatewayString
        {
            get
            {
                return new IPAddress(GatewayAsInt);
            }
            set
            {
                GatewayAsInt = BitConverter.ToUInt32(value.GetAddressBytes(), 0);
            }
        }

        /// <summary>
        /// MemberwiseClone is enough because every field is a bool or a long, so the copy shares no
        /// state with the original.
        /// </summary>
        public CommCardIdSettings Copy()
        {
            return this.MemberwiseClone() as CommCardIdSettings;
        }
        public System.Object Clone()
        {
            return this.Copy();
        }
    }
}
