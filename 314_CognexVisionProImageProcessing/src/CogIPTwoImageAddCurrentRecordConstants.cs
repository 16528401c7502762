namespace Cognex.VisionPro.ImageProcessing
{
 /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddCurrentRecordConstants"]/CONTENT' /></remarks>
 /// <summary>
 /// Enumeration of data that can be provided in the Tool's CurrentRecord.
 /// </summary>
 [System.Flags]
 public
 enum
 CogIPTwoImageAddCurrentRecordConstants
 {
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddCurrentRecordConstants"]/constant[@name="cogIPTwoImageAddCurrentRecordNone"]/CONTENT' /></remarks>
 	/// <summary>Do not include any records in the CurrentRecord.</summary>
 	None = 0,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddCurrentRecordConstants"]/constant[@name="cogIPTwoImageAddCurrentRecordInputImages"]/CONTENT' /></remarks>
 	/// <summary>Include the input images in the CurrentRecord.</summary>
 	InputImages = 0x1,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddCurrentRecordConstants"]/constant[@name="cogIPTwoImageAddCurrentRecordRegions"]/CONTENT' /></remarks>
 	/// <summary>Include the (interactive) regions to be used image processing in the CurrentRecord.</summary>
 	Regions = 0x2,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddCurrentRecordConstants"]/constant[@name="cogIPTwoImageAddCurrentRecordAlignmentPoints"]/CONTENT' /></remarks>
 	/// <summary>Include the alignment axes (if enabled) in the CurrentRecord.</summary>
	AlignmentPoints = 0x4,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddCurrentRecordConstants"]/constant[@name="cogIPTwoImageAddCurrentRecordAll"]/CONTENT' /></remarks>
 	/// <summary>Include all possible records in the CurrentRecord.</summary>
 	All = -1,
 }
}
