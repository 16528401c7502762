/*
 * Wraps a device type as an attribute whose payload holds the enum's integer in two parts: a class
 * in the upper byte and a subclass in the lower byte. One constructor builds the payload from a
 * value, and the other parses a received payload back into that value.
 */
using System;
using System.IO;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// The type of the Cognex device
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenDeviceTypeAttribute : TelvarenNetworkDeviceAttribute
    {
        private readonly TelvarenNetworkDeviceType _deviceType;

        internal TelvarenDeviceTypeAttribute( TelvarenNetworkDeviceType deviceType )
            : base( TelvarenCogNamerAttributeType.DeviceType,
                    new[]
                    {
                        (byte)( ( (int)deviceType >> 8 ) & 0xFF ),
                        (byte)( (int)deviceType & 0xFF )
                    } )
        {
            _deviceType = deviceType;
        }

        internal TelvarenDeviceTypeAttribute( byte[] data ) : base( TelvarenCogNamerAttributeType.DeviceType, data )
        {
            BinaryReader br = new BinaryReader( new MemoryStream( data ) );

            int deviceClass = TelvarenCogNamerPacket.ReadVarInt( br );
            int deviceSubclass = TelvarenCogNamerPacket.ReadVarInt( br );

            // The class is shifted back into the upper byte. Class 2 and subclass 3 give (2 << 8)
            // | 3 = 0x0203, which is the value the other constructor splits into the bytes 0x02
            // and 0x03.
            _deviceType = (TelvarenNetworkDeviceType) ( ( deviceClass << 8 ) | deviceSubclass );
        }

        /// <summary>
        /// Gets the type of the device.
        /// </summary>
        public TelvarenNetworkDeviceType Type
        {
            get { return _deviceType; }
        }

        /// <summary>
        /// Gets the string representation of the attribute's value.
        /// </summary>
        public override string StringValue
        {
            get
            {
                return String.Format( "Type: {0}", _deviceType.ToString() );
            }
        }
    }
}
