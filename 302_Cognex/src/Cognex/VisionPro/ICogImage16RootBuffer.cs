/*
 * Declares how a caller hands a block of 16-bit pixel memory it already holds to an image root.
 * The caller supplies the width, the height, the address of the first row and the row step. It can
 * also pass an optional object, and per the summary that object is disposed once the root no
 * longer needs the memory. The interface adds only this setup step to ICogImage16Root, and the
 * inherited members form the read side of the same root.
 */
namespace Cognex.VisionPro
{
	using System.Diagnostics.CodeAnalysis;
	using System;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Initialize is the only member added here, so it is the only way this interface supplies a pixel
/// buffer. Everything that reads the data comes from ICogImage16Root.
/// </summary>
[CogDocSummaryAttribute("Interface to a root object that holds raw 16-bit pixel data of an image in a static buffer.")]
[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16RootBuffer\"]/CONTENT' />")]
public interface ICogImage16RootBuffer : ICogImage16Root
{
	/// <summary>
	/// scan0 is the third argument and stride the fourth, although the documentation attributes
	/// list stride first. The two have different types, so a swapped call fails to compile. The
	/// summary allows a null disposable, and then no Dispose callback happens when the memory is
	/// released.
	/// </summary>
	[CogDocSummaryAttribute("Initializes the root with the buffered data. If the Disposable parameter is non-NULL, its Dispose method will be called when the memory is no longer needed.")]
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16RootBuffer\"]/function[@vbname=\"Initialize\"]/CONTENT' />")]
	[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16RootBuffer\"]/function[@vbname=\"Initialize\"]/ERROR_HRESULTS' />")]
	[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16RootBuffer\"]/function[@vbname=\"Initialize\"]/EVENTS' />")]
	[CogDocParamAttribute("width", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@name=\"Width\"]/CONTENT' />")]
	[CogDocParamAttribute("height", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@name=\"Height\"]/CONTENT' />")]
	[CogDocParamAttribute("stride", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@name=\"Stride\"]/CONTENT' />")]
	[CogDocParamAttribute("scan0", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@name=\"Scan0\"]/CONTENT' />")]
	[CogDocParamAttribute("disposable", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@name=\"Disposable\"]/CONTENT' />")]
	[CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@retval=\"1\"]/CONTENT' />")]
	void Initialize(int width, int height, IntPtr scan0, int stride, System.IDisposable disposable);
}
}
