// The constants of the MivaNix.MiroDor namespace that the callers of this part name and no part holds;
// only the members that they use.
using System;

namespace MivaNix.MiroDor
{
    [Flags]
    public enum SegmentCurrentRecordConstants : uint
    {
        BlendedClassLabel = 0x1,
        BoundedObject = 0x2,
        ClassLabelColored = 0x4,
    }

    [Flags]
    public enum SegmentLastRunRecordConstants : uint
    {
        DetectionInputImage = 0x1,
        FullSizeInputImage = 0x2,
        HeatMap = 0x4,
        Segmentation = 0x8,
    }

    [Flags]
    public enum SegmentLastRunRecordDiagConstants : uint
    {
        Mask = 0x1,
        With = 0x2,
        Without = 0x4,
    }
}
