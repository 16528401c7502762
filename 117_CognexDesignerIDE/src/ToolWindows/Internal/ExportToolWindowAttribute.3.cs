using System;
using System.Composition;

using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Specifies that this type can be used as a tool window
    /// </summary>
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
    public class ExportToolWindowAttribute : ExportAttribute
    {
        /// <summary>
        /// Gets or sets the display name of this tool window
        /// </summary>
        public string ToolWindowName { get; set; }
    }
}
