/*
 * Holds the four one-byte fields of the Win32 blend description in native order, for
 * alpha-blending calls.
 */
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace Cognex.Explorer.Win32
{
	#region BLENDFUNCTION struct

	[StructLayout(LayoutKind.Sequential)]
		internal struct BLENDFUNCTION
	{
		internal byte BlendOp;
		internal byte BlendFlags;
		internal byte SourceConstantAlpha;
		internal byte AlphaFormat;
	}
	#endregion
}
