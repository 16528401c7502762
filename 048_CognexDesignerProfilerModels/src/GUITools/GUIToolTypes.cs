namespace Cognex.Designer.Profiler.Models.GUITools
{
    /// <summary>
    /// The kinds of profiler GUI tools that callers tell apart.
    /// </summary>
    public enum GUIToolTypes
    {
        InspectionStep = 0,
        BlobAnalysis = 1,
        BlobSegmentation = 2,
        HoleDetection = 3,
        Fork = 4
    }
}
