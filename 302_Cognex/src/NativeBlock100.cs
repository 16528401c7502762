/*
 * Opaque value type with a declared StructLayout size of 100 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 100)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock100 {
  long data;
}
