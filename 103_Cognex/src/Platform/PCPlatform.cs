using System;
using System.Collections.Generic;
using Cognex.VisionView.Platform;
using System.Reflection;
using System.Windows.Forms;
using Cognex.VisionView.Platform.Services;
using Cognex.Telvaren.Framework;
using System.Net.NetworkInformation;
using Cognex.Telvaren.Net;
using Cognex.VisionView.Platform.CogNamerApi;
using Cognex.Telvaren.Net.Implementation.Attributes;
using System.Net;
using System.Net.Sockets;
using Cognex.VisionView.Platform.PC;
using Cognex.Telvaren.Platform;

namespace Cognex.Platform
{
	public class PCPlatform
	{
		/// <summary>
		/// The licensing service always gets the port just above the HTTP port, e.g. 8080 gives
		/// 8081.
		/// </summary>
		public static CogNamerDevice CreateDeviceSettings(bool isDemo, int dsspPort)
		{
			Version VIPXcalNamingLibraryVersion = Assembly.GetExecutingAssembly().GetName().Version;
			List<NetworkSettings> networkSettings = PCNetwork.CreateSettings();

			List<CogNamerDeviceService> services = new List<CogNamerDeviceService>() { new CogNamerDeviceService("http.dssp", dsspPort) };
			services.Add(new CogNamerDeviceService("NamedLicensing", dsspPort + 1));

			// The device ID is the MAC of the first real adapter; the loopback entry is always
			// added last, so a new GUID is used when it is the only entry.
			var deviceId = networkSettings.Count > 1
				? networkSettings[0].MacAddress
				: Guid.NewGuid().ToString();
			var deviceTypeString = (TelvarenNetworkDeviceType.TELVAREN_NET_REMOTE_DATA_DEVICE | TelvarenNetworkDeviceType.PC).ToString();
			var vipxCalLibraryVersion = VIPXcalNamingLibraryVersion.ToString();
			// An empty string marks a full build; the value goes into the extended device info.
			var demoName = isDemo ? "DEMO" : "";

			// start off with static stuff

			var DeviceInfo = new CogNamerDevice(
				deviceId,
				"VVPC",
				deviceTypeString,
				(int)(TelvarenNetworkDeviceType.TELVAREN_NET_REMOTE_DATA_DEVICE | TelvarenNetworkDeviceType.PC),
				3,
				3,
				"",
				vipxCalLibraryVersion,
				"",
				/* ExtendedDeviceInfo: */ demoName,
				services,
				networkSettings);
			return DeviceInfo;
		}
	}

	public class PCNetwork
	{
		#region CogNamer TelvarenDevice Wrapper code

		/// <summary>
		/// Returns the up, IPv4-capable Ethernet and Wi-Fi adapters that have an IPv4 address,
		/// followed by exactly one loopback entry.
		/// </summary>
		public static List<NetworkSettings> CreateSettings()
		{
			List<NetworkSettings> settings = new List<NetworkSettings>();
			// Starts non-null, so the pseudo loopback below is used only when the real loopback
			// lookup returns null, for example when it has no IPv4 address.
			NetworkSettings loopbackSettings = new NetworkSettings();

			System.Net.NetworkInformation.NetworkInterface[] networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
			NetworkSettings networkSettings;

			foreach (System.Net.NetworkInformation.NetworkInterface netInterface in networkInterfaces)
			{
				// only have Ethernet port to connect computer.
				if ((netInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet ||
					netInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211)
					&& netInterface.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4))
				{
					// only add interfaces on that are operational
					if (netInterface.OperationalStatus != OperationalStatus.Up)
						continue;

					// but only those that are real on PCs
					if (netInterface.Speed == UInt32.MaxValue || netInterface.Speed == Int32.MaxValue)
						continue;

					networkSettings = CreateNetworkSettings(netInterface);

					if (networkSettings == null)
						continue;

					settings.Add(networkSettings);
				}

				// try to identify local interface on the PC and store it for when we need it
				// Note: just capture the last loopback interface -- have not seen there to be more then one lokopback available on PCs
				if (netInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Loopback)
				{
					// When more than one loopback interface exists, the last one wins.
					loopbackSettings = CreateNetworkSettings(netInterface);
				}
			}

			// if we did not have any other adapters - add our pseudo loop back setting
			if (loopbackSettings == null)
			{
				loopbackSettings = new NetworkSettings();
				loopbackSettings.IPAddress = "127.0.0.1";
				loopbackSettings.SubnetMask = "255.0.0.0";
				loopbackSettings.HostName = Dns.GetHostName();
				loopbackSettings.IsDhcpEnabled = false;
				loopbackSettings.PrimaryAdapter = false;
				loopbackSettings.DnsServer = "0.0.0.0";
				loopbackSettings.DefaultGateway = "0.0.0.0";
			}

			// add the loopback interface - this adapter needs to always be there
			settings.Add(loopbackSettings);

			return settings;
		}

