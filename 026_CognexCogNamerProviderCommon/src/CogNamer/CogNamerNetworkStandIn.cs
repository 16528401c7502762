// Stand-in for the network that the name-service devices (cameras, readers) are on: no packet leaves this PC.
// The devices are those listed in the JSON file named by the environment variable COGNAMER_DEVICES (none when it is
// not set); each answers the listener's packets as a device would, through the loopback interface.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Cognex.CogNamer.Client.Attributes;
using Newtonsoft.Json;

namespace Cognex.CogNamer.Client
{
    internal static class CogNamerNetworkStandIn
    {
        /// <summary>
        /// A packet that arrived, the device address it came from and the local interface it came through.
        /// </summary>
        public class Answer
        {
            public byte[] Data;
            public IPAddress Sender;
            public IPAddress LocalInterface;
        }

        /// <summary>
        /// A device as the COGNAMER_DEVICES file gives it, e.g.
        /// {"mac":"00:d0:24:01:02:03","type":1301,"hostName":"reader1","ip":"127.0.0.21","mask":"255.0.0.0",
        /// "gateway":"0.0.0.0","dns":"0.0.0.0","domain":"","dhcp":false,"model":"DM260","serial":"1A2B","firmware":"5.7.0",
        /// "password":""}; the user name is "admin".
        /// </summary>
        private class Device
        {
            public string mac, hostName, ip, mask = "255.255.255.0", gateway = "0.0.0.0", dns = "0.0.0.0", domain = "", model, serial, firmware, password = "";
            public int type;
            public bool dhcp;
        }

        private static List<Device> _devices;

        private static List<Device> Devices
        {
            get
            {
                if (_devices == null)
                {
                    string file = Environment.GetEnvironmentVariable("COGNAMER_DEVICES");
                    _devices = string.IsNullOrEmpty(file) ? new List<Device>() : JsonConvert.DeserializeObject<List<Device>>(File.ReadAllText(file));
                }
                return _devices;
            }
        }

        /// <summary>
        /// Sends a packet to the device at the destination address, or to every device (null); the devices answer at
        /// once, so the timeout never runs out.
        /// </summary>
        public static List<Answer> Send(byte[] data, IPAddress destination, int timeout)
        {
            List<Answer> answers = new List<Answer>();
            CogNamerPacket packet = CogNamerPacket.Parse(data);
            if (packet == null)
            {
                return answers;
            }
            foreach (Device device in Devices.ToArray())
            {
                if (destination != null && !destination.Equals(IPAddress.Parse(device.ip)))
                {
                    continue;
                }
                CogNamerPacket reply = Receive(device, packet);
                if (reply != null)
                {
                    answers.Add(new Answer { Data = reply.ToBytes(), Sender = IPAddress.Parse(device.ip), LocalInterface = IPAddress.Loopback });
                }
            }
            return answers;
        }

        /// <summary>
        /// What the device answers to the packet, or null when the packet is not for it.
        /// </summary>
        private static CogNamerPacket Receive(Device device, CogNamerPacket packet)
        {
            byte[] mac = packet.Find((int)CogNamerAttributeType.MacAddress);
            if (mac != null && CogNamerPacket.MacString(mac) != device.mac.ToLowerInvariant())
            {
                return null;
            }
            CogNamerPacket reply = new CogNamerPacket(packet.Command, CogNamerPacket.Response);
            switch (packet.Command)
            {
                case CogNamerCommand.Hello:
                    break;
                case CogNamerCommand.Identify:
                    byte[] ip = packet.Find((int)CogNamerAttributeType.IpAddress);
                    byte[] hostName = packet.Find((int)CogNamerAttributeType.HostName);
                    if ((ip != null && !new IPAddress(ip).Equals(IPAddress.Parse(device.ip)))
                        || (hostName != null && !string.Equals(Encoding.UTF8.GetString(hostName), device.hostName, StringComparison.OrdinalIgnoreCase)))
                    {
                        return null;
                    }
                    break;
                case CogNamerCommand.Flash:
                    return reply;
                case CogNamerCommand.IPAssign:
                    reply.ErrorCode = CheckCredentials(device, packet.Find((int)CogNamerAttributeType.Credentials));
                    if (reply.ErrorCode == CogNamerErrorCode.NoError)
                    {
                        Assign(device, packet);
                    }
                    return reply;
                default:
                    reply.ErrorCode = CogNamerErrorCode.UnsupportedCommand;
                    return reply;
            }
            reply.Add(CogNamerAttributeType.MacAddress, CogNamerPacket.MacBytes(device.mac));
            reply.Add(CogNamerAttributeType.DeviceType, VarInt(device.type));
            reply.Add(CogNamerAttributeType.HostName, device.hostName ?? "");
            reply.Add(CogNamerAttributeType.IpAddress, IPAddress.Parse(device.ip).GetAddressBytes());
            reply.Add(CogNamerAttributeType.NetworkSettings, CogNamerPacket.NetworkSettings(device.dhcp, IPAddress.Parse(device.mask),
                IPAddress.Parse(device.gateway), IPAddress.Parse(device.dns), device.domain));
            reply.Add(CogNamerAttributeType.ModelNumber, device.model ?? "");
            reply.Add(CogNamerAttributeType.SerialNumber, device.serial ?? "");
            reply.Add(CogNamerAttributeType.SoftwareVersion, device.firmware ?? "");
            return reply;
        }

        private static CogNamerErrorCode CheckCredentials(Device device, byte[] credentials)
        {
            if (credentials == null)
            {
                return device.password == "" ? CogNamerErrorCode.NoError : CogNamerErrorCode.InvalidPassword;
            }
            BinaryReader reader = new BinaryReader(new MemoryStream(credentials));
            if (CogNamerPacket.ReadString(reader) != "admin")
            {
                return CogNamerErrorCode.InvalidUsername;
            }
            return CogNamerPacket.ReadString(reader) == device.password ? CogNamerErrorCode.NoError : CogNamerErrorCode.InvalidPassword;
        }

        private static void Assign(Device device, CogNamerPacket packet)
        {
            device.hostName = Encoding.UTF8.GetString(packet.Find((int)CogNamerAttributeType.HostName));
            BinaryReader settings = new BinaryReader(new MemoryStream(packet.Find((int)CogNamerAttributeType.NetworkSettings)));
            device.dhcp = (settings.ReadByte() & 1) != 0;
            if (!device.dhcp)
            {
                device.ip = new IPAddress(packet.Find((int)CogNamerAttributeType.IpAddress)).ToString();
                device.mask = CogNamerPacket.ReadIP(settings).ToString();
                device.gateway = CogNamerPacket.ReadIP(settings).ToString();
                device.dns = CogNamerPacket.ReadIP(settings).ToString();
                device.domain = CogNamerPacket.ReadString(settings);
            }
        }

        private static byte[] VarInt(int value)
        {
            MemoryStream stream = new MemoryStream();
            CogNamerPacket.WriteVarInt(new BinaryWriter(stream), value);
            return stream.ToArray();
        }
    }
}
