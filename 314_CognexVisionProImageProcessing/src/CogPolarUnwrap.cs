#pragma warning disable 0618, 0162, 0219

namespace Cognex.VisionPro.ImageProcessing
{
	using System;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;
	using Cognex.VisionPro.Exceptions.Internal;

	/// <summary>
	/// Enumeration of data that can be included in the tool's CurrentRecord.
	/// </summary>
	[CogDocSummaryAttribute("Enumeration of data that can be included in the tool's CurrentRecord.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapCurrentRecordConstants\"]/CONTENT' />")]
	[System.Flags]
	public enum CogPolarUnwrapCurrentRecordConstants 
	{
		/// <summary>
		/// Do not include any records in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Do not include any records in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapCurrentRecordConstants\"]/constant[@name=\"cogPolarUnwrapCurrentRecordNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>
		/// Include the input image in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include the input image in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapCurrentRecordConstants\"]/constant[@name=\"cogPolarUnwrapCurrentRecordInputImage\"]/CONTENT' />")]
		InputImage = 1,
		/// <summary>
		/// Include the (interactive) region to be processed in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include the (interactive) region to be processed in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapCurrentRecordConstants\"]/constant[@name=\"cogPolarUnwrapCurrentRecordRegion\"]/CONTENT' />")]
		Region = 2,
		/// <summary>
		/// Include all possible records in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include all possible records in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapCurrentRecordConstants\"]/constant[@name=\"cogPolarUnwrapCurrentRecordAll\"]/CONTENT' />")]
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.
	/// </summary>
	[CogDocSummaryAttribute("Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapLastRunRecordConstants\"]/CONTENT' />")]
	[System.Flags]
	public enum CogPolarUnwrapLastRunRecordConstants 
	{
		/// <summary>
		/// Do not include any of the non-diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Do not include any of the non-diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapLastRunRecordConstants\"]/constant[@name=\"cogPolarUnwrapLastRunRecordNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>
		/// Include in the LastRunRecord a reference to the OutputImage.
		/// </summary>
		[CogDocSummaryAttribute("Include in the LastRunRecord a reference to the OutputImage.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapLastRunRecordConstants\"]/constant[@name=\"cogPolarUnwrapLastRunRecordOutputImage\"]/CONTENT' />")]
		OutputImage = 1,
		/// <summary>
		/// Include all of the non-diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include all of the non-diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapLastRunRecordConstants\"]/constant[@name=\"cogPolarUnwrapLastRunRecordAll\"]/CONTENT' />")]
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.
	/// </summary>
	[CogDocSummaryAttribute("Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapLastRunRecordDiagConstants\"]/CONTENT' />")]
	[System.Flags]
	public enum CogPolarUnwrapLastRunRecordDiagConstants 
	{
		/// <summary>
		/// Do not include any of the diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Do not include any of the diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapLastRunRecordDiagConstants\"]/constant[@name=\"cogPolarUnwrapLastRunRecordDiagNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>
		/// Include a reference to the input image in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapLastRunRecordDiagConstants\"]/constant[@name=\"cogPolarUnwrapLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
		InputImageByReference = 1,
		/// <summary>
		/// Include a deep copy of the input image in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapLastRunRecordDiagConstants\"]/constant[@name=\"cogPolarUnwrapLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
		InputImageDeepCopy = 4,
		/// <summary>
		/// Generate a record containing the Region.
		/// </summary>
		[CogDocSummaryAttribute("Generate a record containing the Region.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapLastRunRecordDiagConstants\"]/constant[@name=\"cogPolarUnwrapLastRunRecordDiagRegion\"]/CONTENT' />")]
		Region = 8,
		/// <summary>
		/// Include all of the diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include all of the diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapLastRunRecordDiagConstants\"]/constant[@name=\"cogPolarUnwrapLastRunRecordDiagAll\"]/CONTENT' />")]
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Enumeration of polar unwrap sampling modes.
	/// </summary>
	[CogDocSummaryAttribute("Enumeration of polar unwrap sampling modes.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapSamplingModeConstants\"]/CONTENT' />")]
	public enum CogPolarUnwrapSamplingModeConstants 
	{
		/// <summary>Use bilinear interpolation.</summary>
		[CogDocSummaryAttribute("Use bilinear interpolation.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapSamplingModeConstants\"]/constant[@name=\"cogPolarUnwrapSamplingModeBilinearInterpolation\"]/CONTENT' />")]
		BilinearInterpolation = 0,
		/// <summary>Use nearest-neighbor sampling.</summary>
		[CogDocSummaryAttribute("Use nearest-neighbor sampling.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogPolarUnwrapSamplingModeConstants\"]/constant[@name=\"cogPolarUnwrapSamplingModeNearestNeighbor\"]/CONTENT' />")]
		NearestNeighbor = 1
	}
}
