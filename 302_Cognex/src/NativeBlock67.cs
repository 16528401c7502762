/*
 * Opaque value type with a declared StructLayout size of 67 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 67)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock67 {
  long data;
}
