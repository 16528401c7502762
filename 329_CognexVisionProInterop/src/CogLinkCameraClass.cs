/*
 * A COM coclass wrapper for a camera object. Because ClassInterface is None, callers reach its
 * members only through ICogLinkCamera or CogLinkCamera, and the runtime forwards each extern call
 * to the COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	//CogLinkCameraClass
	[ComImport(),
	Guid("A8E79DE4-B6C8-450F-A1D6-D852B5CA8FED"),
	SuppressUnmanagedCodeSecurity(),
	ClassInterface(ClassInterfaceType.None)]
	public class CogLinkCameraClass :
		ICogLinkCamera , CogLinkCamera //Base CogLinkDevice

	{

		/// <summary>
		/// The runtime marshals VideoFormat as a BSTR. If callers omit the other arguments,
		/// FifoType is cogAcqFifoPixelFormat8Grey and AutoPrepare is true. The dispatch id is the
		/// same as on ICogLinkCamera, so late-bound and interface calls reach one method.
		/// </summary>
		[DispIdAttribute(0x10010D4) , MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogAcqFifo CreateAcqFifo([In, MarshalAs(UnmanagedType.BStr)] string VideoFormat, [In] CogAcqFifoPixelFormatConstants FifoType = CogAcqFifoPixelFormatConstants.cogAcqFifoPixelFormat8Grey, [In] bool AutoPrepare = true);
	}
}
