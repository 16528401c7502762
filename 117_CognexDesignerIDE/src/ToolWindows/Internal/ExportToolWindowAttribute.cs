/*
 * MEF export attribute for classes whose ToolWindowName is published as export metadata, as
 * ErrorViewer does.
 */
namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    using System;
    using System.Composition;

    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExportToolWindowAttribute : ExportAttribute
    {
        public string ToolWindowName { get; set; }
    }
}
