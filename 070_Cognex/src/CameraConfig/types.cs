/*
 * Builds a snapshot of the machine's network adapters and the GigE cameras reachable through each.
 * The Adapters constructor reads the shell network-connections folder for connection names, then
 * takes the matching system network interfaces that carry an IPv4 address and adds a blank
 * inactive entry for every name left unmatched. Each entry's jumbo-packet setting comes from the
 * registry, and the list is then sorted by name. FilterCameras, called afterwards with a camera
 * collection, attaches each camera to the adapter whose address matches the camera's host address.
 * CameraInfo turns a camera into a numbered, serializable record.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using Cognex.Platform;
using System.Linq;
using Microsoft.Win32;
using System.Net;
using System.Management;

namespace Cognex.CameraConfig
{
    /// <summary>
    /// One network adapter as shown to the user: its link data, IPv4 settings and the cameras found
    /// behind it; entries created as placeholders keep only a name and have Active false.
    /// </summary>
    [Serializable()]
    public class Adapter : CommonBase, IComparable
    {
        /// <summary>
        /// Excluded from binary serialization, so a deserialized Adapter has no DNS server list.
        /// </summary>
        [NonSerialized]
        private IPAddressCollection _dnsServers;

        public bool Active { get; set; } = true;
        public Adapter()
        {
            CameraList = new List<GigECamera>();
        }

        public string AdapaterName { get; set; }
        public string Description { get; set; }
        public OperationalStatus Status { get; set; }
        public long Speed { get; set; }
        /// <summary>
        /// Uses whole-number division, so 100,000,000 gives "100 Mbps" and 2,500,000,000 gives "2
        /// Gbps"; placeholder adapters show an empty string.
        /// </summary>
        public string FormattedSpeed
        {
            get
            {
                if(!Active) { return ""; }
                if(Speed < 1000000000)
                    return (Speed / 1000000).ToString() + " Mbps";
                else
                    return (Speed / 1000000000).ToString() + " Gbps";
            }
        }

        public String ID { get; set; }
        public bool DHCPEnabled { get; set; }
        public string FormattedDHCPEnabled
        {
            get
            {
                if (DHCPEnabled)
                    return "Enabled";
                else
                    return "Disabled";
            }
        }
        public int MTU { get; set; }
        public int JumboPacket { get; set; }
        public IPAddressCollection DnsServers
        {
            get { return _dnsServers; }
            set { _dnsServers = value; }
        }

        /// <summary>
        /// Has no setter, so it is filled only by appending, which FilterCameras does.
        /// </summary>
        public List<GigECamera> CameraList { get; }

        public string DriverName { get; set; }
        public string DriverVersion { get; set; }
        public int FirewallStatus { get; set; }
        /// <summary>
        /// Orders adapters by name for the sort in the Adapters constructor; anything that is not
        /// an Adapter is compared as a null name, and string.CompareTo(null) returns a positive
        /// value.
        /// </summary>
        public int CompareTo(object obj)
        {
            Adapter a = obj as Adapter;

            return this.AdapaterName.CompareTo(a?.AdapaterName);
        }
    }

    /// <summary>
    /// Sorted, enumerable set of adapters, filled once when it is constructed.
    /// </summary>
    [Serializable()]
    public class Adapters : IEnumerable<Adapter>
    {
        private List<Adapter> _cards;

        /// <summary>
        /// Names of the items in the shell network folder; an interface is kept only if its name
        /// appears here.
        /// </summary>
        private List<string> _netConnectionNames = new List<string>();

        public Adapters()
        {
            _cards = new List<Adapter>();
            // The list must be filled before sorting, because Sort relies on Adapter.CompareTo.
            GetNetworkInterfaces();
            _cards.Sort();
        }

        [System.Runtime.Serialization.OnDeserializing]
        internal void OnDeserializingMethod(System.Runtime.Serialization.StreamingContext context)
        {
        }

        [System.Runtime.Serialization.OnDeserialized]
        internal void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
        {

        }

        private bool IsConnectionName(string cName)
        {
            return _netConnectionNames.Contains(cName);
        }

        /// <summary>
        /// Scans the registry subkeys for the one whose NetCfgInstanceId equals the interface Id
        /// and reads its "*JumboPacket" value; a missing value parses as "0".
        /// </summary>
        private int GetJumboPacketValue(NetworkInterface adapter)
        {
            int jpvalue = 0;
            try
            {
                using (RegistryKey rn = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Class\{4D36E972-E325-11CE-BFC1-08002BE10318}"))
                {
                    string[] subkeys = rn.GetSubKeyNames();

                    foreach (var key in subkeys)
                    {
                        using (RegistryKey r = rn.OpenSubKey(key))
                        {
                            if (r.GetValue("NetCfgInstanceId").ToString() == adapter.Id)
                            {
                                jpvalue = int.Parse(r.GetValue("*JumboPacket")?.ToString() ?? "0");
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during the scan, such as an unreadable key or a non-numeric value,
                // stops the scan and leaves 0.
                Cognex.Platform.Logging.LogWarning("Failed to get Jumbo Packet value for adatper("+ adapter.Description + "): " + ex.Message);
                // Jumbo packet could be null, default to 0
            }

            return jpvalue;
        }

        private void GetNetworkInterfaces()
        {
            _netConnectionNames.Clear();
            foreach (Shell32.FolderItem s in GigEHelper.GetNetworkFolder().Items())
            {
                _netConnectionNames.Add(s.Name);
            }

            NetworkInterface[] adapters;
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            adapters = NetworkInterface.GetAllNetworkInterfaces();

            // When no interfaces are reported, every shell connection name becomes an inactive
            // placeholder.
            if (adapters == null || adapters.Length < 1)
            {
                foreach (string s in _netConnectionNames)
                {
                    Adapter ca = new Adapter();
                    ca.AdapaterName = s;
                    ca.Active = false;
                    _cards.Add(ca);
                }
                return;
            }

            foreach (NetworkInterface adapter in adapters)
            {
                if (IsConnectionName(adapter.Name))
                {
                    Adapter ea = new Adapter();
                    ea.AdapaterName = adapter.Name;
                    ea.Description = adapter.Description;
                    ea.Status = adapter.OperationalStatus;
                    ea.MacAddress = adapter.GetPhysicalAddress().ToString();
                    ea.Speed = adapter.Speed;
                    ea.ID = adapter.Id;
                    ea.JumboPacket = GetJumboPacketValue(adapter);

                    IPInterfaceProperties adapterProperties = adapter.GetIPProperties();

                    // Only the first IPv4 unicast address with available IPv4 properties is used,
                    // and the adapter is added at that point; an interface with no IPv4 address is
                    // not added here.
                    foreach (UnicastIPAddressInformation ip in adapterProperties.UnicastAddresses)
                    {
                        if ((ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            && (adapter.Supports(NetworkInterfaceComponent.IPv4)))
                        {
                            IPv4InterfaceProperties ip4 = adapterProperties.GetIPv4Properties();
                            if (ip4 != null)
                            {
                                ea.DHCPEnabled = ip4.IsDhcpEnabled;
                                ea.MTU = ip4.Mtu;
                                ea.Address = ip.Address;
                                ea.SubnetMask = ip.IPv4Mask;
                                _cards.Add(ea);
                                break;
                            }
                        }
                    }
                }
            }
            // Any shell connection name without an added adapter is added as an inactive
            // placeholder, so every folder entry appears once.
            foreach (string name in _netConnectionNames)
            {
                bool found = false;
                foreach (Adapter a in _cards)
                {
                    if (a.AdapaterName == name)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    Adapter ca = new Adapter();
                    ca.AdapaterName = name;
                    ca.Active = false;
                    _cards.Add(ca);
                }
            }
        }

        /// <summary>
        /// Appends and never clears, so calling it twice with the same cameras lists them twice;
        /// adapters without an address, such as placeholders, get no cameras.
        /// </summary>
        internal void FilterCameras(GigECameras cameras)
        {
            foreach (Adapter a in _cards)
            {
                if (a.Address != null)
                {
                    foreach (GigECamera camera in cameras)
                    {
                        if (a.Address.Equals(camera.HostAddress))
                        {
                            camera.Parent = a;
                            a.CameraList.Add(camera);
                        }
                    }
                }
            }
        }

        public IEnumerator<Adapter> GetEnumerator()
        {
            return _cards.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _cards.GetEnumerator();
        }

        public int Count
        {
            get
            {
                return _cards.Count;
            }
        }
    }

    /// <summary>
    /// Serializable record for one camera; two records are equal when their MAC address strings
    /// match.
    /// </summary>
    [Serializable()]
    public class CameraInfo
    {
        public string CameraName { get; set; }
        public string Vendor { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public string MacAddress { get; set; }
        public string IPAddress { get; set; }
        public bool IsEnabled { get; set; }
        public int CameraId { get; set; }
        public string Version { get; set; }
        public bool IsEmulated { get; set; }

        public string IP { get { return "127.0.0.1"; } }
        public int Port { get { return CameraId; } }

        /// <summary>
        /// A record whose MacAddress is null equals any argument that is not a CameraInfo, because
        /// that argument's MAC is read as null.
        /// </summary>
        public override bool Equals(object obj)
        {
            CameraInfo info = obj as CameraInfo;
            return info?.MacAddress == this.MacAddress;
        }
        public override int GetHashCode()
        {
            // Matches Equals by hashing the MAC alone, with 0 for a null MAC.
            return MacAddress?.GetHashCode() ?? 0;
        }
        public CameraInfo() { }

        /// <summary>
        /// Index 2 gives the name "cam2", a CameraId of 2 and a Port of 2; the record starts
        /// disabled and not emulated.
        /// </summary>
        public CameraInfo(GigECamera camera, int index)
        {
            CameraName = "cam" + index.ToString();
            Vendor = camera.Vendor;
            Model = camera.Model;
            SerialNumber = camera.Serial;
            MacAddress = camera.FormattedMacAddress;
            IPAddress = camera.FormattedAddress;
            IsEnabled = false;
            CameraId = index;
            IsEmulated = false;
        }
    }
}
