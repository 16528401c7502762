/*
 * Opaque value type with a declared StructLayout size of 43 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 43)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock43 {
  long data;
}
