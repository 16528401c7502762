/*
 * Opaque value type with a declared StructLayout size of 63 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 63)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock63 {
  long data;
}
