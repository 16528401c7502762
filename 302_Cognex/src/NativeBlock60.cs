/*
 * Opaque value type with a declared StructLayout size of 60 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 60)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock60 {
  long data;
}
