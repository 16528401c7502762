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
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeCurrentRecordConstants\"]/CONTENT' />")]
	[System.Flags]
	public enum CogSobelEdgeCurrentRecordConstants 
	{
		/// <summary>
		/// Do not include any records in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Do not include any records in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeCurrentRecordConstants\"]/constant[@name=\"cogSobelEdgeCurrentRecordNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>
		/// Include the input image in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include the input image in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeCurrentRecordConstants\"]/constant[@name=\"cogSobelEdgeCurrentRecordInputImage\"]/CONTENT' />")]
		InputImage = 2,
		/// <summary>
		/// Include the (interactive) region to be processed in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include the (interactive) region to be processed in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeCurrentRecordConstants\"]/constant[@name=\"cogSobelEdgeCurrentRecordRegion\"]/CONTENT' />")]
		Region = 4,
		/// <summary>
		/// Include all possible records in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include all possible records in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeCurrentRecordConstants\"]/constant[@name=\"cogSobelEdgeCurrentRecordAll\"]/CONTENT' />")]
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.
	/// </summary>
	[CogDocSummaryAttribute("Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordConstants\"]/CONTENT' />")]
	[System.Flags]
	public enum CogSobelEdgeLastRunRecordConstants 
	{
		/// <summary>
		/// Do not include any of the non-diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Do not include any of the non-diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordConstants\"]/constant[@name=\"cogSobelEdgeLastRunRecordNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>
		/// Include in the LastRunRecord a reference to the Result object's EdgeAngleImage.
		/// </summary>
		[CogDocSummaryAttribute("Include in the LastRunRecord a reference to the Result object's EdgeAngleImage.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordConstants\"]/constant[@name=\"cogSobelEdgeLastRunRecordEdgeAngleImage\"]/CONTENT' />")]
		EdgeAngleImage = 2,
		/// <summary>
		/// Include in the LastRunRecord a reference to the Result object's EdgeMagnitudeImage.
		/// </summary>
		[CogDocSummaryAttribute("Include in the LastRunRecord a reference to the Result object's EdgeMagnitudeImage.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordConstants\"]/constant[@name=\"cogSobelEdgeLastRunRecordEdgeMagnitudeImage\"]/CONTENT' />")]
		EdgeMagnitudeImage = 4,
		/// <summary>
		/// Include in the LastRunRecord a reference to the Result object's FinalMagnitudeImage.
		/// </summary>
		[CogDocSummaryAttribute("Include in the LastRunRecord a reference to the Result object's FinalMagnitudeImage.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordConstants\"]/constant[@name=\"cogSobelEdgeLastRunRecordFinalMagnitudeImage\"]/CONTENT' />")]
		FinalMagnitudeImage = 8,
		/// <summary>
		/// Include all of the non-diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include all of the non-diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordConstants\"]/constant[@name=\"cogSobelEdgeLastRunRecordAll\"]/CONTENT' />")]
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.
	/// </summary>
	[CogDocSummaryAttribute("Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordDiagConstants\"]/CONTENT' />")]
	[System.Flags]
	public enum CogSobelEdgeLastRunRecordDiagConstants 
	{
		/// <summary>
		/// Do not include any of the diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Do not include any of the diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordDiagConstants\"]/constant[@name=\"cogSobelEdgeLastRunRecordDiagNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>
		/// Include a reference to the input image in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordDiagConstants\"]/constant[@name=\"cogSobelEdgeLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
		InputImageByReference = 1,
		/// <summary>
		/// Include a deep copy of the input image in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordDiagConstants\"]/constant[@name=\"cogSobelEdgeLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
		InputImageDeepCopy = 4,
		/// <summary>
		/// Generate a record containing the Region.
		/// </summary>
		[CogDocSummaryAttribute("Generate a record containing the Region.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordDiagConstants\"]/constant[@name=\"cogSobelEdgeLastRunRecordDiagRegion\"]/CONTENT' />")]
		Region = 16,
		/// <summary>
		/// Generate a record containing the pixels within the Region.
		/// </summary>
		[CogDocSummaryAttribute("Generate a record containing the pixels within the Region.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordDiagConstants\"]/constant[@name=\"cogSobelEdgeLastRunRecordDiagTransformedRegionPixels\"]/CONTENT' />")]
		TransformedRegionPixels = 32,
		/// <summary>
		/// Include all of the diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include all of the diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgeLastRunRecordDiagConstants\"]/constant[@name=\"cogSobelEdgeLastRunRecordDiagAll\"]/CONTENT' />")]
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Enumeration of ICogSobelEdge post-processing modes.
	/// </summary>
	[CogDocSummaryAttribute("Enumeration of ICogSobelEdge post-processing modes.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgePostProcessModeConstants\"]/CONTENT' />")]
	public enum CogSobelEdgePostProcessModeConstants 
	{
		/// <summary>Sobel only, no post-processing.</summary>
		[CogDocSummaryAttribute("Sobel only, no post-processing.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgePostProcessModeConstants\"]/constant[@name=\"cogSobelEdgePostProcessModeNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>Sobel followed by whole-pixel peak detection.</summary>
		[CogDocSummaryAttribute("Sobel followed by whole-pixel peak detection.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgePostProcessModeConstants\"]/constant[@name=\"cogSobelEdgePostProcessModePeakDetect\"]/CONTENT' />")]
		PeakDetect = 1,
		/// <summary>Sobel followed by hysteresis thresholding.</summary>
		[CogDocSummaryAttribute("Sobel followed by hysteresis thresholding.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogSobelEdgePostProcessModeConstants\"]/constant[@name=\"cogSobelEdgePostProcessModeHysteresisThreshold\"]/CONTENT' />")]
		HysteresisThreshold = 2
	}
}
