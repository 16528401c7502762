namespace Cognex.VisionPro.ImageProcessing
{
 /// <summary>
 /// Enumeration of single image pixel multiplication overflow modes.
 /// </summary>
 /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMultiplyConstantOverflowModeConstants"]/CONTENT' /></remarks>
 public
 enum
 CogIPOneImageMultiplyConstantOverflowModeConstants
 {
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMultiplyConstantOverflowModeConstants"]/constant[@name="cogIPOneImageMultiplyConstantOverflowModeBounded"]/CONTENT' /></remarks>
 	/// <summary>Clamp pixel values to lowest and highest values that can be represented by the OutputImageFormat type.  For 8 bit unsigned images, this is 0 and 255, respectively.</summary>
 	Bounded,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMultiplyConstantOverflowModeConstants"]/constant[@name="cogIPOneImageMultiplyConstantOverflowModeWrap"]/CONTENT' /></remarks>
 	/// <summary>Wrap pixel values that exceed the lowest and highest values that can be represented by the OutputImageFormat type.</summary>
 	Wrap,
 }
}
