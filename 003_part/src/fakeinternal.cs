/// <summary>
/// Declares opaque value types that give managed code fixed-size, aligned blocks of memory marked
/// as native C++ types, so such objects can be embedded, allocated or passed by pointer without
/// exposing any field. Every type sets an explicit byte Size through StructLayout and carries a
/// single private field whose only job is to fix the type's alignment; the runtime pads the rest of
/// the block up to Size. NativeCppClass marks each type as unmanaged C++, and UnsafeValueType,
/// where present, marks it as holding an unmanaged array that might overflow. No type has methods
/// or shared state, so callers reach the contents only through pointers.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeSlotA
{
    /// <summary>
    /// The long field gives the struct 8-byte alignment and here fills the whole 8-byte Size
    /// exactly, so no padding is added.
    /// </summary>
    private long value;
    /// <summary>
    /// A nested type declaration is not a field, so it adds no bytes: NativeSlotA stays 8 bytes
    /// whether or not Storage is ever used.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Storage
    {
        /// <summary>
        /// Explicit layout requires a FieldOffset on every field; offset 0 puts this long at the
        /// start, filling all 8 bytes of the declared Size.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        private long value;
    }
}

/// <summary>
/// Same shape as NativeSlotA, with 8 bytes and a nested 8-byte Storage, but it is a separate type,
/// so a pointer to one needs an explicit cast before it can be used as a pointer to the other.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeSlotB
{
    private long value;
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Storage
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        private long value;
    }
}

/// <summary>
/// A single 4-byte int inside a 16-byte Size gives 4-byte alignment, and the runtime pads the
/// remaining 12 bytes to reach the declared size.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct QVectorData
{
    private int value;
}

/// <summary>
/// UnsafeValueType marks this type as holding an unmanaged array that might overflow, which lets
/// the runtime apply buffer-overrun checks to its instances.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeObject40
{
    /// <summary>
    /// 8 declared bytes plus 32 bytes of padding make up the 40-byte Size; with 8-byte alignment,
    /// consecutive array elements are 40 bytes apart.
    /// </summary>
    private long value;
}

/// <summary>
/// Attribute order differs from the neighbouring types but changes nothing, because only which
/// attributes are present affects how the type is treated.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct NativeObject24
{
    /// <summary>
    /// The int field sets 4-byte alignment, and 24 is a multiple of 4, so the array stride stays
    /// exactly 24 bytes with no extra rounding.
    /// </summary>
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeObject32
{
    private long value;
}

/// <summary>
/// 40 bytes at 8-byte alignment, the same footprint as NativeObject40 and SelectMgr_EntityOwner,
/// yet none of these types converts to another without a pointer cast.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct QWidget
{
    private long value;
}

/// <summary>
/// A 4-byte float field inside a 12-byte Size gives 4-byte alignment, so in an array a new element
/// starts every 12 bytes with no rounding to 8.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Quantity_Color
{
    /// <summary>
    /// Because the field is private and the type has no members, managed code cannot read these
    /// bytes by name; native code reaches them through a pointer.
    /// </summary>
    private float value;
}

/// <summary>
/// 16 bytes at float alignment, 4 bytes more than Quantity_Color; copying one into the other by
/// pointer would read or write past the smaller block.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Quantity_ColorRGBA
{
    private float value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectBasics_EntityOwner
{
    private long value;
}

/// <summary>
/// The double field gives 8-byte alignment, so when this struct sits inside a sequential parent it
/// starts on an 8-byte boundary.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectBasics_PickResult
{
    private double value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectBasics_SelectingVolumeManager
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectBasics_SensitiveEntity
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_BaseFrustum
{
    private long value;
}

/// <summary>
/// 56 bytes, 8 less than the 64-byte SelectMgr_OrFilter below it, so the two blocks are not
/// interchangeable in memory.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_CompositionFilter
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_EntityOwner
{
    private long value;
}

/// <summary>
/// sizeof on this type gives 576, far more than its one 8-byte field, and stackalloc, arrays and
/// pointer arithmetic all step by that full 576.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 576)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct NativeObject576
{
    private long value;
}

/// <summary>
/// 664 bytes is 83 longs, so the 8-byte alignment needs no extra padding at the end.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 664)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeObject664
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_OrFilter
{
    private long value;
}

/// <summary>
/// 792 bytes, the largest SelectMgr_ block here; it is a multiple of 8, so its 8-byte alignment
/// adds nothing.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 792)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct SelectMgr_RectangularFrustum
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 384)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_SelectableObject
{
    private long value;
}

/// <summary>
/// The nested Iterator is a separate type; its 32 bytes are not counted in this struct's 248.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 248)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct SelectMgr_SelectableObjectSet
{
    private long value;
    /// <summary>
    /// Iterator is public but nested in an internal struct, so code outside this assembly still
    /// cannot reach it.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
    [System.CLSCompliant(false)]
    [System.Runtime.CompilerServices.NativeCppClass]
    public struct Iterator
    {
        private long value;
    }
}

/// <summary>
/// 48 bytes, three times the 16-byte SelectBasics_SelectingVolumeManager; the two share a name
/// suffix but nothing in their layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_SelectingVolumeManager
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 120)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_Selection
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_SensitiveEntity
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_SortCriterion
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_ToleranceMap
{
    private long value;
}

/// <summary>
/// 576 bytes, the same size as NativeObject576, yet a distinct type, so a pointer to one cannot be
/// used as the other without a cast.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 576)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct SelectMgr_TriangularFrustum
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 80)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_TriangularFrustumSet
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_ViewClipRange
{
    private long value;
}

