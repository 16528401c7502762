/*
 * A COM coclass wrapper for the camera collection. Because it implements IEnumerable, a foreach
 * over it calls the COM enumerator and converts the result.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

	//CogLinkCamerasClass
	[ComImport(),
	Guid("B87D1323-4B99-4E60-A7F6-95ECB88514AB"),
	SuppressUnmanagedCodeSecurity(),
	ClassInterface(ClassInterfaceType.None)]
	public class CogLinkCamerasClass :
		ICogLinkCameras , CogLinkCameras , IEnumerable
	{

		/// <summary>
		/// DispId -4 is the standard COM new-enumerator id. The custom marshaler wraps the returned
		/// IEnumVARIANT as a .NET IEnumerator. FRestricted hides the method from late-bound and
		/// scripting clients, so they enumerate by that id instead.
		/// </summary>
		[DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler , MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		public virtual extern IEnumerator GetEnumerator();
		/// <summary>
		/// Passes the camera to COM as an interface pointer and returns the int that the COM object
		/// computes for it.
		/// </summary>
		[DispIdAttribute(0x1022008) , MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern int FindItem([In, MarshalAs(UnmanagedType.Interface)] CogLinkCamera Item);
	}
}
