using System;

namespace Cognex.VisionPro.CalibFix
{
    /// <summary>The metrics that the motion stage validator computes (combinable).</summary>
    [Flags]
    public enum CogMotionStageValidationMetricConstants
    {
        None = 0,
        XScale = 1,
        YScale = 2,
        ThetaScale = 4,
        Skew = 8,
        All = XScale | YScale | ThetaScale | Skew,
    }
}