/// <summary>
/// 552 bytes, 48 less than the 600-byte StdSelect_ViewerSelector3d below, so a 600-byte block
/// cannot be copied into this one by pointer without overrunning it.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 552)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct SelectMgr_ViewerSelector
{
    private long value;
}

/// <summary>
/// Every Standard_ type from here through Standard_TypeMismatch is 24 bytes except
/// Standard_OutOfMemory at 1048, Standard_Transient at 16 and Standard_Type at 48.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_ConstructionError
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_DimensionError
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_DimensionMismatch
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_DomainError
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_Failure
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_NoSuchObject
{
    private long value;
}

/// <summary>
/// 1048 bytes is 131 longs. Unlike the 24-byte Standard_ types around it, this one carries
/// UnsafeValueType.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1048)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct Standard_OutOfMemory
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_OutOfRange
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_ProgramError
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_RangeError
{
    private long value;
}

/// <summary>
/// 16 bytes at 8-byte alignment: one declared long plus 8 bytes of padding.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_Transient
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_Type
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct Standard_TypeMismatch
{
    private long value;
}

/// <summary>
/// 600 bytes is 75 longs, so the size is already 8-byte aligned and the array stride is 600.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 600)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct StdSelect_ViewerSelector3d
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct TColStd_HArray1OfByte
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct TColStd_HArray1OfInteger
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct TColgp_HArray1OfPnt
{
    private long value;
}

/// <summary>
/// 16 bytes at long alignment; as with every type here, managed code gets no view of how those
/// bytes are split.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct TCollection_AsciiString
{
    private long value;
}

/// <summary>
/// 128 bytes with UnsafeValueType, while the related TopLoc_Location and TopLoc_SListOfItemLocation
/// below are only 8 bytes each.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 128)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct TopLoc_ItemLocation
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct TopLoc_Location
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct TopLoc_SListOfItemLocation
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct TopoDS_Shape
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct TopoDS_TShape
{
    private long value;
}

/// <summary>
/// The int field makes this 24-byte block 4-byte aligned, unlike most of its 24-byte neighbours,
/// which hold a long and are 8-byte aligned.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct V3d_ImageDumpOptions
{
    private int value;
}

/// <summary>
/// The three CRT-named blocks that follow have sizes 16, 32 and 44 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _Collvec
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _Ctypevec
{
    private long value;
}

/// <summary>
/// 44 bytes is 11 ints. Because it is not a multiple of 8, this type keeps 4-byte alignment, and
/// array elements step by 44 rather than rounding up to 48.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 44)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _Cvtvec
{
    private int value;
}

/// <summary>
/// This 16-byte block and the next one have the same size and attributes, but they are separate
/// types, so their pointers do not convert to each other implicitly.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct _EVENT_DATA_DESCRIPTOR
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _EVENT_DESCRIPTOR
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
    private long value;
}

/// <summary>
/// The int field gives 4-byte alignment to this 16-byte block; __s_GUID below has the identical
/// layout but is a distinct type.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct _GUID
{
    private int value;
}

