/*
 * Opaque value type with a declared StructLayout size of 102 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 102)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock102 {
  long data;
}
