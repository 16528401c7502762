/*
 * Holds board facts in static fields shared by the whole process and answers bank and line queries
 * from them. Bank kind comes from the enum value's bits alone, so GetBankType, IsInputBank and
 * IsOutputBank work before Init. Every other query calls ThrowIfNotInitialized, which throws
 * InvalidOperationException until Init has run. Supported banks and lines are those with a
 * positive count in the table given to Init.
 */
using System.Collections.Generic;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.Comm.Implementation.Internal;

/// <summary>
/// Details about I/O boards.  Typical information used specific to a board type
/// (Example: DIO boards, PRIO boards).
/// </summary>
public class CogPrioBoardInfo
{
	/// <summary>
	/// Fixed ceiling checked by the event cause and response setters; the per-bank counts from Init
	/// can be smaller.
	/// </summary>
	public const int MAX_LINESINBANK = 32;
	public const double MIN_PULSEDURATION = 0.0;
	public const double MAX_PULSEDURATION = 4294967.295;
	public const double MIN_DEBOUNCE = 0.005;
	public const double MAX_DEBOUNCE = 65.0;

	private static double gClockFrequency;
	/// <summary>
	/// Stored by reference as passed to Init; every nonzero bank queried must be a key, or the
	/// lookup throws KeyNotFoundException.
	/// </summary>
	private static Dictionary<CogPrioBankConstants, int> gLineCounts;
	private static bool gInitialized;

	/// <summary>
	/// Each call overwrites both values, and nothing is checked here.
	/// </summary>
	public static void Init(double clockFrequency, Dictionary<CogPrioBankConstants, int> lineCounts)
	{
		gClockFrequency = clockFrequency;
		gLineCounts = lineCounts;
		gInitialized = true;
	}

	public static CogPrioBankTypeConstants GetBankType(CogPrioBankConstants bank)
	{
		// Input is tested first: 0x0101 is Input, 0x0200 is Output, and 0 or 0x10000 is Unknown.
		if ((int)bank != 0)
		{
			if ((((int)bank) & 0xff) > 0)
			{
				return CogPrioBankTypeConstants.Input;
			}
			else if ((((int)bank) & 0xff00) > 0)
			{
				return CogPrioBankTypeConstants.Output;
			}
		}
		return CogPrioBankTypeConstants.Unknown;
	}

	public static bool IsInputBank(CogPrioBankConstants bank, bool throwIfNotInput)
	{
		bool isInput = (GetBankType(bank) == CogPrioBankTypeConstants.Input);
		if (!isInput && throwIfNotInput)
		{
			throw new CogPrioInvalidBankException(
				string.Format("Bank: {0} is not of expected type {1}", bank, CogPrioBankTypeConstants.Input));
		}
		return isInput;
	}

	public static bool IsOutputBank(CogPrioBankConstants bank, bool throwIfNotOutput)
	{
		bool isOutput = (GetBankType(bank) == CogPrioBankTypeConstants.Output);
		if (!isOutput && throwIfNotOutput)
		{
			throw new CogPrioInvalidBankException(
				string.Format("Bank: {0} is not of expected type {1}", bank, CogPrioBankTypeConstants.Output));
		}
		return isOutput;
	}

	private static void ThrowIfNotInitialized()
	{
		if (!gInitialized)
		{
			throw new System.InvalidOperationException("CogPrio was not initialized");
		}
	}
	public static double ClockFrequency
	{
		get { ThrowIfNotInitialized(); return gClockFrequency; }
	}

	/// <summary>
	/// Returns the total number of lines supported for the given bank.
	/// </summary>
	public static int GetNumLines(CogPrioBankConstants bank)
	{
		ThrowIfNotInitialized();
		int numLines = 0;
		// Bank 0 skips the lookup and counts as zero lines, so it is never supported.
		if ((int)bank != 0)
		{
			numLines = gLineCounts[bank];
		}
		return numLines;
	}

	/// <summary>
	/// Returns true if the board type supports lines in the given bank.
	/// </summary>
	public static bool IsBankSupported(CogPrioBankConstants bank, bool throwIfNoSupport)
	{
		ThrowIfNotInitialized();
		bool support = GetNumLines(bank) > 0;
		if (!support && throwIfNoSupport)
		{
			throw new System.ArgumentException(string.Format("Bank: {0} is not supported on this hardware", bank));
		}
		return support;
	}
	/// <summary>
	/// Returns true if the board type supports the given line in the given bank.
	/// </summary>
	public static bool IsLineSupported(CogPrioBankConstants bank, int lineNumber, bool throwIfNoSupport)
	{
		ThrowIfNotInitialized();
		// Short-circuit order: a negative line fails without a lookup, and with throwIfNoSupport
		// set, an unsupported bank throws ArgumentException from IsBankSupported before the line
		// exception below.
		bool support =
			(lineNumber >= 0) &&
			CogPrioBoardInfo.IsBankSupported(bank, throwIfNoSupport) &&
			(CogPrioBoardInfo.GetNumLines(bank) > lineNumber);
		if (!support && throwIfNoSupport)
		{
			throw new CogPrioInvalidLineException(string.Format("Bank: {0}, Line {1} is not supported on this hardware", bank, lineNumber));
		}
		return support;
	}

	/// <summary>
	/// Returns all supported banks of the given type.
	/// </summary>
	public static CogPrioBankConstants[] GetBanks(CogPrioBankTypeConstants type)
	{
		ThrowIfNotInitialized();
		// Every enum value goes through GetNumLines, so a nonzero bank missing from the Init table
		// makes this throw; names sharing a value add that bank more than once.
		string[] bankNames = System.Enum.GetNames(typeof(CogPrioBankConstants));
		List<CogPrioBankConstants> banks = new List<CogPrioBankConstants>();
		for (int bankNameIdx = 0; bankNameIdx < bankNames.Length; bankNameIdx++)
		{
			CogPrioBankConstants bank = (CogPrioBankConstants)System.Enum.Parse(typeof(CogPrioBankConstants), bankNames[bankNameIdx]);
			// Any skips only the type filter; banks with no lines are still dropped.
			if ((type == CogPrioBankTypeConstants.Any || GetBankType(bank) == type) && GetNumLines(bank) > 0)
			{
				banks.Add(bank);
			}
		}
		return banks.ToArray();
	}
}
