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
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessCurrentRecordConstants\"]/CONTENT' />")]
	[System.Flags]
	public enum CogImageSharpnessCurrentRecordConstants 
	{
		/// <summary>
		/// Do not include any records in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Do not include any records in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessCurrentRecordConstants\"]/constant[@name=\"cogImageSharpnessCurrentRecordNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>
		/// Include the input image in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include the input image in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessCurrentRecordConstants\"]/constant[@name=\"cogImageSharpnessCurrentRecordInputImage\"]/CONTENT' />")]
		InputImage = 2,
		/// <summary>
		/// Include the (interactive) region to be processed in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include the (interactive) region to be processed in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessCurrentRecordConstants\"]/constant[@name=\"cogImageSharpnessCurrentRecordRegion\"]/CONTENT' />")]
		Region = 4,
		/// <summary>
		/// Include all possible records in the CurrentRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include all possible records in the CurrentRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessCurrentRecordConstants\"]/constant[@name=\"cogImageSharpnessCurrentRecordAll\"]/CONTENT' />")]
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.
	/// </summary>
	[CogDocSummaryAttribute("Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessLastRunRecordConstants\"]/CONTENT' />")]
	[System.Flags]
	public enum CogImageSharpnessLastRunRecordConstants 
	{
		/// <summary>
		/// Do not include any of the non-diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Do not include any of the non-diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessLastRunRecordConstants\"]/constant[@name=\"cogImageSharpnessLastRunRecordNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>
		/// Include all of the non-diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include all of the non-diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessLastRunRecordConstants\"]/constant[@name=\"cogImageSharpnessLastRunRecordAll\"]/CONTENT' />")]
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.
	/// </summary>
	[CogDocSummaryAttribute("Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessLastRunRecordDiagConstants\"]/CONTENT' />")]
	[System.Flags]
	public enum CogImageSharpnessLastRunRecordDiagConstants 
	{
		/// <summary>
		/// Do not include any of the diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Do not include any of the diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessLastRunRecordDiagConstants\"]/constant[@name=\"cogImageSharpnessLastRunRecordDiagNone\"]/CONTENT' />")]
		None = 0,
		/// <summary>
		/// Include a reference to the input image in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessLastRunRecordDiagConstants\"]/constant[@name=\"cogImageSharpnessLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
		InputImageByReference = 1,
		/// <summary>
		/// Include a deep copy of the input image in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessLastRunRecordDiagConstants\"]/constant[@name=\"cogImageSharpnessLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
		InputImageDeepCopy = 4,
		/// <summary>
		/// Generate a record containing the Region.
		/// </summary>
		[CogDocSummaryAttribute("Generate a record containing the Region.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessLastRunRecordDiagConstants\"]/constant[@name=\"cogImageSharpnessLastRunRecordDiagRegion\"]/CONTENT' />")]
		Region = 8,
		/// <summary>
		/// Include all of the diagnostic data in the LastRunRecord.
		/// </summary>
		[CogDocSummaryAttribute("Include all of the diagnostic data in the LastRunRecord.")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessLastRunRecordDiagConstants\"]/constant[@name=\"cogImageSharpnessLastRunRecordDiagAll\"]/CONTENT' />")]
		All = unchecked((int)(-1))
	}



	/// <summary>
	/// Enumeration of Image Sharpness Mode modes.
	/// </summary>
	[CogDocSummaryAttribute("Enumeration of Image Sharpness Mode modes.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessModeConstants\"]/CONTENT' />")]
	public enum CogImageSharpnessModeConstants 
	{
		/// <summary>Use the AutoCorrelation method to estimate sharpness.</summary>
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessModeConstants\"]/constant[@name=\"cogImageSharpnessModeAutoCorrelation\"]/CONTENT' />")]
		AutoCorrelation = 1,
		/// <summary>Use the AbsDiff method to estimate sharpness.</summary>
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessModeConstants\"]/constant[@name=\"cogImageSharpnessModeAbsDiff\"]/CONTENT' />")]
		AbsDiff = 2,
		/// <summary>Use the BandPass method to estimate sharpness.</summary>
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessModeConstants\"]/constant[@name=\"cogImageSharpnessModeBandPass\"]/CONTENT' />")]
		BandPass = 4,
		/// <summary>Use the GradientEnergy method to estimate sharpness.</summary>
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageSharpnessModeConstants\"]/constant[@name=\"cogImageSharpnessModeGradientEnergy\"]/CONTENT' />")]
		GradientEnergy = 8
	}
}
