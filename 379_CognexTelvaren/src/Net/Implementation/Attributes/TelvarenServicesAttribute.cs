using System;
using System.Net.Sockets;
using System.Text;
using System.Collections.Generic;
using System.IO;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// Parses the Services payload as back-to-back records until the data is used up. Each record
    /// is a string read by TelvarenCogNamerPacket.ReadString followed by a 16-bit port. Empty data
    /// gives an empty list. A record cut short makes BinaryReader throw EndOfStreamException from
    /// the constructor.
    /// </summary>
    internal class TelvarenServicesAttribute : TelvarenNetworkDeviceAttribute
    {
        public struct Service
        {
            string _name;
            int _port;
            internal Service(string name, int port)
            {
                _name = name;
                _port = port;
            }
            public string Name
            {
                get
                {
                    return _name;
                }
            }
            public int Port
            {
                get
                {
                    return _port;
                }
            }
        }

        private Service[] _services;

        internal TelvarenServicesAttribute(byte[] data)
            : base(TelvarenCogNamerAttributeType.Services, data)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(data));

            List<Service> services = new List<Service>();
            while (reader.BaseStream.Position < data.Length)
            {
                services.Add(new Service(TelvarenCogNamerPacket.ReadString(reader), reader.ReadUInt16()));
            }
            _services = services.ToArray();
        }
        /// <summary>
        /// The list of services supported by the device.
        /// </summary>
        public Service[] Services
        {
            get
            {
                return _services;
            }
        }
        /// <summary>
        /// Gets the port assigned to the indicated service, if it is running.
        /// </summary>
        /// <param name="serviceName">The name of the service to look up. This is usually a short string, such as 'HTTP', 'HTTPS', 'FTP', 'TELNET', etc.</param>
        /// <returns></returns>
        public int GetServicePort(string serviceName)
        {
            foreach (Service s in _services)
            {
                // Names match case-insensitively, and -1 means the service is not listed.
                if (serviceName.Equals(s.Name, StringComparison.InvariantCultureIgnoreCase))
                    return s.Port;
            }
            return -1;
        }

        /// <summary>
        /// This is the string-representation of the 'service' value attribute
        /// </summary>
        public override string StringValue
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (Service s in _services)
                {
                    sb.Append(s.Name).Append(':').Append(s.Port).Append(';');
                }
                // Drops the trailing separator, so two services give "HTTP:80;FTP:21".
                if (sb.Length > 0)
                    sb.Remove(sb.Length - 1, 1);
                return sb.ToString();
            }
        }
    }
}
