/*
 * Describes a hidden COM interface of the copy-region edit control as properties and one method,
 * each bound to a fixed dispatch ID. Every accessor is an internal call, so each read or write
 * goes to the native control.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[Guid("C60C9C5B-7539-4CD8-BB92-2C224C0911E9")]
	[SuppressUnmanagedCodeSecurity]
	public interface CogCopyRegionEdit___v0
	{
		/// <summary>
		/// EditFrame and Controls come back as IDispatch and are hidden from type-library browsers,
		/// so callers get late-bound objects.
		/// </summary>
		[DispId(1745027074)]
		object EditFrame
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027074)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			get;
		}

		/// <summary>
		/// Subject is marshalled as a COM interface pointer in both directions, so any value set
		/// must implement the CogCopyRegionTool COM interface.
		/// </summary>
		[DispId(1745027073)]
		CogCopyRegionTool Subject
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027073)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027073)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(1745027072)]
		bool AutoCreateTool
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027072)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027072)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809352)]
		void Refresh();

		[DispId(1745027081)]
		object Controls
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027081)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			get;
		}
	}
}
