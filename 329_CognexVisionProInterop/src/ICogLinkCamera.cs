/*
 * A dual interface: callers can bind through the vtable or through IDispatch by the dispatch ids
 * given here. FNonExtensible means the COM object adds no members at run time. It extends
 * ICogLinkDevice with a method that creates an acquisition FIFO.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	//ICogLinkCamera
	[TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
	ComImport(),
	Guid("3D3D2AEC-EC2B-452A-9648-3935CC7B44A4"),
	SuppressUnmanagedCodeSecurity()]
	public interface ICogLinkCamera : ICogLinkDevice //Base CogLinkDevice

	{
		/// <summary>
		/// Returns the FIFO as a COM interface. If the caller omits them, FifoType is
		/// cogAcqFifoPixelFormat8Grey and AutoPrepare is true.
		/// </summary>
		[DispIdAttribute(0x10010D4) , MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogAcqFifo CreateAcqFifo([In, MarshalAs(UnmanagedType.BStr)] string VideoFormat, [In] CogAcqFifoPixelFormatConstants FifoType = CogAcqFifoPixelFormatConstants.cogAcqFifoPixelFormat8Grey, [In] bool AutoPrepare = true);
	}
}
