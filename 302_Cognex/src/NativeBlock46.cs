/*
 * Opaque value type with a declared StructLayout size of 46 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 46)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock46 {
  long data;
}
