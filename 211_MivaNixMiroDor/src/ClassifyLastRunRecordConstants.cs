using System;
using Cognex.Rbbt.Interop;

namespace MivaNix.MiroDor
{
	/// <summary>
	/// Mask values used to specify which bits of a RecordUsed value
	/// should be saved in the next run.
	/// </summary>
	[Flags()]
	public enum ClassifyLastRunRecordConstants : uint
	{
		
		/// <summary>
		/// Instructs the Classify tool not to copy any fields
		/// into Last Run Record Used upon the next run.
		/// </summary>
		None = 0,
		
		/// <summary>
		/// Instructs the Classify tool to copy the Result value
		/// into Last Run Record Used upon the next run.
		/// </summary>
		Result = 1,
		
		/// <summary>
		/// Instructs the Classify tool to copy the SampledInputImage 
		/// value into Last Run Record Used from the next run.
		/// </summary>
		SampledInputImage = 2,
		
		/// <summary>
		/// Instructs the Classify tool to copy all inputs and outputs.
		/// Saving all inputs and outputs is not recommended as memory
		/// resources may be exhausted during prolonged execution.
		/// </summary>
		All = 0xFFFFFFFF,
	} /* ClassifyLastRunRecordConstants */
}