		/// <summary>
		/// Returns null when the adapter has no IPv4 unicast address; the gateway and DNS server
		/// are the first IPv4 entries, or empty when absent.
		/// </summary>
		private static NetworkSettings CreateNetworkSettings(System.Net.NetworkInformation.NetworkInterface netInterface)
		{
			NetworkSettings loopbackSettings = new NetworkSettings();

			loopbackSettings.HostName = Dns.GetHostName();
			loopbackSettings.Name = netInterface.Name;

			if (netInterface.GetIPProperties().UnicastAddresses.Count > 0)
			{
				foreach (UnicastIPAddressInformation ipInfo in netInterface.GetIPProperties().UnicastAddresses)
				{
					if (ipInfo.Address.AddressFamily == AddressFamily.InterNetwork)
					{
						loopbackSettings.IPAddress = ipInfo.Address.ToString();
						loopbackSettings.SubnetMask = (ipInfo.IPv4Mask != null ? ipInfo.IPv4Mask : GetDefaultSubNetMask(ipInfo.Address)).ToString();
						break;
					}
				}
			}

			// if we did not get a IP address the adapter does not have a valid config - ignore
			if (String.IsNullOrEmpty(loopbackSettings.IPAddress))
			{
				return null;
			}

			if (netInterface.GetIPProperties().GatewayAddresses.Count > 0)
			{
				foreach (var ipGatewayInfo in netInterface.GetIPProperties().GatewayAddresses)
				{
					if (ipGatewayInfo.Address.AddressFamily == AddressFamily.InterNetwork)
					{
						loopbackSettings.DefaultGateway = ipGatewayInfo.Address.ToString();
						break;
					}
				}
			}
			if (String.IsNullOrEmpty(loopbackSettings.DefaultGateway))
				loopbackSettings.DefaultGateway = String.Empty;

			// we want the first DNS information we can find
			if (netInterface.GetIPProperties().DnsAddresses.Count > 0)
			{
				foreach (var dnsAddress in netInterface.GetIPProperties().DnsAddresses)
				{
					if (dnsAddress.AddressFamily == AddressFamily.InterNetwork)
					{
						loopbackSettings.DnsServer = dnsAddress.ToString();
						break;
					}
				}
			}
			if (String.IsNullOrEmpty(loopbackSettings.DnsServer))
				loopbackSettings.DnsServer = String.Empty;

			// add domain information for this Network interface if we have a domain (otherwise this will be null)
			loopbackSettings.DomainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;

			if (netInterface.GetIPProperties().GetIPv4Properties() != null)
			{
				loopbackSettings.IsDhcpEnabled = netInterface.GetIPProperties().GetIPv4Properties().IsDhcpEnabled;
			}

			// The MAC is kept as uppercase hex with no separators, and this value becomes the
			// device ID.
			loopbackSettings.MacAddress = netInterface.GetPhysicalAddress().ToString();

			return loopbackSettings;
		}

		/// <summary>
		/// Classful mask by first octet: up to 127 gives /8, up to 191 gives /16, up to 223 gives
		/// /24, and anything higher gives 255.255.255.255.
		/// </summary>
		public static IPAddress GetDefaultSubNetMask(IPAddress ip)
		{
			byte[] ipBytes = ip.GetAddressBytes();

			// Class A.
			if (ipBytes[0] <= 0x7F)
			{
				return new IPAddress(new byte[] { 255, 0, 0, 0 });
			}

			// Class B.
			if (ipBytes[0] <= 0xBF)
			{
				return new IPAddress(new byte[] { 255, 255, 0, 0 });
			}

			// Class C.
			if (ipBytes[0] <= 0xDF)
			{
				return new IPAddress(new byte[] { 255, 255, 255, 0 });
			}

			// Class D/E rarely used.
			return new IPAddress(new byte[] { 255, 255, 255, 255 });
		}

		/// <summary>
		/// Used to wait for the network to have a valid IP Address
		/// </summary>
		/// <param name="timeout">timeout value for this operation</param>
		/// <param name="exitEvt ">event to signal if we need to late exit this wait</param>
		/// <returns>true if we got a valid IP address for any device/adapter</returns>
		public static bool WaitForValidIPAddress(int timeout, System.Threading.ManualResetEvent exitEvt)
		{
			// UTC is used so clock changes to local time do not bend the timeout.
			DateTime startTime = DateTime.UtcNow ;

			// try until the timeout has passed -- Let the adapters that are not Up time to get out of this state
			while (true)
			{
				// for each device - try to see if we have a valid IP address
				try
				{
					System.Net.NetworkInformation.NetworkInterface[] networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
					foreach (System.Net.NetworkInformation.NetworkInterface netInterface in networkInterfaces)
					{
						// check if we have valid information on this NIC
						if (netInterface.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback && netInterface.OperationalStatus == OperationalStatus.Up && netInterface.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4) && netInterface.GetIPProperties().UnicastAddresses.Count > 0)
						{
							return true;
						}
					}
				}
				catch (Exception e)
				{
					// not sure what exceptions are thrown here - be robust to them  and try again in a little bit. 
					System.Diagnostics.Debug.WriteLine("Exception while checking for valid IP Address using NetworkInterface.GetIPProperties(): " + e.ToString());
				}

				// we only wait for a bit - devices really only come to a valid IP configuration within a short time after boot, so a longer wait for a PC so that
				// adapters that are dependent on a network devices to be detected can do so ( the network has be initialized)
				System.Threading.Thread.Sleep(500);

				// check if we have timed out - as a per the CogNamer requirements - if not just bail and hope for the best.
				System.TimeSpan passedTime = DateTime.UtcNow - startTime;
				// The timeout is in seconds and is checked only after a 500 ms sleep, so even a
				// zero timeout waits half a second before returning false.
				if (passedTime.TotalSeconds >= timeout)
				{
					// timed out without a valid IP address
					return false;
				}
			}
		}
		#endregion
	}
}
