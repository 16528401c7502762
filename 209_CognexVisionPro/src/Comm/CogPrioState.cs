using System;
using Cognex.VisionPro.Comm.Implementation.Internal;
using Cognex.VisionPro.Exceptions;
using System.Text;

namespace Cognex.VisionPro.Comm;

/// <summary>
/// Presents a snapshot of I/O boards state at a point in time
/// </summary>
public sealed class CogPrioState
{
	/// <summary>
	/// Raw board clock ticks; TimeDifference divides by CogPrioBoardInfo.ClockFrequency to turn a
	/// difference into milliseconds.
	/// </summary>
	private long mTimeStamp;
	private long mEncoderCount;
	/// <summary>
	/// Bank words hold one bit per line, line 0 in the least significant bit.
	/// </summary>
	private int mInputs0;
	private int mOutputs0;
	private int mDS1000Outputs0;

	/// <summary><see cref="CogPrioState"/> constructor</summary>
	/// <param name="timeStamp">snapshot time</param>
	/// <param name="encoderCount">encoder count at snapshot time</param>
	/// <param name="inputs0">line states in the Inputs0 bank at snapshot time</param>
	/// <param name="outputs0">line states in the Outputs0 bank at snapshot time</param>
	/// <param name="ds1000">line states in the DS1000Outputs0 bank at snapshot time</param>
	public CogPrioState(long timeStamp, long encoderCount, int inputs0, int outputs0, int ds1000)
	{
		mTimeStamp = timeStamp;
		mEncoderCount = encoderCount;
		mInputs0 = inputs0;
		mOutputs0 = outputs0;
		mDS1000Outputs0 = ds1000;
	}

	/// <summary>
	/// Snapshot timestamp
	/// </summary>
	public long TimeStamp
	{
		get { return mTimeStamp; }
	}

	/// <summary>
	/// Encoder count at snapshot time
	/// </summary>
	public long EncoderCount
	{
		get { return mEncoderCount; }
	}

	/// <summary>
	/// Retrieve the state of a specific line in the snapshot.
	/// </summary>
	public bool this[CogPrioBankConstants bank, int lineNumber]
	{
		// Same checks and exceptions as Line, so an unsupported bank or line throws rather than
		// reading false.
		get
		{
			return Line(bank, lineNumber);
		}
	}

	/// <summary>
	/// Retrieve the current state of a bank of lines.
	/// </summary>
	/// <param name="bank">bank for which states are being retrived</param>
	/// <returns>
	/// Bits correspond to lines from lowest line number (lsb) to 
	/// highest line number (msb)
	/// </returns>
	public int Bank(CogPrioBankConstants bank)
	{
		// Throws ArgumentException before the switch when the bank has no lines, so the default
		// branch only returns 0 for a supported bank this class does not store.
		CogPrioBoardInfo.IsBankSupported(bank, true);

		switch (bank)
		{
			case CogPrioBankConstants.InputBank0:
				return mInputs0;
			case CogPrioBankConstants.OutputBank0:
				return mOutputs0;
			case CogPrioBankConstants.DS1000OutputBank0:
				return mDS1000Outputs0;
			default:
				return 0;
		}
	}

	/// <summary>
	/// Retrieve the current staet of a single line.
	/// </summary>
	/// <param name="bank">bank containing the line</param>
	/// <param name="lineNumber">line state being retrived</param>
	/// <returns>true for 'on' or false for 'off'</returns>
	public bool Line(CogPrioBankConstants bank, int lineNumber)
	{
		// Throws for a negative line, an unsupported bank, or a line at or above the bank's line
		// count, so the shift below never sees a negative count.
		CogPrioBoardInfo.IsLineSupported(bank, lineNumber, true);

		switch (bank)
		{
			case CogPrioBankConstants.InputBank0:
				// "> 0" is false for line 31 because that bit is the sign bit of an int; for
				// example a bank word of 0x80000000 masked with 1 << 31 is negative.
				return ((mInputs0 & (1 << lineNumber)) > 0);
			case CogPrioBankConstants.OutputBank0:
				return ((mOutputs0 & (1 << lineNumber)) > 0);
			case CogPrioBankConstants.DS1000OutputBank0:
				return ((mDS1000Outputs0 & (1 << lineNumber)) > 0);
			default:
				return false;
		}
	}

