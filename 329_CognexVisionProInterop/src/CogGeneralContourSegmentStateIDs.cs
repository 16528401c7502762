/*
 * Names the state identifiers of one contour segment, listed alphabetically. The two gaps in their
 * range, 0x1045007 and 0x104500c, hold VertexAdornment and DirectionAdornment in
 * CogGeneralContourStateIDs, so the two sets do not collide.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogGeneralContourSegmentStateIDs
    {
        cogGeneralContourSegment_CustomPen = 0x104500e,
        cogGeneralContourSegment_EndAdornmentCustomPen = 0x104500d,
        cogGeneralContourSegment_EndAngle = 0x1045011,
        cogGeneralContourSegment_EndFlags = 0x104500b,
        cogGeneralContourSegment_EndX = 0x1045009,
        cogGeneralContourSegment_EndY = 0x104500a,
        cogGeneralContourSegment_Length = 0x104500f,
        cogGeneralContourSegment_StartAdornmentCustomPen = 0x1045008,
        cogGeneralContourSegment_StartAngle = 0x1045010,
        cogGeneralContourSegment_StartFlags = 0x1045006,
        cogGeneralContourSegment_StartX = 0x1045004,
        cogGeneralContourSegment_StartY = 0x1045005
    }
}
