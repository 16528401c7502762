/*
 * Describes an image root holding 8-bit pixel data. It reports its full width and height and
 * returns a disposable ICogImage8PixelMemory for a requested rectangle and data mode. Width and
 * Height give the extent within which a rectangle for GetRawPixelMemory can be chosen.
 * ICogImage8RootBuffer builds on this interface by adding a way to initialise the root from a
 * buffer the caller already holds.
 */
namespace Cognex.VisionPro
{
	using System.Diagnostics.CodeAnalysis;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// This is the base interface of ICogImage8RootBuffer, so any root buffer can be passed wherever an
/// ICogImage8Root is expected.
/// </summary>
[CogDocSummaryAttribute("Interface to a root object that holds raw 8-bit pixel data of an image.")]
[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/CONTENT' />")]
public interface ICogImage8Root
{
	/// <summary>
	/// Width of the whole root. It is separate from the Width of any pixel-memory object obtained
	/// from it for a sub-rectangle.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"Width\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Returns the width of the pixel data.")]
	[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"Width\"]/parameter[@retval=\"1\"]/CONTENT' />")]
	[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"Width\"]/ERROR_HRESULTS' />")]
	[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"Width\"]/EVENTS' />")]
	int Width { get; }
	/// <summary>
	/// Height of the whole root, which is likewise independent of the Height a returned
	/// pixel-memory object reports.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"Height\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Returns the height of the pixel data.")]
	[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"Height\"]/parameter[@retval=\"1\"]/CONTENT' />")]
	[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"Height\"]/ERROR_HRESULTS' />")]
	[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"Height\"]/EVENTS' />")]
	int Height { get; }
	/// <summary>
	/// The result comes back through an out parameter, whereas Get8GreyPixelMemory returns it
	/// directly. Per the summary the caller must dispose the out object. If code between this call
	/// and disposal can throw, a using block or try/finally still releases it.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"GetRawPixelMemory\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Gets an object that can be used to directly access the raw pixel data. The caller MUST call Dispose on this object when finished with it.")]
	[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"GetRawPixelMemory\"]/EVENTS' />")]
	[CogDocParamAttribute("dataMode", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"DataMode\"]/CONTENT' />")]
	[CogDocParamAttribute("x", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"X\"]/CONTENT' />")]
	[CogDocParamAttribute("y", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"Y\"]/CONTENT' />")]
	[CogDocParamAttribute("width", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"Width\"]/CONTENT' />")]
	[CogDocParamAttribute("height", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"Height\"]/CONTENT' />")]
	[CogDocParamAttribute("pixelMemory", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"PixelMemory\"]/CONTENT' />")]
	[CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@retval=\"1\"]/CONTENT' />")]
	[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8Root\"]/function[@vbname=\"GetRawPixelMemory\"]/ERROR_HRESULTS' />")]
	void GetRawPixelMemory(CogImageDataModeConstants dataMode, int x, int y, int width, int height, out ICogImage8PixelMemory pixelMemory);
}
}
