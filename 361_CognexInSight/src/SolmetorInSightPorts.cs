using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// These are all the values that are currently used as known ports in the sensor and the library.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Because they are ports and not protocols, the sensor supports
	/// changing the buffered command port, the scripting port, and the
	/// live results port from the supported listed ports.
	/// </para>
	/// <para>
	/// Other sensor ports are fixed and our products do not allow redefining them.
	/// </para>
	/// <para>
	/// For example, you can not currently freely redefine the library default port.  You are limited
	/// in user changes to one of the supported sensor ports. In addition are not able to change
	/// RS232 port.
	/// </para>
	/// <para>
	/// Later, maybe starting with the next iteration of the firmware, the details of what ports are
	/// fixed and what ports are changeable might be revisited.
	/// </para>
	/// <para>Valid Port Values: 1 - 65535</para>
	/// </remarks>
	[Guid("902FCD4E-38E9-4E2E-8C06-3343C4168B13")]
	public enum SolmetorInSightPorts
	{
		/// <summary>
		/// This port is not used by the sensor and not used by the library even if
		/// the caller tries to use it.
		/// </summary>
		ChromeInvalidPort = 1,

		/// <summary>
		/// This port is used to transfer files between the sensor and
		/// your computer or network.
		/// </summary>
		Ftp = 21,

		/// <summary>
		/// Future Planned Feature.
		/// </summary>
		SFtp = 22,

		/// <summary>
		/// Used to create and maintain sensor connections by using Telnet.
		/// </summary>
		/// <remarks>Identifies command and results transfer for connections made using SOLMETORNetwork, web pages, etc.</remarks>
		Telnet = 23,

		/// <summary>
		/// Port for access to the sensor through a web browser.
		/// </summary>
		Http = 80,

		/// <summary>
		/// This is the port identified for Modbus-TCP.  No support for Modbus-TCP in current sensor software.
		/// </summary>
		Modbus = 502,

		/// <summary>
		/// This port is used to create sensor connections using the Independent Streaming Protocol (ISP).
		/// </summary>
		Isp = 1069,

		/// <summary>
		/// No summary is given. The value 1070 sits directly after Isp.
		/// </summary>
		MachineStatue = 1070,

		/// <summary>
		/// This is the default port for the sensor when the sensor is waiting to accept 
		/// CIS and other server connections.  
		/// </summary>
		/// <remarks>
		/// This is the port used with the UDP operations to discover the sensor 
		/// within a network (the discovery port).
		/// </remarks>
		FirmwareUpdateServer = 1212,

		/// <summary>
		/// Port on which the sensor receives EtherNet/IP IO communication from a
		/// customer's network.
		/// </summary>
		EthernetIpIo = 2222,

		/// <summary>
		/// Used by the sensor to maintain web socket communication for 
		/// web-based Human Machine Interfaces (HMI) communication.
		/// </summary>
		HmiServer = 8087,

		/// <summary>
		/// For communication if you will need to support SSL or TLS.
		/// </summary>
		Https = 8443,
		
		/// <summary>
		/// Port on which the sensor receives EtherNet/IP messaging communication 
		/// from a customer's network.
		/// </summary>
		EthernetIpMessaging = 44818,

		/// <summary>
		/// Used for all communication flowing through EV1 or EV2,
		/// and EasyBuilder 2.1 protocols are encapsulated using Tunneling 1.0 firmware protocol.
		/// </summary>
		/// <remarks>
		/// Internal use only – do not modify.
		/// </remarks>
		DataChannel = 50000
	}
}
