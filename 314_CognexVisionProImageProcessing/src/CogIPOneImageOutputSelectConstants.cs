namespace Cognex.VisionPro.ImageProcessing
{
 /// <summary>
 /// Whether the operator should output just an image, or an image plus a computed
 /// image mask.
 /// </summary>
 public
 enum
 CogIPOneImageOutputSelectConstants
 {
 	
 	/// <summary>Only compute an output image.</summary>
 	Image,
 	
 	/// <summary>Compute both an output image and an image mask.</summary>
 	ImageAndMask,
 }
}
