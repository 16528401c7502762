/*
 * A dual interface for the channel object. It extends ICogLinkDevice with a parameterized getter
 * for the cameras it can reach.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	//ICogLinkChannels
	[TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable),
	ComImport(),
	Guid("F741A62C-034E-4157-ADC4-41424B8CFA85"),
	SuppressUnmanagedCodeSecurity()]
	public interface ICogLinkChannels : ICogLinkDevice
	{
		/// <summary>
		/// SpecialName makes this the accessor of a parameterized property. TraverseHubs is true if
		/// the caller omits it.
		/// </summary>
		[DispIdAttribute(0x10010E2) , MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[SpecialName]
		CogLinkCameras get_CogLinkCameras([In] bool TraverseHubs = true);
	}
}
