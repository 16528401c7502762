using System;

namespace Cognex.Explorer
{
	/// <summary>
	/// Attributes of a file on a device.
	/// </summary>
	[Flags]
	public enum SolmetorDeviceFileAttributes
	{
		/// <summary>
		/// Flag values are powers of two and meant to be OR-ed together; no member uses the value
		/// 1.
		/// </summary>
		None = 0,
		ReadOnly = 2,
		CanRename = 4,
		CanDelete = 8,
		Directory = 16,
		Browsable = 32,
		Read = 64,
		Write = 128,
		Deletable = CanDelete
	}
}
