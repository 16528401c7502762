/*
 * Declares the six-method COM interface that CogCaliperEditClass implements for its control calls;
 * all of them take no arguments except SetSettingsCtrls with its two optional flags. With no
 * InterfaceType attribute the runtime treats it as dual, so member order here must follow the COM
 * vtable, and each DispId equals that of the same method in CogCaliperEditClass and
 * CogCaliperEdit___v0.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Security;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, TypeLibType((short)4304), Guid("96C4B7B0-EA6B-4ADC-A325-7EF48A2E20FD"), SuppressUnmanagedCodeSecurity]
	public interface _CogCaliperEdit 
    {
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809357)]
		void SetSettingsCtrls([In, MarshalAs(UnmanagedType.VariantBool)] bool Mode = false, [In, MarshalAs(UnmanagedType.VariantBool)] bool Polarity1Mode = false);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809359)]
		void RefreshSettingsTab();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809360)]
		void RefreshScoringTab();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809361), TypeLibFunc((short)64)]
		void RefreshGraphicsTab();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809362)]
		void UpdateResultsTab();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809363)]
		void Refresh();
	}
}
