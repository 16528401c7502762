using System;
using System.Net;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// The IP address of the device on the LAN.
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenIPAddressAttribute : TelvarenNetworkDeviceAttribute
    {
        internal TelvarenIPAddressAttribute( byte[] data )
            : base( TelvarenCogNamerAttributeType.IpAddress, data )
        {
            // Checked here because the getter indexes bytes 0 to 3. Extra bytes are ignored.
            if ( data == null || data.Length < 4 )
                throw new ArgumentException( "IP address attribute requires 4 bytes.", "data" );
        }

        /// <summary>
        /// The base receives null, and the setter fills _data right after.
        /// </summary>
        internal TelvarenIPAddressAttribute( IPAddress ip )
            : base( TelvarenCogNamerAttributeType.IpAddress, null )
        {
            IPAddress = ip;
        }

        /// <summary>
        /// Gets the IP Address.
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {   // RawData is bigend, but IPAddress wants littleendian. Flip the data endianness to accommodate.
                // Same byte order as ReadIP: stored bytes 01 02 03 04 yield 4.3.2.1.
                return new IPAddress( ( _data[0] << 24 | _data[1] << 16 | _data[2] << 8 | _data[3] ) & 0xFFFFFFFFL);
            }
            internal set
            {
                byte[] data = value.GetAddressBytes();
                Array.Reverse( data );
                _data = data;
            }
        }

        public override string StringValue
        {
            get { return IPAddress.ToString(); }
        }
    }
}
