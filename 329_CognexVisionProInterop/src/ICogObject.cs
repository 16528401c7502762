/*
 * Declares the dual base COM interface that the other object interfaces derive from: computer-name
 * lookup, cloning, creation by ProgID or class ID, and tag assignment. FNonExtensible means
 * late-bound callers cannot add members at run time.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
	[Guid("AAE35995-A05A-4B98-B254-7BD846A3A5A7")]
	[SuppressUnmanagedCodeSecurity]
	public interface ICogObject
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818177)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16818210)]
		ICogObject Clone();

		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818218)]
		object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// let_Tag is the only Tag accessor declared on this interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(16818219)]
		void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
	}
}
