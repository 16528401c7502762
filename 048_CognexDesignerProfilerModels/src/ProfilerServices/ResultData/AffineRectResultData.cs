namespace Cognex.Designer.Profiler.Models.ProfilerServices.ResultData
{
    /// <summary>
    /// The result data of an affine rectangle (a region of interest) that a profiler tool gives to
    /// the tools reading it.
    /// </summary>
    public class AffineRectResultData
    {
    }
}
