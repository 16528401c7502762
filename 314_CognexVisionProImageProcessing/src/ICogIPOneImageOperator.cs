namespace Cognex.VisionPro.ImageProcessing
{
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Exceptions;
	using Cognex.VisionPro.Exceptions.Internal;
	using Cognex.VisionPro.Implementation.Internal;

	/// <summary>
	/// Common interface for all one image operators.
	/// </summary>
	[CogDocSummaryAttribute("Common interface for all one image operators.")]
	[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageOperator\"]/CONTENT' />")]
	public interface ICogIPOneImageOperator : ICogIPOneImageOperatorParams
	{
		/// <summary>
		/// Perform a single image operation using the input image and region to produce the output image.
		/// </summary>
		[CogDocSummaryAttribute("Perform a single image operation using the input image and region to produce the output image.")]
		[CogDocParamAttribute("inputImage", "<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageOperator\"]/function[@vbname=\"Execute\"]/parameter[@name=\"InputImage\"]/CONTENT' />")]
		[CogDocParamAttribute("region", "<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageOperator\"]/function[@vbname=\"Execute\"]/parameter[@name=\"Region\"]/CONTENT' />")]
		[CogDocParamAttribute("regionMode", "<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageOperator\"]/function[@vbname=\"Execute\"]/parameter[@name=\"RegionMode\"]/CONTENT' />")]
		[CogDocReturnsAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageOperator\"]/function[@vbname=\"Execute\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageOperator\"]/function[@vbname=\"Execute\"]/CONTENT' />")]
		[CogDocExceptionAttribute("Txmog", "<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageOperator\"]/function[@vbname=\"Execute\"]/ERROR_HRESULTS' />")]
		[CogDocEventAttribute("Txmog", "<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageOperator\"]/function[@vbname=\"Execute\"]/EVENTS' />")]
		ICogImage  Execute(ICogImage inputImage, CogRegionModeConstants regionMode, ICogRegion region);
	}
}
