/*
 * Opaque value type with a declared StructLayout size of 32 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock32 {
  long data;
}
