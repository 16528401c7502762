/*
 * Parses a payload of back-to-back service entries into an array of name and port pairs. Each
 * entry is a VarInt-prefixed UTF-8 name followed by a two-byte port. The class also offers lookup
 * of a port by name and a semicolon-joined text form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// The services on a device.
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenServicesAttribute : TelvarenNetworkDeviceAttribute
    {
        private readonly Service[] _services;

        internal TelvarenServicesAttribute( byte[] data ) : base( TelvarenCogNamerAttributeType.Services, data )
        {
            BinaryReader br = new BinaryReader( new MemoryStream( data ) );

            List<Service> s = new List<Service>();

            // Reads entries until the stream position reaches the end of the payload, and a
            // trailing entry that is cut short throws rather than being skipped. An empty payload
            // gives an empty array.
            while ( br.BaseStream.Position < data.Length )
            {
                // BinaryReader reads the port little-endian, so the bytes 0x50 0x00 give port 80.
                s.Add( new Service( TelvarenCogNamerPacket.ReadString( br ), br.ReadUInt16() ) );
            }
            _services = s.ToArray();
        }

        /// <summary>
        /// Gets the list of services provided by the device.
        /// </summary>
        public Service[] Services
        {
            get { return _services; }
        }

        /// <summary>
        /// Gets a service's port number.
        /// </summary>
        /// <param name="serviceName">The name of the service to look for.</param>
        /// <returns>The port number of the service, or -1 if it's not found.</returns>
        public int GetServicePort( string serviceName )
        {
            foreach ( Service s in _services )
            {
                // Returns the first entry whose name matches, ignoring case under the invariant
                // culture.
                if ( serviceName.Equals( s.Name, StringComparison.InvariantCultureIgnoreCase ) )
                    return s.Port;
            }
            return -1;
        }

        public override string StringValue
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach ( Service s in _services )
                {
                    sb.Append( s.Name ).Append( ':' ).Append( s.Port ).Append( ';' );
                }
                // Drops the final semicolon, so two entries give "a:1;b:2"; with no entries the
                // result is empty.
                if ( sb.Length > 0 )
                    sb.Remove( sb.Length - 1, 1 );
                return sb.ToString();
            }
        }
        
        public struct Service
        {
            private readonly string _name;
            /// <summary>
            /// Stored as an int but read as an unsigned 16-bit value, so a parsed port stays within
            /// 0 to 65535.
            /// </summary>
            private readonly int _port;

            internal Service( string name, int port )
            {
                _name = name;
                _port = port;
            }

            public string Name
            {
                get { return _name; }
            }

            public int Port
            {
                get { return _port; }
            }
        }
    }
}
