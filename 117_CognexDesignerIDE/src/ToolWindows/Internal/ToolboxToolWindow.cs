using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.IDE.Properties;
using System.ComponentModel;
using System.Composition;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Interaction logic for ToolboxToolWindow.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName = ToolboxToolWindow.ToolName)]
    public partial class ToolboxToolWindow : ToolViewModelBase
    {
        /// <summary>View name of the window.</summary>
        public const string ToolName = "ToolboxToolWindow";
    }
}
