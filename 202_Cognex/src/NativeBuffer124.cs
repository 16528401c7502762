/*
 * Fixed 124-byte sequential value type marked for native C++ interop storage.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 124)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBuffer124
{
	private long data;
}
