/*
 * Iterator attributes are distinct single bits, 1, 4 and 8, so a combined value can be tested one
 * bit at a time with a bitwise AND.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogGeneralContourSegmentIteratorAttributeConstants
    {
        cogGeneralContourSegmentIteratorAttributeEnd = 4,
        cogGeneralContourSegmentIteratorAttributeFirst = 1,
        cogGeneralContourSegmentIteratorAttributeInvalid = 8
    }
}
