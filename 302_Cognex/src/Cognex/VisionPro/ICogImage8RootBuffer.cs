/*
 * Lets a caller hand an 8-bit pixel buffer it already holds to an image root. The caller gives the
 * dimensions, the first-row address, the row step and an optional IDisposable, which per the
 * summary is disposed once the memory is no longer needed. The inherited ICogImage8Root members,
 * Width, Height and GetRawPixelMemory, form the read side of the same root.
 */
namespace Cognex.VisionPro
{
	using System.Diagnostics.CodeAnalysis;
	using System;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// This interface mirrors ICogImage16RootBuffer for 8-bit data, and the two Initialize signatures
/// are identical.
/// </summary>
[CogDocSummaryAttribute("Interface to a root object that holds raw 8-bit pixel data of an image in a static buffer.")]
[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8RootBuffer\"]/CONTENT' />")]
public interface ICogImage8RootBuffer : ICogImage8Root
{
	/// <summary>
	/// scan0 is the third argument and stride the fourth, despite the order of the attributes
	/// above. Their differing types make a swapped call fail to compile. The summary permits a null
	/// disposable, and then no Dispose callback happens.
	/// </summary>
	[CogDocSummaryAttribute("Initializes the root with the buffered data. If the Disposable parameter is non-NULL, its Dispose method will be called when the memory is no longer needed.")]
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8RootBuffer\"]/function[@vbname=\"Initialize\"]/CONTENT' />")]
	[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8RootBuffer\"]/function[@vbname=\"Initialize\"]/EVENTS' />")]
	[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8RootBuffer\"]/function[@vbname=\"Initialize\"]/ERROR_HRESULTS' />")]
	[CogDocParamAttribute("width", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@name=\"Width\"]/CONTENT' />")]
	[CogDocParamAttribute("height", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@name=\"Height\"]/CONTENT' />")]
	[CogDocParamAttribute("stride", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@name=\"Stride\"]/CONTENT' />")]
	[CogDocParamAttribute("scan0", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@name=\"Scan0\"]/CONTENT' />")]
	[CogDocParamAttribute("disposable", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@name=\"Disposable\"]/CONTENT' />")]
	[CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8RootBuffer\"]/function[@vbname=\"Initialize\"]/parameter[@retval=\"1\"]/CONTENT' />")]
	void Initialize(int width, int height, IntPtr scan0, int stride, System.IDisposable disposable);
}
}
