using System;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro;

/// <summary>
/// Interface to an object that provides direct pointer access to 16-bit image pixel memory.
/// </summary>
/// <remarks>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/CONTENT' />
/// </remarks>
[CogDocSummary("Interface to an object that provides direct pointer access to 16-bit image pixel memory.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/CONTENT' />")]
public interface ICogImage16PixelMemory : IDisposable {
	
    /// <summary>
    /// Returns the width of the pixel data.
    /// </summary>
    /// <value>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Width"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Width"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Width"]/ERROR_HRESULTS' />
    /// </exception>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Width"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Returns the width of the pixel data.")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Width\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Width\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Width\"]/ERROR_HRESULTS' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Width\"]/CONTENT' />")]
	int Width {get;}

    /// <summary>
    /// Returns the height of the pixel data.
    /// </summary>
    /// <value>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Height"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Height"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Height"]/ERROR_HRESULTS' />
    /// </exception>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Height"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Returns the height of the pixel data.")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Height\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Height\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Height\"]/ERROR_HRESULTS' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Height\"]/CONTENT' />")]
	int Height {get;}

    /// <summary>
    /// Returns the offset in pixels from one row to the next.
    /// May be positive or negative.
    /// </summary>
    /// <value>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Stride"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Stride"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Stride"]/ERROR_HRESULTS' />
    /// </exception>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Stride"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Returns the offset in pixels from one row to the next. May be positive or negative.")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Stride\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Stride\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Stride\"]/ERROR_HRESULTS' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Stride\"]/CONTENT' />")]
    int Stride {get;}

    /// <summary>
    /// Returns the address of the upper-left pixel.
    /// </summary>
    /// <value>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Scan0"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Scan0"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Scan0"]/ERROR_HRESULTS' />
    /// </exception>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16PixelMemory"]/function[@vbname="Scan0"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Returns the address of the upper-left pixel.")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Scan0\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Scan0\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Scan0\"]/ERROR_HRESULTS' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16PixelMemory\"]/function[@vbname=\"Scan0\"]/CONTENT' />")]
    IntPtr Scan0 {get;}
};
