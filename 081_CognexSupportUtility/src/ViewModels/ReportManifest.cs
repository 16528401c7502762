/*
 * Plain data for a report: the manifest fields that WriteManifest serializes to JSON, and a
 * snapshot of a device's network and identity details held as strings only.
 */
using System;
using System.Xml.Linq;
using Cognex.CogNamer.Client;

namespace Cognex.SupportUtility.ViewModels
{
    public class ReportManifest
    {
        public DateTime Timestamp { get; set; }


        public string CompanyName { get; set; }

        public string ProjectName { get; set; }

        public string IssueDescription { get; set; }

        public string StepsToReproduce { get; set; }

        public string OperatingSystem { get; set; }

        public string OsArchitecture { get; set; }
        
        public string Application { get; set; }

        /// <summary>
        /// Null when the report has no target device.
        /// </summary>
        public DeviceInfoToSerialize? TargetDevice { get; set; }
    }
    public struct DeviceInfoToSerialize
    {
        /// <summary>
        /// Converts addresses, mask and type with ToString, so the struct holds only strings.
        /// </summary>
        public DeviceInfoToSerialize(CogNamerDevice device)
        {
            IpAddress = device.IPAddress.ToString();
            HostName = device.HostName;
            DefaultGateway = device.DefaultGateway.ToString();
            MacAddress = device.MacAddress;
            ModelNumber = device.ModelNumber;
            SubnetMask = device.SubnetMask.ToString();
            Version = device.VersionString;
            SerialNumber = device.SerialNumber;
            Type = device.Type.ToString();
        }

        public string HostName { get; set; }

        public string MacAddress { get; set; }

        public string SerialNumber { get; set; }
        
        public string Type { get; set; }

        public string Version { get; set; }

        public string DefaultGateway { get; set; }

        public string IpAddress { get; set; }
        
        public string ModelNumber { get; set; }

        public string SubnetMask { get; set; }

        /// <summary>
        /// Emits six of the nine fields as attributes, leaving out gateway, model number and subnet
        /// mask. XAttribute throws on a null value, so every included field must be set, which a
        /// default-constructed struct does not do.
        /// </summary>
        public XElement ToXElement()
        {
            return new XElement("Device",
                                new XAttribute("Name", HostName),
                                new XAttribute("Type", Type),
                                new XAttribute("Ip_Address", IpAddress),
                                new XAttribute("Mac_Address", MacAddress),
                                new XAttribute("Serial_Number", SerialNumber),
                                new XAttribute("Firmware_Version", Version));
        }
    }
}
