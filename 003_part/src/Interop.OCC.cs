/*
 * Declares opaque value types that only reserve a fixed number of bytes, so managed code can hold,
 * embed or pass native C++ objects by value without seeing their members. Each struct has one
 * private long, and the Size in StructLayout sets the real footprint. The runtime pads past that
 * 8-byte field up to the stated count. None of these types has methods or shared state, so
 * correctness rests on each Size matching the native object and on the layout keeping the bytes in
 * place.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// NativeCppClass tags the struct as standing for a native C++ type. With Size = 472 the managed
/// value occupies 472 bytes: only the first 8 belong to the declared field, and the other 464 are
/// padding that native code fills.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 472)]
internal struct AIS_Drawer
{
	/// <summary>
	/// No member reads or writes the field. Its long type gives the struct 8-byte alignment, and
	/// keeping it private stops managed code from touching the native object's bytes.
	/// </summary>
	private long storage;
}

/// <summary>
/// UnsafeValueType marks the value as a buffer that may be overrun, so the runtime adds stack
/// overrun checks around locals of this type. Only the attribute's presence matters; the order of
/// the three attributes has no effect.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 336)]
[UnsafeValueType]
[NativeCppClass]
internal struct Graphic3d_CAspectFillArea
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct Graphic3d_CAspectLine
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[UnsafeValueType]
[NativeCppClass]
internal struct Graphic3d_CAspectMarker
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 80)]
[UnsafeValueType]
[NativeCppClass]
internal struct Graphic3d_CAspectText
{
	private long storage;
}

/// <summary>
/// This 16-byte type lacks UnsafeValueType, so it gets no overrun guard. Its single long covers the
/// first half, and the rest is padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct Graphic3d_CTexture
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 176)]
[NativeCppClass]
internal struct Graphic3d_TextureMap
{
	private long storage;
}

/// <summary>
/// For the Handle_ structs the Size of 8 equals the long field exactly. There is no padding, and
/// the whole value is that one 8-byte word, so it copies as a plain 64-bit value.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_AIS_Drawer
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Aspect_AspectFillArea
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Aspect_AspectLine
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Aspect_AspectMarker
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Graphic3d_ArrayOfPrimitives
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_MMgt_TShared
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Prs3d_ArrowAspect
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Prs3d_BasicAspect
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Prs3d_DatumAspect
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Prs3d_DimensionAspect
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Prs3d_IsoAspect
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Prs3d_LineAspect
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Prs3d_PlaneAspect
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Prs3d_PointAspect
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Prs3d_Projector
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Prs3d_ShadingAspect
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Prs3d_TextAspect
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_PrsMgr_Prs
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_PrsMgr_SequenceNodeOfPresentations
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_SelectMgr_SequenceNodeOfSequenceOfSelection
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_Standard_Transient
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_TColStd_ListNodeOfListOfInteger
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_TColStd_ListNodeOfListOfTransient
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_TColStd_SequenceNodeOfSequenceOfAddress
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_TCollection_MapNode
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_TCollection_SeqNode
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_TopLoc_Datum3D
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_TopLoc_SListNodeOfItemLocation
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_TopoDS_ListNodeOfListOfShape
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Handle_V3d_View
{
	private long storage;
}

/// <summary>
/// Sizes differ per type, for example 16 here, 120 for OSD_Path and 144 for Prs3d_Presentation.
/// Changing one shifts the later fields of any struct or array that embeds it, so each Size must
/// track the native definition.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct MMgt_TShared
{
	private long storage;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 120)]
internal struct OSD_Path
{
	private long storage;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 144)]
internal struct Prs3d_Presentation
{
	private long storage;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct PrsMgr_Presentations
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct SelectMgr_SequenceOfSelection
{
	private long storage;
}

/// <summary>
/// Unlike the other non-handle types, this one has Size = 8, so it is exactly its long field with
/// no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Standard_Storable
{
	private long storage;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct TColStd_ListOfInteger
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct TColStd_ListOfTransient
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct TColStd_SequenceOfAddress
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct TCollection_BaseSequence
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct TopoDS_ListIteratorOfListOfShape
{
	private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct TopoDS_ListOfShape
{
	private long storage;
}

/// <summary>
/// Explicit layout puts the long at byte 0, and Size = 16 reserves the next 8 bytes as untyped
/// padding. Every field under explicit layout needs a FieldOffset, which is why the attribute sits
/// on the field.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct _Dconst
{
	[FieldOffset(0)]
	private long storage;
}

/// <summary>
/// This type takes 64 bytes: the long fills bytes 0 to 7, and the remaining 56 are padding.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct _TP_CALLBACK_ENVIRON_V1
{
	private long storage;
}

/// <summary>
/// This type spans 16 bytes: the long sits at offset 0 and the upper 8 bytes are padding.
/// UnsafeValueType again requests overrun checks.
/// </summary>
[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Explicit, Size = 16)]
internal struct __m128
{
	[FieldOffset(0)]
	private long storage;
}

/// <summary>
/// At Size = 8, the explicit offset 0 makes the long cover the whole struct with no padding.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Explicit, Size = 8)]
internal struct __m64
{
	[FieldOffset(0)]
	private long storage;
}

/// <summary>
/// This type takes 16 bytes with the long at the start. Without UnsafeValueType, copies get no
/// overrun guard.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct localeinfo_struct
{
	private long storage;
}
