/*
 * Opaque value type with a declared StructLayout size of 216 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 216)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock216 {
  long data;
}
