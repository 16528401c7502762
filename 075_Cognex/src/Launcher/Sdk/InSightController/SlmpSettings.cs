/*
 * Holds SLMP connection settings whose JSON key names are fixed by JsonProperty attributes for the
 * settings file, with nested types for the target and remote-station addresses. TargetAddress
 * keeps the IPv4 address as a uint with the first octet in the most significant byte. Its
 * IpAddress property converts between that uint and IPAddress and is itself left out of the JSON.
 */
using System.Net;
using Newtonsoft.Json;

namespace Cognex.Launcher.Sdk.InSightController
{
    public class SlmpSettings
    {
        [JsonProperty(PropertyName = "TimeoutMs")]
        public int TimeoutMs { get; set; }

        [JsonProperty(PropertyName = "PollrateMs")]
        public int PollrateMs { get; set; }

        [JsonProperty(PropertyName = "PLCType")]
        public int PlcType { get; set; }

        [JsonProperty(PropertyName = "TargetAddress")]
        public TargetAddress PlcAddress { get; set; }

        [JsonProperty(PropertyName = "RemoteStationAddress")]
        public RemoteStationAddress RemoteAddress { get; set; }

        /// <summary>
        /// When MappedBlockList is null, the key is omitted from written JSON instead of being
        /// written as null.
        /// </summary>
        [JsonProperty(PropertyName = "MappedBlockList", NullValueHandling = NullValueHandling.Ignore)]
        public SlmpMappedBlockEntry[] MappedBlockList { get; set; }

        public SlmpSettings()
        {
        }

        public class RemoteStationAddress
        {
            [JsonProperty(PropertyName = "StationID")]
            public byte StationId { get; set; }

            [JsonProperty(PropertyName = "NetworkID")]
            public int NetworkId { get; set; }

            [JsonProperty(PropertyName = "DstModuleIO")]
            public int ModuleIo { get; set; }

            [JsonProperty(PropertyName = "DstStation")]
            public int DestinationStationId { get; set; }

            public RemoteStationAddress()
            {
                NetworkId = 0;
                ModuleIo = 0;
                DestinationStationId = 0xFF;
            }
        }


        public class TargetAddress
        {
            [JsonProperty(PropertyName = "Family")]
            public int Family { get; set; }

            [JsonProperty(PropertyName = "Port")]
            public int Port { get; set; }

            [JsonProperty(PropertyName = "Address")]
            public uint Address { get; set; }

            [JsonIgnore]
            public IPAddress IpAddress
            {
                // The SLMP P-driver stores addresss as uint into the settings file.
                // To go for forth and back to IPAddresss between the settings and..
                // ..whatever the user and the UI wants to do, we hide that implementation..
                // .. detail behind this property
                get
                {
                    // On a little-endian host, Address 0xC0A80001 gives bytes 01 00 A8 C0, and
                    // reversing them gives C0 A8 00 01, which is 192.168.0.1.
                    var b = System.BitConverter.GetBytes(Address);
                    System.Array.Reverse(b);
                    return new IPAddress(b);
                }

                set
                {
                    // Address is cleared first so that assigning null leaves 0 rather than the
                    // previous address.
                    Address = 0;
                    if (value != null)
                    {
                        var b = value.GetAddressBytes();
                        var addr = System.BitConverter.ToInt32(b, 0);
                        Address = (uint)IPAddress.NetworkToHostOrder(addr);
                    }
                }
            }

            public TargetAddress()
            {
                Family = 2;
                // This assignment runs through the IpAddress setter, so Address starts at 0.
                IpAddress = new IPAddress(0);;
            }
        }
    }
}