/// <summary>
/// 8 bytes at 4-byte alignment: one int plus 4 bytes of padding.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _Mbstatet
{
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _SECURITY_ATTRIBUTES
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _TP_CALLBACK_ENVIRON_V3
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct __crt_locale_data_public
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct __crt_locale_pointers
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct __s_GUID
{
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct __std_exception_data
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct __std_type_info_data
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _iobuf
{
    private long value;
}

/// <summary>
/// 8 bytes at int alignment, while _lldiv_t below is 16 bytes at long alignment.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _ldiv_t
{
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _lldiv_t
{
    private long value;
}

/// <summary>
/// Each _s__ type holds an int, so all are 4-byte aligned; their sizes are 36, 36, 20, 36 and 28,
/// and none needs rounding.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__CatchableType
{
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__RTTIBaseClassDescriptor2
{
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 20)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _s__ThrowInfo
{
    private int value;
}

/// <summary>
/// 48 bytes with 8-byte alignment and UnsafeValueType; _timespec64 below is a separate 16-byte
/// block.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _stat64i32
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct _timespec64
{
    private long value;
}

/// <summary>
/// 8 bytes, exactly one long, so no padding is needed and a pointer to it addresses a single 8-byte
/// slot.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeHandle
{
    private long value;
}

/// <summary>
/// Every gp_ type below is 8-byte aligned, whether its field is a double or a long, and all of
/// their sizes are multiples of 8, so none is padded past its declared Size.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Ax1
{
    private double value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 96)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Ax2
{
    private double value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Ax2d
{
    private double value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 96)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Ax3
{
    private double value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Dir
{
    private double value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Dir2d
{
    private double value;
}

/// <summary>
/// A long field rather than a double: both are 8 bytes with 8-byte alignment, so the layout of this
/// 112-byte block would match either way.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct gp_GTrsf
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Lin
{
    private double value;
}

/// <summary>
/// 72 bytes is nine 8-byte slots; this type and gp_Mat2d below carry UnsafeValueType, but gp_Pnt
/// and gp_Vec do not.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Mat
{
    private double value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Mat2d
{
    private double value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 96)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Pln
{
    private double value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Pnt
{
    private double value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Pnt2d
{
    private double value;
}

/// <summary>
/// 112 bytes, the same as gp_GTrsf, but a distinct type, so a pointer to one cannot be passed as
/// the other without a cast.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Trsf
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct gp_Trsf2d
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Vec
{
    private double value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_Vec2d
{
    private double value;
}

/// <summary>
/// 24 bytes at long alignment, the same footprint as gp_Pnt, gp_Vec and gp_Dir.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_VectorWithNullMagnitude
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_XY
{
    private double value;
}

/// <summary>
/// 24 bytes at double alignment; it has the same size as gp_Pnt and gp_Vec but is a separate type.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct gp_PELVILIA
{
    private double value;
}

/// <summary>
/// 152 bytes is 19 longs, so 8-byte alignment adds no padding.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 152)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct lconv
{
    private long value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct sal3d_angular_metric_config
{
    private long value;
}

/// <summary>
/// The float field gives 4-byte alignment; this block spans 16 bytes and carries UnsafeValueType.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct sal3d_axes_aligned_rectangle
{
    private float value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct sal3d_cop
{
    private long value;
}

/// <summary>
/// 516 bytes is 129 ints. Since that is not a multiple of 8, the int field keeps 4-byte alignment
/// and the array stride stays 516.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 516)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct sal3d_error
{
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct sal3d_frame
{
    private long value;
}

/// <summary>
/// 16 bytes at int alignment, while sal3d_frame_vpa_entry below is also 16 bytes but 8-byte aligned
/// through its long field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct sal3d_frame_area
{
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct sal3d_frame_vpa_entry
{
    private long value;
}

/// <summary>
/// 96 bytes holding one declared int, so it is 4-byte aligned; the remaining 92 bytes are padding
/// up to Size.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 96)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct sal3d_lens_distortion
{
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct sal3d_mesh
{
    private long value;
}

/// <summary>
/// 12 bytes with an int field; sal3d_mesh_vertex below is also 12 bytes but uses a float field.
/// Both are 4-byte aligned, yet they are distinct types.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct sal3d_mesh_triangle
{
    private int value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct sal3d_mesh_vertex
{
    private float value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct sal3d_metric_config
{
    private long value;
}

/// <summary>
/// 64 bytes at float alignment. With UnsafeValueType, sizeof gives 64 and arrays step by 64.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct sal3d_movement_3d
{
    private float value;
}

/// <summary>
/// 36 bytes at 4-byte alignment. As with the others, only the Size counts, since 36 is not a
/// multiple of 8 and needs no rounding at 4-byte alignment.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct sal3d_pattern_sp_points
{
    private float value;
}
