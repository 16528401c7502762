/*
 * Defines an internal, field-less struct with a fixed eight-byte layout.
 */
using Cognex.VisionPro;
using System.Runtime.InteropServices;

namespace ComanagedCOM
{
	/// <summary>
	/// Size makes the struct occupy eight bytes despite declaring no fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ICogComInternal
	{
	}
}
