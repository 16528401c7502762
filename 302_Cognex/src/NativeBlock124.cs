/*
 * Opaque value type with a declared StructLayout size of 124 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 124)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock124 {
  long data;
}
