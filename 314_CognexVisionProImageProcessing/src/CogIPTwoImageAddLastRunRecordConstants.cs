namespace Cognex.VisionPro.ImageProcessing
{
 /// <summary>
 /// Enumeration of Non-Diagnostic data that can be provided in the Tool's 
 /// LastRunRecord.
 /// </summary>
 /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordConstants"]/CONTENT' /></remarks>
 [System.Flags]
 public
 enum
 CogIPTwoImageAddLastRunRecordConstants
 {
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordConstants"]/constant[@name="cogIPTwoImageAddLastRunRecordNone"]/CONTENT' /></remarks>
 	/// <summary>Do not include any of the non-diagnostic data in the LastRunRecord.</summary>
 	None = 0,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordConstants"]/constant[@name="cogIPTwoImageAddLastRunRecordOutputImage"]/CONTENT' /></remarks>
 	/// <summary>Include the OutputImage in the LastRunRecord.</summary>
 	OutputImage = 0x0002,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddLastRunRecordConstants"]/constant[@name="cogIPTwoImageAddLastRunRecordAll"]/CONTENT' /></remarks>
 	/// <summary>Include all of the non-diagnostic data in the LastRunRecord.</summary>
 	All = -1,
 }
}
