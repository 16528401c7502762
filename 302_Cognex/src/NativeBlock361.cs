/*
 * Opaque value type with a declared StructLayout size of 361 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 361)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock361 {
  long data;
}
