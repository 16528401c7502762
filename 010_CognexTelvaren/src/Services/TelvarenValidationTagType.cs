/*
 * Tag type bits: a base type in the low bits plus modifiers such as ReadOnly, HasAction and Array,
 * with None as 0 and Unknown as 1.
 */
using System;

namespace Cognex.Telvaren.Services
{
	[Flags]
	public enum TelvarenValidationTagType
	{
		Unknown = 0x00000001,
		Boolean = 0x00000002,
		Integer = 0x00000004,
		Float = 0x00000008,
		Double = 0x00000010,
		String = 0x00000020,
		Void = 0x00008000,
		HasAction = 0x00010000,
		ReadOnly = 0x00020000,
		Array = 0x00040000,
        DoesNotExist = 0x01000000,
		Error = 0x02000000,
		Enabled = 0x04000000,
		None = 0x00000000,
		
		/// <summary>
		/// These sums equal bitwise ORs because the bits are disjoint: ReadOnlyBoolean = 0x2 +
		/// 0x20000 = 0x20002.
		/// </summary>
		ReadOnlyBoolean = Boolean + ReadOnly,
		ReadOnlyInteger = Integer + ReadOnly,
		ReadOnlyFloat = Float + ReadOnly,
		ReadOnlyDouble = Double + ReadOnly,
		ReadOnlyString = String + ReadOnly,
		Action = Void + HasAction,
		// The camera core's names.
		ButtonClick = 0x00080000,
		ChartArrayData = 0x00100000,
		Invalid = DoesNotExist,
		IsErr = Error
	}
}
