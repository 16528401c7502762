/*
 * Loads device configurations and saves them under the device manager settings file. Separately,
 * it offers a static lookup that turns a device category and driver name into a type id. The
 * lookup joins the two inputs with a semicolon and searches a fixed registry, so it does not
 * depend on any loaded instance. ToSerializableObject wraps the service with the device manager
 * file name and content type.
 */
using NLog;
using System;
using System.Collections.Generic;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Mapping;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Devices.Internal;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public class DeviceService : IApplicationService, ICustomSerializable
    {
        private DeviceConfiguration[] _devices;
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Maps "category;driver" keys to type id strings. Some values carry a suffix after a dot,
        /// while others are bare ids. Keys must match exactly what GetDeviceDriverKey builds,
        /// including the backslash inside the driver name, and Dictionary's default comparison is
        /// case-sensitive.
        /// </summary>
        private static Dictionary<string, string> _deviceTypeRegistry = new Dictionary<string, string>()
        {
            {
                "Video.EBusSdk;Channel\\device0",
                "dfedd42e0fd14bf8aaf800e580e4c210.GigE"
            },
            {
                "Industrial Ethernet.EtherNetIpExplicit;Channel\\PLCDevice",
                "8e748b737c174b85ac6589b2ddf424e1"
            },
            {
                "Video.EBusSdk;Channel\\PTPv2",
                "f2ffe18f17384ed6af98a0615d7389e7"
            },
            {
                "Industrial Ethernet.Telnet;Channel\\DomainRobot",
                "eec214f3808d43aabd3ea407907f3cdd.Telnet"
            },
            {
                "File Formats.Xml;Channel\\----Xml",
                "Xml"
            },
            {
                "Video.GigESdk;Channel\\GigEDevice",
                "dfedd42e0fd14bf8aaf800e580e4c210.GigESdk"
            },
            {
                "Video.Emulation;Channel\\basler",
                "a45303e39d83415e997b87acfad188fd"
            },
            {
                "Communication.OPCUaClient;Channel\\OpcUaClient" ,
                "83cdb4049f5846d5b6c1f4fbd625c758"
            }
        };

        public void Load(ProtoProjectFile file)
        {
            this._devices = file.LoadObject<DeviceConfiguration[]>(Constants.Files.Devices);
        }

        [SubContent]
        public DeviceConfiguration[] Devices
        {
            get
            {
                return this._devices;
            }
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject((object)this, Constants.Files.DeviceManagerSettings);
        }

        /// <summary>
        /// Example: category "Video.EBusSdk" and driver "Channel\device0" build the key
        /// "Video.EBusSdk;Channel\device0", which is found in the registry. An unknown pair throws
        /// KeyNotFoundException naming both inputs. A null input throws ArgumentNullException
        /// before any lookup.
        /// </summary>
        public static string GetTypeId(string deviceCategory, string driverName)
        {
            string deviceDriverKey = DeviceService.GetDeviceDriverKey(deviceCategory, driverName);
            if (!DeviceService._deviceTypeRegistry.ContainsKey(deviceDriverKey))
            {
                throw new KeyNotFoundException(string.Format("Unable to map '{0}' device driver '{1}'.", (object)deviceCategory, (object)driverName));
            }
            return DeviceService._deviceTypeRegistry[deviceDriverKey];
        }

        public object ToSerializableObject()
        {
            return (object)new ProjectContent(Constants.Files.DeviceManagerSettings, Constants.ProjectContentTypes.DeviceManagerSettings, (object)this);
        }

        /// <summary>
        /// Both parts are checked first because string.Format renders null as an empty string,
        /// which would build a misleading key such as ";Channel\device0" instead of failing.
        /// </summary>
        private static string GetDeviceDriverKey(string deviceCategory, string driverName)
        {
            if (deviceCategory == null)
            {
                throw new ArgumentNullException("deviceCategory");
            }
            if (driverName == null)
            {
                throw new ArgumentNullException("driverName");
            }
            return string.Format("{0};{1}", (object)deviceCategory, (object)driverName);
        }
    }
}
