/*
 * Declares fixed-size value types whose managed layout reserves as many bytes as the native C++
 * objects they represent, so managed code can hold those objects without seeing their fields. Each
 * struct gets its size only from the Size argument of StructLayout. The single private field sets
 * alignment, and the remaining bytes are padding. NativeCppClass marks each type as a native C++
 * class. Changing any Size moves everything laid out after that struct.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#pragma warning disable 1591

/// <summary>
/// UnsafeValueType asks the runtime to guard instances of this 224-byte block against buffer
/// overruns. NativeBlock224B and ccRect carry the same marker.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=224)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock224A
{
  /// <summary>
  /// Only 8 of the 224 bytes are named. Size reserves the other 216, and the long field gives
  /// 8-byte alignment.
  /// </summary>
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=224)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock224B
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct ccPelRect
{
  /// <summary>
  /// An int field gives this 16-byte block 4-byte alignment rather than the 8 of the long-based
  /// blocks.
  /// </summary>
  private int storage;
}

[StructLayout(LayoutKind.Sequential, Size=136)]
[NativeCppClass]
internal struct NativeBlock136A
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=136)]
[NativeCppClass]
internal struct NativeBlock136B
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=144)]
[NativeCppClass]
internal struct ccPelRootICogImage8PixelMemory
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct ccPersistent
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=88)]
[NativeCppClass]
internal struct ccPolyline
{
  private long storage;
}

/// <summary>
/// Blocks of equal size, such as the 32-byte A to E ones, are distinct types. One cannot be passed
/// where another is expected even though their layouts match.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=32)]
[NativeCppClass]
internal struct NativeBlock32A
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[NativeCppClass]
internal struct NativeBlock32B
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=48)]
[NativeCppClass]
internal struct NativeBlock48A
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=48)]
[NativeCppClass]
internal struct NativeBlock48B
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[NativeCppClass]
internal struct NativeBlock32C
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=40)]
[NativeCppClass]
internal struct NativeBlock40A
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[NativeCppClass]
internal struct NativeBlock32D
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
internal struct NativeBlock24A
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
internal struct NativeBlock24B
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
internal struct NativeBlock24C
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct NativeBlock16A
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct NativeBlock16B
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct NativeBlock16C
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct NativeBlock16D
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
internal struct NativeBlock24D
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
internal struct NativeBlock24E
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=40)]
[NativeCppClass]
internal struct NativeBlock40B
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=40)]
[NativeCppClass]
internal struct NativeBlock40C
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
internal struct NativeBlock24F
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[NativeCppClass]
internal struct NativeBlock32E
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[NativeCppClass]
internal struct ccRLEBuffer
{
  private long storage;
}

/// <summary>
/// Same 88-byte size as ccPolyline, but marked UnsafeValueType as well.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=88)]
[NativeCppClass]
[UnsafeValueType]
internal struct ccRect
{
  private long storage;
}

[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct NativeBlock16E
{
  private int storage;
}

namespace std
{
  /// <summary>
  /// The nested namespace makes the managed name std.exception, apart from System.Exception.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size=24)]
  [NativeCppClass]
  internal struct exception
  {
    private long storage;
  }
}

namespace Localization
{
  /// <summary>
  /// Size equals the one long field, so this struct has no padding.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal struct LanguageSupport
  {
    private long storage;
  }
}

#pragma warning restore 1591
