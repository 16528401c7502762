using System.ComponentModel;
using System.Windows;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.Templates.IDE.Internal.View
{
    /// <summary>
    /// Template Tool Window
    /// </summary>
    [ExportToolWindow(ToolWindowName = "TemplateToolWindow")]
    public partial class TemplateToolWindow
    {
    }
}
