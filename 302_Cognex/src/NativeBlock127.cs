/*
 * Opaque value type with a declared StructLayout size of 127 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 127)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock127 {
  long data;
}
