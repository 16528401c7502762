/*
 * Names the state identifiers of an elliptical-arc segment iterator, listed alphabetically rather
 * than in numeric order.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogGeneralContourEllipticalArcSegmentIteratorStateIDs
    {
        cogGeneralContourEllipticalArcSegmentIterator_EllipseFraction = 0x1045023,
        cogGeneralContourEllipticalArcSegmentIterator_MidpointX = 0x1045021,
        cogGeneralContourEllipticalArcSegmentIterator_MidpointY = 0x1045022
    }
}
