/*
 * Opaque value type with a declared StructLayout size of 90 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 90)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock90 {
  long data;
}
