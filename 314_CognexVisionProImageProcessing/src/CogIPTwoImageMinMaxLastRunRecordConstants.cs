namespace Cognex.VisionPro.ImageProcessing
{
 /// <summary>
 /// Enumeration of Non-Diagnostic data that can be provided in the Tool's 
 /// LastRunRecord.
 /// </summary>
 /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordConstants"]/CONTENT' /></remarks>
 [System.Flags]
 public
 enum
 CogIPTwoImageMinMaxLastRunRecordConstants
 {
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordConstants"]/constant[@name="cogIPTwoImageMinMaxLastRunRecordNone"]/CONTENT' /></remarks>
 	/// <summary>Do not include any of the non-diagnostic data in the LastRunRecord.</summary>
 	None = 0,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordConstants"]/constant[@name="cogIPTwoImageMinMaxLastRunRecordOutputImage"]/CONTENT' /></remarks>
 	/// <summary>Include the OutputImage in the LastRunRecord.</summary>
 	OutputImage = 0x0002,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxLastRunRecordConstants"]/constant[@name="cogIPTwoImageMinMaxLastRunRecordAll"]/CONTENT' /></remarks>
 	/// <summary>Include all of the non-diagnostic data in the LastRunRecord.</summary>
 	All = -1,
 }
}
