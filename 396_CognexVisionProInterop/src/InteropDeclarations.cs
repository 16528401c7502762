// Interop declarations that this type library's classes, events and callers name and that no file held: the coclass
// interfaces (each with its class's default interface and event source), the event interfaces that the event providers
// implement, and the interfaces and constants that the classes implement and use, with the members they implement explicitly.
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{

    public enum CogCreateSegmentCurrentRecordConstants
    {
    }

    public enum CogCreateSegmentLastRunRecordConstants
    {
    }

    public enum CogCreateSegmentLastRunRecordDiagConstants
    {
    }

    public enum CogDistanceCircleCircleCurrentRecordConstants
    {
    }

    public enum CogDistanceCircleCircleLastRunRecordConstants
    {
    }

    public enum CogDistanceCircleCircleLastRunRecordDiagConstants
    {
    }

    public enum CogDistanceLineCircleCurrentRecordConstants
    {
    }

    public enum CogDistanceLineCircleLastRunRecordConstants
    {
    }

    public enum CogDistanceLineCircleLastRunRecordDiagConstants
    {
    }

    public enum CogDistanceLineEllipseCurrentRecordConstants
    {
    }

    public enum CogDistanceLineEllipseLastRunRecordConstants
    {
    }

    public enum CogDistanceLineEllipseLastRunRecordDiagConstants
    {
    }

    public enum CogDistancePointCircleCurrentRecordConstants
    {
    }

    public enum CogDistancePointCircleLastRunRecordConstants
    {
    }

    public enum CogDistancePointCircleLastRunRecordDiagConstants
    {
    }

    public enum CogDistancePointEllipseCurrentRecordConstants
    {
    }

    public enum CogDistancePointEllipseLastRunRecordConstants
    {
    }

    public enum CogDistancePointEllipseLastRunRecordDiagConstants
    {
    }

    public enum CogDistancePointSegmentCurrentRecordConstants
    {
    }

    public enum CogDistancePointSegmentLastRunRecordConstants
    {
    }

    public enum CogDistancePointSegmentLastRunRecordDiagConstants
    {
    }

    public enum CogDistanceSegmentCircleCurrentRecordConstants
    {
    }

    public enum CogDistanceSegmentCircleLastRunRecordConstants
    {
    }

    public enum CogDistanceSegmentCircleLastRunRecordDiagConstants
    {
    }

    public enum CogIntersectLineCircleCurrentRecordConstants
    {
    }

    public enum CogIntersectLineCircleLastRunRecordConstants
    {
    }

    public enum CogIntersectLineCircleLastRunRecordDiagConstants
    {
    }

    public enum CogIntersectLineEllipseCurrentRecordConstants
    {
    }

    public enum CogIntersectLineEllipseLastRunRecordConstants
    {
    }

    public enum CogIntersectLineEllipseLastRunRecordDiagConstants
    {
    }

    public enum CogIntersectLineLineCurrentRecordConstants
    {
    }

    public enum CogIntersectLineLineLastRunRecordConstants
    {
    }

    public enum CogIntersectLineLineLastRunRecordDiagConstants
    {
    }

    public enum CogIntersectSegmentCircleCurrentRecordConstants
    {
    }

    public enum CogIntersectSegmentCircleLastRunRecordConstants
    {
    }

    public enum CogIntersectSegmentCircleLastRunRecordDiagConstants
    {
    }

    public interface ICogCreateSegmentTool
    {
    }

    public interface ICogDistancePointSegmentTool
    {
    }

    public interface ICogIntersectLineCircleTool
    {
    }
}
