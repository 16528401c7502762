/*
 * A dual interface for the camera collection. Because it derives from IEnumerable, managed code
 * can use foreach, and FindItem gives an int for a camera.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

	//ICogLinkCameras
	[TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
	ComImport(),
	Guid("C247F28C-C09B-4EC7-AC5A-B0403DCA4F48"),
	SuppressUnmanagedCodeSecurity()]
	public interface ICogLinkCameras : IEnumerable
	{
		/// <summary>
		/// Redeclared with new so the IEnumerable member gets COM dispatch id -4, the
		/// new-enumerator id. The custom marshaler turns the COM enumerator into an IEnumerator.
		/// </summary>
		[DispIdAttribute(-4) , MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler , MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		new IEnumerator GetEnumerator();
		/// <summary>
		/// Takes the camera as an interface pointer. The COM object produces the returned int.
		/// </summary>
		[DispIdAttribute(0x1022008) , MethodImplAttribute(MethodImplOptions.InternalCall)]
		int FindItem([In, MarshalAs(UnmanagedType.Interface)] CogLinkCamera Item);
	}
}
