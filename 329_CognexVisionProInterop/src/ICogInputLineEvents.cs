/*
 * Declares the dispatch-only event interface of an input line. Because it is InterfaceIsIDispatch,
 * LowToHigh and HighToLow are reached by DispIds 1 and 2, so those numbers, not the method order,
 * must match the event source.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	#pragma warning disable 1591

	[Guid("2E8A62CC-9353-11D5-BFA1-006008BE1019"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport, SuppressUnmanagedCodeSecurity]
	public interface ICogInputLineEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void LowToHigh([In] int Overlap);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void HighToLow([In] int Overlap);
	}
	#pragma warning restore 1591
}
