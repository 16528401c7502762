namespace Cognex.VisionPro.ImageProcessing
{
 /// <summary>
 /// Enumeration of Diagnostic data that can be provided in the Tool's 
 /// LastRunRecord.
 /// </summary>
 /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordDiagConstants"]/CONTENT' /></remarks>
 [System.Flags]
 public
 enum
 CogIPTwoImageAddLastRunRecordDiagConstants
 {
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageAddLastRunRecordDiagNone"]/CONTENT' /></remarks>
 	/// <summary>Do not include any of the diagnostic data in the LastRunRecord.</summary>
 	None = 0,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageAddLastRunRecordDiagInputImagesByReference"]/CONTENT' /></remarks>
 	/// <summary>Include references to the input images in the LastRunRecord.</summary>
 	InputImagesByReference = 0x0000001,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageAddLastRunRecordDiagInputImagesDeepCopy"]/CONTENT' /></remarks>
 	/// <summary>Include deep copies of the input images in the LastRunRecord.</summary>
 	InputImagesDeepCopy = 0x0000004,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageAddLastRunRecordDiagTransformedRegionImages"]/CONTENT' /></remarks>
 	/// <summary>Generate records containing the pixels within the Region of the corresponding input image.</summary>
 	TransformedRegionImages = 0x0000020,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageAddLastRunRecordDiagRegions"]/CONTENT' /></remarks>
 	/// <summary>Include the regions used for image processing in the LastRunRecord.</summary>
 	Regions = 0x0000100,

 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageAddLastRunRecordDiagImageAlignmentPoints"]/CONTENT' /></remarks>
 	/// <summary>Include alignment axes (if enabled) in the LastRunRecord.</summary>
 	ImageAlignmentPoints = 0x0000200,

 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageAddLastRunRecordDiagOverlapMasks"]/CONTENT' /></remarks>
 	/// <summary>Include overlap masking on either the last run input images or last run region transformed images.  If no region was specified, then the overlap will be displayed on the corresponding input image.</summary>
 	OverlapMasks = 0x0000400,
 
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordDiagConstants"]/constant[@name="cogIPTwoImageAddLastRunRecordDiagAll"]/CONTENT' /></remarks>
 	/// <summary>Include all of the diagnostic data in the LastRunRecord.</summary>
 	All = -1,
 }
}
