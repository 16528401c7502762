/*
 * Hidden dual COM interface for coordinate space queries: a transform between two named spaces and
 * the fully qualified form of a space name, both forwarded by dispatch id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("1C91400C-B76A-46D8-9553-0F40AC1D43D0")]
	[SuppressUnmanagedCodeSecurity]
	public interface ICogDisplayCoordinateSpaceData
	{
		/// <summary>
		/// Same signature as ICogDisplay.GetTransform but a different dispatch id, so the two are
		/// not interchangeable through IDispatch.
		/// </summary>
		[DispId(16859254), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogTransform2D GetTransform([In][MarshalAs(UnmanagedType.BStr)] string ToSpace, [In][MarshalAs(UnmanagedType.BStr)] string FromSpace);

		[DispId(16859188), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string FullyQualify([In][MarshalAs(UnmanagedType.BStr)] string InSpace);
	}
}
