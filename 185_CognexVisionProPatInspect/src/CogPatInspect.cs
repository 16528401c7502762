using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using Cognex.VisionPro;


namespace Cognex.VisionPro.PatInspect
{
	/// <summary>
	///		<para>
	///		Enumeration of data that can be provided in the Tool's CurrentRecord.
	///		</para>
	///		</summary>
	// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/CONTENT'
	[Serializable]
	[Flags]
	public enum CogPatInspectCurrentRecordConstants
	{
		/// <summary>Do not include any records in the CurrentRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordNone"]/CONTENT'
		None = 0,
		/// <summary>Include the input image in the CurrentRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordInputImage"]/CONTENT'
		InputImage = 1,
		/// <summary>Include a non-interactive coordinate axes representing the pose on the current input image.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordPose"]/CONTENT'
		Pose = 2,
		/// <summary>Include a non-interactive graphic for the region on the current input image.  This region represents the train-time region mapped onto the current input image based on the supplied pose property of the tool.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordRegion"]/CONTENT'
		Region = 4,
		/// <summary>Include the train image in the CurrentRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordTrainImage"]/CONTENT'
		TrainImage = 16,
		/// <summary>Include a non-interactive coordinate axes representing the pattern origin on the current train image.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordPatternOrigin"]/CONTENT'
		PatternOrigin = 32,
		/// <summary>Include a graphic representing the train image mask on the current train image.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordTrainImageMask"]/CONTENT'
		TrainImageMask = 64,
		/// <summary>Include the (interactive) train region on the current train image.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordTrainRegion"]/CONTENT'
		TrainRegion = 128,
		/// <summary>Include the trained pattern image in the CurrentRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordTrainedPatternImage"]/CONTENT'
		TrainedPatternImage = 256,
		/// <summary>Include the trained threshold image in the CurrentRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordTrainedThresholdImage"]/CONTENT'
		TrainedThresholdImage = 512,
		/// <summary>Include a non-interactive graphic representing the train region on both the trained pattern image and the trained threshold image.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordTrainedPatternRegion"]/CONTENT'
		TrainedPatternRegion = 4096,
		/// <summary>Include a non-interactive graphic representing the pattern origin on both the trained pattern image and the trained threshold image.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordTrainedPatternOrigin"]/CONTENT'
		TrainedPatternOrigin = 8192,
		/// <summary>Include a graphic representing the trained image mask on the trained pattern image and trained threshold image.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordTrainedPatternImageMask"]/CONTENT'
		TrainedPatternImageMask = 16384,
		/// <summary>Include all possible records in the CurrentRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectCurrentRecordConstants"]/constant[@name="cogPatInspectCurrentRecordAll"]/CONTENT'
		All = -1,
	};

	/// <summary>
	///		<para>
	///		Enumeration of difference images that can be generated by PatInspect.
	///		</para>
	///		</summary>
	// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectDifferenceImageConstants"]/CONTENT'
	[Serializable]
	public enum CogPatInspectDifferenceImageConstants
	{
		/// <summary>No difference image will be created.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectDifferenceImageConstants"]/constant[@name="cogPatInspectDifferenceImageNone"]/CONTENT'
		None = 0,
		/// <summary>Difference image that contains the absolute difference between the pixels of the normalized input image and the trained pattern image.  Pixels greater than zero indicate absolute differences that are above the allowable threshold.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectDifferenceImageConstants"]/constant[@name="cogPatInspectDifferenceImageAbsolute"]/CONTENT'
		Absolute = 1,
		/// <summary>Difference image that contains only features that are brighter in the normalized input image than in the trained pattern image.  Pixels greater than zero indicate brighter differences above the allowable threshold.  Darker differences are clamped to zero.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectDifferenceImageConstants"]/constant[@name="cogPatInspectDifferenceImageBrighter"]/CONTENT'
		Brighter = 2,
		/// <summary>Difference image that contains only features that are darker in the normalized input image than in the trained pattern image.  Pixels greater than zero indicate darker differences above the allowable threshold.  Brighter differences are clamped to zero.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectDifferenceImageConstants"]/constant[@name="cogPatInspectDifferenceImageDarker"]/CONTENT'
		Darker = 4,
		/// <summary>Create all difference images.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectDifferenceImageConstants"]/constant[@name="cogPatInspectDifferenceImageAll"]/CONTENT'
		All = -1,
	};

	/// <summary>
	///		<para>
	///		Interpolation modes for affine transforms applied to the region.
	///		</para>
	///		</summary>
	// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectInterpolationModeConstants"]/CONTENT'
	[Serializable]
	public enum CogPatInspectInterpolationModeConstants
	{
		/// <summary>This interpolation mode is provided for compatibility with older CogPatInspectPattern archives.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectInterpolationModeConstants"]/constant[@name="cogPatInspectInterpolationModeCompatibility"]/CONTENT'
		Compatibility = 0,
		/// <summary>Perform affine transform interpolation using bilinear algorithm.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectInterpolationModeConstants"]/constant[@name="cogPatInspectInterpolationModeBilinear"]/CONTENT'
		Bilinear = 1,
	};

	/// <summary>
	///		<para>
	///		Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.
	///		</para>
	///		</summary>
	// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordConstants"]/CONTENT'
	[Serializable]
	[Flags]
	public enum CogPatInspectLastRunRecordConstants
	{
		/// <summary>Do not include any non-diagnostic records in the LastRunRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordConstants"]/constant[@name="cogPatInspectLastRunRecordNone"]/CONTENT'
		None = 0,
		/// <summary>Include all match image(s) that were created during the last invocation of run in the LastRunRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordConstants"]/constant[@name="cogPatInspectLastRunRecordMatchImages"]/CONTENT'
		MatchImages = 2,
		/// <summary>Include a graphic representing the thresholded difference images to be displayed over the match image(s).  Each graphic pixel will be color coded to indicate the magnitude(M) of the grey scale difference, cyan(M=1) to red (M>=20).
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordConstants"]/constant[@name="cogPatInspectLastRunRecordDifferenceImagesAsGraphic"]/CONTENT'
		DifferenceImagesAsGraphic = 4,
		/// <summary>Include all thresholded difference image(s) that were created during the last invocation of run in the LastRunRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordConstants"]/constant[@name="cogPatInspectLastRunRecordDifferenceImages"]/CONTENT'
		DifferenceImages = 8,
		/// <summary>Include all unthresholded (raw) difference image(s) that were created during the last invocation of run in the LastRunRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordConstants"]/constant[@name="cogPatInspectLastRunRecordDifferenceImagesRaw"]/CONTENT'
		DifferenceImagesRaw = 16,
		/// <summary>Include a graphic representing the unthresholded (raw) difference images to be displayed over the match image(s).  Each graphic pixel will be color coded to indicate the magnitude(M) of the grey scale difference, cyan(M=1) to red (M>=20).
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordConstants"]/constant[@name="cogPatInspectLastRunRecordDifferenceImagesRawAsGraphic"]/CONTENT'
		DifferenceImagesRawAsGraphic = 32,
		/// <summary>Include a graphic representing the clipped mask on all of the result images in the LastRunRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordConstants"]/constant[@name="cogPatInspectLastRunRecordClippedMask"]/CONTENT'
		ClippedMask = 64,
		/// <summary>Include all non-diagnostic records in the LastRunRecord.
		/// 		</summary>
		// include file='CognexPatInspect.merged.xml' path='//enum[@name="CogPatInspectLastRunRecordConstants"]/constant[@name="cogPatInspectLastRunRecordAll"]/CONTENT'
		All = -1,
	};

}
