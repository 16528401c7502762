/*
 * Enumerates the ways features on a calibration plate can be found: three single-region
 * checkerboard finders, a dot grid finder and two multi-region checkerboard finders, each
 * described by a CogDocSummary attribute.
 */
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.CalibFix;

[CogDocSummary("Enumeration that specifies how features on the calibration plate are found.")]
public enum CogCalibCheckerboardFeatureFinderConstants : int
{
    [CogDocSummary("The standard checkerboard feature finding algorithm will be used.")]
    Checkerboard = 0,
    /// <summary>
    /// Only Checkerboard has an explicit value, so this member is 1 and the rest follow as 2 to 5
    /// in declaration order; inserting or reordering members changes their integers.
    /// </summary>
    [CogDocSummary("The exhaustive checkerboard feature finding algorithm will be used.")]
    CheckerboardExhaustive,
    [CogDocSummary("The dot grid feature finding algorithm will be used.")]
    DotGrid,
    [CogDocSummary("Find features from every contiguous checkerboard region in which a DataMatrix fiducial is successfully decoded.")]
    CheckerboardExhaustiveMultiRegion,
    [CogDocSummary("The efficient checkerboard feature finding algorithm will be used.")]
    CheckerboardEfficient,
    [CogDocSummary("Efficiently find features from every contiguous checkerboard region in which a DataMatrix fiducial is successfully decoded.")]
    CheckerboardEfficientMultiRegion
}
