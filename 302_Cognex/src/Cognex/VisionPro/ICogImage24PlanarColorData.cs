/*
 * Describes how a planar colour image exposes its three 8-bit planes for direct access. One call
 * over a rectangle, with a CogImageDataModeConstants mode, returns three separate
 * ICogImage8PixelMemory objects, one for each plane. Each object carries its own Scan0, Stride,
 * Width and Height. Each is IDisposable, and per the summary the caller must dispose every one of
 * them.
 */
namespace Cognex.VisionPro
{
	using System.Diagnostics.CodeAnalysis;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// This interface has no base interface. ICogImage8GreyData returns a single pixel-memory object,
/// but this interface returns its planes through out parameters, so one call yields all three.
/// </summary>
[CogDocSummaryAttribute("Interface that allows direct access to all three planes of 8-bit image data.")]
[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/CONTENT' />")]
public interface ICogImage24PlanarColorData
{
	/// <summary>
	/// The rectangle is given as x, y, width and height, in the same order as the grey and raw-root
	/// methods. The out parameters fill pixelMemory0, pixelMemory1 and pixelMemory2, and the
	/// signature fixes no colour meaning for any index. Each of the three must be disposed
	/// separately, for example with three using blocks or with a finally that disposes whichever
	/// are non-null if a later step throws.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Get objects that can be used to directly access each plane of pixel memory. The caller MUST call Dispose on each of these objects when finished with them.")]
	[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/EVENTS' />")]
	[CogDocParamAttribute("dataMode", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/parameter[@name=\"DataMode\"]/CONTENT' />")]
	[CogDocParamAttribute("x", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/parameter[@name=\"X\"]/CONTENT' />")]
	[CogDocParamAttribute("y", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/parameter[@name=\"Y\"]/CONTENT' />")]
	[CogDocParamAttribute("width", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/parameter[@name=\"Width\"]/CONTENT' />")]
	[CogDocParamAttribute("height", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/parameter[@name=\"Height\"]/CONTENT' />")]
	[CogDocParamAttribute("pixelMemory0", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/parameter[@name=\"PixelMemory0\"]/CONTENT' />")]
	[CogDocParamAttribute("pixelMemory1", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/parameter[@name=\"PixelMemory1\"]/CONTENT' />")]
	[CogDocParamAttribute("pixelMemory2", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/parameter[@name=\"PixelMemory2\"]/CONTENT' />")]
	[CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/parameter[@retval=\"1\"]/CONTENT' />")]
	[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage24PlanarColorData\"]/function[@vbname=\"Get24PlanarColorPixelMemory\"]/ERROR_HRESULTS' />")]
	void Get24PlanarColorPixelMemory(CogImageDataModeConstants dataMode, int x, int y, int width, int height, out ICogImage8PixelMemory pixelMemory0, out ICogImage8PixelMemory pixelMemory1, out ICogImage8PixelMemory pixelMemory2);
}
}
