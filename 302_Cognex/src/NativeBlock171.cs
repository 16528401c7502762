/*
 * Opaque value type with a declared StructLayout size of 171 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 171)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock171 {
  long data;
}
