/*
 * Describes how a device is to be located: by IP address, MAC address, host name, or a pair of
 * these, and turns that choice to and from a text id. CreateId builds the id from a DeviceModel,
 * joining the two parts of a pair with '@'. TryParse reads such text back into a ResolveDevice
 * whose HowToResolve says which fields are filled, and marks the value NotPossible when it fails.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using Cognex.CogNamer.Client;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.Internal.InSightController;

namespace Cognex.Launcher.Sdk.API
{
    public struct ResolveDevice
    {
       public enum ResolveType
        {
            NotPossible,
            ByAddress,
            ByMacId,
            ByHostname,
            ByHostnameAndAddress,
            ByHostnameAndMacId,
            ByAddressAndMacId
        }

        public bool UseBroadcast { get; set; }
        public IPAddress Address {get; set;}
        public PhysicalAddress MacId {get; set;}
        public string HostName {get; set;}
        public ResolveType HowToResolve {get;set;}

        public static bool IsImmediateResponse(ResolveType type)
        {
            return type == ResolveType.ByHostnameAndAddress;
        }

        public static string CreateId(ResolveType type, DeviceModel device)
        {
            switch (type)
            {
                    case ResolveType.ByAddress:
                    return device.IPAddress.ToString();
                    case ResolveType.ByMacId:
                    return device.MacAddress;
                    case ResolveType.ByHostname:
                    return device.HostName;
                    case ResolveType.ByHostnameAndAddress:
                    return device.HostName + "@" + device.IPAddress;
                    case ResolveType.ByHostnameAndMacId:
                    return device.HostName + "@" + device.MacAddress;
                    case ResolveType.ByAddressAndMacId:
                    return device.MacAddress + "@" + device.IPAddress;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Splits on '@' and chooses the resolve type from the number of parts and what each part
        /// parses as; three or more parts return false. A null string throws inside the try and is
        /// caught, so it also returns false with NotPossible.
        /// </summary>
        public static bool TryParse(string resolveString, out ResolveDevice howToResolveDevice)
        {
            bool retVal = false;
            howToResolveDevice = new ResolveDevice();

            try
            {
                string[] resolve = resolveString.Split(new[] {'@'});
                int resolveLength = resolve.Length;
                switch (resolveLength)
                {
                    case 1:
                        IPAddress address;
                        PhysicalAddress physicalAddress;
                        // The MAC test runs before the address test, so a part that both accept is
                        // treated as a MAC. A part that neither accepts is kept as a host name,
                        // which makes a single part always succeed unless a parse throws.
                        if (resolve[0].TryParseMacId(out physicalAddress))
                        {
                            howToResolveDevice.HowToResolve = ResolveType.ByMacId;
                            howToResolveDevice.MacId = physicalAddress;
                        }
                        else if( resolve[0].TryParseIPAddress(out address))
                        {
                            howToResolveDevice.HowToResolve = ResolveType.ByAddress;
                            howToResolveDevice.Address = address;
                        }
                        else
                        {
                            howToResolveDevice.HowToResolve = ResolveType.ByHostname;
                            howToResolveDevice.HostName = resolve[0];
                        }
                        retVal = true;
                        break;
                    case 2:
                        IPAddress address2;
                        PhysicalAddress physicalAddress2;
                        // In a two-part string a MAC first must be followed by an address.
                        // Address-first pairs are rejected; CreateId writes
                        // ByAddressAndMacId as mac@address.
                        if (resolve[0].TryParseMacId(out physicalAddress2))
                        {
                            // The address after a MAC is checked with IPAddress.TryParse directly,
                            // not with the TryParseIPAddress extension used for the other parts.
                            if (IPAddress.TryParse(resolve[1], out address2))
                            {
                                howToResolveDevice.HowToResolve = ResolveType.ByAddressAndMacId;
                                howToResolveDevice.MacId = physicalAddress2;
                                howToResolveDevice.Address = address2;
                                retVal = true;
                            }
                        }
                        else if (!resolve[0].TryParseIPAddress(out address2))
                        {
                            // The host name is stored before the second part is checked, so a
                            // failed pair can leave HostName set even though HowToResolve ends as
                            // NotPossible.
                            howToResolveDevice.HostName = resolve[0];
                            if (resolve[1].TryParseMacId(out physicalAddress2))
                            {
                                howToResolveDevice.HowToResolve = ResolveType.ByHostnameAndMacId;
                                howToResolveDevice.MacId = physicalAddress2;
                                retVal = true;
                            }
                            else if (resolve[1].TryParseIPAddress(out address2))
                            {
                                howToResolveDevice.HowToResolve = ResolveType.ByHostnameAndAddress;
                                howToResolveDevice.Address = address2;
                                retVal = true;
                            }
                        }
                        break;
                }
            }
            catch (Exception)
            {
                //Catch all parse errors....
            }

            // A string such as "a@b@c" matches no case in the switch and reaches here with retVal
            // still false.
            if (!retVal)
            {
                howToResolveDevice.HowToResolve = ResolveType.NotPossible;
            }

            return retVal;
        }
    }
}
