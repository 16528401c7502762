namespace Cognex.VisionPro.ImageProcessing
{
 /// <summary>
 /// Enumeration of data that can be provided in the Tool's CurrentRecord.
 /// </summary>
 /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxCurrentRecordConstants"]/CONTENT' /></remarks>
 [System.Flags]
 public
 enum
 CogIPTwoImageMinMaxCurrentRecordConstants
 {
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxCurrentRecordConstants"]/constant[@name="cogIPTwoImageMinMaxCurrentRecordNone"]/CONTENT' /></remarks>
 	/// <summary>Do not include any records in the CurrentRecord.</summary>
 	None = 0,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxCurrentRecordConstants"]/constant[@name="cogIPTwoImageMinMaxCurrentRecordInputImages"]/CONTENT' /></remarks>
 	/// <summary>Include the input images in the CurrentRecord.</summary>
 	InputImages = 0x1,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxCurrentRecordConstants"]/constant[@name="cogIPTwoImageMinMaxCurrentRecordRegions"]/CONTENT' /></remarks>
 	/// <summary>Include the (interactive) regions to be used image processing in the CurrentRecord.</summary>
 	Regions = 0x2,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxCurrentRecordConstants"]/constant[@name="cogIPTwoImageMinMaxCurrentRecordAlignmentPoints"]/CONTENT' /></remarks>
 	/// <summary>Include the alignment axes (if enabled) in the CurrentRecord.</summary>
	AlignmentPoints = 0x4,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxCurrentRecordConstants"]/constant[@name="cogIPTwoImageMinMaxCurrentRecordAll"]/CONTENT' /></remarks>
 	/// <summary>Include all possible records in the CurrentRecord.</summary>
 	All = -1,
 }
}
