using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// Specifies data types for a spreadsheet cell.
	/// </summary>
	[Guid("A0370C7F-AFF0-4B7E-825A-157907F414C0")]
	[Serializable()]
	public enum SolmetorCellDataType
	{
		/// <summary>
		/// Unknown type.
		/// </summary>
		Unknown = -1,

		/// <summary>
		/// Cell with Integer data type.
		/// </summary>
		Integer = 0,

		/// <summary>
		/// Cell with Floating Point data type.
		/// </summary>
		FloatingPoint = 1,

		/// <summary>
		/// Cell with String data type.
		/// </summary>
		String = 2,

		/// <summary>
		/// Cell with Action data type.
		/// </summary>
		Action = 3,

		/// <summary>
		/// Cell with Chart data type.
		/// </summary>
		Chart = 4,

		// value not in the sources: the next free one
		SolmetorGraphics = 5,

		/// <summary>The name other callers use for <see cref="FloatingPoint"/>.</summary>
		Float = FloatingPoint
	}
}
