using System;

namespace Cognex.Designer.Profiler.Models.ProfilerTools
{
    /// <summary>
    /// Client-side metadata and display state kept for each profiler tool.
    /// </summary>
    public interface IProfilerToolClientData
    {
        // Common, internal or external single parameter must return String Float or Boolean
        string DisplayName { get; set; }
        // Common, internal or external
        string Parent { get; set; }
        System.Type GUIToolType { get; set; }

        bool IsDirty { get; set; }
        /// <summary>
        /// Names of terminals kept out of view for this tool.
        /// </summary>
        string[] HiddenTerminals { get; set; }
        bool IsVisible { get; set; } 
        WebHmiOption HmiFlags { get; set; }
    }
}
