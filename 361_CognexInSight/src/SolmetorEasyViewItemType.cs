using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Denotes what kind of item to add to an EasyBuilder 2.1 layout
	/// </summary>
	[Serializable, Guid("210144E0-53D5-492C-9802-BD2368CADA26")]
	public enum SolmetorEasyViewItemType
	{
		/// <summary>
		/// Denotes a standard, data-bound EasyBuilder 2.1 item such as a pass/fail indicator or a numeric display
		/// </summary>
		Standard = 0,
		/// <summary>
		/// Denotes a label item that barely more than a rectangle with text drawn on it.
		/// </summary>
		Label = 1
	}
}
