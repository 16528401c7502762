namespace Cognex.VisionPro.Interop {
    using System.Linq;
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;
    using System.Security;
    using stdole;
    /// <summary>
    /// Coclass for the interface <see cref="ICogGeneralContour"/>.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGeneralContourEvents\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    [Guid("2D2CD069-6290-4960-B012-9A39EF55F81C")]
    [SuppressUnmanagedCodeSecurity]
    public class CogGeneralContourClass : ICogGeneralContour, CogGeneralContour, ICogChangeEvent_Event, ICogGraphicMultiPen, ICogInternalTags, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogGeneralContourEvents_Event, ICogGraphicInteractiveEvents_Event {
/// <summary>
/// Make a <see cref="ICogShapeModel"/> from this shape to be used by the CogPMAlignTool and CogFindShape
/// </summary>
/// <param name="Weight">Relative weight of this shape model when computing a composite model. Typically 1.0 for the first model and 0.0 for additional models.</param>
/// <param name="Polarity">Specify which shape polarity to use, light-to-dark or dark-to-light or specify undefined to use the general contour natural light-to-dark polarity</param>
/// <param name="CopyShape">if CopyShape is true then a copy of 'this' is made in the returned model. if false then the returned model is created based on 'this'.
/// Making a copy removes the link in the resulting model to 'this'. However copying for certain shapes such as contour can take a significant amount of time
/// because it stores additional acceleration structures that make operations runtime faster. </param>
/// <returns>An <see cref="ICogShapeModel"/> that can be used by the CogPMAlignTool and CogFindShape</returns>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(17059911)]
public virtual extern ICogShapeModel MakeShapeModel([In] double Weight = 1.0, [In] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [In] bool CopyShape = true);

/// <summary>
/// Creates a O(n) <see cref="CogGeneralContourSegmentIterator"/> which can be used to iterator through the contour segments.
/// </summary>
/// <param name="InitialSegmentIndex">First <see cref="CogGeneralContourSegment"/> index to return.  Assumes index is zero relative.</param>
/// <returns><see cref="CogGeneralContourSegmentIterator"/></returns>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059895)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern CogGeneralContourSegmentIterator CreateSegmentIterator([In] int InitialSegmentIndex = 0);

/// <summary>
/// Adds a line segment before the specified input <see cref="CogGeneralContourSegmentIterator"/> and connect the newly created line segment
/// to the passed in <see cref="CogGeneralContourSegmentIterator"/>. Note, when adding a new line segment the start and end flags must be
/// neighbors in the proper direction (e.g. flag1=top, flag2=right).
/// </summary>
/// <param name="NextSegment"><see cref="CogGeneralContourSegmentIterator"/> that defines the location before which we want to add the new line segment.</param>
/// <param name="StartFlags"><see cref="CogGeneralContourVertexConstants"/> indicates a start vertex edge or corner location for new line segment.</param>
/// <param name="StartX">Line segment start vertex location X</param>
/// <param name="StartY">Line segment start vertex location Y</param>
/// <param name="EndFlags"><see cref="CogGeneralContourVertexConstants"/> indicates a end vertex edge or corner location for new line segment.</param>
/// <param name="EndX">Line segment end vertex location X</param>
/// <param name="EndY">Line segment end vertex location Y</param>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059896)]
public virtual extern void AddLineSegment(
[In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContourSegmentIterator NextSegment, 
[In] CogGeneralContourVertexConstants StartFlags, 
[In] double StartX, 
[In] double StartY, 
[In] CogGeneralContourVertexConstants EndFlags, 
[In] double EndX, 
[In] double EndY);

/// <summary>
/// Adds an elliptical arc segment before the specified input <see cref="CogGeneralContourSegmentIterator"/> and connect the newly created elliptical arc segment
/// to the passed in <see cref="CogGeneralContourSegmentIterator"/>. Note, when adding a new elliptical arc segment the start and end flags must be
/// neighbors in the proper direction (e.g. flag1=top, flag2=right).
/// </summary>
/// <param name="NextSegment"><see cref="CogGeneralContourSegmentIterator"/> that defines the location before which we want to add the new elliptical arc segment.</param>
/// <param name="StartFlags"><see cref="CogGeneralContourVertexConstants"/> indicates a start vertex edge or corner location for new line segment.</param>
/// <param name="StartX">Elliptical arc segment start vertex location X</param>
/// <param name="StartY">Elliptical arc segment start vertex location Y</param>
/// <param name="MidpointX">Elliptical arc segment midpoint location X</param>
/// <param name="MidpointY">Elliptical arc segment midpoint location Y</param>
/// <param name="EndFlags"><see cref="CogGeneralContourVertexConstants"/> indicates a end vertex edge or corner location for new line segment.</param>
/// <param name="EndX">Elliptical arc segment end vertex location X</param>
/// <param name="EndY">Elliptical arc segment end vertex location Y</param>
/// <param name="EllipseFraction">Elliptical arc segment fraction of underling ellipse (1.0 for full, 0.5 for half), must be zero or larger</param>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059897)]
public virtual extern void AddEllipticalArcSegment(
[In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContourSegmentIterator NextSegment, 
[In] CogGeneralContourVertexConstants StartFlags, 
[In] double StartX, 
[In] double StartY, 
[In] double MidpointX, 
[In] double MidpointY, 
[In] CogGeneralContourVertexConstants EndFlags, 
[In] double EndX, 
[In] double EndY, 
[In] double EllipseFraction);

/// <summary>
/// Replace a segment with a new line segment. Note, when replacing a line segment with a new line segment the start and end flags must be
/// neighbors in the proper direction (e.g. flag1=top, flag2=right).
/// </summary>
/// <param name="ReplaceSegment"><see cref="CogGeneralContourSegmentIterator"/> that defines the location of the segment we want to replace.</param>
/// <param name="StartFlags"><see cref="CogGeneralContourVertexConstants"/> indicates a start vertex edge or corner location for new line segment.</param>
/// <param name="StartX">Line segment start vertex location X</param>
/// <param name="StartY">Line segment start vertex location Y</param>
/// <param name="EndFlags"><see cref="CogGeneralContourVertexConstants"/> indicates a end vertex edge or corner location for new line segment.</param>
/// <param name="EndX">Line segment end vertex location X</param>
/// <param name="EndY">Line segment end vertex location Y</param>
/// <returns>This operation removes the old segment and returns a <see cref="CogGeneralContourSegmentIterator"/> positioned at the previous segment.</returns>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059932)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern CogGeneralContourSegmentIterator ReplaceSegmentWithLineSegment(
[In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContourSegmentIterator ReplaceSegment, 
[In] CogGeneralContourVertexConstants StartFlags, 
[In] double StartX, 
[In] double StartY, 
[In] CogGeneralContourVertexConstants EndFlags, 
[In] double EndX, 
[In] double EndY);

/// <summary>
/// Replace a segment with a new elliptical arc segment. Note, when replacing an elliptical arc segment with a new elliptical arc segment the start and end 
/// flags must be neighbors in the proper direction (e.g. flag1=top, flag2=right).
/// </summary>
/// <param name="ReplaceSegment"><see cref="CogGeneralContourSegmentIterator"/> that defines the location of the segment we want to replace.</param>
/// <param name="StartFlags"><see cref="CogGeneralContourVertexConstants"/> indicates a start vertex edge or corner location for new line segment.</param>
/// <param name="StartX">Elliptical arc segment start vertex location X</param>
/// <param name="StartY">Elliptical arc segment start vertex location Y</param>
/// <param name="MidpointX">Elliptical arc segment midpoint location X</param>
/// <param name="MidpointY">Elliptical arc segment midpoint location Y</param>
/// <param name="EndFlags"><see cref="CogGeneralContourVertexConstants"/> indicates a end vertex edge or corner location for new line segment.</param>
/// <param name="EndX">Elliptical arc segment end vertex location X</param>
/// <param name="EndY">Elliptical arc segment end vertex location Y</param>
/// <param name="EllipseFraction">Elliptical arc segment fraction of underling ellipse (1.0 for full, 0.5 for half), must be zero or larger</param>
/// <returns>This operation removes the old segment and returns a <see cref="CogGeneralContourSegmentIterator"/> positioned at the previous segment.</returns>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059933)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern CogGeneralContourSegmentIterator ReplaceSegmentWithEllipticalArcSegment(
[In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContourSegmentIterator ReplaceSegment, 
[In] CogGeneralContourVertexConstants StartFlags, 
[In] double StartX, 
[In] double StartY, 
[In] double MidpointX, 
[In] double MidpointY, 
[In] CogGeneralContourVertexConstants EndFlags, 
[In] double EndX, 
[In] double EndY, 
[In] double EllipseFraction);

/// <summary>
/// Removes the segment which the <see cref="CogGeneralContourSegmentIterator"/> is currently pointing at.
/// </summary>
/// <returns><see cref="CogGeneralContourSegmentIterator"/> positioned at previous contour segment once segment is removed.</returns>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059898)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern CogGeneralContourSegmentIterator RemoveSegment([In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContourSegmentIterator ContourSegment);

/// <summary>
/// Basically Removes all segments starting before the passed in <see cref="CogGeneralContourSegmentIterator"/> and ending after the passed in 
/// <see cref="CogGeneralContourSegmentIterator"/> including the segment which the <see cref="CogGeneralContourSegmentIterator"/> is currently pointing at. 
/// Use ContourSegment.SegmentNext() who go to the next contour segment after open the CreateSegmentIterator.
/// </summary>
/// <param name="StartSegment"><see cref="CogGeneralContourSegmentIterator"/> where to start removing segments from.</param>
/// <param name="EndSegment"><see cref="CogGeneralContourSegmentIterator"/> where to finish removing segments.</param>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059927)]
public virtual extern void RemoveSegments([In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContourSegmentIterator StartSegment, [In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContourSegmentIterator EndSegment);

/// <summary>
/// Creates a <see cref="ICogGeneralContour"/> composed of only the segments contained between the passed in <see cref="CogGeneralContourSegmentIterator"/> where each segment 
/// is connected end to end. The underlying contour is left unmodified.
/// </summary>
/// <param name="StartSegment"><see cref="CogGeneralContourSegmentIterator"/> where to start assembling the new <see cref="CogGeneralContour"/> from.</param>
/// <param name="EndSegment"><see cref="CogGeneralContourSegmentIterator"/> where to finish assembling the new <see cref="CogGeneralContour"/> from.</param>
/// <returns>A copy of the underlying <see cref="CogGeneralContour"/> reduced down to to only the segments contained within the <see cref="CogGeneralContourSegmentIterator"/>.</returns>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059928)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern CogGeneralContour CreateContourFromSegments(
[In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContourSegmentIterator StartSegment, 
[In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContourSegmentIterator EndSegment, 
[In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

/// <summary>
/// Creates a <see cref="CogGeneralContour"/> composed of only the segments contained the passed in <see cref="CogGeneralContourSegmentIterator"/> where each segment 
/// is connected end to end. Breaks off the contour when it comes to the point where the segment is not connected end to end. Compared to CreateContourFromSegments(),
/// GeneralContour will break off the contour at the connecting point and not at the end of the list.
/// </summary>
/// <param name="ContourSegment"><see cref="CogGeneralContourSegmentIterator"/> to start assembling the new <see cref="CogGeneralContour"/> from.</param>
/// <returns>A copy of the first portion of the underlying <see cref="CogGeneralContour"/> in reference to the <see cref="CogGeneralContourSegmentIterator"/> where the segment is connected end to end.</returns>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(17059929)]
public virtual extern CogGeneralContour CreateContourFromConnectedSegments(
[In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContourSegmentIterator ContourSegment, 
[In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

/// <summary>
/// Creates a <see cref="CogGeneralContour"/> composed of  the passed in <see cref="CogGeneralContourSegmentIterator"/> from both of the two 
/// this contour and the input other contour. Segment order is line segments located after the passed in <see cref="CogGeneralContourSegmentIterator"/> on the first contour
/// followed by all the segments of the 2nd contour followed by all the segments that exist after the passed in <see cref="CogGeneralContourSegmentIterator"/> on the first contour.
/// e.g. L1 for 1st, L2 for 2nd.(L1Pre L2-1 L2-2 L1Post).
/// </summary>
/// <param name="NextSegment"><see cref="CogGeneralContourSegmentIterator"/> where to start assembling the new <see cref="CogGeneralContour"/> from.</param>
/// <param name="OtherContour">Other <see cref="CogGeneralContour"/> to use in merge.</param>
/// <param name="StartFlags"><see cref="CogGeneralContourVertexConstants"/> to determine where to start the 2nd contour insertion connection.</param>
/// <param name="EndFlags"><see cref="CogGeneralContourVertexConstants"/> to determine where to end the 2nd contour insertion connection.</param>
/// <returns>A merged contour.  Note the input <see cref="CogGeneralContour"/> remains unmodified.</returns>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(17059930)]
public virtual extern CogGeneralContour MergeContours(
[In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContourSegmentIterator NextSegment, 
[In] [MarshalAs(UnmanagedType.Interface)] CogGeneralContour OtherContour, 
[In] CogGeneralContourVertexConstants StartFlags, 
[In] CogGeneralContourVertexConstants EndFlags, 
[In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

/// <summary>
/// Computes the center of mass using the path length as the weight.
/// </summary>
/// <param name="X">X weighted path length center of mass</param>
/// <param name="Y">Y weighted path length center of mass</param>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059899)]
public virtual extern void PathLengthCenterOfMass([Optional] out double X, [Optional] out double Y);

/// <summary>
/// Returns the nearest contour segment to a given 2 d location.
/// </summary>
/// <param name="X">2d location</param>
/// <param name="Y">2d location</param>
/// <returns>Nearest <see cref="CogGeneralContourSegmentIterator"/></returns>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059900)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern CogGeneralContourSegmentIterator NearestSegment([In] double X, [In] double Y);

/// <summary>
/// Returns a copy of the general contour.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(17059901)]
public virtual extern CogGeneralContour Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

/// <summary>
/// Returns an linearly mapped contour from the underlying contour.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059902)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern CogGeneralContour MapLinear([In] [MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

/// <summary>
/// Highlight request for general contour/
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059944)]
public virtual extern void HighlightRequest();

/// <summary>
/// HighlightRelinquish for general contour
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(17059945)]
public virtual extern void HighlightRelinquish();

/// <summary>
/// Type of Pen
/// </summary>
/// <param name="Key">Existing Key</param>
[MethodImpl(MethodImplOptions.InternalCall)]
[SpecialName]
public virtual extern CogGraphicMultiPenPenTypeConstants get_PenType([In] int Key);

/// <summary>
/// Add a simple pen item
/// </summary>
/// <param name="Color">Pen color</param>
/// <param name="LineWidth">Pen line width</param>
/// <param name="LineStyle">Pen line style</param>
/// <returns>Created pen key</returns>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern int AddSimplePen([In] CogColorConstants Color, [In] int LineWidth, [In] CogGraphicLineStyleConstants LineStyle);

/// <summary>
/// Add an interactive pen item
/// </summary>
/// <returns>Created pen key</returns>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern int AddInteractivePen([In] int SimplePenKeyWhenNormal, [In] int SimplePenKeyWhenSelected, [In] int SimplePenKeyWhenDragged);

/// <summary>
/// Remove a pen
/// </summary>
/// <param name="Key">Pen key</param>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void RemovePen([In] int Key);

/// <summary>
/// Get simple pen attributes
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void GetSimplePenAttributes(
[In] int SimplePenKey, 
[Optional] out CogColorConstants Color, 
[Optional] out int LineWidth, 
[Optional] out CogGraphicLineStyleConstants LineStyle);

/// <summary>
/// Set simple pen attributes
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void SetSimplePenAttributes([In] int SimplePenKey, [In] CogColorConstants Color, [In] int LineWidth, [In] CogGraphicLineStyleConstants LineStyle);

/// <summary>
/// Get interactive pen attributes
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void GetInteractivePenAttributes(
[In] int InteractivePenKey, 
[Optional] out int SimplePenKeyWhenNormal, 
[Optional] out int SimplePenKeyWhenSelected, 
[Optional] out int SimplePenKeyWhenDragged);

/// <summary>
/// Set interactive pen attributes
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void SetInteractivePenAttributes([In] int InteractivePenKey, [In] int SimplePenKeyWhenNormal, [In] int SimplePenKeyWhenSelected, [In] int SimplePenKeyWhenDragged);

/// <summary>
/// Name of local machine
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.BStr)]
public virtual extern string GetLocalComputerName();

/// <summary>
/// Return a copy of the object
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern ICogObject Clone();

/// <summary>
/// Create an object given a prog id or class id. 
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.IUnknown)]
public virtual extern object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

/// <summary>
/// A user or developer defined value for a shape which supports internal tags, not used in execution of the gauge
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[SpecialName]
public virtual extern void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

/// <summary>
/// Persist
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void Persist([In] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

/// <summary>
/// PreLoad.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void PreLoad();

/// <summary>
/// PostLoad.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void PostLoad([In] bool CreatedDuringLoad);

/// <summary>
/// Get class ID
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void GetClassID(out Guid pClassID);

/// <summary>
/// IsDirty
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void IsDirty();

/// <summary>
/// This interface is part of IPersistStream interface required for CogArchive
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm);

/// <summary>
/// This interface is part of IPersistStream interface required for CogArchive
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

/// <summary>
/// This interface is part of IPersistStream interface required for CogArchive
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

/// <summary>
/// Get class ID
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
extern void IPersist.GetClassID(out Guid pClassID);

/// <summary>
/// Suspends firing the Changed event.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void SuspendEventDelivery();

/// <summary>
/// Unsuspend firing the Changed event.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void ResumeAndFireEvent();

/// <summary>
/// Returns the distance from this shape to the specified point.
/// </summary>
/// <param name="X">X location</param>
/// <param name="Y">Y location</param>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern double DistanceToPoint([In] double X, [In] double Y);

/// <summary>
/// Create an ICogShape that results from mapping this ICogShape into a new coordinate space using the passed-in transform.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern ICogShape Map([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

/// <summary>
/// Adjust the size of a shape to exactly fit within the interior of the passed-in image.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void FitToImage([In] [MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In] double XScale = 1.0, [In] double YScale = 1.0);

/// <summary>
/// Adjust the size of a shape to exactly fit within the passed-in bounding rectangle.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
public virtual extern void FitToBoundingBox([In] [MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);

/// <summary>
/// Returns the bounding box of this shape.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern CogRectangle EnclosingRectangle([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

/// <summary>
/// The bounding box of the graphic in the graphic space including any graphic attributes.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern CogRectangle GraphicRectangle([In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

/// <summary>
/// Create a graphic that is the result of mapping this graphic to a new coordinate space.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern ICogGraphic MapGraphic([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

/// <summary>
/// Display the Graphic into an abstraction representing the graphic display component.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
public virtual extern void Draw([In] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

/// <summary>
/// Creates from the main subclass a copy which is fully populated except for possibly linked graphic children.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern ICogGraphic CopyBase([In] CogCopyShapeConstants CopyFlags);

/// <summary>
/// The bounding box of the graphic in the graphic space including any graphic attributes.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
[return: MarshalAs(UnmanagedType.Interface)]
extern CogRectangle ICogGraphicInteractive.GraphicRectangle([In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

/// <summary>
/// Create a graphic that is the result of mapping this graphic to a new coordinate location.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
[return: MarshalAs(UnmanagedType.Interface)]
extern ICogGraphic ICogGraphicInteractive.MapGraphic([In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

/// <summary>
/// Display the Graphic into an abstraction representing thie graphic display component.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
extern void ICogGraphicInteractive.Draw([In] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

/// <summary>
/// Creates from the main subclass a copy which is fully populated except for possibly linked graphic children.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
extern ICogGraphic ICogGraphicInteractive.CopyBase([In] CogCopyShapeConstants CopyFlags);

/// <summary>
/// Determines the distance to this graphic from a given space location.
/// </summary>
/// <param name="XLoc">location in graphic space</param>
/// <param name="YLoc">location in graphic space</param>
/// <returns>distance from the location to this graphic</returns>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
public virtual extern double DistanceFrom([In] double XLoc, [In] double YLoc);

/// <summary>
/// This graphic is being pulled.
/// </summary>
/// <param name="StartX">location in graphic space</param>
/// <param name="StartY">location in graphic space</param>
/// <param name="NowX">location in graphic space</param>
/// <param name="NowY">location in graphic space</param>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
public virtual extern void DragAnimate(
[In] double StartX, 
[In] double StartY, 
[In] double NowX, 
[In] double NowY, 
[In] bool PrimaryGraphic, 
[In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, 
[In] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

/// <summary>
/// This graphic has been pulled and let go at a new location.
/// </summary>
/// <param name="StartX">location in graphic space</param>
/// <param name="StartY">location in graphic space</param>
/// <param name="EndX">location in graphic space</param>
/// <param name="EndY">location in graphic space</param>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
public virtual extern void DragStop(
[In] double StartX, 
[In] double StartY, 
[In] double EndX, 
[In] double EndY, 
[In] bool PrimaryGraphic, 
[In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

/// <summary>
/// Defines whether the interactive graphic should or should not display its handles.
/// </summary>
/// <param name="On">true means display of handles is on otherwise off</param>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
public virtual extern void ShowHandles([In] bool On);

/// <summary>
/// Moves the the first handle of the main interactive child (if defined) underlying subclass to the specified location.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
public virtual extern void SetHandleTarget([In] double X, [In] double Y);

/// <summary>
/// Sets a new transform/mapInfo pair for the graphic and its descendants.  Note that the transform could be different than
/// the one normally passed to the MapGraphic function because the MapInfo setting here introduces the fact that
/// the summed graphic space to parent graphic space transform for the primary child is actually different than that passed to the function
/// because the primary graphic isn't the first child of the graphic.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
public virtual extern void AdviseHighlighter(
[In] double ShapeX, 
[In] double ShapeY, 
[In] int ScreenX, 
[In] int ScreenY, 
[In] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

/// <summary>
/// Tells the graphic that is no longer being highlighted.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
public virtual extern void UnadviseHighlighter();

/// <summary>
/// GetParentFromChildTransform.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern ICogTransform2D GetParentFromChildTransform([In] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }

    /// <summary>
    /// Degree-of-freedom values that are powers of two, so they can be combined with bitwise OR and
    /// tested with AND. The enum has no Flags attribute, so ToString on a combination such as 3
    /// prints the number rather than the member names. The underlying type is int, which is why the
    /// top bit makes some members negative.
    /// </summary>
    public enum CogGeneralContourDOFConstants {
/// <summary>
/// Zero means no bits are set, so an AND test against this member is always zero and can never tell
/// whether it was chosen. Compare the whole value for equality instead.
/// </summary>
cogGeneralContourDOFNone = 0,
/// <summary>
/// Bit 0 (value 1). It can be combined with the other single-bit members; for example,
/// VertexPosition | EllipticalArcBend gives 3.
/// </summary>
cogGeneralContourDOFVertexPosition = 1,
/// <summary>
/// Bit 1 (value 2). Combined with the two neighbouring bits it gives 1 | 2 | 4 = 7.
/// </summary>
cogGeneralContourDOFEllipticalArcBend = 2,
/// <summary>
/// Bit 2 (value 4). This is the highest of the low bits. The next member jumps to the top bit of
/// the int.
/// </summary>
cogGeneralContourDOFEllipticalArcConstrainedSpan = 4,
/// <summary>
/// This is the int sign bit (0x80000000, equal to int.MinValue), so the value is negative. A range
/// test such as "value &gt; 0" treats it as not set, and any combination that includes it is
/// negative too. Test it with (value &amp; cogGeneralContourDOFPosition) != 0.
/// </summary>
cogGeneralContourDOFPosition = -2147483648,
/// <summary>
/// -1 has all 32 bits set in two's complement, so it includes every member above and any bit not
/// named here. It is not the same as 1 | 2 | 4 | int.MinValue, which equals -2147483641. An
/// equality test against All therefore fails for that explicit combination.
/// </summary>
cogGeneralContourDOFAll = -1,
    }
    /// <summary>
    /// The values run 0, 1, 2 in sequence rather than as single bits. Each one selects exactly one
    /// adornment and they are not meant to be ORed: 1 | 2 gives 3, which matches no member.
    /// </summary>
    public enum CogGeneralContourDirectionAdornmentConstants {
/// <summary>
/// Zero is the default for a field of this enum type, so an uninitialised value means no direction
/// adornment.
/// </summary>
cogGeneralContourDirectionAdornmentNone = 0,
cogGeneralContourDirectionAdornmentArrow = 1,
/// <summary>
/// Value 2 is a separate choice, not a bit that adds to Arrow.
/// </summary>
cogGeneralContourDirectionAdornmentSolidArrow = 2,
    }
}
