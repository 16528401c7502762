/*
 * Network device attribute that holds an IPv4 address as four bytes in reverse octet order and
 * converts it to and from IPAddress.
 */
using Cognex.Telvaren.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    internal class TelvarenIPAddressAttribute : TelvarenNetworkDeviceAttribute
    {
        internal TelvarenIPAddressAttribute(byte[] data)
            : base(TelvarenCogNamerAttributeType.IpAddress, data)
        {
        }

        internal TelvarenIPAddressAttribute(IPAddress ip)
            : base(TelvarenCogNamerAttributeType.IpAddress, null)
        {
            byte[] data = ip.GetAddressBytes();
            System.Array.Reverse(data);
            _data = data;
        }

        public IPAddress IPAddress
        {
            get
            {
                long ipNumber = ((((_data[0] << 24) | (_data[1] << 16) | (_data[2] << 8) | _data[3])));
                // The mask removes the sign extension that appears when _data[0] is 128 or more.
                ipNumber &= 0xFFFFFFFF;
                return new IPAddress(ipNumber);
            }
        }


        public override string StringValue
        {
            get { return IPAddress.ToString(); }
        }
    }
}
