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

    [Flags]
    public enum GeneralContourDOFConstants
    {
        CanMove = 0x1,
        GraphicSpaceRotation = 0x2,
        GraphicSpaceScaling = 0x4,
        GraphicSpaceTranslation = 0x8,
        All = 0xF,
    }

    public enum GeneralContourDirectionAdornmentConstants
    {
    }

    public enum GeneralContourVertexAdornmentConstants
    {
    }
}