	/// <summary>
	/// Returns a string including line number and line value for all lines at this state
	/// </summary>
	/// <returns>
	/// string showing line numbers and line state for all lines at this state
	/// </returns>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		// Header lists lines 0 to 15 only; bank rows below print 8 or 16 lines whatever the bank's
		// configured count.
		builder.AppendFormat("{0,-10}{1,-4}{2,-4}{3,-4}{4,-4}{5,-4}{6,-4}{7,-4}{8,-4}{9,-4}{10,-4}{11,-4}{12,-4}{13,-4}{14,-4}{15,-4}{16,-4}{17}",
			"Line:"
			, 0
			, 1
			, 2
			, 3
			, 4
			, 5
			, 6
			, 7
			, 8
			, 9
			, 10
			, 11
			, 12
			, 13
			, 14
			, 15
			, Environment.NewLine);

		// Passing false skips unsupported banks instead of throwing, so the dump shows only the
		// banks this board has.
		if (CogPrioBoardInfo.IsBankSupported(CogPrioBankConstants.InputBank0, false))
		{
			// Label width is 9 against the header's 10, so each cell sits one column left of its
			// header number.
			builder.AppendFormat("{0,-9}{1,-4}{2,-4}{3,-4}{4,-4}{5,-4}{6,-4}{7,-4}{8,-4}{9}",
				"Inputs:"
				, Line(CogPrioBankConstants.InputBank0, 0) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.InputBank0, 1) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.InputBank0, 2) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.InputBank0, 3) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.InputBank0, 4) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.InputBank0, 5) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.InputBank0, 6) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.InputBank0, 7) ? "[1]" : "[0]"
				, Environment.NewLine);
		}

		if (CogPrioBoardInfo.IsBankSupported(CogPrioBankConstants.OutputBank0, false))
		{
			builder.AppendFormat("{0,-9}{1,-4}{2,-4}{3,-4}{4,-4}{5,-4}{6,-4}{7,-4}{8,-4}{9,-4}{10,-4}{11,-4}{12,-4}{13,-4}{14,-4}{15,-4}{16,-4}{17}",
				"Outputs:"
				, Line(CogPrioBankConstants.OutputBank0, 0) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 1) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 2) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 3) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 4) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 5) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 6) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 7) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 8) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 9) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 10) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 11) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 12) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 13) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 14) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.OutputBank0, 15) ? "[1]" : "[0]"
				, Environment.NewLine);
		}

		if (CogPrioBoardInfo.IsBankSupported(CogPrioBankConstants.DS1000OutputBank0, false))
		{
			builder.AppendFormat("{0,-9}{1,-4}{2,-4}{3,-4}{4,-4}{5,-4}{6,-4}{7,-4}{8,-4}{9}",
				"DS1000:"
				, Line(CogPrioBankConstants.DS1000OutputBank0, 0) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.DS1000OutputBank0, 1) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.DS1000OutputBank0, 2) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.DS1000OutputBank0, 3) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.DS1000OutputBank0, 4) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.DS1000OutputBank0, 5) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.DS1000OutputBank0, 6) ? "[1]" : "[0]"
				, Line(CogPrioBankConstants.DS1000OutputBank0, 7) ? "[1]" : "[0]"
				, Environment.NewLine);
		}
		return builder.ToString();
	}

	/// <summary>
	/// Returns the difference in time in milliseconds between this snapshot and a later snapshot.
	/// </summary>
	public double TimeDifference(CogPrioState otherState)
	{
		// Positive only when otherState is later; an earlier snapshot gives a negative result.
		long difference = otherState.TimeStamp - mTimeStamp;
		// Convert from clocks to ms.
		return (difference / CogPrioBoardInfo.ClockFrequency) * 1000.0;
	}
}
