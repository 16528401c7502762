// The constants of the MivaNix.SmartLine namespace that the callers of this part name and no part holds;
// only the members that they use.
using System;

namespace MivaNix.SmartLine
{
    [Flags]
    public enum SmartLineCurrentRecordConstants : uint
    {
        ExpectedLineNormal = 0x1,
        InputImageMask = 0x2,
        ProcessedTrainingDataImage = 0x4,
        TrainingDataAssignments = 0x8,
        TrainingDataImage = 0x10,
        TrainingDataRegion = 0x20,
        TrainingDataRegionMode = 0x40,
        TrainingDataVerificationResult = 0x80,
    }

    [Flags]
    public enum SmartLineLastRunRecordConstants : uint
    {
        FoundLineSegments = 0x1,
        FoundLines = 0x2,
        Inliers = 0x4,
        ProcessedInputImage = 0x8,
    }

    [Flags]
    public enum SmartLineLastRunRecordDiagConstants : uint
    {
        InputImageMask = 0x1,
        OutliersMask = 0x2,
        OutliersShape = 0x4,
        Region = 0x8,
        WithCopy = 0x10,
        WithoutCopy = 0x20,
    }
}
