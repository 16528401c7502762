using System;
using System.IO;
using System.Net;
using System.Text;
using Cognex.CogNamer.Client.Attributes;

namespace Cognex.CogNamer.Client
{
    /// <summary>
    /// A device found by the name service, read from the attribute records of its answer.
    /// </summary>
    public class CogNamerDevice
    {
        private readonly CogNamerPacket _answer;

        internal CogNamerDevice(CogNamerPacket answer, IPAddress sender, IPAddress localInterface, CogNamerEthernetDeviceScope scope)
        {
            _answer = answer;
            IPAddressAsConfigured = sender;
            LocalInterface = localInterface;
            Scope = scope;
        }

        /// <summary>
        /// The MAC address, which no two devices share.
        /// </summary>
        public string UniqueIdentity
        {
            get { return MacAddress; }
        }

        public string MacAddress
        {
            get
            {
                byte[] mac = _answer.Find((int)CogNamerAttributeType.MacAddress);
                return mac == null ? null : CogNamerPacket.MacString(mac);
            }
        }

        public CogNamerNetworkDeviceType Type
        {
            get
            {
                byte[] type = _answer.Find((int)CogNamerAttributeType.DeviceType);
                return type == null ? 0 : (CogNamerNetworkDeviceType)CogNamerPacket.ReadVarInt(new BinaryReader(new MemoryStream(type)));
            }
        }

        public string HostName
        {
            get { return GetString(CogNamerAttributeType.HostName) ?? string.Empty; }
        }

        public string ModelNumber
        {
            get { return GetString(CogNamerAttributeType.ModelNumber); }
        }

        public string SerialNumber
        {
            get { return GetString(CogNamerAttributeType.SerialNumber); }
        }

        public string VersionString
        {
            get { return GetString(CogNamerAttributeType.SoftwareVersion); }
        }

        /// <summary>
        /// The address in the device's IpAddress record, or null when it sent none.
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                byte[] ip = _answer.Find((int)CogNamerAttributeType.IpAddress);
                return ip == null ? null : new IPAddress(ip);
            }
        }

        /// <summary>
        /// The address the device's answer came from.
        /// </summary>
        public IPAddress IPAddressAsConfigured { get; private set; }

        /// <summary>
        /// The address of this PC's interface that the device was seen through.
        /// </summary>
        public IPAddress LocalInterface { get; private set; }

        public CogNamerEthernetDeviceScope Scope { get; private set; }

        public bool IsDhcpEnabled
        {
            get { return NetworkSettings() != null && (NetworkSettings().ReadByte() & 0x01) != 0; }
        }

        public IPAddress SubnetMask
        {
            get { return NetworkSetting(1); }
        }

        public IPAddress DefaultGateway
        {
            get { return NetworkSetting(2); }
        }

        public IPAddress DnsServer
        {
            get { return NetworkSetting(3); }
        }

        public string DomainName
        {
            get
            {
                BinaryReader reader = NetworkSettings();
                if (reader == null)
                {
                    return null;
                }
                reader.ReadBytes(13);
                return CogNamerPacket.ReadString(reader);
            }
        }

        /// <summary>
        /// The device's answer and scope, to tell whether a refresh found it changed.
        /// </summary>
        internal string Fingerprint
        {
            get { return Convert.ToBase64String(_answer.ToBytes()) + Scope; }
        }

        /// <summary>
        /// The services the device reported (name and port, from its Services record); empty when it sent none.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, int> GetServices()
        {
            var services = new System.Collections.Generic.Dictionary<string, int>();
            byte[] data = _answer.Find((int)CogNamerAttributeType.Services);
            if (data == null)
                return services;
            var reader = new BinaryReader(new MemoryStream(data));
            while (reader.BaseStream.Position < data.Length)
                services.Add(CogNamerPacket.ReadString(reader), reader.ReadUInt16());
            return services;
        }

        /// <summary>
        /// The data of a device-specific attribute, or null when the device sent none.
        /// </summary>
        public byte[] GetDeviceSpecificAttribute(int attributeId)
        {
            return _answer.Find(attributeId);
        }

        private string GetString(CogNamerAttributeType type)
        {
            byte[] data = _answer.Find((int)type);
            return data == null ? null : Encoding.UTF8.GetString(data);
        }

        private BinaryReader NetworkSettings()
        {
            byte[] data = _answer.Find((int)CogNamerAttributeType.NetworkSettings);
            return data == null ? null : new BinaryReader(new MemoryStream(data));
        }

        /// <summary>
        /// The n-th address of the NetworkSettings record (1: subnet mask, 2: gateway, 3: DNS server).
        /// </summary>
        private IPAddress NetworkSetting(int index)
        {
            BinaryReader reader = NetworkSettings();
            if (reader == null || reader.BaseStream.Length < 1 + 4 * index)
            {
                return null;
            }
            reader.ReadBytes(1 + 4 * (index - 1));
            return CogNamerPacket.ReadIP(reader);
        }
    }
}
