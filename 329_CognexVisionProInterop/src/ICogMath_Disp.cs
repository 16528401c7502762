/*
 * Declares a hidden, dispatchable COM view, derived from ICogMath, through which managed code asks
 * the native side for angles, distances, intersections and containment tests among points, lines,
 * segments, circles, ellipses and polygons, plus a few general object services. Every member is
 * InternalCall, so the runtime forwards each call through COM instead of running a managed body.
 * Shapes and images cross as interface pointers, and results come back as return values and out
 * parameters. The order of the declarations fixes the interface layout.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The Guid identifies this interface to COM, and FHidden with FDispatchable marks it as hidden
    /// from type browsers and reachable by late binding. SuppressUnmanagedCodeSecurity drops the
    /// unmanaged-code permission stack walk on each call. The runtime lays out a COM interface from
    /// its own declarations in the order written, so inserting, removing or reordering members here
    /// shifts every later slot and sends calls to the wrong native method.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("A0E007CB-1364-4FD3-A2D9-4BEB6CC2FAA0"), SuppressUnmanagedCodeSecurity]
    public interface ICogMath_Disp : ICogMath
    {
        /// <summary>
        /// The two endpoints go in as four separate doubles rather than as a shape object, and the
        /// angle is the only result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double AnglePointPoint([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY);
        /// <summary>
        /// One call yields two results: the distance as the return value and the angle written
        /// through the Angle out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistancePointPoint([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [Optional] out double Angle);
        /// <summary>
        /// The new line is returned as a COM interface pointer, and SelectedSpaceName crosses as a
        /// BSTR. A caller that omits it gets the C# default "." compiled into the call site.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogLine CreateLineBisectingPointPoint([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In, MarshalAs(UnmanagedType.BStr)] string SelectedSpaceName = ".");
        /// <summary>
        /// CreateLineParallel and CreateLinePerpendicular have identical signatures: a point, a
        /// reference line and an image in, and a new line interface out. Only their names and slots
        /// tell them apart, so swapping their declaration order would silently swap which native
        /// operation each name reaches.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogLine CreateLineParallel([In] double X, [In] double Y, [In, MarshalAs(UnmanagedType.Interface)] CogLine Line, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogLine CreateLinePerpendicular([In] double X, [In] double Y, [In, MarshalAs(UnmanagedType.Interface)] CogLine Line, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image);
        /// <summary>
        /// Returns the distance and writes one point through LineX and LineY. In the Distance
        /// members, the out coordinate pairs follow the order of the shapes in the parameter list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistancePointLine([In] double X, [In] double Y, [In, MarshalAs(UnmanagedType.Interface)] CogLine Line, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double LineX, [Optional] out double LineY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double AngleLineLine([In, MarshalAs(UnmanagedType.Interface)] CogLine LineA, [In, MarshalAs(UnmanagedType.Interface)] CogLine LineB, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image);
        /// <summary>
        /// Intersect members report through a bool return, a NumPoints count and coordinate outs.
        /// IntersectLineLine also returns Angle after its single point; the segment-based intersect
        /// variants below return only X and Y.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IntersectLineLine([In, MarshalAs(UnmanagedType.Interface)] CogLine LineA, [In, MarshalAs(UnmanagedType.Interface)] CogLine LineB, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out int NumPoints, [Optional] out double X, [Optional] out double Y, [Optional] out double Angle);
        /// <summary>
        /// Unlike the measuring members, this takes two segments and an image and returns a new
        /// segment as an interface pointer instead of filling out parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogLineSegment CreateSegmentByAveragingSegments([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentA, [In, MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentB, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistancePointSegment([In] double X, [In] double Y, [In, MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double SegmentX, [Optional] out double SegmentY);
        /// <summary>
        /// Writes two points: first the one on the segment (SegmentX, SegmentY), then the one on
        /// the line (LineX, LineY), matching the order of the inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceSegmentLine([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In, MarshalAs(UnmanagedType.Interface)] CogLine Line, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double SegmentX, [Optional] out double SegmentY, [Optional] out double LineX, [Optional] out double LineY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IntersectSegmentLine([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In, MarshalAs(UnmanagedType.Interface)] CogLine Line, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out int NumPoints, [Optional] out double X, [Optional] out double Y);
        /// <summary>
        /// Each segment has its own coordinate pair, A before B, in the same order as SegmentA and
        /// SegmentB.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceSegmentSegment([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentA, [In, MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentB, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double SegmentAX, [Optional] out double SegmentAY, [Optional] out double SegmentBX, [Optional] out double SegmentBY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IntersectSegmentSegment([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentA, [In, MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentB, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out int NumPoints, [Optional] out double X, [Optional] out double Y);
        /// <summary>
        /// InsidePointCircle returns only a bool, with no out parameters. For COM interface
        /// methods, a bool is marshaled as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool InsidePointCircle([In] double X, [In] double Y, [In, MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistancePointCircle([In] double X, [In] double Y, [In, MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double CircleX, [Optional] out double CircleY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceLineCircle([In, MarshalAs(UnmanagedType.Interface)] CogLine Line, [In, MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double LineX, [Optional] out double LineY, [Optional] out double CircleX, [Optional] out double CircleY);
        /// <summary>
        /// The circle intersect methods against a line or segment have room for two coordinate
        /// pairs, X0/Y0 and X1/Y1, returned together with NumPoints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IntersectLineCircle([In, MarshalAs(UnmanagedType.Interface)] CogLine Line, [In, MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out int NumPoints, [Optional] out double X0, [Optional] out double Y0, [Optional] out double X1, [Optional] out double Y1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceSegmentCircle([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In, MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double SegmentX, [Optional] out double SegmentY, [Optional] out double CircleX, [Optional] out double CircleY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IntersectSegmentCircle([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In, MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out int NumPoints, [Optional] out double X0, [Optional] out double Y0, [Optional] out double X1, [Optional] out double Y1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceCircleCircle([In, MarshalAs(UnmanagedType.Interface)] CogCircle CircleA, [In, MarshalAs(UnmanagedType.Interface)] CogCircle CircleB, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double CircleAX, [Optional] out double CircleAY, [Optional] out double CircleBX, [Optional] out double CircleBY);
        /// <summary>
        /// IntersectCircleCircle has room for four coordinate pairs, X0 through Y3, twice as many
        /// as the line-circle and segment-circle tests. NumPoints comes back alongside them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IntersectCircleCircle([In, MarshalAs(UnmanagedType.Interface)] CogCircle CircleA, [In, MarshalAs(UnmanagedType.Interface)] CogCircle CircleB, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out int NumPoints, [Optional] out double X0, [Optional] out double Y0, [Optional] out double X1, [Optional] out double Y1, [Optional] out double X2, [Optional] out double Y2, [Optional] out double X3, [Optional] out double Y3);
        /// <summary>
        /// The ellipse members mirror the circle ones in parameter layout, with CogEllipse in place
        /// of CogCircle and Ellipse-named outs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool InsidePointEllipse([In] double X, [In] double Y, [In, MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistancePointEllipse([In] double X, [In] double Y, [In, MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double EllipseX, [Optional] out double EllipseY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceLineEllipse([In, MarshalAs(UnmanagedType.Interface)] CogLine Line, [In, MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double LineX, [Optional] out double LineY, [Optional] out double EllipseX, [Optional] out double EllipseY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IntersectLineEllipse([In, MarshalAs(UnmanagedType.Interface)] CogLine Line, [In, MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out int NumPoints, [Optional] out double X0, [Optional] out double Y0, [Optional] out double X1, [Optional] out double Y1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceSegmentEllipse([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In, MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double SegmentX, [Optional] out double SegmentY, [Optional] out double EllipseX, [Optional] out double EllipseY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IntersectSegmentEllipse([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In, MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out int NumPoints, [Optional] out double X0, [Optional] out double Y0, [Optional] out double X1, [Optional] out double Y1);
        /// <summary>
        /// The polygon members only measure distance. This interface declares no intersect or
        /// inside test for polygons.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistancePointPolygon([In] double X, [In] double Y, [In, MarshalAs(UnmanagedType.Interface)] CogPolygon Polygon, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double PolygonX, [Optional] out double PolygonY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceSegmentPolygon([In, MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In, MarshalAs(UnmanagedType.Interface)] CogPolygon Polygon, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double SegmentX, [Optional] out double SegmentY, [Optional] out double PolygonX, [Optional] out double PolygonY);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistancePolygonPolygon([In, MarshalAs(UnmanagedType.Interface)] CogPolygon PolygonA, [In, MarshalAs(UnmanagedType.Interface)] CogPolygon PolygonB, [In, MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional] out double PolygonAX, [Optional] out double PolygonAY, [Optional] out double PolygonBX, [Optional] out double PolygonBY);
        /// <summary>
        /// The name is returned as a BSTR, which the marshaler converts into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetLocalComputerName();
        /// <summary>
        /// The result comes back typed as an ICogObject interface pointer wrapped for managed use.
        /// Callers needing a more specific interface must cast it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ICogObject Clone();
        /// <summary>
        /// The ProgID-or-class-ID string goes in as a BSTR, and the result comes back as a raw
        /// IUnknown typed only as object. Callers cast it to the interface they expect, and that
        /// cast throws InvalidCastException if the object does not support that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Struct marshaling makes Tag travel as a VARIANT, so any value convertible to a VARIANT
        /// can be stored. The getter and setter each take their own slot, in the order written.
        /// </summary>
        object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// let_Tag takes a separate slot after the Tag accessors and receives the value marshaled
        /// as a VARIANT, like the Tag setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
    }
}
