namespace Cognex.VisionPro.ImageProcessing
{
 /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddOverflowModeConstants"]/CONTENT' /></remarks>
 /// <summary>
 /// Enumeration of two image addition overflow modes.
 /// </summary>
 public
 enum
 CogIPTwoImageAddOverflowModeConstants
 {
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddOverflowModeConstants"]/constant[@name="cogIPTwoImageAddOverflowModeBounded"]/CONTENT' /></remarks>
 	/// <summary>Limit the pixel values to low and high values.  For 8 bit unsigned images, this is 0 and 255, respectively.</summary>
 	Bounded = 0,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddOverflowModeConstants"]/constant[@name="cogIPTwoImageAddOverflowModeWrap"]/CONTENT' /></remarks>
 	/// <summary>Wrap pixel values that overflow from the add operation.</summary>
 	Wrap = 1,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageAddOverflowModeConstants"]/constant[@name="cogIPTwoImageAddOverflowModeShift"]/CONTENT' /></remarks>
 	/// <summary>Divide result pixel values by two.</summary>
 	Shift = 2,
 }
}
