/*
 * Usage hint bits for plug-in actions; Any is -1 with every bit set, so it overlaps any non-zero
 * hint.
 */
using System;

namespace Cognex.Telvaren.PlugIn
{
	/// <summary>
	/// A ITelvarenPlugInAction can have certain usage hints.
	/// </summary>
	[Flags]
	public enum TelvarenPlugInUsage
	{
		None			= 0,
		Any				= -1,
		Primary			= 0x01,
		ImageAdjustment	= 0x02,
		Network			= 0x04,
		Setup			= 0x08,
		Internal		= 0x10,
		/// <summary>
		/// ImageAdjust (0x40) is a different bit from ImageAdjustment (0x02), while NetworkControl
		/// aliases Network.
		/// </summary>
		Acquisition = 0x20,
		ImageAdjust = 0x40,
		NetworkControl = Network,
		Advanced = 0x80,
		EditingAndAlignment = 0x100,
		OperatorControl = 0x200,
		RunMode = 0x400,
		RunModeInternal = 0x800,
		StaticCommand = 0x1000
	}
}
