namespace Cognex.Designer.Profiler.Models.ProfilerTools.InputDetector
{
    /// <summary>
    /// The kind of input an input detector tool watches (IInputDetectorTool.InputType).
    /// </summary>
    public enum DetectorTypes
    {
    }
}
