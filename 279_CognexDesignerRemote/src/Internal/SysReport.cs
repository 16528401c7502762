/*
 * Holds a device's host name, addresses, serial number, version and model as settable strings.
 */
using System;
using System.ComponentModel;

namespace Cognex.Designer.Remote.Internal
{
	public class SysReport
	{
		public string HostName { get; set; }
		public string IPAddress { get; set; }
		public string MacAddress { get; set; }
		public string SerialNumber { get; set; }
		public string Version { get; set; }
		public string Model { get; set; }

		/// <summary>
		/// Private, so code outside this class can create instances only through reflection.
		/// </summary>
		private SysReport()
		{ }
	}
}
