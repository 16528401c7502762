/*
 * Opaque value type with a declared StructLayout size of 55 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 55)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock55 {
  long data;
}
