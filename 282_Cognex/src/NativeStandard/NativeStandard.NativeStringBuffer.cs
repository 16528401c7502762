/*
 * Describes a fixed 24-byte native struct, with static helpers that copy one instance into another
 * or destroy it, all through raw pointers.
 */
namespace NativeStandard
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[UnsafeValueType()] [StructLayout(LayoutKind.Sequential, Size=24)] [NativeCppClass()] internal struct NativeStringBuffer
	{
		/// <summary>
		/// Clears the ints at byte offsets 16 and 20 of the target before the two helper calls.
		/// </summary>
		[SpecialName()] unsafe public static void CopyFrom(NativeStringBuffer* that, NativeStringBuffer* other)
		{
*(int*)((nint)that+16) = 0;
*(int*)((nint)that+20) = 0;
Module1.jf(that, false, 0u);
Module1.je(that, other, 0u, 4294967295u);
		}
		[SpecialName()] unsafe public static void Destroy(NativeStringBuffer* that)
		{
Module1.jf(that, true, 0u);
		}
	}
}
