using System;
using Cognex.Rbbt.Interop;

namespace MivaNix.MiroDor
{
	/// <summary>
	/// Mask values used to specify which bits of a
	/// RecordDiagnosticsUsed value
	/// should be saved in the next run.
	/// </summary>
	[Flags()]
	public enum ClassifyLastRunRecordDiagConstants : uint
	{
		
		/// <summary>
		/// Instructs the Classify tool not to copy any
		/// fields into Last Run Record Diagnostics Used
		/// upon the next run.
		/// </summary>
		None = 0,
		
		/// <summary>
		/// Instructs the Classify tool to set up InputImageByRef.
		/// </summary>
		InputImageByReference = 1,
		
		/// <summary>
		/// Instructs the Classify tool to set up InputImageDeepCopy.
		/// </summary>
		InputImageDeepCopy = 2,
		
		/// <summary>
		/// Instructs the Classify tool to set up Region.
		/// </summary>
		Region = 4,
		
		/// <summary>
		/// Instructs the Classify tool to set up everything.
		/// </summary>
		All = 0xFFFFFFFF,
	} /* ClassifyLastRunRecordDiagConstants */
}
