/*
 * Copies a CogNamerDevice's identity and network details into plain strings for the report
 * manifest and for an XML element. The constructor calls ToString on the address, version and type
 * values, so a null among those fields, or a null device, throws. ToXElement writes six of the
 * nine fields as attributes of a Device element and leaves out gateway, model number and subnet
 * mask.
 */
using System;
using System.Xml.Linq;
using Cognex.CogNamer.Client;

namespace Cognex.SupportUtility.ViewModels
{
    public struct DeviceInfoToSerialize
    {
        public DeviceInfoToSerialize(CogNamerDevice device)
        {
            IpAddress = device.IPAddress.ToString();
            HostName = device.HostName;
            DefaultGateway = device.DefaultGateway.ToString();
            MacAddress = device.MacAddress;
            ModelNumber = device.ModelNumber;
            SubnetMask = device.SubnetMask.ToString();
            Version = device.Version.ToString();
            SerialNumber = device.SerialNumber;
            Type = device.Type.ToString();
        }

        /// <summary>
        /// The public setters and string types let serializers both write and read the snapshot
        /// without access to the device type.
        /// </summary>
        public string HostName { get; set; }
        public string MacAddress { get; set; }
        public string SerialNumber { get; set; }
        public string Type { get; set; }
        public string Version { get; set; }
        public string DefaultGateway { get; set; }
        public string IpAddress { get; set; }
        public string ModelNumber { get; set; }
        public string SubnetMask { get; set; }

        public XElement ToXElement()
        {
            // XAttribute rejects a null value with an ArgumentNullException, so a device with a
            // null host name, MAC address or serial number cannot be turned into an element.
            var x = new XElement("Device",
                            new XAttribute("Name", HostName),
                            new XAttribute("Type", Type),
                            new XAttribute("Ip_Address", IpAddress),
                            new XAttribute("Mac_Address", MacAddress),
                            new XAttribute("Serial_Number", SerialNumber),
                            new XAttribute("Firmware_Version", Version));
            return x;
        }
    }
}
