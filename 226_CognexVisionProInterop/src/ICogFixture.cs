/*
 * Declares the COM fixture interface, which adds one Execute to ICogFixtureParams; Execute takes
 * an input image and returns an image, both marshaled as COM interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(4288)]
	[Guid("B230A183-D217-11D5-BD43-00104B1CAA62")]
	public interface ICogFixture : ICogFixtureParams
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16801798)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogImage Execute([In] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage);
	}
}
