/*
 * Declares the enums shared by result limits: exception codes, tolerance statuses for single
 * values and for tools, and the change flags of a channel.
 */
namespace MivaNix.ResultLimit
{
	public enum ResultLimitExceptionCodes
	{
		NoException = 0,
		NoSamplesException = 1,
		AllInvalidValuesException =2
	}

	/// <summary>
	/// Each nonzero value is a distinct bit, although this enum is not marked Flags.
	/// </summary>
	public enum ResultLimitToleranceStatusConstants
	{
		Pass 			= 0,
		WarnLow 		= 1,
		WarnHigh 		= 2,
		RejectLow 		= 4,
		RejectHigh 		= 8,
		InvalidValue 	= 16
	}

	public enum ResultLimitToolToleranceStatusConstants
	{
		Pass 	= 0,
		Warn 	= unchecked((int)0x40400),
		Reject 	= unchecked((int)0x40410)
	}

	/// <summary>
	/// Bits of a channel's Changed event state flags.
	/// </summary>
	[System.Flags]
	public enum ChannelState : long
	{
		CurrentValueChanged 	= 1,
		RejectLowLimitChanged 	= 2,
		WarnLowLimitChanged 	= 4,
		WarnHighLimitChanged 	= 8,
		RejectHighLimitChanged 	= 16
	}
}
