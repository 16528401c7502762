/*
 * Opaque value type with a declared StructLayout size of 356 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 356)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock356 {
  long data;
}
