using Cognex.Designer.Profiler.Models.ProfilerTools;

namespace Cognex.Designer.Profiler.Models.GUITools
{
    /// <summary>
    /// A profiler tool as the GUI sees it: its client data (name, HMI flags) and its kind.
    /// </summary>
    public interface IGUITool : IProfilerToolClientData
    {
        GUIToolTypes ToolType { get; }
    }
}
