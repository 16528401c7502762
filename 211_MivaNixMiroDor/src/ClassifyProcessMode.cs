using System;
using Cognex.Rbbt.Interop;

namespace MivaNix.MiroDor
{
	/// <summary>
	/// Enumeration of modes that the Process property can specify.
	/// Note that these values are actually flag bits that can be combined
	/// using bitwise logic.
	/// However, the bit representation of the values may change over time,
	/// i.e.  Do not store the process mode as an integer value.
	/// </summary>
	[Flags()]
	public enum ClassifyProcessMode : uint
	{
		
		/// <summary>
		/// Process an image using a trained image classifier.
		/// </summary>
		Process = 1,
		
		/// <summary>
		/// Process mode that provides classification behavior
		/// similar to VM Build 2's cls object.
		/// </summary>
		Process_Legacy = 2,
	} /* ClassifyProcessMode */
}
