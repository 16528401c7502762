/*
 * Tool window exported under ToolName, the name the script browser menu action asks the document
 * manager to show. It is disabled while the development environment is in Run mode and enabled in
 * every other mode. Once loaded, it puts keyboard focus into the script browser's text box.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Actions.Internal.View;
using Cognex.Diagnostics;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Implements script browser tool window.    /// </summary>
    [ExportToolWindow(ToolWindowName = ToolName)]
    public partial class ScriptBrowserToolWindow : ToolViewModelBase
    {
        /// <summary>
        /// Script browser tool name.        /// </summary>
        public const string ToolName = "ScriptBrowserToolWindow";

        /// <inheritdoc /> 
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args) => IsEnabled = args.Mode != DevEnvMode.Run;
        
        private void ToolViewModelBase_Loaded_1(object sender, RoutedEventArgs e)
        {
            // The text box can only take focus once the view is loaded, which is why this runs
            // from the Loaded handler.
            ScriptBrowser.SetTextboxToFocus();
        }
    }
}
