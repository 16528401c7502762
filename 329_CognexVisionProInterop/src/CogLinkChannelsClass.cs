/*
 * A COM coclass wrapper for the channel-level object. Its one member gets the camera collection
 * from it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	//CogLinkChannelsClass
	[ComImport(),
	Guid("DD9701B8-872A-4A1B-9ED1-DE06769DC4A8"),
	SuppressUnmanagedCodeSecurity(),
	ClassInterface(ClassInterfaceType.None)]
	public class CogLinkChannelsClass :
		ICogLinkChannels , CogLinkChannels
	{

		/// <summary>
		/// SpecialName marks this as the getter of a parameterized COM property, not an ordinary
		/// method. TraverseHubs is true when the caller omits it.
		/// </summary>
		[DispIdAttribute(0x10010E2) , MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[SpecialName]
		public virtual extern CogLinkCameras get_CogLinkCameras([In] bool TraverseHubs = true);
	}
}
