/*
 * Opaque value type with a declared StructLayout size of 50 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 50)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock50 {
  long data;
}
