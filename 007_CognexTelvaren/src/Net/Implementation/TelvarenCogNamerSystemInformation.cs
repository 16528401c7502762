/*
 * Wraps one device record from namer discovery as a TelvarenSystemInformation by passing the
 * device's fields to the base constructor. The URL and the Ethernet connection settings are built
 * by two static helpers that run inside the base initializer, before the instance exists. The host
 * name fills two successive base arguments. The device object is kept after construction so that
 * attribute lookups by id can be forwarded to it.
 */
using System;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Contains information about a device found by the namer discovery.
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenCogNamerSystemInformation : TelvarenSystemInformation
    {
        #region Fields

        /// <summary>
        /// Kept only so the two GetDeviceSpecificAttribute methods can query the same device record
        /// after construction.
        /// </summary>
        readonly TelvarenCogNamerDevice _device;

        #endregion

        #region Public interface

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device">The device attributes retrieved from the devce</param>
        /// <param name="prefix">Resourcename prefix</param>
        /// <param name="typeInfo">The systeminformationtype</param>
        public TelvarenCogNamerSystemInformation(TelvarenCogNamerDevice device,
                                            string prefix,
                                            ITelvarenSystemTypeInformation typeInfo)
            :
            base(CreateUrl(device, typeInfo),
                 CreateConnectionSettings(device),
                 device.ModelNumber,
                 device.SerialNumber,
                 device.VersionString,
                 device.HostName,
                 device.HostName,
                 device.Description,
                 device.Comments,
                 device.MacAddress,
                 typeInfo)
        {
            _device = device;
        }

        /// <summary>
        /// This is static because it runs in the base initializer, where no instance members are
        /// available. A device in local scope is addressed by its host name and any other scope by
        /// its IP address text, and typeInfo converts that display string into the address.
        /// </summary>
        private static string CreateUrl(TelvarenCogNamerDevice device, ITelvarenSystemTypeInformation typeInfo)
        {
            if (device.Scope == TelvarenEthernetDeviceScope.Local)
                return typeInfo.DisplayStringToAddress(device.HostName);
            return typeInfo.DisplayStringToAddress(device.IPAddress.ToString());
        }

        /// <summary>
        /// Copies the device's network fields into Ethernet settings. The address-type fields are
        /// converted with ToString, so a null field would throw here, during construction.
        /// </summary>
        private static TelvarenEthernetSettings CreateConnectionSettings(TelvarenCogNamerDevice device)
        {
            return new TelvarenEthernetSettings(
                                            device.HostName,
                                            device.MacAddressLong,
                                            device.IPAddress.ToString(),
                                            device.SubnetMask.ToString(),
                                            device.DefaultGateway.ToString(),
                                            device.DnsServer.ToString(),
                                            device.DomainName,
                                            device.IsDhcpEnabled,
                                            device.Scope,
                                            device.LocalInterface
                                          );
        }

        /// <summary>
        /// Forwards to the stored device and returns the raw bytes for the attribute id.
        /// </summary>
        public byte[] GetDeviceSpecificAttribute(int attributeId)
        {
            return _device.GetDeviceSpecificAttribute(attributeId);
        }

        /// <summary>
        /// Same lookup as the byte form, but the device returns the attribute as a string.
        /// </summary>
        public string GetDeviceSpecificAttributeString(int attributeId)
        {
            return _device.GetDeviceSpecificAttributeString(attributeId);
        }

        #endregion
    }
}
