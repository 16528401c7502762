/*
 * A hidden, dispatch-only view of the camera collection. It adds Count and an indexer, and
 * restates the enumerator and FindItem with their dispatch ids for late-bound callers.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

	//ICogLinkCameras_Disp
	[TypeLibTypeAttribute(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable),
	ComImport(),
	Guid("4782ECDC-4B99-4E60-A7F6-95ECB88514AB"),
	SuppressUnmanagedCodeSecurity()]
	public interface ICogLinkCameras_Disp : ICogLinkCameras
	{
		/// <summary>
		/// Keeps id -4 and the same marshaler as the base, so a late-bound enumeration gives the
		/// same converted IEnumerator.
		/// </summary>
		[DispIdAttribute(-4)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler , MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		new IEnumerator GetEnumerator();
		/// <summary>
		/// Read-only count, fetched by dispatch id 0x1022007 on each access.
		/// </summary>
		[DispIdAttribute(0x1022007)]
		int Count {
			// The runtime implements the getter, which forwards to COM.
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Dispatch id 0 is the standard default-member id, so late-bound callers can index the
		/// collection directly. The COM object checks the allowed Index range.
		/// </summary>
		[DispIdAttribute(0)]
		CogLinkCamera this [[In] int Index] {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Hides the base FindItem and carries its dispatch id, so both names bind to the same COM
		/// method.
		/// </summary>
		[DispIdAttribute(0x1022008)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		new int FindItem([In, MarshalAs(UnmanagedType.Interface)] CogLinkCamera Item);
	}
}
