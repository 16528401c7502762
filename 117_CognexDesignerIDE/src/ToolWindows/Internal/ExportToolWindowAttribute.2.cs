using System;
using System.Composition;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Export attribute for the tool window part.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExportToolWindowAttribute : ExportAttribute
    {
        /// <summary>
        /// Gets or sets the tool window name
        /// </summary>
        public String ToolWindowName { get; set; }
    }
}
