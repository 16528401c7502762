/*
 * Opaque value type with a declared StructLayout size of 166 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 166)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock166 {
  long data;
}
