/*
 * Opaque value type with a declared StructLayout size of 130 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 130)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock130 {
  long data;
}
