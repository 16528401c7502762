using System;
using System.Composition;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    // Attribute for tool window MEF metadata.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
    [MetadataAttribute]
    public class ExportToolWindowAttribute : ExportAttribute
    {
        /// <summary>
        /// Filled from the named property in the attribute usage, for example
        /// ToolWindowName="PropertyToolWindow".
        /// </summary>
        private string toolWindowName;

        /// <summary>
        /// The name of the tool window that implements this attribute.
        /// This is only needed for metadata checking at MEF composition time.
        /// </summary>
        public string ToolWindowName
        {
            get
            {
                return toolWindowName;
            }
            // The name must match the ToolName constant of the exported class so metadata lookups
            // find it.
            set
            {
                toolWindowName = value;
            }
        }
    }
}
