using System;
using Cognex.Rbbt.Interop;

namespace MivaNix.MiroDor
{
	/// <summary>
	/// Mask values used to specify which bits of a RecordRetained
	/// value should be saved in the next run.
	/// </summary>
	[Flags()]
	public enum ClassifyCurrentRecordConstants : uint
	{
		
		/// <summary>
		/// Instructs the Classify tool to save no results from the
		/// next run.
		/// </summary>
		None = 0,
		
		/// <summary>
		/// Instructs the Classify tool to save the input image into
		/// Current Record Retained from the next run.
		/// </summary>
		InputImage = 1,
		
		/// <summary>
		/// Instructs the Classify tool to save Run Region into
		/// Current Record Retained from the next run.
		/// </summary>
		Region = 2,
		
		/// <summary>
		/// Instructs the Classify tool to save sampled labeled images
		/// into Current Record Retained from the next run.
		/// </summary>
		SampledLabeledImage = 4,
		
		/// <summary>
		/// Instructs the Classify tool to save sampled unlabeled images
		/// into Current Record Retained from the next run.
		/// </summary>
		SampledUnlabeledImage = 8,
		
		/// <summary>
		/// Instructs the Classify tool to save the older VM Build 2
		/// train results into Current Record Retained from the next run.
		/// This feature is not recommended for use in VisionPro and is
		/// provided only for backward compatibility with older 
		/// (VM Build 2) applications.
		/// </summary>
		TrainResult = 64,
		
		/// <summary>
		/// Instructs the Classify tool to copy all inputs and outputs.
		/// Saving all inputs and outputs is not recommended as memory
		/// resources may be exhausted during prolonged execution.
		/// </summary>
		All = 0xFFFFFFFF,
	} /* ClassifyCurrentRecordConstants */
}
