/*
 * Flag sets for device features and network monitor scope, plus command codes for network monitor
 * requests.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Net
{
	[Flags, Guid("8C918DF2-991A-40A4-8686-DD091A870329")]
	public enum SolmetorSupportedFeatures
	{
		None						= 0,	
		OPC							= 1 << 0,
		AutoExposure				= 1 << 1,
		MasterSlave					= 1 << 2,
		Terminal					= 1 << 3
	}

	/// <summary>
	/// Versions use bits 0 and 1 (VersionMask is 3), locations use bits 8 to 10 (LocationMask is
	/// 1792), and UnsupportedDevices uses bit 16. AND a value with one mask to read that group
	/// alone.
	/// </summary>
	[Flags, Guid("C3673C6B-A8B0-4CF3-B660-68D813A291EF")]
	public enum SolmetorNetworkMonitorScope
	{
		None								= 0,
		Version3							= 1 << 0,
		Version4							= 1 << 1,
		VersionMask							= SolmetorNetworkMonitorScope.Version3 | SolmetorNetworkMonitorScope.Version4,
		InSubnet							= 1 << 8,
		OutOfSubnet							= 1 << 9,
		RemoteSubnets						= 1 << 10,
		LocationMask						= SolmetorNetworkMonitorScope.InSubnet | SolmetorNetworkMonitorScope.OutOfSubnet | SolmetorNetworkMonitorScope.RemoteSubnets,
		UnsupportedDevices					= 1 << 16
	}

	/// <summary>
	/// Command codes from 1 to 5; no member has 0.
	/// </summary>
	[Guid("10F2E714-15C3-4DD2-8A20-0AC98B3447C1")]
	public enum SolmetorNetworkMonitorCommand
	{
		IPRequest				= 1,
		SetNetwork				= 2,
		FactoryReset			= 3,
		Flash					= 4,
		Hello					= 5,
	}
}
