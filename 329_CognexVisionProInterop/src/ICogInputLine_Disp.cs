/*
 * Declares the full hidden dispatch view of an input line and flattens several members into one
 * interface: the ICogIOLine members, CreateEventSink, AddDotNetSink from ICogInputLineInternal,
 * the suspend-and-resume event pair also found on ICogImage_Disp, and the shared object members
 * also on ICogImageConvert_Disp. Repeated members keep the same DispIds as their other
 * declarations, so a change to one must be mirrored in each.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	#pragma warning disable 1591

	[Guid("A70685FD-D485-11D5-BFBA-006008BE1019"), ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
	public interface ICogInputLine_Disp : ICogInputLine
	{
		[DispId(16781321)]
		new bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)][param: In]
			set;
		}
		[DispId(1610743810)]
		new bool CanBeEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(1610743811)]
		new int LineNumber
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(1610809344)]
		new bool Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[DispId(16781322)]
		new CogInputLineTriggerModeConstants TriggerMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)][param: In]
			set;
		}

		[IndexerName("TriggerModeSupported"), DispId(1610809347)]
		new bool this[[In] CogInputLineTriggerModeConstants Mode]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(16781330)]
		new double DebounceDuration
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)][param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
		new object CreateEventSink([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
		/// <summary>
		/// The same method is declared on the IUnknown-only ICogInputLineInternal; here it can also
		/// be reached through this dispatch-capable view.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void AddDotNetSink();
		/// <summary>
		/// Used as a pair with ResumeAndFireEvent. EventDeliverySuspended carries DispId 16789511,
		/// the same as on ICogImage_Disp.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ResumeAndFireEvent();
		[DispId(16789511)]
		new int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
		new string GetLocalComputerName();
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogObject Clone();
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
		new object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		new object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// let_Tag is the property-let accessor for Tag; both it and Tag's set pass the value as a
		/// VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		new void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
	}
	#pragma warning restore 1591
}
