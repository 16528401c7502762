/*
 * Opaque value type with a declared StructLayout size of 56 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock56 {
  long data;
}
