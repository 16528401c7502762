/*
 * Declares a hidden dispatch interface that repeats the input-line members under the same DispIds
 * used in ICogInputLine_Disp, so both names resolve to the same dispatch members. Enabled,
 * TriggerMode and DebounceDuration are read-write; CanBeEnabled, LineNumber, Value and the
 * TriggerModeSupported indexer are read-only.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	#pragma warning disable 1591

	[Guid("DD83C5EF-BE77-11D5-BFAA-006008BE1019"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), ComImport, SuppressUnmanagedCodeSecurity]
	public interface ICogInputLineEvents_Disp : ICogInputLine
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

        /// <summary>
        /// IndexerName exposes this indexer as TriggerModeSupported, a parameterized read-only
        /// property queried with a CogInputLineTriggerModeConstants value, so COM and other .NET
        /// languages see it under that name instead of Item.
        /// </summary>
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
	}
	#pragma warning restore 1591
}
