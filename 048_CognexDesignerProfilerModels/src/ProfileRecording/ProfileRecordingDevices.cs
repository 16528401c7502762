namespace Cognex.Designer.Profiler.Models.ProfileRecording
{
    /// <summary>
    /// Where a profile recording is written (IProfilerProfileRecordingModel.ProfileRecordingDevice).
    /// </summary>
    public enum ProfileRecordingDevices
    {
    }
}
