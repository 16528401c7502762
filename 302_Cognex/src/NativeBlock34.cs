/*
 * Opaque value type with a declared StructLayout size of 34 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 34)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock34 {
  long data;
}
