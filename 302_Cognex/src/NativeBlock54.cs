/*
 * Opaque value type with a declared StructLayout size of 54 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 54)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock54 {
  long data;
}
