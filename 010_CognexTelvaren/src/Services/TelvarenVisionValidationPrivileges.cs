/*
 * Privilege bits; Full (7) is Run | RepairValues | RepairTests and excludes Monitor, Control and
 * Develop.
 */
using System;

namespace Cognex.Telvaren.Services
{
	[Flags]
	public enum TelvarenVisionValidationPrivileges
	{
		None		= 0x00000000,
		Run			= 0x00000001,
		RepairValues= 0x00000002,
		RepairTests	= 0x00000004,
		Full		= 0x00000007,
		// The camera core's access levels.
		Monitor		= 0x00000008,
		Control		= 0x00000010,
		Develop		= 0x00000020
	}
}
