/*
 * Network link modes: auto-negotiation at 0, an unknown state at -1, and forced speed and duplex
 * settings numbered from 100.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Sensor
{
	[Guid("5C0B4D9A-E05B-4FAB-A492-7477873B1514")]
	public enum SolmetorNetworkLinkModes
	{
		AutoNegotiation = 0,
		Unknown = -1,
		Force10Half = 100,
		/// <summary>
		/// These follow 100 implicitly, from Force10Full at 101 to Force1000Full at 104.
		/// </summary>
		Force10Full,
		Force100Half,
		Force100Full,
		Force1000Full
	}
}
