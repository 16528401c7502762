/*
 * Holds a 48-bit MAC address both as a long and as six big-endian payload bytes, converting in the
 * direction each constructor needs, and formats it as six lowercase hex pairs joined by dashes.
 */
using System;
using System.Globalization;
using System.Text;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// The MAC Address of the device on the LAN.
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenMacAddressAttribute : TelvarenNetworkDeviceAttribute
    {
        private readonly long _macAddress;

        internal TelvarenMacAddressAttribute( long macAddress )
            : base( TelvarenCogNamerAttributeType.MacAddress, null )
        {
            _macAddress = macAddress;
            _data = new byte[6];
            // Fills the array from the last byte backwards, so 0x0A0B0C0D0E0F becomes
            // {0A,0B,0C,0D,0E,0F}; any bits above the lowest 48 are dropped.
            for ( int i = 0; i < 6; i++ )
            {
                _data[5 - i] = (byte)( macAddress & 0xFF );
                macAddress >>= 8;
            }
        }

        internal TelvarenMacAddressAttribute( byte[] buffer )
            : base( TelvarenCogNamerAttributeType.MacAddress, buffer )
        {
            if ( buffer == null || buffer.Length < 6 )
                throw new ArgumentException( "MAC address attribute requires 6 bytes.", "buffer" );
            long mac = 0;
            // Only the first six bytes are read, most significant first; a longer buffer is still
            // kept whole as the base payload.
            for ( int i = 0; i < 6; i++ )
            {
                mac = ( mac << 8 ) | buffer[i];
            }
            _macAddress = mac;
        }

        public override string StringValue
        {
            get { return Format( _macAddress ); }
        }

        public long MacAddress
        {
            get { return _macAddress; }
        }

        public static string Format( long macAddress )
        {
            StringBuilder sb = new StringBuilder( 32 );
            // Each pass prepends the lowest remaining byte, so the example value above prints as
            // 0a-0b-0c-0d-0e-0f.
            for ( int i = 0; i < 6; i++ )
            {
                if ( i > 0 )
                    sb.Insert( 0, '-' );
                sb.Insert( 0, String.Format( CultureInfo.InvariantCulture, "{0:x2}", macAddress & 0xFF ) );
                macAddress >>= 8;
            }
            
            return sb.ToString();
        }
    }
}
