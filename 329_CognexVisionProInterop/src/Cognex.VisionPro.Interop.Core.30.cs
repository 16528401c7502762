using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    // Interface: Cognex.VisionPro.Interop.ICogMath
    [Guid("73F6C3B9-33B3-4F5D-BE02-7AC8050B0C8C")]
    [System.Runtime.InteropServices.ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogMath
    {
        // Method: Cognex.VisionPro.Interop.ICogMath.AnglePointPoint
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880045)]
        double AnglePointPoint([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistancePointPoint
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880046)]
        double DistancePointPoint([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [Optional, System.Runtime.InteropServices.Out] out double Angle);

        // Method: Cognex.VisionPro.Interop.ICogMath.CreateLineBisectingPointPoint
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880047)]
        CogLine CreateLineBisectingPointPoint([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)]
            string SelectedSpaceName = ".");

        // Method: Cognex.VisionPro.Interop.ICogMath.CreateLineParallel
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880048)]
        CogLine CreateLineParallel([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

        // Method: Cognex.VisionPro.Interop.ICogMath.CreateLinePerpendicular
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880049)]
        CogLine CreateLinePerpendicular([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistancePointLine
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880050)]
        double DistancePointLine([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double LineX, [Optional, System.Runtime.InteropServices.Out] out double LineY);

        // Method: Cognex.VisionPro.Interop.ICogMath.AngleLineLine
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880051)]
        double AngleLineLine([In, MarshalAs(UnmanagedType.Interface)] CogLine LineA, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine LineB, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

        // Method: Cognex.VisionPro.Interop.ICogMath.IntersectLineLine
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880052)]
        bool IntersectLineLine([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine LineA, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine LineB, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out int NumPoints, [Optional, System.Runtime.InteropServices.Out] out double X, [Optional, System.Runtime.InteropServices.Out] out double Y, [Optional, System.Runtime.InteropServices.Out] out double Angle);

        // Method: Cognex.VisionPro.Interop.ICogMath.CreateSegmentByAveragingSegments
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880053)]
        CogLineSegment CreateSegmentByAveragingSegments([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentA, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentB, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistancePointSegment
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880054)]
        double DistancePointSegment([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double SegmentX, [Optional, System.Runtime.InteropServices.Out] out double SegmentY);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistanceSegmentLine
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880055)]
        double DistanceSegmentLine([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double SegmentX, [Optional, System.Runtime.InteropServices.Out] out double SegmentY, [Optional, System.Runtime.InteropServices.Out] out double LineX, [Optional, System.Runtime.InteropServices.Out] out double LineY);

        // Method: Cognex.VisionPro.Interop.ICogMath.IntersectSegmentLine
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880056)]
        bool IntersectSegmentLine([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out int NumPoints, [Optional, System.Runtime.InteropServices.Out] out double X, [Optional, System.Runtime.InteropServices.Out] out double Y);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistanceSegmentSegment
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880057)]
        double DistanceSegmentSegment([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentA, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentB, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double SegmentAX, [Optional, System.Runtime.InteropServices.Out] out double SegmentAY, [Optional, System.Runtime.InteropServices.Out] out double SegmentBX, [Optional, System.Runtime.InteropServices.Out] out double SegmentBY);

        // Method: Cognex.VisionPro.Interop.ICogMath.IntersectSegmentSegment
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880058)]
        bool IntersectSegmentSegment([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentA, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment SegmentB, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out int NumPoints, [Optional, System.Runtime.InteropServices.Out] out double X, [Optional, System.Runtime.InteropServices.Out] out double Y);

        // Method: Cognex.VisionPro.Interop.ICogMath.InsidePointCircle
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880059)]
        bool InsidePointCircle([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistancePointCircle
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880060)]
        double DistancePointCircle([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double CircleX, [Optional, System.Runtime.InteropServices.Out] out double CircleY);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistanceLineCircle
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880061)]
        double DistanceLineCircle([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double LineX, [Optional, System.Runtime.InteropServices.Out] out double LineY, [Optional, System.Runtime.InteropServices.Out] out double CircleX, [Optional, System.Runtime.InteropServices.Out] out double CircleY);

        // Method: Cognex.VisionPro.Interop.ICogMath.IntersectLineCircle
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880062)]
        bool IntersectLineCircle([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out int NumPoints, [Optional, System.Runtime.InteropServices.Out] out double X0, [Optional, System.Runtime.InteropServices.Out] out double Y0, [Optional, System.Runtime.InteropServices.Out] out double X1, [Optional, System.Runtime.InteropServices.Out] out double Y1);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistanceSegmentCircle
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880063)]
        double DistanceSegmentCircle([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double SegmentX, [Optional, System.Runtime.InteropServices.Out] out double SegmentY, [Optional, System.Runtime.InteropServices.Out] out double CircleX, [Optional, System.Runtime.InteropServices.Out] out double CircleY);

        // Method: Cognex.VisionPro.Interop.ICogMath.IntersectSegmentCircle
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880064)]
        bool IntersectSegmentCircle([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogCircle Circle, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out int NumPoints, [Optional, System.Runtime.InteropServices.Out] out double X0, [Optional, System.Runtime.InteropServices.Out] out double Y0, [Optional, System.Runtime.InteropServices.Out] out double X1, [Optional, System.Runtime.InteropServices.Out] out double Y1);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistanceCircleCircle
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880065)]
        double DistanceCircleCircle([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogCircle CircleA, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogCircle CircleB, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double CircleAX, [Optional, System.Runtime.InteropServices.Out] out double CircleAY, [Optional, System.Runtime.InteropServices.Out] out double CircleBX, [Optional, System.Runtime.InteropServices.Out] out double CircleBY);

        // Method: Cognex.VisionPro.Interop.ICogMath.IntersectCircleCircle
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880066)]
        bool IntersectCircleCircle([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogCircle CircleA, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogCircle CircleB, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out int NumPoints, [Optional, System.Runtime.InteropServices.Out] out double X0, [Optional, System.Runtime.InteropServices.Out] out double Y0, [Optional, System.Runtime.InteropServices.Out] out double X1, [Optional, System.Runtime.InteropServices.Out] out double Y1, [Optional, System.Runtime.InteropServices.Out] out double X2, [Optional, System.Runtime.InteropServices.Out] out double Y2, [Optional, System.Runtime.InteropServices.Out] out double X3, [Optional, System.Runtime.InteropServices.Out] out double Y3);

        // Method: Cognex.VisionPro.Interop.ICogMath.InsidePointEllipse
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880067)]
        bool InsidePointEllipse([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistancePointEllipse
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880068)]
        double DistancePointEllipse([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double EllipseX, [Optional, System.Runtime.InteropServices.Out] out double EllipseY);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistanceLineEllipse
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880069)]
        double DistanceLineEllipse([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double LineX, [Optional, System.Runtime.InteropServices.Out] out double LineY, [Optional, System.Runtime.InteropServices.Out] out double EllipseX, [Optional, System.Runtime.InteropServices.Out] out double EllipseY);

        // Method: Cognex.VisionPro.Interop.ICogMath.IntersectLineEllipse
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880070)]
        bool IntersectLineEllipse([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLine Line, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out int NumPoints, [Optional, System.Runtime.InteropServices.Out] out double X0, [Optional, System.Runtime.InteropServices.Out] out double Y0, [Optional, System.Runtime.InteropServices.Out] out double X1, [Optional, System.Runtime.InteropServices.Out] out double Y1);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistanceSegmentEllipse
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880071)]
        double DistanceSegmentEllipse([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double SegmentX, [Optional, System.Runtime.InteropServices.Out] out double SegmentY, [Optional, System.Runtime.InteropServices.Out] out double EllipseX, [Optional, System.Runtime.InteropServices.Out] out double EllipseY);

        // Method: Cognex.VisionPro.Interop.ICogMath.IntersectSegmentEllipse
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880072)]
        bool IntersectSegmentEllipse([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogEllipse Ellipse, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out int NumPoints, [Optional, System.Runtime.InteropServices.Out] out double X0, [Optional, System.Runtime.InteropServices.Out] out double Y0, [Optional, System.Runtime.InteropServices.Out] out double X1, [Optional, System.Runtime.InteropServices.Out] out double Y1);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistancePointPolygon
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880073)]
        double DistancePointPolygon([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogPolygon Polygon, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double PolygonX, [Optional, System.Runtime.InteropServices.Out] out double PolygonY);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistanceSegmentPolygon
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880074)]
        double DistanceSegmentPolygon([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogLineSegment Segment, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogPolygon Polygon, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double SegmentX, [Optional, System.Runtime.InteropServices.Out] out double SegmentY, [Optional, System.Runtime.InteropServices.Out] out double PolygonX, [Optional, System.Runtime.InteropServices.Out] out double PolygonY);

        // Method: Cognex.VisionPro.Interop.ICogMath.DistancePolygonPolygon
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16880075)]
        double DistancePolygonPolygon([System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogPolygon PolygonA, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] CogPolygon PolygonB, [System.Runtime.InteropServices.In][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [Optional, System.Runtime.InteropServices.Out] out double PolygonAX, [Optional, System.Runtime.InteropServices.Out] out double PolygonAY, [Optional, System.Runtime.InteropServices.Out] out double PolygonBX, [Optional, System.Runtime.InteropServices.Out] out double PolygonBY);
    }
}
