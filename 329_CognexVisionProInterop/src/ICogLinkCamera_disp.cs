/*
 * A hidden, dispatch-only view of the camera: every call goes through IDispatch by the dispatch id
 * on each member. It restates the base device properties with new, so all of them are visible on
 * one interface for late binding.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	//ICogLinkCamera_Disp
	[TypeLibTypeAttribute(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable),
	ComImport(),
	Guid("5718621B-B6C8-450F-A1D6-D852B5CA8FED"),
	SuppressUnmanagedCodeSecurity()]
	public interface ICogLinkCamera_Disp : ICogLinkCamera //Base CogLinkDevice

	{
		/// <summary>
		/// Hides the base Address and keeps dispatch id 0x10010D0, the same id as in
		/// ICogLinkDevice_Disp, so both names reach one COM property.
		/// </summary>
		[DispId(0x10010D0)]
		new string Address {
			// Read-only: the BSTR from COM becomes a .NET string.
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		/// <summary>
		/// Hides the base DeviceName and keeps dispatch id 0x10010D1, so it binds to the same COM
		/// property as the device interface.
		/// </summary>
		[DispId(0x10010D1)]
		new string DeviceName {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		/// <summary>
		/// Found only on this dispatch view, not on ICogLinkCamera. The getter returns a
		/// CogStringCollection interface pointer.
		/// </summary>
		[DispId(0x10010D3)]
		CogStringCollection AvailableVideoFormats {
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Uses the same dispatch id as the base interface member.
		/// </summary>
		[DispId(0x10010D4)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ICogAcqFifo CreateAcqFifo([In, MarshalAs(UnmanagedType.BStr)] string VideoFormat, [In] CogAcqFifoPixelFormatConstants FifoType = CogAcqFifoPixelFormatConstants.cogAcqFifoPixelFormat8Grey, [In] bool AutoPrepare = true);
	}
}
