namespace Cognex.VisionPro.ImageProcessing
{
 /// <summary>
 /// Constants used to specify the operation to perform at runtime for the Pixel Set operator. 
 /// </summary>
 public
 enum
 CogIPOneImagePelSetOperationConstants
 {
 	
 	/// <summary>Set care pixels to the user specified PelValue, and copy input image pixel values for don't care pixels.</summary>
 	SetCarePels = 1,
 	/// <summary>Set don't care pixels to the user specified PelValue, and copy input image pixel values for care pixels.</summary>
 	SetDontCarePels = 2,
 }
}
