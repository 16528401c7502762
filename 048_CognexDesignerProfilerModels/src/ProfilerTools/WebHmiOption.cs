using System;

namespace Cognex.Designer.Profiler.Models.ProfilerTools
{
    /// <summary>
    /// How a profiler tool's results are offered on the web HMI; None keeps the tool off it.
    /// </summary>
    [Flags]
    public enum WebHmiOption
    {
        None = 0,
        Trend = 1
    }
}
