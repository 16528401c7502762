/*
 * A hidden, dispatch-only view of the channel object. It restates the device properties and adds a
 * channel count, a per-channel device indexer and the camera getter, all bound by dispatch id
 * through IDispatch.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	//ICogLinkChannels_Disp
	[TypeLibTypeAttribute(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable),
	ComImport(),
	Guid("2268FE47-872A-4A1B-9ED1-DE06769DC4A8"),
	SuppressUnmanagedCodeSecurity()]
	public interface ICogLinkChannels_Disp : ICogLinkChannels //Base CogLinkDevice

	{
		/// <summary>
		/// Hides the base Address and keeps id 0x10010D0, so it binds to the same COM property as
		/// the other device views.
		/// </summary>
		[DispId(0x10010D0)]
		new string Address {
			// The COM BSTR comes back as a string.
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		/// <summary>
		/// Same id 0x10010D1 as DeviceName on the device interfaces.
		/// </summary>
		[DispId(0x10010D1)]
		new string DeviceName {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		/// <summary>
		/// A read-only int, fetched from COM on each read.
		/// </summary>
		[DispIdAttribute(0x10010E1)]
		int NumCogLinkChannels {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// IndexerName gives the property the .NET name CogLinkDevice, taken from its element type.
		/// Its id is 0x10010E3, not the default-member id 0. The COM object checks the range of
		/// Channel.
		/// </summary>
		[IndexerName("CogLinkDevice")]
		[DispId(0x10010E3)]
		CogLinkDevice this [[In] int Channel] {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Hides the base accessor with new and keeps SpecialName, so it stays a
		/// parameterized-property getter. TraverseHubs is still true if omitted.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[SpecialName]
		new CogLinkCameras get_CogLinkCameras([In] bool TraverseHubs = true);
	}
}
