/*
 * Declares two COM-imported classes whose methods are extern InternalCall stubs with no managed
 * bodies. The runtime's COM interop forwards each call to the native object named by the class
 * Guid. CogMathClass offers planar geometry queries: angles, distances, intersections and inside
 * tests among points, lines, segments, circles, ellipses and polygons, each shape query also
 * taking an ICogImage. The extra results come back through out parameters. Neither class declares
 * fields, so any state lives in the COM object and no call order is set here. CogMaximizerClass
 * exposes one integer Execute method and raises events through a COM source interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop{

  /// <summary>
  /// ComImport with this Guid makes new CogMathClass() activate the COM class with this CLSID, so
  /// the Guid must match the registered class. ClassInterfaceType.None means no class interface is
  /// generated, so callers reach the members through the implemented interfaces.
  /// SuppressUnmanagedCodeSecurity skips the code-access-security stack walk on each call into
  /// unmanaged code.
  /// </summary>
  [Guid("5F1FF834-1364-4FD3-A2D9-4BEB6CC2FAA0")]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
  [SuppressUnmanagedCodeSecurity]
  [ComImport]
  public class CogMathClass : ICogMath, CogMath, ICogObject{

    /// <summary>
    /// The DispIds on the geometry methods run in steps of one from 16880045 to 16880075. They must
    /// equal the dispatch IDs of the matching interface members, or late-bound calls reach the
    /// wrong method. The two points are passed as four separate doubles, start pair first.
    /// </summary>
    [DispId(16880045)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double AnglePointPoint([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY);

    /// <summary>
    /// Although Angle is marked Optional, C# still requires an out argument at every call. The
    /// attribute only lets COM clients and late-bound clients leave it out.
    /// </summary>
    [DispId(16880046)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistancePointPoint([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [Optional][Out] out double Angle);

    /// <summary>
    /// The "." default is compiled into each C# call site that omits the argument, so changing it
    /// here has no effect until those callers are rebuilt. It is marshaled as a BSTR, and the new
    /// line comes back as a COM interface pointer.
    /// </summary>
    [DispId(16880047)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern CogLine CreateLineBisectingPointPoint([In] double StartX, [In] double StartY, [In] double EndX, [In] double EndY, [In][MarshalAs(UnmanagedType.BStr)] string SelectedSpaceName = ".");

    /// <summary>
    /// The line is built from the point X, Y and the reference Line together with Image.
    /// CreateLinePerpendicular below takes the same argument list.
    /// </summary>
    [DispId(16880048)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern CogLine CreateLineParallel([In] double X, [In] double Y, [In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

    [DispId(16880049)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern CogLine CreateLinePerpendicular([In] double X, [In] double Y, [In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

    /// <summary>
    /// The distance is the return value, and LineX and LineY come back as a second coordinate pair
    /// alongside it.
    /// </summary>
    [DispId(16880050)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistancePointLine([In] double X, [In] double Y, [In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double LineX, [Optional][Out] out double LineY);

    [DispId(16880051)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double AngleLineLine([In][MarshalAs(UnmanagedType.Interface)] CogLine LineA, [In][MarshalAs(UnmanagedType.Interface)] CogLine LineB, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

    /// <summary>
    /// For COM calls, a bool return is marshaled as a VARIANT_BOOL by default. This overload
    /// reports NumPoints but has room for only one point, plus an Angle.
    /// </summary>
    [DispId(16880052)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IntersectLineLine([In][MarshalAs(UnmanagedType.Interface)] CogLine LineA, [In][MarshalAs(UnmanagedType.Interface)] CogLine LineB, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out int NumPoints, [Optional][Out] out double X, [Optional][Out] out double Y, [Optional][Out] out double Angle);

    /// <summary>
    /// Both segments and the image are passed as interface pointers, and the averaged segment comes
    /// back as a CogLineSegment interface.
    /// </summary>
    [DispId(16880053)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern CogLineSegment CreateSegmentByAveragingSegments([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentA, [In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentB, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

    /// <summary>
    /// This follows the DistancePointLine pattern with a segment in place of the line, and SegmentX
    /// and SegmentY as the extra coordinate pair.
    /// </summary>
    [DispId(16880054)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistancePointSegment([In] double X, [In] double Y, [In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double SegmentX, [Optional][Out] out double SegmentY);

    /// <summary>
    /// Four out doubles follow the distance here: one pair named for the segment, then one pair
    /// named for the line.
    /// </summary>
    [DispId(16880055)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistanceSegmentLine([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double SegmentX, [Optional][Out] out double SegmentY, [Optional][Out] out double LineX, [Optional][Out] out double LineY);

    /// <summary>
    /// Like IntersectLineLine, this has a single X, Y slot next to NumPoints, but it has no Angle
    /// output.
    /// </summary>
    [DispId(16880056)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IntersectSegmentLine([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out int NumPoints, [Optional][Out] out double X, [Optional][Out] out double Y);

    [DispId(16880057)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistanceSegmentSegment([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentA, [In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentB, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double SegmentAX, [Optional][Out] out double SegmentAY, [Optional][Out] out double SegmentBX, [Optional][Out] out double SegmentBY);

    [DispId(16880058)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IntersectSegmentSegment([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentA, [In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentB, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out int NumPoints, [Optional][Out] out double X, [Optional][Out] out double Y);

    /// <summary>
    /// This is the only circle query that returns a bool with no out parameters.
    /// </summary>
    [DispId(16880059)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool InsidePointCircle([In] double X, [In] double Y, [In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

    [DispId(16880060)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistancePointCircle([In] double X, [In] double Y, [In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double CircleX, [Optional][Out] out double CircleY);

    [DispId(16880061)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistanceLineCircle([In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double LineX, [Optional][Out] out double LineY, [Optional][Out] out double CircleX, [Optional][Out] out double CircleY);

    /// <summary>
    /// Line-circle intersection has two coordinate slots, X0/Y0 and X1/Y1, and NumPoints is a
    /// separate out value.
    /// </summary>
    [DispId(16880062)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IntersectLineCircle([In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out int NumPoints, [Optional][Out] out double X0, [Optional][Out] out double Y0, [Optional][Out] out double X1, [Optional][Out] out double Y1);

    [DispId(16880063)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistanceSegmentCircle([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double SegmentX, [Optional][Out] out double SegmentY, [Optional][Out] out double CircleX, [Optional][Out] out double CircleY);

    /// <summary>
    /// The layout matches IntersectLineCircle, with a segment in place of the line.
    /// </summary>
    [DispId(16880064)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IntersectSegmentCircle([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out int NumPoints, [Optional][Out] out double X0, [Optional][Out] out double Y0, [Optional][Out] out double X1, [Optional][Out] out double Y1);

    [DispId(16880065)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistanceCircleCircle([In][MarshalAs(UnmanagedType.Interface)] CogCircle CircleA, [In][MarshalAs(UnmanagedType.Interface)] CogCircle CircleB, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double CircleAX, [Optional][Out] out double CircleAY, [Optional][Out] out double CircleBX, [Optional][Out] out double CircleBY);

    /// <summary>
    /// This overload has the most outputs in the class: NumPoints followed by four coordinate
    /// slots, X0/Y0 through X3/Y3. That is thirteen arguments in total, so positional calls must
    /// keep every slot in order.
    /// </summary>
    [DispId(16880066)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IntersectCircleCircle([In][MarshalAs(UnmanagedType.Interface)] CogCircle CircleA, [In][MarshalAs(UnmanagedType.Interface)] CogCircle CircleB, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out int NumPoints, [Optional][Out] out double X0, [Optional][Out] out double Y0, [Optional][Out] out double X1, [Optional][Out] out double Y1, [Optional][Out] out double X2, [Optional][Out] out double Y2, [Optional][Out] out double X3, [Optional][Out] out double Y3);

    /// <summary>
    /// Like InsidePointCircle, this returns only a bool, here taking an ellipse interface.
    /// </summary>
    [DispId(16880067)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool InsidePointEllipse([In] double X, [In] double Y, [In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

    [DispId(16880068)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistancePointEllipse([In] double X, [In] double Y, [In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double EllipseX, [Optional][Out] out double EllipseY);

    [DispId(16880069)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistanceLineEllipse([In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double LineX, [Optional][Out] out double LineY, [Optional][Out] out double EllipseX, [Optional][Out] out double EllipseY);

    /// <summary>
    /// This lists the attributes in a different order from its neighbors, which has no effect on
    /// how the method binds or is marshaled.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16880070)]
    public virtual extern bool IntersectLineEllipse([In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out int NumPoints, [Optional][Out] out double X0, [Optional][Out] out double Y0, [Optional][Out] out double X1, [Optional][Out] out double Y1);

    [DispId(16880071)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistanceSegmentEllipse([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double SegmentX, [Optional][Out] out double SegmentY, [Optional][Out] out double EllipseX, [Optional][Out] out double EllipseY);

    [DispId(16880072)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IntersectSegmentEllipse([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out int NumPoints, [Optional][Out] out double X0, [Optional][Out] out double Y0, [Optional][Out] out double X1, [Optional][Out] out double Y1);

    /// <summary>
    /// The polygon queries offer distance only; this class declares no intersection or inside test
    /// for polygons.
    /// </summary>
    [DispId(16880073)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistancePointPolygon([In] double X, [In] double Y, [In][MarshalAs(UnmanagedType.Interface)] CogPolygon Polygon, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double PolygonX, [Optional][Out] out double PolygonY);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16880074)]
    public virtual extern double DistanceSegmentPolygon([In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [In][MarshalAs(UnmanagedType.Interface)] CogPolygon Polygon, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double SegmentX, [Optional][Out] out double SegmentY, [Optional][Out] out double PolygonX, [Optional][Out] out double PolygonY);

    /// <summary>
    /// The outputs are two coordinate pairs, one for each polygon in argument order.
    /// </summary>
    [DispId(16880075)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double DistancePolygonPolygon([In][MarshalAs(UnmanagedType.Interface)] CogPolygon PolygonA, [In][MarshalAs(UnmanagedType.Interface)] CogPolygon PolygonB, [In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional][Out] out double PolygonAX, [Optional][Out] out double PolygonAY, [Optional][Out] out double PolygonBX, [Optional][Out] out double PolygonBY);

    /// <summary>
    /// Unlike the geometry methods, this carries no DispId attribute. The BSTR it returns is
    /// marshaled to a managed string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern string GetLocalComputerName();

    /// <summary>
    /// Clone comes from the ICogObject interface and hands back the copy as an ICogObject interface
    /// pointer, not as a CogMathClass.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICogObject Clone();

    /// <summary>
    /// The single BSTR argument holds either a ProgID or a class ID. The result is an IUnknown
    /// pointer surfaced as a plain object, so callers must cast it to the interface they need.
    /// </summary>
    [return: MarshalAs(UnmanagedType.IUnknown)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

    /// <summary>
    /// SpecialName marks this as a property accessor, which COM calls a property put by value
    /// ("let"). UnmanagedType.Struct on an object parameter marshals the value as a VARIANT, so any
    /// value that converts to a VARIANT can be passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
  }

  /// <summary>
  /// ComSourceInterfaces names the event interface as a string list ended by two null characters.
  /// The runtime uses it to wire COM connection-point events to the ICogMaximizerEvent_Event
  /// members this class implements. Only FCanCreate is set, unlike the app-object flags on
  /// CogMathClass.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("FF87327D-5234-4C98-9F9C-25AD39986D21")]
  [ComImport]
  [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogMaximizerEvent\0\0")]
  [SuppressUnmanagedCodeSecurity]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public class CogMaximizerClass : ICogMaximizer, CogMaximizer, ICogMaximizerEvent_Event{

    /// <summary>
    /// The three limits and the result are all 32-bit integers passed by value. The DispId is in
    /// hexadecimal here, while CogMathClass gives its DispIds in decimal.
    /// </summary>
    [DispId(0x60020000)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int Execute([In] int LowLimit, [In] int HighLimit, [In] int Tolerance);
  }

}
