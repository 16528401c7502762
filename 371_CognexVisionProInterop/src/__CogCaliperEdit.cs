/*
 * Declares the event source interface whose Resize call the control makes on each subscribed
 * __CogCaliperEdit_SinkHelper.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Security;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, Guid("265218DE-2A7E-4204-8577-1EC44DDAFE87"), TypeLibType((short)4240), InterfaceType((short)2), SuppressUnmanagedCodeSecurity]
	public interface __CogCaliperEdit
	{
		/// <summary>
		/// PreserveSig leaves the call's COM result as is instead of raising an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1)]
		void Resize();
	}
}
