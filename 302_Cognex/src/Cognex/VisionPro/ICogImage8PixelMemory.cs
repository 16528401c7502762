/*
 * Defines the handle through which all 8-bit pixel access in these interfaces happens. It bundles
 * a starting address, a row step and the region's dimensions with IDisposable. The grey, raw-root
 * and planar colour accessors all return this type. Every method that returns it requires the
 * caller to dispose it, and disposal ends the caller's use of the object.
 */
namespace Cognex.VisionPro
{
	using System.Diagnostics.CodeAnalysis;
	using System;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Because this inherits System.IDisposable, a using block around each returned object meets the
/// must-dispose rule of the methods that produce it.
/// </summary>
[CogDocSummaryAttribute("Interface to an object that provides direct pointer access to 8-bit image pixel memory.")]
[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/CONTENT' />")]
public interface ICogImage8PixelMemory : System.IDisposable
{
	/// <summary>
	/// Number of pixels in each row of the region. Together with Height, it bounds the column and
	/// row indices that a loop over Scan0 may visit.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Width\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Returns the width of the pixel data.")]
	[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Width\"]/parameter[@retval=\"1\"]/CONTENT' />")]
	[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Width\"]/ERROR_HRESULTS' />")]
	[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Width\"]/EVENTS' />")]
	int Width { get; }
	/// <summary>
	/// Number of rows in the region, so row indices run from 0 to Height minus 1.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Height\"]/CONTENT' />")]
	[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Height\"]/parameter[@retval=\"1\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Returns the height of the pixel data.")]
	[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Height\"]/ERROR_HRESULTS' />")]
	[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Height\"]/EVENTS' />")]
	int Height { get; }
	/// <summary>
	/// Raw unmanaged address of the upper-left pixel. Reading through it needs unsafe code or
	/// Marshal calls, and nothing on this interface checks bounds.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Scan0\"]/CONTENT' />")]
	[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Scan0\"]/ERROR_HRESULTS' />")]
	[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Scan0\"]/EVENTS' />")]
	[CogDocSummaryAttribute("Returns the address of the upper-left pixel.")]
	[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Scan0\"]/parameter[@retval=\"1\"]/CONTENT' />")]
	IntPtr Scan0 { get; }
	/// <summary>
	/// Stride counts pixels and an 8-bit pixel is one byte, so pixel (column c, row r) sits at
	/// Scan0 plus r times Stride plus c. For example, Stride -640 with r 2 and c 3 gives Scan0
	/// minus 1277, because a negative stride means rows run toward lower addresses. Width and
	/// Stride are separate values, so advance rows by Stride, not Width.
	/// </summary>
	[CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Stride\"]/CONTENT' />")]
	[CogDocSummaryAttribute("Returns the offset in pixels from one row to the next. May be positive or negative.")]
	[CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Stride\"]/ERROR_HRESULTS' />")]
	[CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Stride\"]/EVENTS' />")]
	[CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage8PixelMemory\"]/function[@vbname=\"Stride\"]/parameter[@retval=\"1\"]/CONTENT' />")]
	int Stride { get; }
}
}
