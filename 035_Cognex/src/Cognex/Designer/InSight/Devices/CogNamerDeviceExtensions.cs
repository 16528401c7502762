/*
 * Builds a ControllerInfo from a CogNamer device's host name, IP address, parsed MAC and services,
 * throwing if any of the first three is missing.
 */
using System;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Designer.Remote.FileSystem;
using Cognex.CogNamer.Client;

namespace Cognex.Designer.InSight.Devices
{
	public static partial class CogNamerDeviceExtensions
	{
		public static ControllerInfo AsControllerInfo(this CogNamerDevice device)
		{
			if (string.IsNullOrEmpty(device.HostName))
				throw new ArgumentNullException(nameof(device.HostName));
			if (device.IPAddress == null)
				throw new ArgumentNullException(nameof(device.IPAddress));
			// A MAC that is present but fails to parse also raises ArgumentNullException, not a
			// format error.
			if (!device.MacAddress.TryParseMacId(out var mac))
				throw new ArgumentNullException(nameof(device.MacAddress));
			return new ControllerInfo(ControllerInfo.GetIdentifyString(device.HostName, device.IPAddress, false, mac, device.GetServices()));
		}
	}
}
