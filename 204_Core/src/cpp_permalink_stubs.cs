/*
 * Declares opaque value types that give managed code storage of a fixed byte size for native C++
 * objects. Each struct sets its total size through the Size of StructLayout, which is larger than
 * its single long field, so the runtime reserves that many bytes per instance. NativeCppClass
 * marks the type as standing for a native C++ class. UnsafeValueType has the runtime treat the
 * block as an unsafe buffer for overrun checks. The numeric suffix of each name equals its Size
 * value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The order of the attributes differs between structs and has no effect; only the Size value tells
/// the blobs apart.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=121)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob121
{
    /// <summary>
    /// Sequential layout puts this field at offset 0; the remaining bytes up to Size have no
    /// managed name.
    /// </summary>
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=124)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob124
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=127)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob127
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=130)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob130
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=133)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob133
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=143)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob143
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=29)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob29
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=30)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob30
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=31)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob31
{
    private long _data;
}

/// <summary>
/// The declarations are not in size order, so look up a blob by its name suffix rather than by its
/// position.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=166)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob166
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=171)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob171
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=32)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob32
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=33)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob33
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=34)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob34
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=35)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob35
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=36)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob36
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=216)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob216
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=37)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob37
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=38)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob38
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=39)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob39
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=40)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob40
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=41)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob41
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=42)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob42
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=43)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob43
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=44)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob44
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=45)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob45
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=46)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob46
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=47)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob47
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=48)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob48
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=50)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob50
{
    private long _data;
}

/// <summary>
/// Changing a Size changes how much memory each instance takes, whether on the stack or inside a
/// containing type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=356)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob356
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=361)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob361
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=51)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob51
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=53)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob53
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=54)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob54
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=55)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob55
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=56)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob56
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=57)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob57
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=58)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob58
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=59)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob59
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=60)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob60
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=61)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob61
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=62)] 
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlob62
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size=63)] 
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlob63
{
    /// <summary>
    /// A new blob follows the same pattern: one long field, both marker attributes and an explicit
    /// Size of at least eight. A smaller Size would be ignored in favour of the field's own eight
    /// bytes.
    /// </summary>
    private long _data;
}
