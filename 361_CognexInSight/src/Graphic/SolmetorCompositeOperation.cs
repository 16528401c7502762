using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
#pragma warning disable 1591

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Invalid is -1 so it stays apart from the two real operations, 0 and 1. The values are
	/// exposed through COM via the Guid and converted by a TypeConverter.
	/// </summary>
	[TypeConverter(typeof(SolmetorCompositeOperationConverter)), Guid("22076CFA-C974-4179-B4A7-B1A700EADEEB")]
	public enum SolmetorCompositeOperation
	{
		/// <summary>
		/// Indicates the ISolmetorCompositeShape object does not have an operation.
		/// </summary>
		Invalid = -1,
		/// <summary>
		/// Indicates when a new shape is added that it will be subtracted from the existing shapes.
		/// </summary>
		Subtract = 0,
		/// <summary>
		/// Indicates when a new shape is added that it will be added to  the existing shapes.
		/// </summary>
		Add =  1,
	}
}
