namespace Cognex.Designer.Profiler.Models.ProfilerServices.ResultData
{
    /// <summary>
    /// The result data of a point that a profiler tool computes on the device.
    /// </summary>
    public class RemotePointResultData
    {
    }
}
