using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// Specifies settings to exclude when preserving a cell's properties.
	/// </summary>
	[Guid("83567D5C-5E8D-4D67-8C91-75FD0D50BEDA")]
	[Serializable, Flags]
	public enum SolmetorCellProperty
	{
		/// <summary>
		/// Copy all SpreadSheet settings for selected cell(s).
		/// </summary>
		None = 0,

		/// <summary>
		/// Exclude the cell.EditPassword setting.
		/// </summary>
		EditPassword = 1,

		/// <summary>
		/// Exclude all properties of type SolmetorCellProperty.
		/// </summary>
		AllPropertiesMask = EditPassword,
	}
}
