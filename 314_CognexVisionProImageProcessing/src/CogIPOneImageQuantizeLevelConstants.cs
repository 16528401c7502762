namespace Cognex.VisionPro.ImageProcessing
{
 /// <summary>
 /// Enumeration of the number of quantization levels for CogIPOneImageQuantize objects.
 /// </summary>
 /// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageQuantizeLevelConstants"]/CONTENT' /></remarks>
 public
 enum
 CogIPOneImageQuantizeLevelConstants
 {
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageQuantizeLevelConstants"]/constant[@name="cogIPOneImageQuantizeLevels2"]/CONTENT' /></remarks>
 	/// <summary>Partition the pixel values into 2 grey levels.</summary>
 	Levels2,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageQuantizeLevelConstants"]/constant[@name="cogIPOneImageQuantizeLevels4"]/CONTENT' /></remarks>
 	/// <summary>Partition the pixel values into 4 grey levels.</summary>
 	Levels4,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageQuantizeLevelConstants"]/constant[@name="cogIPOneImageQuantizeLevels8"]/CONTENT' /></remarks>
 	/// <summary>Partition the pixel values into 8 grey levels.</summary>
 	Levels8,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageQuantizeLevelConstants"]/constant[@name="cogIPOneImageQuantizeLevels16"]/CONTENT' /></remarks>
 	/// <summary>Partition the pixel values into 16 grey levels.</summary>
 	Levels16,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageQuantizeLevelConstants"]/constant[@name="cogIPOneImageQuantizeLevels32"]/CONTENT' /></remarks>
 	/// <summary>Partition the pixel values into 32 grey levels.</summary>
 	Levels32,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageQuantizeLevelConstants"]/constant[@name="cogIPOneImageQuantizeLevels64"]/CONTENT' /></remarks>
 	/// <summary>Partition the pixel values into 64 grey levels.</summary>
 	Levels64,
 	
 	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageQuantizeLevelConstants"]/constant[@name="cogIPOneImageQuantizeLevels128"]/CONTENT' /></remarks>
 	/// <summary>Partition the pixel values into 128 grey levels.</summary>
 	Levels128,
 }
}
