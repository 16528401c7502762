/*
 * Opaque value type with a declared StructLayout size of 96 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock96 {
  long data;
}
