/*
 * Opaque value type with a declared StructLayout size of 30 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 30)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock30 {
  long data;
}
