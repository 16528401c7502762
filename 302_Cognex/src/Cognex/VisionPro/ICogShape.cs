/*
 * Declares the contract that geometric shapes share: each names the coordinate space it is read
 * in, measures distance from its boundary to a point, maps itself through a 2D transform, resizes
 * itself to an image or a rectangle, and reports an enclosing rectangle. It extends the
 * change-event interface, so code holding a shape can watch for edits made through these members.
 * The attributes add no behavior. Each one points a documentation section at a node in a merged
 * XML file, chosen by the interface name and a vbname that matches the member.
 */
namespace Cognex.VisionPro
{
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;

    /// <summary>
    /// The type-level remarks address the interface node itself, with no function step. The include
    /// string is plain text and is not tied to the C# name, so a rename leaves it pointing at the
    /// old node until it is edited.
    /// </summary>
    [ CogDocSummaryAttribute("Base interface for all shapes.")]

    [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/CONTENT' />" )]

    public interface ICogShape : Cognex.VisionPro.ICogChangedEvent
    {
        /// <summary>
        /// This is the only member here that carries the filter threshold attribute, set to the
        /// Typical level. It is a read-write string, so which space names are accepted is decided
        /// by implementers and not by this interface.
        /// </summary>
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"SelectedSpaceName\"]/CONTENT' />" )]
        [ CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"SelectedSpaceName\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"SelectedSpaceName\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocSummaryAttribute("Coordinate space in which this shape is to be interpreted.")]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"SelectedSpaceName\"]/EVENTS' />" ) ]
        [ CogFilterThresholdAttribute( CogFilterThresholdConstants.Typical) ] 
        string SelectedSpaceName { get; set; }


        /// <summary>
        /// Arguments arrive as x then y, while the parameter attributes list y before x. Attribute
        /// order has no effect, because each parameter attribute is matched by its first string, so
        /// renaming x or y means editing that string too. For a closed shape, a caller can test
        /// containment by checking for a result below zero: -2.5 means the point lies 2.5 units
        /// inside the nearest boundary.
        /// </summary>
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"DistanceToPoint\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocParamAttribute("y", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"DistanceToPoint\"]/parameter[@name=\"Y\"]/CONTENT' />" ) ]
        [ CogDocParamAttribute("x", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"DistanceToPoint\"]/parameter[@name=\"X\"]/CONTENT' />" ) ]
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"DistanceToPoint\"]/CONTENT' />" ) ]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"DistanceToPoint\"]/EVENTS' />" ) ]
        [ CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"DistanceToPoint\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocSummaryAttribute("Shortest distance from a boundary of this shape to the given point. Points within closed shapes return a distance less than zero.")]
        double DistanceToPoint( double x, double y );
        
        /// <summary>
        /// The return type is ICogShape, so the result is not guaranteed to be the receiver's
        /// concrete type, and callers that need a specific type must check or cast it. copyFlags
        /// uses the same enumeration as EnclosingRectangle, so both outputs can be requested under
        /// one set of copy options.
        /// </summary>
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"Map\"]/CONTENT' />" ) ]
        [ CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"Map\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocParamAttribute("copyFlags", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"Map\"]/parameter[@name=\"CopyFlags\"]/CONTENT' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"Map\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocParamAttribute("transform", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"Map\"]/parameter[@name=\"Transform\"]/CONTENT' />" ) ]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"Map\"]/EVENTS' />" ) ]
        [ CogDocSummaryAttribute("Maps this shape through the given transform.")]
        ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags);
        
        
        /// <summary>
        /// The scales multiply the default size rather than setting absolute sizes. For example,
        /// xScale 0.5 with yScale 1.0 asks for half the default extent along x and the full default
        /// along y. The default depends on both the image and SelectedSpaceName, so set the space
        /// name before calling, or the fit is worked out in whatever space is current.
        /// </summary>
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToImage\"]/CONTENT' />" ) ]
        [ CogDocParamAttribute("xScale", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToImage\"]/parameter[@name=\"XScale\"]/CONTENT' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToImage\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocParamAttribute("image", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToImage\"]/parameter[@name=\"Image\"]/CONTENT' />" ) ]
        [ CogDocParamAttribute("yScale", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToImage\"]/parameter[@name=\"YScale\"]/CONTENT' />" ) ]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToImage\"]/EVENTS' />" ) ]
        [ CogDocSummaryAttribute("Adjust the shape's geometric properties such that its default size is based on the image and its SelectedSpaceName. XScale and YScale are multipliers where 1.0 designates 100% scaling.")]
        [ CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToImage\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        void FitToImage(Cognex.VisionPro.ICogImage image, double xScale, double yScale);
        
        
        /// <summary>
        /// This takes a CogRectangle, the same type that EnclosingRectangle returns. One shape's
        /// enclosing rectangle can therefore be passed straight to another shape's FitToBoundingBox
        /// to fit it into the same area.
        /// </summary>
        [ CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToBoundingBox\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocParamAttribute("boundingRectangle", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToBoundingBox\"]/parameter[@name=\"BoundingRectangle\"]/CONTENT' />" ) ]
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToBoundingBox\"]/CONTENT' />" ) ]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToBoundingBox\"]/EVENTS' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"FitToBoundingBox\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocSummaryAttribute("Adjust the shape's geometric properties so that the shape fits inside passed in rectangle.")]
        void FitToBoundingBox(Cognex.VisionPro.CogRectangle boundingRectangle);


        /// <summary>
        /// The result is typed as the concrete CogRectangle rather than ICogShape, so rectangle
        /// members can be used on it without a cast. copyFlags plays the same role here as in Map.
        /// </summary>
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"EnclosingRectangle\"]/EVENTS' />" ) ]
        [ CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"EnclosingRectangle\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocParamAttribute("copyFlags", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"EnclosingRectangle\"]/parameter[@name=\"CopyFlags\"]/CONTENT' />" ) ]
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"EnclosingRectangle\"]/CONTENT' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShape\"]/function[@vbname=\"EnclosingRectangle\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocSummaryAttribute("Minimum enclosing rectangle of this shape.")]
        Cognex.VisionPro.CogRectangle EnclosingRectangle( CogCopyShapeConstants copyFlags );
    } 
}
