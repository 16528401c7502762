/*
 * Opaque value type with a declared StructLayout size of 115 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 115)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock115 {
  long data;
}
