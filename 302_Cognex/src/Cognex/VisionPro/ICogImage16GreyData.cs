using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro;

/// <summary>
/// Interface that allows direct access to 16-bit grey scale pixel data.
/// </summary>
/// <remarks>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16GreyData"]/CONTENT' />
/// </remarks>
[CogDocSummary("Interface that allows direct access to 16-bit grey scale pixel data.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16GreyData\"]/CONTENT' />")]
public interface ICogImage16GreyData {
    /// <summary>
    /// Gets an object that can be used to directly access pixel memory.
    /// The caller MUST call Dispose on this object when finished with it.
    /// </summary>
    /// <param name="height"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16GreyData"]/function[@vbname="Get16GreyPixelMemory"]/parameter[@name="Height"]/CONTENT' /></param>
    /// <param name="y"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16GreyData"]/function[@vbname="Get16GreyPixelMemory"]/parameter[@name="Y"]/CONTENT' /></param>
    /// <param name="dataMode"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16GreyData"]/function[@vbname="Get16GreyPixelMemory"]/parameter[@name="DataMode"]/CONTENT' /></param>
    /// <param name="width"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16GreyData"]/function[@vbname="Get16GreyPixelMemory"]/parameter[@name="Width"]/CONTENT' /></param>
    /// <param name="x"><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16GreyData"]/function[@vbname="Get16GreyPixelMemory"]/parameter[@name="X"]/CONTENT' /></param>
    /// <returns><include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16GreyData"]/function[@vbname="Get16GreyPixelMemory"]/parameter[@retval="1"]/CONTENT' /></returns>
    /// <permission cref="System.Security.PermissionSet">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16GreyData"]/function[@vbname="Get16GreyPixelMemory"]/EVENTS' />
    /// </permission>
    /// <exception cref="Cognex.VisionPro.CogException">
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16GreyData"]/function[@vbname="Get16GreyPixelMemory"]/ERROR_HRESULTS' />
    /// </exception>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogImage16GreyData"]/function[@vbname="Get16GreyPixelMemory"]/CONTENT' />
    /// </remarks>
    [CogDocSummary("Gets an object that can be used to directly access pixel memory. The caller MUST call Dispose on this object when finished with it.")]
    [CogDocParam("height", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16GreyData\"]/function[@vbname=\"Get16GreyPixelMemory\"]/parameter[@name=\"Height\"]/CONTENT' />")]
    [CogDocParam("y", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16GreyData\"]/function[@vbname=\"Get16GreyPixelMemory\"]/parameter[@name=\"Y\"]/CONTENT' />")]
    [CogDocParam("dataMode", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16GreyData\"]/function[@vbname=\"Get16GreyPixelMemory\"]/parameter[@name=\"DataMode\"]/CONTENT' />")]
    [CogDocParam("width", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16GreyData\"]/function[@vbname=\"Get16GreyPixelMemory\"]/parameter[@name=\"Width\"]/CONTENT' />")]
    [CogDocParam("x", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16GreyData\"]/function[@vbname=\"Get16GreyPixelMemory\"]/parameter[@name=\"X\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16GreyData\"]/function[@vbname=\"Get16GreyPixelMemory\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16GreyData\"]/function[@vbname=\"Get16GreyPixelMemory\"]/EVENTS' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16GreyData\"]/function[@vbname=\"Get16GreyPixelMemory\"]/ERROR_HRESULTS' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogImage16GreyData\"]/function[@vbname=\"Get16GreyPixelMemory\"]/CONTENT' />")]
    ICogImage16PixelMemory Get16GreyPixelMemory(
        CogImageDataModeConstants dataMode, int x, int y, int width, int height);
}
