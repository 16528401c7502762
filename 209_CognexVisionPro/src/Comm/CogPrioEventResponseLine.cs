using System;
using Cognex.VisionPro.Comm.Implementation.Internal;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.Comm;

/// <summary>
/// I/O Event Response Interrupts.
/// Instances of the CogPrioEventResponseLine class can be assigned to a task's
/// <see cref="CogPrioTask.EventResponse"> EventResponse property.</see>  This will cause
/// the configured output line to be generated with the <see cref="CogPrioTask.Execute">task
/// execution.</see>
/// </summary>
[Serializable]
public class CogPrioEventResponseLine : CogPrioEventResponseBase
{
	private CogPrioBankConstants mLineBank;
	private int mLineNumber;
	/// <summary>
	/// SetHigh is the default even when the parameterless constructor is used; the other fields
	/// start at zero.
	/// </summary>
	private CogPrioOutputLineValueConstants mLineValue = CogPrioOutputLineValueConstants.SetHigh;
	private double mPulseDuration;
	private CogPrioDelayTypeConstants mDelayType;
	private double mDelayValue;

	/// <summary><see cref="CogPrioEventResponseLine"/> constructor</summary>
	public CogPrioEventResponseLine()
		: base()
	{
	}

	/// <summary><see cref="CogPrioEventResponseLine"/> constructor</summary>
	/// <remarks>
	/// Throws ArgumentOutOfRangeException for out of range values.
	/// Throws CogPrioInvalidBankException for invalid values.
	/// Throws NotImplementedException for not implemented constants.
	/// </remarks>
	/// <param name="outputLineBank"><see cref="CogPrioBankConstants">bank</see> containing an output line</param>
	/// <param name="outputLineNumber">output line</param>
	/// <param name="outputLineValue">output line's <see cref="CogPrioOutputLineValueConstants">value</see> after the event's interrupt</param>
	/// <param name="pulseDuration">pulse duration until the output goes back</param>
	/// <param name="delayType">delay type</param>
	/// <param name="delayValue">delay value</param>
	public CogPrioEventResponseLine(
		CogPrioBankConstants outputLineBank,
		int outputLineNumber,
		CogPrioOutputLineValueConstants outputLineValue,
		double pulseDuration,
		CogPrioDelayTypeConstants delayType,
		double delayValue)
	{
		// Only input banks are rejected; an Unknown bank type passes.
		if (CogPrioBoardInfo.IsInputBank(outputLineBank, false))
		{
			throw new CogPrioInvalidBankException("Input lines cannot be configured as event responses.");
		}
		if ((outputLineNumber < 0) || (outputLineNumber >= CogPrioBoardInfo.MAX_LINESINBANK))
		{
			throw new CogPrioInvalidLineException(string.Format("{0} is not a valid outputLineNumber.", outputLineNumber));
		}
		// Encoder and EventCount delays throw NotImplementedException in both the constructor and
		// the DelayType setter.
		if ((delayType == CogPrioDelayTypeConstants.Encoder) || (delayType == CogPrioDelayTypeConstants.EventCount))
		{
			throw new System.NotImplementedException(string.Format("{0} delays are not supported in the current release", delayType));
		}
		// Zero is allowed; the message says "greater than" but equality passes.
		if (pulseDuration < 0.0)
		{
			throw new System.ArgumentOutOfRangeException(string.Format("Pulse Duration must be greater than {0}", 0.0));
		}
		// MAX_PULSEDURATION itself is accepted; only larger values throw.
		if (pulseDuration > CogPrioBoardInfo.MAX_PULSEDURATION)
		{
			throw new System.ArgumentOutOfRangeException(string.Format("Pulse Duration must be less than {0}", CogPrioBoardInfo.MAX_PULSEDURATION));
		}

		this.mLineBank = outputLineBank;
		this.mLineNumber = outputLineNumber;
		this.mLineValue = outputLineValue;
		this.mPulseDuration = pulseDuration;
		this.mDelayType = delayType;
		this.mDelayValue = delayValue;
	}

#region Serialization
	/// <summary>
	/// Initializes a new instance of the CogPrioEventResponseLine class with serialized data.
	/// </summary>
	protected CogPrioEventResponseLine(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
#endregion

#region StateFlags
	/// <summary>
	/// Flags run from 0x4 to 0x80 for the six properties; SfNextSf is 0x100.
	/// </summary>
	private const long Sf0 = 0x4;

	/// <summary>
	/// A constant containing a flag that indicates whether OutputLineBank has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfOutputLineBank = Sf0 << 0;
	/// <summary>
	/// A constant containing a flag that indicates whether OutputLineNumber has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfOutputLineNumber = Sf0 << 1;
	/// <summary>
	/// A constant containing a flag that indicates whether OutputLineValue has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfOutputLineValue = Sf0 << 2;
	/// <summary>
	/// A constant containing a flag that indicates whether PulseDuration has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfPulseDuration = Sf0 << 3;
	/// <summary>
	/// A constant containing a flag that indicates whether DelayType has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfDelayType = Sf0 << 4;
	/// <summary>
	/// A constant containing a flag that indicates whether DelayValue has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfDelayValue = Sf0 << 5;

	/// <summary>
	/// A constant that defines the next derived class' state flag start value.
	/// </summary>
	protected const long SfNextSf = Sf0 << 6;
#endregion //StateFlags

	/// <summary>
	/// <see cref="CogPrioBankConstants">Bank</see> of the output for the associated event.
	/// </summary>
	public CogPrioBankConstants OutputLineBank
	{
		get { return mLineBank; }
		set
		{
			if (CogPrioBoardInfo.IsInputBank(value, false))
			{
				throw new CogPrioInvalidBankException("Input lines cannot be configured as event responses.");
			}
			if (mLineBank != value)
			{
				mLineBank = value;
				OnChanged(SfOutputLineBank);
			}
		}
	}

	/// <summary>
	/// Line number of the output for the associated event.  Valid range is from 0 to <see cref="CogPrioBoardInfo.MAX_LINESINBANK">.MAX_LINESINBANK</see>.
	/// </summary>
	public int OutputLineNumber
	{
		get { return mLineNumber; }
		set
		{
			if ((value < 0) || (value >= CogPrioBoardInfo.MAX_LINESINBANK))
			{
				throw new CogPrioInvalidLineException(string.Format("{0} is not a valid outputLineNumber.", value));
			}
			if (mLineNumber != value)
			{
				mLineNumber = value;
				OnChanged(SfOutputLineNumber);
			}
		}
	}

	/// <summary>
	/// <see cref="CogPrioOutputLineValueConstants">Output Level</see> for the associated event response.
	/// </summary>
	public CogPrioOutputLineValueConstants OutputLineValue
	{
		get { return mLineValue; }
		set
		{
			if (mLineValue != value)
			{
				mLineValue = value;
				OnChanged(SfOutputLineValue);
			}
		}
	}

	/// <summary>
	/// Pulse duration in microseconds.  Valid range is from 
	/// <see cref="CogPrioBoardInfo.MIN_PULSEDURATION">0.0</see> to <see cref="CogPrioBoardInfo.MAX_PULSEDURATION">4,294,967.295</see>.
	/// </summary>
	public double PulseDuration
	{
		get { return mPulseDuration; }
		set
		{
			// Range checks sit inside the change test, so writing the current value never throws,
			// even if it is out of range.
			if (mPulseDuration != value)
			{
				if (value < 0.0)
				{
					throw new System.ArgumentOutOfRangeException(string.Format("Pulse Duration must be greater than {0}", 0.0));
				}
				if (value > CogPrioBoardInfo.MAX_PULSEDURATION)
				{
					throw new System.ArgumentOutOfRangeException(string.Format("Pulse Duration must be less than {0}", CogPrioBoardInfo.MAX_PULSEDURATION));
				}
				mPulseDuration = value;
				OnChanged(SfPulseDuration);
			}
		}
	}

	/// <summary>
	/// <see cref="CogPrioDelayTypeConstants">Delay type</see> for the associated event response.
	/// </summary>
	/// <remarks>
	/// Throws <see cref="NotImplementedException"/>for not implemented delays.
	/// </remarks>
	public CogPrioDelayTypeConstants DelayType
	{
		get { return mDelayType; }
		set
		{
			// The unsupported-type check comes before the equality test, so setting the current
			// value to Encoder still throws.
			if ((value == CogPrioDelayTypeConstants.Encoder) || (value == CogPrioDelayTypeConstants.EventCount))
			{
				throw new System.NotImplementedException(string.Format("{0} delays are not supported in the current release", value));
			}
			if (mDelayType != value)
			{
				mDelayType = value;
				OnChanged(SfDelayType);
			}
		}
	}
	/// <summary>
	/// <see cref="CogPrioDelayTypeConstants">Delay value</see> for the associated event response.
	/// </summary>
	public double DelayValue
	{
		get { return mDelayValue; }
		set
		{
			// No range check on DelayValue; any double is stored.
			if (mDelayValue != value)
			{
				mDelayValue = value;
				OnChanged(SfDelayValue);
			}
		}
	}
}
