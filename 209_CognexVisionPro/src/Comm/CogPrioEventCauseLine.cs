using System;
using Cognex.VisionPro.Comm.Implementation.Internal;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.Comm;

/// <summary>
/// Event cause raised by a transition on an input line.
/// </summary>
[Serializable]
public class CogPrioEventCauseLine : CogPrioEventCauseBase
{
	/// <summary>
	/// Bank and line checks run only in the parameterised constructor and setters; the
	/// parameterless constructor leaves the default enum value and line 0 unchecked.
	/// </summary>
	private CogPrioBankConstants mLineBank;
	private int mLineNumber;
	private CogPrioLineTransitionConstants mLineTransition;

	/// <summary><see cref="CogPrioEventCauseLine"/> constructor</summary>
	public CogPrioEventCauseLine()
		: base()
	{
	}

	/// <summary><see cref="CogPrioEventCauseLine"/> constructor</summary>
	/// <param name="lineBank"><see cref="CogPrioBankConstants">bank</see> containing an input line</param>
	/// <param name="lineNumber">input line</param>
	/// <param name="lineTransition">line transition that causes the event</param>
	public CogPrioEventCauseLine(
		CogPrioBankConstants lineBank,
		int lineNumber,
		CogPrioLineTransitionConstants lineTransition)
	{
		// Only output banks are rejected; an Unknown bank type passes this test.
		if (CogPrioBoardInfo.IsOutputBank(lineBank, false))
		{
			throw new CogPrioInvalidBankException("Output line transitions cannot cause i/o events in the current release");
		}
		// Checked against the fixed 32-line limit, not against the line count the board reports.
		if ((lineNumber < 0) || (lineNumber >= CogPrioBoardInfo.MAX_LINESINBANK))
		{
			throw new CogPrioInvalidLineException(string.Format("{0} is not a valid lineNumber.", lineNumber));
		}

		this.mLineBank = lineBank;
		this.mLineNumber = lineNumber;
		this.mLineTransition = lineTransition;
	}

#region Serialization
	/// <summary>
	/// Initializes a new instance of the CogPrioEventCauseLine class with serialized data.
	/// </summary>
	protected CogPrioEventCauseLine(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
#endregion

#region StateFlags
	/// <summary>
	/// Flags start at 0x4 here, so SfLineBank, SfLineNumber and SfLineTransition are 0x4, 0x8 and
	/// 0x10; SfNextSf is 0x20.
	/// </summary>
	private const long Sf0 = 0x4;

	/// <summary>
	/// A constant containing a flag that indicates whether LineBank has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfLineBank = Sf0 << 0;
	/// <summary>
	/// A constant containing a flag that indicates whether LineNumber has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfLineNumber = Sf0 << 1;
	/// <summary>
	/// A constant containing a flag that indicates whether LineTransition has changed
	/// during unopened deserialization.
	/// </summary>
	public const long SfLineTransition = Sf0 << 2;

	/// <summary>
	/// A constant that defines the next derived class' state flag start value.
	/// </summary>
	protected const long SfNextSf = Sf0 << 3;
#endregion //StateFlags

	/// <summary>
	/// <see cref="CogPrioBankConstants">Bank</see> of the input line that causes the event.
	/// </summary>
	public CogPrioBankConstants LineBank
	{
		get { return mLineBank; }
		set
		{
			if (CogPrioBoardInfo.IsOutputBank(value, false))
			{
				throw new CogPrioInvalidBankException("Output line transitions cannot cause i/o events in the current release");
			}
			// OnChanged fires only on a real change, so assigning the same value raises no event.
			if (mLineBank != value)
			{
				mLineBank = value;
				OnChanged(SfLineBank);
			}
		}
	}

	/// <summary>
	/// Line number of the input line that causes the event.
	/// </summary>
	public int LineNumber
	{
		get { return mLineNumber; }
		set
		{
			if ((value < 0) || (value >= CogPrioBoardInfo.MAX_LINESINBANK))
			{
				throw new CogPrioInvalidLineException(string.Format("{0} is not a valid lineNumber.", value));
			}
			if (mLineNumber != value)
			{
				mLineNumber = value;
				OnChanged(SfLineNumber);
			}
		}
	}

	/// <summary>
	/// Line transition that causes the event.
	/// </summary>
	public CogPrioLineTransitionConstants LineTransition
	{
		get { return mLineTransition; }
		set
		{
			if (mLineTransition != value)
			{
				mLineTransition = value;
				OnChanged(SfLineTransition);
			}
		}
	}
}
