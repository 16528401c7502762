/*
 * Builds a device object for a reader from settings supplied by the caller. Create wraps those
 * settings in a nested attribute provider. It then passes the provider, the IP address and an
 * out-of-band scope to a non-public device constructor, which it reaches through CreateObject. The
 * provider encodes host name, IP and hardware address records each time they are looked up. The
 * network-settings and services attributes are serialized once, in the provider's constructor,
 * also through CreateObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cognex.Telvaren.Net.Implementation;
using System.Net;
using Cognex.Telvaren.Net.Implementation.Attributes;
using Cognex.Telvaren.Net;
using System.IO;
using System.Reflection;

namespace Cognex.DataMan.SDK.Discovery
{
    internal static class TelvarenCogNamerDeviceCreator
    {
        /// <summary>
        /// Answers lookups only through its indexer; Contains, Count and both enumerators throw
        /// NotSupportedException, so callers must ask for one of the types handled in the switch.
        /// </summary>
        private class NetworkDeviceAttributeProvider : INetworkDeviceAttributeProvider
        {
            private TelvarenNetworkSettingsAttribute _networkSettings;
            private TelvarenServicesAttribute _services;
            private string _macAddress;
            private bool _useDhcp;
            private IPAddress _ipAddress;
            private IPAddress _subnetMask;
            private IPAddress _defaultGateway;
            private string _userName;
            private string _password;
            private string _hostName;

            public NetworkDeviceAttributeProvider(string macAddress, bool useDhcp, IPAddress ipAddress, IPAddress subnetMask,
                                                  IPAddress defaultGateway, string userName, string password,
                                                  string hostName)
            {
                _macAddress = macAddress;
                _useDhcp = useDhcp;
                _ipAddress = ipAddress;
                _subnetMask = subnetMask;
                _defaultGateway = defaultGateway;
                _userName = userName;
                _password = password;
                _hostName = hostName;

                // Both attributes are built once here, and every lookup returns these same
                // instances; if CreateObject fails, they hold null.
                _networkSettings = CreateNetworkSettingsAttribute(useDhcp, subnetMask, defaultGateway);
                _services = CreateServicesAttribute();

            }

            #region INetworkDeviceAttributeProvider Members
            public bool Contains(TelvarenCogNamerAttributeType type)
            {
                throw new NotSupportedException();
            }

            public int Count
            {
                get { throw new NotSupportedException(); }
            }

            public TelvarenNetworkDeviceAttribute this[TelvarenCogNamerAttributeType type]
            {
                get 
                { 
                    switch (type)
                    {
                        case TelvarenCogNamerAttributeType.HostName:
                            // The host name goes into the record as a string, unchanged.
                            return TelvarenNetworkDeviceAttribute.FromRecord(new TelvarenCogNamerRecord(type, _hostName));
                        case TelvarenCogNamerAttributeType.IpAddress:
							// Address bytes are stored in reverse order, so bytes 1,2,3,4 become
							// 4,3,2,1.
							return TelvarenNetworkDeviceAttribute.FromRecord(new TelvarenCogNamerRecord(type, Reverse(_ipAddress.GetAddressBytes())));
                        case TelvarenCogNamerAttributeType.MacAddress:
							// Hyphens are stripped and the rest is parsed as a single hex number,
							// so text that is not hex or exceeds 64 bits makes Convert throw. On
							// little-endian hosts, BitConverter yields the least significant byte
							// first, so the first six bytes hold the 48-bit value. Reverse then
							// puts them back in written order.
							byte[] fullBytes = BitConverter.GetBytes (Convert.ToInt64 (_macAddress.Replace ("-", ""), 16));
							byte[] hardwareBytes = new byte[6];
							Array.Copy (fullBytes, 0, hardwareBytes, 0, 6);
							return TelvarenNetworkDeviceAttribute.FromRecord (new TelvarenCogNamerRecord (type, Reverse (hardwareBytes)));
						case TelvarenCogNamerAttributeType.NetworkSettings:
                            return _networkSettings;
                        case TelvarenCogNamerAttributeType.Services:
                            return _services;
                        default:
                            // Any attribute type not listed above is rejected here rather than
                            // returning null.
                            throw new ArgumentException("Unsupported attribute type");

                    }
                }
            }

            public IEnumerator<TelvarenNetworkDeviceAttribute> GetEnumerator()
            {
                throw new NotSupportedException();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                throw new NotSupportedException();
            }

            #endregion

            static TelvarenNetworkSettingsAttribute CreateNetworkSettingsAttribute(bool useDhcp, IPAddress subnetMask, IPAddress defaultGateway)
            {
                MemoryStream ms = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(ms);

                // Payload layout: a varint flag (1 for DHCP, 0 for static), then the subnet mask,
                // then the default gateway.
                TelvarenCogNamerPacket.WriteVarInt(writer, useDhcp ? 1 : 0);
                TelvarenCogNamerPacket.WriteIP(writer, subnetMask);
                TelvarenCogNamerPacket.WriteIP(writer, defaultGateway);

                return CreateObject<TelvarenNetworkSettingsAttribute>(ms.ToArray());
            }

            static TelvarenServicesAttribute CreateServicesAttribute()
            {
                // The services attribute is constructed from an empty payload.
                MemoryStream ms = new MemoryStream();
                return CreateObject<TelvarenServicesAttribute>(ms.ToArray());
            }
        }

        internal static TelvarenCogNamerDevice Create(string macAddress, bool useDhcp, IPAddress ipAddress, IPAddress subnetMask,
                                                IPAddress defaultGateway, string userName, string password,
                                                string hostName)
        {
            // The device is reached through the IP address given here, with the out-of-band scope,
            // rather than through a received discovery response.
            return CreateObject<TelvarenCogNamerDevice>(
                new NetworkDeviceAttributeProvider(macAddress, useDhcp, ipAddress, subnetMask, defaultGateway, userName, password, hostName),
                ipAddress,
                TelvarenEthernetDeviceScope.OutOfBand);
        }

        /// <summary>
        /// Looks up a non-public instance constructor of TResult using the runtime types of the
        /// arguments, then invokes it. Any failure returns default (null for reference types)
        /// instead of throwing: a null argument, no matching constructor, or an exception inside
        /// the constructor.
        /// </summary>
        internal static TResult CreateObject<TResult>(params object[] ctorParams)
        {
            List<Type> types = new List<Type>();
            try
            {
                foreach (object obj in ctorParams)
                {
                    types.Add(obj.GetType());
                }
                var cInfo = typeof(TResult).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
                                                           types.ToArray(), null);
                var device = ((TResult)(cInfo.Invoke(ctorParams)));
                return device;
            }
            catch
            {
                return default(TResult);
            }
        }

		/// <summary>
		/// Returns a new array in opposite order and leaves the input untouched; an empty array
		/// yields an empty array.
		/// </summary>
		internal static byte[] Reverse(byte[] bytes)
		{
			var newbytes = new byte[bytes.Length];
			for (int i = 0; i < bytes.Length; i++) 
			{
				// With length 4, index 0 maps to 3 and index 3 maps to 0.
				newbytes [bytes.Length - i - 1] = bytes [i];
			}
			return newbytes;
		}
    }
}
