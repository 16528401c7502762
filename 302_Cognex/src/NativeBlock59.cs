/*
 * Opaque value type with a declared StructLayout size of 59 bytes.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 59)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock59 {
  long data;
}
