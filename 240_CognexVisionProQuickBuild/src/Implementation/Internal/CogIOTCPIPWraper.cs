/*
 * Wraps a CogIOTCPIP device for editing as text, with one wrapper per device kept in a static
 * table. The getters derive display values from the device's single Host field, using DNS lookups
 * under a wait cursor. The setters normalize the input, rewrite every job's TCP/IP entry that
 * matched the device's old host, mode and port, close the device if it is open, store the new
 * value and call OnChanged with a state flag. Manager must be set before any host or port setter
 * runs, because the job scan reads it. Static helpers compare host names and addresses, treating
 * local aliases as one machine.
 */
using System;
using System.Collections.Generic;


using Cognex.VisionPro.Core;
using Cognex.VisionPro.Display;

using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Internal;
using System.Drawing.Design;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild.Controls.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    internal class CogIOTCPIPWraper : CogSerializableChangedEventBase, IDisposable
    {
        /// <summary>
        /// Maps each device to its single wrapper; it is locked in both Create and Destroy, and
        /// Dispose removes the entry.
        /// </summary>
        static Dictionary<CogIOTCPIP, CogIOTCPIPWraper> Instances = new Dictionary<CogIOTCPIP, CogIOTCPIPWraper>();

        public readonly string ServerMode = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowTCPIPServer");
        public readonly string ClientMode = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowTCPIPClient");
        /// <summary>
        /// Applied by Initialize when a blank host is replaced with localhost and the port is 0.
        /// </summary>
        public readonly int DefaultPortNumber = 5001;
        public readonly string DisplayNamePattern = "{0} : {1}";
        public readonly string UnkownHost = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowTCPIPUnknown");
        public readonly string UnkownIP = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowTCPIPUnknown");
        public readonly string NetworkInterfaceReady = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowTCPIPClosed");
        public readonly string NetworkInterfaceMissing = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowTCPIPMissingEthernet");

        public static readonly string localMachineName = LocalMachineName;
        public static readonly string localIPAddress = CogIOHelper.GetIPv4Address(localMachineName);
        public static readonly string LocalHostName = "localhost";
        public static readonly string LocalHostIPAddress = CogIOHelper.GetIPv4Address("localhost");

        /// <summary>
        /// Bit flags passed to OnChanged by the setters: SfHostName is 2, SfIPAddress is 4 and
        /// SfPortNumber is 8, while Sf0 and SfMode share the value 1.
        /// </summary>
        private const long Sf0 = 1 << 0;
        public const long SfMode = 1 << 0;
        public const long SfHostName = 1 << 1;
        public const long SfIPAddress = 1 << 2;
        public const long SfPortNumber = 1 << 3;

        private CogIOTCPIP device = null;
        private CogJobManager _manager = null;

        public static CogIOTCPIPWraper Create(CogIOTCPIP device)
        {
            CogIOTCPIPWraper wraper = null;
            lock (Instances)
            {
                if (!Instances.ContainsKey(device))
                {
                    wraper = new CogIOTCPIPWraper(device);
                    Instances[device] = wraper;
                }
                else
                {
                    wraper = Instances[device];
                }
            }
            return wraper;
        }

        private static void Destroy(CogIOTCPIP device)
        {
            lock (Instances)
            {
                if (Instances.ContainsKey(device))
                {
                    Instances.Remove(device);
                }
            }
        }

        private CogIOTCPIPWraper(CogIOTCPIP device)
        {
            this.device = device;
            Initialize();
        }

        /// <summary>
        /// A host of only whitespace becomes "localhost", and a port of 0 becomes 5001 in that case
        /// only. A null host is left as is; the getters treat it as localhost.
        /// </summary>
        private void Initialize()
        {
            if (device != null)
            {
                if (device.Host != null)
                if (device.Host.Trim().Equals(""))
                {
                    device.Host = LocalHostName;
                    device.PortNumber = device.PortNumber == 0 ? DefaultPortNumber : device.PortNumber;
                }
            }
        }

        //---------------------------------------------------
        // IDisposable Implementation
        //---------------------------------------------------
        public void Dispose()
        {
            Destroy(device);
        }
        //---------------------------------------------------

        public string Name
        {
            get
            {
                // Formats the display name, for example "localhost(PC1) : 5001", and so triggers
                // the DNS work of HostName.
                return string.Format(DisplayNamePattern, HostName, PortNumber);
            }
            // Accepts and ignores writes, so a list edit of the Name column changes nothing.
            set
            {
            }
        }

        public string Mode
        {
            get
            {
                // Returns the enum name of the device mode, not the localized ServerMode or
                // ClientMode text.
                return device.Mode.ToString();
            }
        }

        public CogJobManager Manager
        {
            get
            {
                return _manager;
            }
            set
            {
                _manager = value;
            }
        }

        /// <summary>
        /// Matches "localhost" or "localhost(MACHINE)" case-insensitively; the bare machine name is
        /// not matched.
        /// </summary>
        private static bool IsLocalHostName(string name)
        {
            return name.ToUpper() == LocalHostName.ToUpper() || name.ToUpper() == LocalHostNameWithLocalMachineName.ToUpper();
        }

        
        /// <summary>
        /// The jobs are updated before device.Host changes, because the match uses the device's
        /// current host, mode and port. For example, entries with host PLC7, the same mode and port
        /// 5001 follow a rename of PLC7. Local aliases are stored as "localhost", and any other
        /// name is upper-cased.
        /// </summary>
        private void ChangeHostName(string newName)
        {
            for (int jobId = 0; jobId < Manager.JobCount; jobId++)
            {
                CogJob job = Manager.Job(jobId);
                if (job.IOInfoList != null)
                {
                    foreach (CogIOTCPIPInfo tcpInfo in job.IOInfoList.TCPIPInfoList)
                    {
                        if (device.Host != null && tcpInfo.Host.ToUpper().Equals(device.Host.ToUpper()) &&
                            tcpInfo.Mode == device.Mode &&
                            tcpInfo.PortNumber == device.PortNumber)
                        {
                            if (IsLocalHostName(newName))
                            {
                                tcpInfo.Host = LocalHostName;
                            }
                            else
                            {
                                tcpInfo.Host = newName.ToUpper();
                            }
                        }
                    }
                }
            }

            // The device is closed before its host changes, so it is never left open at the old
            // address.
            if (device.IsDeviceOpen)
            {
                device.Close();
            }

            if (IsLocalHostName(newName))
            {
                device.Host = LocalHostName;
            }
            else
            {
                device.Host = newName.ToUpper();
            }
        }

        private static string LocalHostNameWithLocalMachineName
        {
            get
            {
                return string.Format("{0}({1})", LocalHostName, LocalMachineName);
            }
        }

        public string HostName
        {
            // A null host or "localhost" shows as "localhost(MACHINE)". A host stored as an IP
            // address is reverse-resolved to its short upper-case name. A name is returned as
            // stored.
            get
            {
                string result = "";
                using (new WaitCursor())
                {
                    if (device.Host == null ||
                        (device.Host != null && device.Host.ToUpper().Equals(LocalHostName.ToUpper())))
                    {
                        result = LocalHostNameWithLocalMachineName;
                    }
                    else
                    {
                        if (IsIPFormat(device.Host))
                        {
                            try
                            {
                                System.Net.IPHostEntry remoteHost = System.Net.Dns.GetHostEntry(device.Host);

                                // If DNS returns the address text itself as the host name, no name
                                // is known and Unknown is shown.
                                if (!remoteHost.HostName.Equals(device.Host))
                                    result = CogIONetHelper.ExcludeDomain(remoteHost.HostName).ToUpper();
                                else
                                    result = UnkownHost;
                            }
                            catch
                            {
                                result = UnkownHost;
                            }
                        }
                        else
                        {
                            result = device.Host;
                        }
                    }
                }
                return result;
            }
            // Null and empty input are ignored. Each comparison below re-reads HostName and may
            // repeat its DNS lookup.
            set
            {
                if (value == null)
                    return;
                else
                {
                    if (value == string.Empty)
                        return;
                }

                using (new WaitCursor())
                {
                    if (HostName == value)
                        return;

                    // Entering the machine name or a localhost alias while the host is already
                    // local is a no-op. Otherwise an entry that differs only in case from the
                    // current display is also a no-op.
                    if (value.ToUpper() == localMachineName || IsLocalHostName(value))
                    {
                        if (HostName == LocalHostNameWithLocalMachineName)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (HostName.ToUpper() == value.ToUpper())
                        {
                            return;
                        }
                    }

                    // Only localhost aliases are stored as "localhost"; the bare machine name,
                    // when the host is not already local, is stored upper-cased as a plain name.
                    if (value == null ||
                        (value != null && IsLocalHostName(value)))
                    {
                        ChangeHostName(LocalHostName);
                    }
                    else
                    {
                        // An IP address entered as the host name is stored as its reverse-resolved
                        // short name, or as the address text if the lookup fails.
                        if (IsIPFormat(value))
                        {
                            try
                            {
                                System.Net.IPHostEntry remoteHost = System.Net.Dns.GetHostEntry(value);
                                ChangeHostName(CogIONetHelper.ExcludeDomain(remoteHost.HostName).ToUpper());
                            }
                            catch
                            {
                                ChangeHostName(value);
                            }
                        }
                        else
                        {
                            ChangeHostName(value);
                        }
                    }

                    OnChanged(SfHostName);
                }
            }
        }

        public string IPAddress
        {
            get
            {
                string result = "";

                if (Device.Mode == CogIOTCPIP.DeviceMode.Server)
                    return System.Net.IPAddress.Any.ToString();

                // A local host resolves through CogIOHelper for "localhost", a stored address is
                // returned as is, and a stored name resolves through CogIOHelper.
                using (new WaitCursor())
                {
                    if (device.Host == null ||
                        (device.Host != null && device.Host.ToUpper().Equals(LocalHostName.ToUpper())))
                    {
                        result = CogIOHelper.GetIPv4Address(LocalHostName);
                    }
                    else
                    {
                        if (IsIPFormat(device.Host))
                        {
                            result = device.Host;
                        }
                        else
                        {
                            result = CogIOHelper.GetIPv4Address(device.Host);
                        }
                    }
                }
                return result;
            }
            // The device has only a Host field, so setting an address replaces the stored host
            // name with that address, and text that is not an address is stored as a host name.
            set
            {
                using (new WaitCursor())
                {
                    if (IPAddress == value)
                        return;

                    // When reverse lookup lists the same address, its normalized form is stored;
                    // otherwise the entered text is kept.
                    if (IsIPFormat(value))
                    {
                        System.Net.IPAddress remoteIP = System.Net.IPAddress.Parse(value);
                        try
                        {
                            System.Net.IPHostEntry remoteHost = System.Net.Dns.GetHostEntry(remoteIP);
                            bool listed = false;
                            foreach (System.Net.IPAddress address in remoteHost.AddressList)
                            {
                                if (address.Equals(remoteIP))
                                {
                                    listed = true;
                                    break;
                                }
                            }
                            ChangeHostName(listed ? remoteIP.ToString() : value);
                        }
                        catch
                        {
                            ChangeHostName(value);
                        }
                    }
                    else
                    {
                        ChangeHostName(value);
                    }

                    OnChanged(SfIPAddress);
                }
            }
        }

        /// <summary>
        /// True for any text IPAddress.Parse accepts, IPv6 included; any exception, including one
        /// for null, gives false.
        /// </summary>
        public static bool IsIPFormat(string host)
        {
            System.Net.IPAddress validIP = null;
            try
            {
                validIP = System.Net.IPAddress.Parse(host);
            }
            catch
            { }

            return validIP != null ? true : false;
        }

        /// <summary>
        /// Uses the same old host, mode and port match as ChangeHostName and updates the device
        /// port last, so the match still sees the old port.
        /// </summary>
        private void ChangePortNumber(int newPort)
        {
            for (int jobId = 0; jobId < Manager.JobCount; jobId++)
            {
                CogJob job = Manager.Job(jobId);
                if (job.IOInfoList != null)
                {
                    foreach (CogIOTCPIPInfo tcpInfo in job.IOInfoList.TCPIPInfoList)
                    {
                        if (device.Host != null && tcpInfo.Host.ToUpper().Equals(device.Host.ToUpper()) &&
                            tcpInfo.Mode == device.Mode &&
                            tcpInfo.PortNumber == device.PortNumber)
                        {
                            tcpInfo.PortNumber = newPort;
                        }
                    }
                }
            }
            device.PortNumber = newPort;
        }

        public string PortNumber
        {
            get
            {
                string result = "";
                if (device != null)
                {
                    result = device.PortNumber.ToString();
                }
                return result;
            }
            set
            {
                // int.Parse throws on text that is not a number or out of range, before anything
                // is changed. A port equal to the current one changes nothing and raises no
                // change.
                int portNumber = int.Parse(value);
                if (device.PortNumber != portNumber)
                {
                    if (device.IsDeviceOpen)
                    {
                        device.Close();
                    }

                    ChangePortNumber(portNumber);

                    OnChanged(SfPortNumber);
                }
            }
        }


        public string Enabled
        {
            set
            {
                // bool.Parse accepts only "True" or "False", in any case, and throws on other
                // text. The device is touched only when the state differs.
                bool enabled = bool.Parse(value);
                // change only if different state
                if (device.Enabled != enabled)
                {
                    device.Enabled = enabled;
                }
            }
        }

        public CogIOTCPIP Device
        {
            get
            {
                return device;
            }
        }

        public static string LocalMachineName
        {
            get
            {
                // Gives the upper-case machine name without any domain part; static fields and the
                // host comparisons use it.
                return CogIONetHelper.ExcludeDomain(System.Environment.MachineName).ToUpper();
            }
        }

        /// <summary>
        /// Returns the first IPv4 address DNS lists for the machine, an empty string when there is
        /// none, and the localized Unknown text if the lookup throws.
        /// </summary>
        public static string LocalIP
        {
            get
            {
                string ipAddress = "";
                try
                {
                    System.Net.IPHostEntry remoteHost = System.Net.Dns.GetHostEntry(System.Environment.MachineName);
                    foreach (System.Net.IPAddress currentAddress in remoteHost.AddressList)
                    {
                        if (currentAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            ipAddress = currentAddress.ToString();
                            break;
                        }
                    }
                    ipAddress = CogIONetHelper.ExcludeDomain(ipAddress);
                }
                catch
                {
                    ipAddress = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowTCPIPUnknown");
                }

                return ipAddress;
            }
        }

        /// <summary>
        /// Decides whether two host strings name the same machine. host2 is first mapped to a local
        /// form: a localhost alias becomes "localhost", and the local machine's address becomes the
        /// address of "localhost". For example, "localhost" and "localhost(PC1)" match.
        /// </summary>
        public static bool IsSampleMachine(string host1, string host2)
        {
            bool result = false;

            // Strategy is to match IP/name with name/IP, and Name/name or IP/IP
            // if host2 is loopback device
            if (IsLocalHostName(host2.ToUpper()))
            {
                host2 = LocalHostName;
            }
            else if (host2 == localIPAddress)
            {
                host2 = LocalHostIPAddress;
            }

            // are we matching values of the same type
            if ((IsIPFormat(host1) && IsIPFormat(host2)) || (!IsIPFormat(host1) && !IsIPFormat(host2)))
            {
                // Two names or two addresses are compared as text, ignoring case, so "plc7"
                // matches "PLC7".
                result = host1.ToUpper().Equals(host2.ToUpper());
            }
            else
            {
                // With one name and one address, the address is reverse-resolved and its short
                // name compared; a DNS failure leaves the result false.
                try
                {
                    if (IsIPFormat(host1))
                    {
                        System.Net.IPHostEntry remoteHost = System.Net.Dns.GetHostEntry(host1);
                        result = host2.ToUpper().Equals(CogIONetHelper.ExcludeDomain(remoteHost.HostName).ToUpper());
                    }
                    else
                    {
                        // host2 is the address here. Its resolved name is replaced with
                        // "localhost" when it is the local machine, so that it can match a host1
                        // of "localhost".
                        System.Net.IPHostEntry remoteHost = System.Net.Dns.GetHostEntry(host2);
                        string remoteHostName = CogIONetHelper.ExcludeDomain(remoteHost.HostName).ToUpper();
                        if (remoteHostName.Equals(localMachineName))
                        {
                            remoteHostName = LocalHostName;
                        }
                        result = host1.ToUpper().Equals(remoteHostName.ToUpper());
                    }
                }
                catch { }
            }

            return result;
        }
    }
}
