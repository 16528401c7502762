namespace Cognex.VisionPro.ImageProcessing
{
 /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxOperationConstants"]/CONTENT' /></remarks>
 /// <summary>
 /// Enumeration of operations for the CogIPTwoImageMinMax object.
 /// </summary>
 public
 enum
 CogIPTwoImageMinMaxOperationConstants
 {
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxOperationConstants"]/constant[@name="cogIPTwoImageMinMaxOperationMin"]/CONTENT' /></remarks>
 	Min = 0,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageMinMaxOperationConstants"]/constant[@name="cogIPTwoImageMinMaxOperationMax"]/CONTENT' /></remarks>
 	Max = 1,
 }
}
