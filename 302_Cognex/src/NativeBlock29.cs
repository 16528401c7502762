/*
 * Opaque value type with a declared StructLayout size of 29 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 29)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock29 {
  long data;
}
