/*
 * Bit flags packed into a 16-bit short and combined with bitwise OR; for example, Error | Empty |
 * HasChecksum gives 0x6008.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Flags describing the state of a spreadsheet cell.
	/// </summary>
	[Serializable, Flags, ComVisible(false)]
	public enum SolmetorCellFlags : short
	{
		/// <summary>
		/// Written as -0x8000 because the top bit 0x8000 is the sign bit of a short and does not
		/// fit as a positive literal.
		/// </summary>
		Disabled = -0x8000,
		Error = 0x4000,
		Empty = 0x2000,
		Control = 0x1000,
		Quotes = 0x0800,
		HasChecksum = 0x0008,
		[EditorBrowsable(EditorBrowsableState.Never)]
		IPProtectionReserved0 = 0x0100,
		[EditorBrowsable(EditorBrowsableState.Never)]
		IPProtectionReserved1 = 0x0200,
	}
}
