using System;
using System.Net;
using System.Threading;
using Cognex.InSight;
using System.Xml;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using Cognex.InSight.Net;

namespace Cognex.Telvaren.InSight
{
	/// <summary>
	/// Sensor specific information
	/// </summary>
	class SensorConfig
	{
		#region Constructors, etc...

		public SensorConfig(long mac)
		{
			MacAddress = mac;
		}

		public SensorConfig(SolmetorHostSensor sensor)
		{
			MacAddress = sensor.MacAddressLong;
            Name = sensor.Name;
            IPAddress = sensor.IPAddress;
			ModelNumber = sensor.ModelNumber;
		}

		#endregion

		#region Fields and Properties

		/// <summary>
		/// Get the 6-byte representation of the sensor's MAC address
		/// </summary>
		public readonly long MacAddress;

		/// <summary>
		/// Get the 6-byte representation of the sensor's MAC address as a hex digit string,
		/// with hyphen separated bytes appears in increasing order from left to right.
		/// </summary>
		/// <remarks>This is a hack to reconcile how we receive this value via discovery versus fetching from the native mode.</remarks>
		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
		public string MacAddressString
		{
			get
			{
				long mac = this.MacAddress;
				System.Text.StringBuilder sb = new System.Text.StringBuilder(32);
				// Each pass takes the lowest byte and prepends it, so the most significant of the
				// six bytes ends up leftmost. For example 0x0001020A0B0C gives
				// "00-01-02-0a-0b-0c".
				for(int i=0; i<6; ++i)
				{
					if (i > 0)
					{
						// The hyphen is prepended before this pass's byte, so it falls between
						// this byte and the one already written.
						sb.Insert(0, '-');
					}

					// Bits above the lowest 48 are never read, because the loop stops after six
					// shifts.
					long hex = mac & 0xff;
                    sb.Insert(0, hex.ToString("x2", CultureInfo.InvariantCulture));
					mac >>= 8;
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Get IP addr of sensor
		/// </summary>
		public readonly IPAddress IPAddress;

		/// <summary>
		/// The sensor identifier
		/// </summary>
		public readonly string Name;

        /// <summary>
        /// Model Number
        /// </summary>
        public readonly string ModelNumber;
		#endregion

		#region Methods...

		/// <summary>
		/// Get a value indicating whether additional net info must be sent to the sensor, 
		/// additional network information only needs to be sent when dhcp is false.
		/// </summary>
		public bool SendAdditionalNetInfo
		{
			get
			{
				// Gateway, DNS or domain values are only sent while DHCP is off. With DHCP on this
				// is false even when they are set.
				return (!this.NewDHCP && 
					(this.NewGateway != null || this.NewDnsServer != null || this.NewDomain != null));
			}
		}
		#endregion

		#region Fields
		public string NewName;
		public bool NewDHCP;
		public IPAddress NewIPAddress;
		public IPAddress NewSubnetMask;
		public IPAddress NewGateway;
		public IPAddress NewDnsServer;
		public string NewDomain;
		#endregion
	}

	/// <summary>
	/// The network setting of a sensor.
	/// </summary>
	class NetworkSettings
	{
		/// <summary>
		/// Set the static IP, subnet, gateway, dns, and domain settings.  
		/// These settings are used in the case the client is working is DHCP mode.
		/// </summary>
		/// <param name="ip">Static IP address to use.</param>
		/// <param name="subnet">Subnet mask to use.</param>
		/// <param name="gateway">Default gateway to use, only set if not null.</param>
		/// <param name="dns">DNS server address to use.</param>
		/// <param name="domain">Domain name to use, only set if not null or empty.</param>
		internal void SetStaticIPInfo(IPAddress ip, IPAddress subnet, IPAddress gateway, IPAddress dns, string domain)
		{
			if(ip != null)
			{
				this.IP = ip.ToString();
			}
			if(subnet != null)
			{
				this.Subnet = subnet.ToString();
			}
			else if(string.IsNullOrEmpty(this.Subnet) || this.Subnet.Equals("..."))
			{
				this.Subnet = "0.0.0.0";
			}
			if(gateway != null)
			{
				this.Gateway = gateway.ToString();
			}
			else if(string.IsNullOrEmpty(this.Gateway) || this.Gateway.Equals("..."))
			{
				this.Gateway = "0.0.0.0";
			}
			if(dns != null)
			{
				this.DNS = dns.ToString();
			}
			else if(string.IsNullOrEmpty(this.DNS) || this.DNS.Equals("..."))
			{
				this.DNS = "0.0.0.0";
			}
			// An empty domain leaves the existing Domain unchanged rather than clearing it.
			if(domain != null && domain.Length > 0)
			{
				this.Domain = domain;
			}
		}
		
		/// <summary>
		/// Get the currently configured network settings.
		/// </summary>
		/// <param name="native">Native mode client in use.</param>
		/// <param name="current">Flag to indicate if the current dhcp settings (true) should be returned or the setting that are in use should be returned (false)</param>
		/// <returns>A copy of the currently configured static network settings.</returns>
		internal static NetworkSettings GetNetwork(Cognex.InSight.NativeMode.SolmetorNativeModeClient native, bool current)
		{
			// Attempt to get the information, up to a retry count.
			NetworkSettings networkSettings = new NetworkSettings();
			XmlElement networkElement = null;
			// With retry at 3 the loop sends at most four commands, sleeping 5 s after each of the
			// first three failures. That is about 15 s worst case before giving up, and the result
			// is then an unfilled instance.
			int retry = 3;
			do
			{
				string response = native.SendCommand("ev GetNetwork()");
				XmlDocument doc = new XmlDocument();
				// A response that is not well-formed XML throws here; it is not retried.
				doc.LoadXml(response);
				XmlElement rootElement = doc.SelectSingleNode("Response") as XmlElement;
				if(rootElement != null)
				{
					networkElement = rootElement.SelectSingleNode("Network") as XmlElement;
				}

				// The sleep is skipped on the last pass, so no wait follows the final failed
				// attempt.
				if(retry > 0 && networkElement == null)
				{
					Thread.Sleep(5000);
				}
				else
				{
					break;
				}
			} while(retry-- > 0);

			if(networkElement != null)
			{
				networkSettings.HostName = networkElement.SelectSingleNode("HostName").InnerText;

				// UseDHCP is parsed as an integer, and any non-zero value means DHCP is on.
				networkSettings.DHCP = int.Parse(networkElement.SelectSingleNode("UseDHCP").InnerText, CultureInfo.InvariantCulture) != 0;

                // When DHCP is on and current is false, the stored static settings are read
                // instead of the live ones. If there is no Static node, the code falls back to
                // Current.
                XmlElement networkAddressElement = networkElement.SelectSingleNode(!current && networkSettings.DHCP ? "Static" : "Current") as XmlElement;
                if (networkAddressElement == null)
                {
                    networkAddressElement = networkElement.SelectSingleNode("Current") as XmlElement;
                }

                if (networkAddressElement != null)
				{
					// A missing child node throws NullReferenceException here. No defaults are
					// filled in.
					networkSettings.IP = networkAddressElement.SelectSingleNode("IPAddress").InnerText;
					networkSettings.Subnet = networkAddressElement.SelectSingleNode("SubnetMask").InnerText;
					networkSettings.Gateway = networkAddressElement.SelectSingleNode("DefaultGateway").InnerText;
					networkSettings.DNS = networkAddressElement.SelectSingleNode("DNSServer").InnerText;
					networkSettings.Domain = networkAddressElement.SelectSingleNode("DomainName").InnerText;
				}
			}
			return networkSettings;
		}
		
		/// <summary>
		/// Send the current settings to the sensor using native mode.
		/// </summary>
		/// <param name="native">Native mode client in use.</param>
		internal void SendNetwork(Cognex.InSight.NativeMode.SolmetorNativeModeClient native)
		{
			// The values are placed inside quotes without escaping, so a value containing a double
			// quote changes the command text.
			string cmd = string.Format(CultureInfo.InvariantCulture, "ev SetNetwork({0},\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\")",
				this.DHCP ? "1" : "0",
				this.HostName, this.IP, this.Subnet, this.Gateway, this.DNS, this.Domain);
			native.SendCommand(cmd);
		}
		
		#region Fields

		public bool DHCP;
		public string HostName;
		public string IP;
		public string Subnet;
		public string Gateway;
		public string DNS;
		public string Domain;
		#endregion
	}
}
