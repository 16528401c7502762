/*
 * Tags a segment's kind: 1 for a straight line, 2 for an elliptical arc; no member has the value
 * 0.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogGeneralContourSegmentTypeConstants
    {
        cogGeneralContourSegmentTypeEllipticalArc = 2,
        cogGeneralContourSegmentTypeLine = 1
    }
}
