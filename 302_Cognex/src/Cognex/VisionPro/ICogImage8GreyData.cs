/*
 * Declares single-plane 8-bit grey access. Given a data mode and a rectangle, an implementer
 * returns one ICogImage8PixelMemory, through which the caller works with pixels by address and
 * which the caller then disposes.
 */
namespace Cognex.VisionPro
{
	using System.Diagnostics.CodeAnalysis;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// This interface has no base interface. ICogImage8Root.GetRawPixelMemory and the planar colour
/// interface return the same ICogImage8PixelMemory type, so pixel-walking code can be shared among
/// all three.
/// </summary>
[CogDocSummaryAttribute("Interface that allows direct access to 8-bit grey scale pixel data.")]
[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8GreyData\"]/CONTENT' />")]
public interface ICogImage8GreyData
{
	/// <summary>
	/// The result is the return value, whereas GetRawPixelMemory uses an out parameter. The Width,
	/// Height and Stride of the returned object describe the region it actually covers.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8GreyData\"]/function[@vbname=\"Get8GreyPixelMemory\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Gets an object that can be used to directly access pixel memory. The caller MUST call Dispose on this object when finished with it.")]
	[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8GreyData\"]/function[@vbname=\"Get8GreyPixelMemory\"]/EVENTS' />")]
	[CogDocParamAttribute("dataMode", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8GreyData\"]/function[@vbname=\"Get8GreyPixelMemory\"]/parameter[@name=\"DataMode\"]/CONTENT' />")]
	[CogDocParamAttribute("x", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8GreyData\"]/function[@vbname=\"Get8GreyPixelMemory\"]/parameter[@name=\"X\"]/CONTENT' />")]
	[CogDocParamAttribute("y", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8GreyData\"]/function[@vbname=\"Get8GreyPixelMemory\"]/parameter[@name=\"Y\"]/CONTENT' />")]
	[CogDocParamAttribute("width", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8GreyData\"]/function[@vbname=\"Get8GreyPixelMemory\"]/parameter[@name=\"Width\"]/CONTENT' />")]
	[CogDocParamAttribute("height", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8GreyData\"]/function[@vbname=\"Get8GreyPixelMemory\"]/parameter[@name=\"Height\"]/CONTENT' />")]
	[CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8GreyData\"]/function[@vbname=\"Get8GreyPixelMemory\"]/parameter[@retval=\"1\"]/CONTENT' />")]
	[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8GreyData\"]/function[@vbname=\"Get8GreyPixelMemory\"]/ERROR_HRESULTS' />")]
	ICogImage8PixelMemory Get8GreyPixelMemory(CogImageDataModeConstants dataMode, int x, int y, int width, int height);
}
}
