/*
 * Opaque value type with a declared StructLayout size of 51 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 51)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock51 {
  long data;
}
