/*
 * Declares a hidden dispatch interface for one COM output-line object. It covers enabling the
 * line, reading its number, setting its boolean value, and choosing and timing a pulse mode. It
 * also repeats the event-delivery and general object members. The runtime forwards each
 * InternalCall member to the COM object found through this Guid, and declaration order sets the
 * early-bound slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("A70685FC-D485-11D5-BFBA-006008BE1019")]
	[SuppressUnmanagedCodeSecurity]
	public interface ICogOutputLine_Disp : ICogOutputLine
	{
		/// <summary>
		/// Writable even though CanBeEnabled is a separate read-only test; nothing on this side
		/// checks CanBeEnabled before a set.
		/// </summary>
		[DispId(16781321)]
		bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(1610743810)]
		bool CanBeEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610743811)]
		int LineNumber
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(16781332)]
		bool Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(16781333)]
		CogOutputLinePulseModeConstants PulseMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// IndexerName turns this indexer into the parameterized property PulseModeSupported, read
		/// in C# as line[mode]. It answers per mode, so query it before assigning PulseMode.
		/// </summary>
		[DispId(1610809348)]
		[IndexerName("PulseModeSupported")]
		bool this[[In] CogOutputLinePulseModeConstants Mode]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// A double passed straight through; no range or unit is checked here.
		/// </summary>
		[DispId(16781334)]
		double PulseDuration
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();

		/// <summary>
		/// Reported as an int; test it against zero rather than treating it as true or false.
		/// </summary>
		[DispId(16789511)]
		int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogObject Clone();

		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		object Tag
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
	}
}
