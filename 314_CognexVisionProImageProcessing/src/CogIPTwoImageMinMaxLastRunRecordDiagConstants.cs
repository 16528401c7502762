namespace Cognex.VisionPro.ImageProcessing
{
 /// <summary>
 /// Enumeration of Diagnostic data that can be provided in the Tool's 
 /// LastRunRecord.
 /// </summary>
 /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordDiagConstants"]/CONTENT' /></remarks>
 [System.Flags]
 public
 enum
 CogIPTwoImageMinMaxLastRunRecordDiagConstants
 {
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageMinMaxLastRunRecordDiagNone"]/CONTENT' /></remarks>
 	/// <summary>Do not include any of the diagnostic data in the LastRunRecord.</summary>
 	None = 0,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageMinMaxLastRunRecordDiagInputImagesByReference"]/CONTENT' /></remarks>
 	/// <summary>Include references to the input images in the LastRunRecord.</summary>
 	InputImagesByReference = 0x0000001,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageMinMaxLastRunRecordDiagInputImagesDeepCopy"]/CONTENT' /></remarks>
 	/// <summary>Include deep copies of the input images in the LastRunRecord.</summary>
 	InputImagesDeepCopy = 0x0000004,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageMinMaxLastRunRecordDiagTransformedRegionImages"]/CONTENT' /></remarks>
 	/// <summary>Generate records containing the pixels within the Region of the corresponding input image.</summary>
 	TransformedRegionImages = 0x0000020,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageMinMaxLastRunRecordDiagRegions"]/CONTENT' /></remarks>
 	/// <summary>Include the regions used for image processing in the LastRunRecord.</summary>
 	Regions = 0x0000100,

 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageMinMaxLastRunRecordDiagImageAlignmentPoints"]/CONTENT' /></remarks>
 	/// <summary>Include alignment axes (if enabled) in the LastRunRecord.</summary>
 	ImageAlignmentPoints = 0x0000200,

 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageMinMaxLastRunRecordDiagOverlapMasks"]/CONTENT' /></remarks>
 	/// <summary>Include overlap masking on either the last run input images or last run region transformed images.  If no region was specified, then the overlap will be displayed on the corresponding input image.</summary>
 	OverlapMasks = 0x0000400,
 
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageMinMaxLastRunRecordDiagAll"]/CONTENT' /></remarks>
 	/// <summary>Include all of the diagnostic data in the LastRunRecord.</summary>
 	All = -1,
 }
}
