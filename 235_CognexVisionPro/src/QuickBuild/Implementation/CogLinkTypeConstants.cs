namespace Cognex.VisionPro.QuickBuild.Implementation
{
	/// <summary>
	/// Defines all possible binding types inside VisionTool.
	/// </summary>
	public enum CogLinkTypeConstants
	{
		/// <summary>
		/// Binds a vision tool's input to an arbitrary node (or result of a calculated formula).
		/// </summary>
		InputImage,
		/// <summary>
		/// Binds a vision tool's main result to an arbitrary value in a result container. 
		/// This binding type is similar to <see cref="OutputLastRunRecords"/>, which allows the user 
		/// to select a particular type of a result (for example, performance information) 
		/// to be passed to a result container.
		/// </summary>
		OutputResult,
		/// <summary>
		/// Binds a vision tool's <see cref="ICogTool.Results"/> collection to a result container.
		/// When the vision tool runs, the <see cref="ICogTool.Results"/>you can specify the type of the 
		/// return value (for example, it can be a CogBlobColumnSort, but if the user asks
		/// for performance reports, then the value will be CogBlobPerformance).
		/// collection will populate according to its value 
		/// (if the run fails, then, according to the type's behavior, 
		/// either this collection is populated with a description or is cleared). 
		/// Then this binding will send some value filled with a collection from 
		/// the value of the ICogTool.Results stored in ICogTool.LastRunRecord, 
		/// often described as ICogTool.Results. The LastRunRecord stores this value. 
		/// The type of this collection depends on the tool. 
		/// For example, it is the CogBlobColumnSort for the Blob tool.
		/// </summary>
		OutputLastRunRecords,
		/// <summary>
		/// The same as <see cref="OutputLastRunRecords"/> except it takes information from the Job's SourceTool.
		/// </summary>
		OutputLastRunRecordsFromJob,
		/// <summary>
		/// Binds a tool's process image (for example, CogBlobTool.LastProcessedImage) to a result container.
		/// </summary>
		OutputProcessedImage,
		/// <summary>
		/// Binds a source tool's process image (for example, CogBlobTool.LastProcessedImage) to a result container
		/// if the tool's type is Job, then the Last processedImage of this Job is a source of binding(through <see cref="OutputProcessedImage"/>).
		/// </summary>
		OutputProcessedImageFromJob,
		/// <summary>
		/// Binds connection between tools. Source tool is the one from which result is coming and destination the
		/// one where result is going to.
		/// </summary>
		ToolsTogether
	}
}
