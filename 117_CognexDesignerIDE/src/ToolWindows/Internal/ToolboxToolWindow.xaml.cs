/*
 * Exports the toolbox tool window to composition, tagged with ToolWindowName metadata
 * "ToolboxToolWindow".
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Interaction logic for ToolboxToolWindow.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName="ToolboxToolWindow")]
    public partial class ToolboxToolWindow : ToolViewModelBase
    {
        /// <summary>
        /// Matches the attribute's ToolWindowName string, so a rename must update both.
        /// </summary>
        public const string ToolName = "ToolboxToolWindow";
    }
}
