/*
 * Decodes a services attribute payload into an array of name and port pairs, once, in the
 * constructor. Callers can then look up a port by service name or render the whole list as one
 * string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    [CLSCompliant(false)]
    public class TelvarenServicesAttribute : TelvarenNetworkDeviceAttribute
    {
        public struct Service
        {
            readonly String _name;
            readonly int _port;

            internal Service(String name, int port)
            {
                _name = name;
                _port = port;
            }

            public String Name
            {
                get { return _name; }
            }

            public int Port
            {
                get { return _port; }
            }
        }

        /// <summary>
        /// Entries stay in payload order; GetServicePort returns the first match, so a repeated
        /// name resolves to its earliest entry.
        /// </summary>
        readonly Service[] _services;

        internal TelvarenServicesAttribute(byte[] data)
            : base(TelvarenCogNamerAttributeType.Services, data)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(data));

            List<Service> services = new List<Service>();
            // Reads name-and-port pairs until the stream reaches the end of the payload. Each port
            // is an unsigned 16-bit value, so it lies in 0 to 65535. A payload that ends partway
            // through a port makes ReadUInt16 throw EndOfStreamException.
            while (reader.BaseStream.Position < data.Length)
            {
                services.Add(new Service(TelvarenCogNamerPacket.ReadString(reader), reader.ReadUInt16()));
            }
            _services = services.ToArray();
        }

        public Service[] Services
        {
            // Returns the internal array itself, so a caller that writes into it changes what this
            // attribute reports.
            get { return _services; }
        }

        public int GetServicePort(String serviceName)
        {
            foreach (Service service in _services)
            {
                // Matching ignores case under invariant rules, and -1 means no service has that
                // name; a null serviceName throws NullReferenceException.
                if (serviceName.Equals(service.Name, StringComparison.InvariantCultureIgnoreCase))
                    return service.Port;
            }
            return -1;
        }

        public override string StringValue
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                foreach (Service service in _services)
                {
                    sb.Append(service.Name).Append(':').Append(service.Port).Append(';');
                }
                // Drops the trailing separator: http 80 and ftp 21 give "http:80;ftp:21", and no
                // services give an empty string.
                if (sb.Length > 0) sb.Remove(sb.Length - 1, 1);

                return sb.ToString();
            }
        }
    }
}
