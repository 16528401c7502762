/*
 * Describes a COM interface of the caliper edit control that adds properties to the methods of
 * _CogCaliperEdit: the edited CogCaliperTool as Subject, an AutoCreateTool flag, and two
 * late-bound objects, EditFrame and Controls. Its methods carry the same DispIds as in
 * _CogCaliperEdit and CogCaliperEditClass, so a call by DispId reaches the same member through any
 * of them. No InterfaceType is given, so the runtime treats it as dual and the declaration order
 * of members fixes their vtable slots; reordering or inserting members would make calls land in
 * the wrong slot.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Security;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, TypeLibType(16), SuppressUnmanagedCodeSecurity, Guid("3CD023A0-D0B1-11D6-BDE5-0050DA5D0A21")]
	public interface CogCaliperEdit___v0
	{
		/// <summary>
		/// EditFrame has only a getter and comes back as a bare IDispatch object, so callers must
		/// bind to its members late.
		/// </summary>
		[DispId(1745027074)]
		object EditFrame
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(1745027074)]
			[TypeLibFunc(64)]
			get;
		}

		[DispId(1745027073)]
		CogCaliperTool Subject
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(1745027073)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(1745027073)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(1610809357)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetSettingsCtrls([In, MarshalAs(UnmanagedType.VariantBool)] bool Mode = false, [In, MarshalAs(UnmanagedType.VariantBool)] bool Polarity1Mode = false);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809359)]
		void RefreshSettingsTab();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809360)]
		void RefreshScoringTab();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[TypeLibFunc(64), DispId(1610809361)]
		void RefreshGraphicsTab();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809362)]
		void UpdateResultsTab();

		[DispId(1745027072)]
		bool AutoCreateTool
		{
			[DispId(1745027072)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(1745027072)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809363)]
		void Refresh();

		[DispId(1745027092)]
		object Controls
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(1745027092), TypeLibFunc(64)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

	}
}
