/*
 * Declares opaque value types of fixed size. Each is marked as a native C++ class and holds a
 * single private field that no shown code reads. StructLayout Size fixes the total size, so a type
 * can be larger than its field: the field is only a placeholder, and the bytes beyond it are
 * reserved. None of the types defines any members, so they can be used only for their size or as
 * the target type of pointers.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

/// <summary>
/// NativeBlock45 occupies 45 bytes even though its long field covers only 8. UnsafeValueType flags
/// it as holding a buffer that could overflow, so overrun checks can be applied to it.
/// </summary>
[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 45)]
[UnsafeValueType]
internal struct NativeBlock45
{
	/// <summary>
	/// Placeholder only: with sequential layout it sits at offset 0, and the remaining 37 bytes are
	/// reserved.
	/// </summary>
	private long data;
}
/// <summary>
/// Size 20 with a 4-byte int field leaves 16 reserved bytes; unlike the long-field blocks, this one
/// has no UnsafeValueType.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
internal struct NativeBlock20
{
	private int data;
}
/// <summary>
/// Size 28 is the int field plus 24 reserved bytes.
/// </summary>
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeBlock28
{
	private int data;
}
/// <summary>
/// Size 36 is the int field plus 32 reserved bytes.
/// </summary>
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct NativeBlock36
{
	private int data;
}
/// <summary>
/// Size 12 is the int field plus 8 reserved bytes.
/// </summary>
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct NativeBlock12
{
	private int data;
}
/// <summary>
/// HDC__, HINSTANCE__ and HWND__ each declare Size 4, exactly the size of their int field, so no
/// bytes are reserved.
/// </summary>
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HDC__
{
	private int data;
}
[StructLayout(LayoutKind.Sequential, Size = 4)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct HINSTANCE__
{
	private int data;
}
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HWND__
{
	private int data;
}
/// <summary>
/// This type and every interface-named type after it, up to and including ICogBarcodeParamsPostnet,
/// declares Size 8, exactly the size of its long field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[MiscellaneousBits(65)]
[NativeCppClass]
[DebugInfoInPDB]
internal struct ICLRRuntimeHost
{
	private long data;
}
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IClassFactory
{
	private long data;
}
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICogArchive
{
	private long data;
}
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[MiscellaneousBits(65)]
internal struct ICogBarcode
{
	private long data;
}
[NativeCppClass]
[MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
internal struct ICogBarcodeParams
{
	private long data;
}
/// <summary>
/// The plain and _Disp structs for each symbology are distinct types of identical size, so a
/// pointer to one can't be passed where the other is expected without an explicit cast.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
internal struct ICogBarcodeParamsCodabar
{
	private long data;
}
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICogBarcodeParamsCodabar_Disp
{
	private long data;
}
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICogBarcodeParamsCode128
{
	private long data;
}
[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICogBarcodeParamsCode128_Disp
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct ICogBarcodeParamsCode39
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct ICogBarcodeParamsCode39_Disp
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
internal struct ICogBarcodeParamsCode93
{
	private long data;
}
[MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct ICogBarcodeParamsCode93_Disp
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct ICogBarcodeParamsFourState
{
	private long data;
}
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICogBarcodeParamsFourState_Disp
{
	private long data;
}
[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICogBarcodeParamsI2Of5
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
internal struct ICogBarcodeParamsI2Of5_Disp
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
internal struct ICogBarcodeParamsPDF417
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct ICogBarcodeParamsPDF417_Disp
{
	private long data;
}
[MiscellaneousBits(65)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
internal struct ICogBarcodeParamsPharmacode
{
	private long data;
}
[DebugInfoInPDB]
[MiscellaneousBits(65)]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICogBarcodeParamsPharmacode_Disp
{
	private long data;
}
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[MiscellaneousBits(65)]
[NativeCppClass]
internal struct ICogBarcodeParamsPlanet
{
	private long data;
}
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB]
[MiscellaneousBits(65)]
internal struct ICogBarcodeParamsPlanet_Disp
{
	private long data;
}
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICogBarcodeParamsPostnet
{
	private long data;
}
/// <summary>
/// NativeBlock31 through NativeBlock34 follow the pattern of NativeBlock45: one long field,
/// UnsafeValueType, and Sizes 31 to 34, which reserve 23 to 26 bytes beyond the field.
/// </summary>
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 31)]
[NativeCppClass]
[MiscellaneousBits(65)]
[UnsafeValueType]
internal struct NativeBlock31
{
	private long data;
}
[DebugInfoInPDB]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
[MiscellaneousBits(65)]
[UnsafeValueType]
internal struct NativeBlock32
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 33)]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock33
{
	private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 34)]
[UnsafeValueType]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[NativeCppClass]
internal struct NativeBlock34
{
	private long data;
}
