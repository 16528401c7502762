using System.Runtime.InteropServices;

using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro;

/// <summary>
/// Interface to a root object that holds raw 16-bit pixel data of an image.
/// </summary>
/// <remarks>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/CONTENT' />
/// </remarks>
[CogDocSummary("Interface to a root object that holds raw 16-bit pixel data of an image.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/CONTENT' />")]
public interface ICogImage16Root {

    /// <summary>
    /// Returns the width of the pixel data.
    /// </summary>
    /// <value>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="Width"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="Width"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="Width"]/ERROR_HRESULTS' />
    /// </exception>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="Width"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Returns the width of the pixel data.")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"Width\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"Width\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"Width\"]/ERROR_HRESULTS' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"Width\"]/CONTENT' />")]
    int Width { get; }

    /// <summary>
    /// Returns the height of the pixel data.
    /// </summary>
    /// <value> 
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="Height"]/parameter[@retval="1"]/CONTENT' />
    /// </value>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="Height"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="Height"]/ERROR_HRESULTS' />
    /// </exception>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="Height"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Returns the height of the pixel data.")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"Height\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"Height\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"Height\"]/ERROR_HRESULTS' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"Height\"]/CONTENT' />")]
    int Height { get; }

    /// <summary>
    /// Gets an object that can be used to directly access the raw pixel data.
    /// The caller MUST call Dispose on this object when finished with it.
    /// </summary>
    /// <param name="height"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="GetRawPixelMemory"]/parameter[@name="Height"]/CONTENT' /></param>
    /// <param name="pixelMemory"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="GetRawPixelMemory"]/parameter[@name="PixelMemory"]/CONTENT' /></param>
    /// <param name="dataMode"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="GetRawPixelMemory"]/parameter[@name="DataMode"]/CONTENT' /></param>
    /// <param name="width"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="GetRawPixelMemory"]/parameter[@name="Width"]/CONTENT' /></param>
    /// <param name="x"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="GetRawPixelMemory"]/parameter[@name="X"]/CONTENT' /></param>
    /// <param name="y"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="GetRawPixelMemory"]/parameter[@name="Y"]/CONTENT' /></param>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="GetRawPixelMemory"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="GetRawPixelMemory"]/ERROR_HRESULTS' />
    /// </exception>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16Root"]/function[@vbname="GetRawPixelMemory"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Gets an object that can be used to directly access the raw pixel data. The caller MUST call Dispose on this object when finished with it.")]
    [CogDocParam("height", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"Height\"]/CONTENT' />")]
    [CogDocParam("pixelMemory", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"PixelMemory\"]/CONTENT' />")]
    [CogDocParam("dataMode", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"DataMode\"]/CONTENT' />")]
    [CogDocParam("width", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"Width\"]/CONTENT' />")]
    [CogDocParam("x", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"X\"]/CONTENT' />")]
    [CogDocParam("y", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@name=\"Y\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"GetRawPixelMemory\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"GetRawPixelMemory\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"GetRawPixelMemory\"]/ERROR_HRESULTS' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16Root\"]/function[@vbname=\"GetRawPixelMemory\"]/CONTENT' />")]
    void GetRawPixelMemory(
        CogImageDataModeConstants dataMode, int x, int y, int width, int height, 
        [Out] out ICogImage16PixelMemory pixelMemory);
}
