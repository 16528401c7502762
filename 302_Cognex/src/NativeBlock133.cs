/*
 * Opaque value type with a declared StructLayout size of 133 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 133)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock133 {
  long data;
}
