/*
 * Opaque value type with a declared StructLayout size of 58 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 58)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock58 {
  long data;
}
