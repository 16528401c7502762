/*
 * Declares the managed wrapper for a COM caliper edit control. Constructing it creates the COM
 * object by the class Guid. The runtime routes each extern method to the matching member of
 * _CogCaliperEdit, which uses the same DispIds. The class also names __CogCaliperEdit as its event
 * source interface.
 */
namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Security;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, ComSourceInterfaces("Cognex.VisionPro.Interop.__CogCaliperEdit\0\0"), Guid("058FA736-16F4-11D4-BF5A-006008BE1019"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FControl), SuppressUnmanagedCodeSecurity]
	public class CogCaliperEditClass : _CogCaliperEdit, CogCaliperEdit, __CogCaliperEdit_Event
	{
		/// <summary>
		/// Both flags default to false, so a call with no arguments passes two false values, each
		/// marshaled as a COM VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809357)]
		public virtual extern void SetSettingsCtrls([In, MarshalAs(UnmanagedType.VariantBool)] bool Mode = false, [In, MarshalAs(UnmanagedType.VariantBool)] bool Polarity1Mode = false);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809359)]
		public virtual extern void RefreshSettingsTab();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809360)]
		public virtual extern void RefreshScoringTab();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809361), TypeLibFunc(64)]
		public virtual extern void RefreshGraphicsTab();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809362)]
		public virtual extern void UpdateResultsTab();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1610809363)]
		public virtual extern void Refresh();
	}
}
