using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro;

/// <summary>
/// &lt;include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphic"]/CONTENT' /&gt;
/// </summary>
[CogDocSummary("Interface to make an object renderable in a CogDisplay control.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/CONTENT' />")]
public interface ICogGraphic : ICogChangedEvent
{
    /// <summary>
    /// &lt;include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphic"]/function[@vbname="SelectedSpaceName"]/CONTENT' /&gt;
    /// </summary>
    [CogDocSummary("Coordinate space in which this shape is to be interpreted.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"SelectedSpaceName\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"SelectedSpaceName\"]/ERROR_HRESULTS' />")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"SelectedSpaceName\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"SelectedSpaceName\"]/EVENTS' />")]
    string SelectedSpaceName { get; set; }

    /// <summary>
    /// &lt;include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphic"]/function[@vbname="Visible"]/CONTENT' /&gt;
    /// </summary>
    [CogDocSummary("Visible property of this graphic.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"Visible\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"Visible\"]/ERROR_HRESULTS' />")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"Visible\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"Visible\"]/EVENTS' />")]
    bool Visible { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

    /// <summary>
    /// &lt;include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphic"]/function[@vbname="Color"]/CONTENT' /&gt;
    /// </summary>
    [CogDocSummary("Color of this graphic. Can be any OLE_COLOR.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"Color\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"Color\"]/ERROR_HRESULTS' />")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"Color\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"Color\"]/EVENTS' />")]
    CogColorConstants Color { get; set; }

    /// <summary>
    /// &lt;include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphic"]/function[@vbname="LineStyle"]/CONTENT' /&gt;
    /// </summary>
    [CogDocSummary("Line style of this graphic.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"LineStyle\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"LineStyle\"]/ERROR_HRESULTS' />")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"LineStyle\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"LineStyle\"]/EVENTS' />")]
    CogGraphicLineStyleConstants LineStyle { get; set; }

    /// <summary>
    /// &lt;include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphic"]/function[@vbname="LineWidthInScreenPixels"]/CONTENT' /&gt;
    /// </summary>
    [CogDocSummary("Line width (in screen pixels) of this graphic.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"LineWidthInScreenPixels\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"LineWidthInScreenPixels\"]/ERROR_HRESULTS' />")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"LineWidthInScreenPixels\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"LineWidthInScreenPixels\"]/EVENTS' />")]
    int LineWidthInScreenPixels { get; set; }

    /// <summary>
    /// &lt;include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphic"]/function[@vbname="CopyBase"]/CONTENT' /&gt;
    /// </summary>
    [CogDocSummary("Copy a graphic and its derived parameters.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"CopyBase\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"CopyBase\"]/ERROR_HRESULTS' />")]
    [CogDocParam("copyFlags", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"CopyBase\"]/parameter[@name=\"CopyFlags\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"CopyBase\"]/EVENTS' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphic\"]/function[@vbname=\"CopyBase\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    ICogGraphic CopyBase(CogCopyShapeConstants copyFlags);
}
