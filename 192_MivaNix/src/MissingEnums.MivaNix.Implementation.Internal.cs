// The constants of the MivaNix.Implementation.Internal namespace that the callers of this part name and no part holds;
// only the members that they use.
using System;

namespace MivaNix.Implementation.Internal
{
    public enum GeneralContourSegmentIteratorAttributeConstants
    {
    }

    [Flags]
    public enum GeneralContourSegmentTypeConstants
    {
        EllipticalArcSegment = 0x1,
        Line = 0x2,
        LineSegment = 0x4,
    }

    [Flags]
    public enum GeneralContourVertexConstants
    {
        None = 0,
        Closed = 0x1,
        Connected = 0x2,
    }
}
