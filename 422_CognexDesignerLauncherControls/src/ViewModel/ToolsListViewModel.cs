/*
 * Fills the collection of launchable tools from the directory named by a development environment
 * variable. Initialize clears the list, then adds an entry for each known executable that exists,
 * in a fixed order. A plugin tool entry always comes last, and its designer start requests are
 * passed on through this view model.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Cognex.Designer.Launcher.Controls.Helpers;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Launcher.Controls.ViewModel
{
    public class ToolsListViewModel : BaseProjectsViewModel
    {
        #region [Fields]
        private readonly ObservableCollection<BaseToolItemViewModel> _applicationsToRun =
                                     new ObservableCollection<BaseToolItemViewModel>();
        #endregion [Fields]

        #region "Properties"
        /// <summary>
        /// Get the tool which can be run
        /// </summary>
        public ObservableCollection<BaseToolItemViewModel> ApplicationsToRun
        {
            get { return this._applicationsToRun; }
        }
        #endregion "Properties"

        #region "Methods"
        /// <summary>
        /// Initialize the viewmodel
        /// </summary>
        private void Initialize()
        {
            #region FileBrowserSample
            // The list is cleared first so that repeated initialization does not duplicate
            // entries.
            this._applicationsToRun.Clear();
            string cognexDevelopmentPath = Environment.GetEnvironmentVariable(Constans.EnvironmentCognexDevelopmentPluginPath);
            // An unset path or a missing plugins folder leaves the list empty, and the plugin tool
            // entry is not added either.
            if (string.IsNullOrWhiteSpace(cognexDevelopmentPath))
                return;

            DirectoryInfo pluginsDir = new DirectoryInfo(Path.Combine(cognexDevelopmentPath, Name.plugins));
            if (!pluginsDir.Exists)
                return;

            // Only files directly inside the plugins folder are searched, and the name must match
            // exactly.
            FileInfo codePreInstalledFirst = pluginsDir.EnumerateFiles().FirstOrDefault(x => x.Name == Name.codeInstalledExe);
            if (codePreInstalledFirst != null && codePreInstalledFirst.Exists)
            {
                ToolItemViewModel toos = new ToolItemViewModel(codePreInstalledFirst, Common_Constants.UIResources.PLUGIN_RESOURCES_NAMESPACE, true);
                // This entry alone is set to activate an already running instance rather than
                // start a second one.
                toos.ConnectToExistingProcess = true;
                this._applicationsToRun.Add(toos);
            }

            FileInfo codePreInstalled = pluginsDir.EnumerateFiles().FirstOrDefault(x => x.Name == Constans.CognexDeveloperExecutableName);
            if (codePreInstalled != null)
            {
                if (codePreInstalled.Exists)
                {
                    this._applicationsToRun.Add(
                    new ToolItemViewModel(codePreInstalled, Common_Constants.UIResources.IDE_RESOURCES_NAMESPACE, false));
                }
            }

            // This sample sits under the development path itself, in its own folder, not under the
            // plugins folder.
            FileInfo fileBrowserSample = new FileInfo(Path.Combine(cognexDevelopmentPath, Name.fileBrowserSample, Name.fileBrowserSampleExe));
            if (fileBrowserSample.Exists)
            {
                this.ApplicationsToRun.Add(
                    new ToolItemViewModel(fileBrowserSample, Common_Constants.UIResources.COMMON_RESOURCES_NAMESPACE, false));
            }

            PluginToolViewModel pluginTool = new PluginToolViewModel();
            pluginTool.StartDesignerRequested += this.OnStartDesignerForIDE;
            // The plugin tool is added once both path checks pass, whether or not any executables
            // were found.
            this._applicationsToRun.Add(pluginTool);
            #endregion FileBrowserSample
        }

        /// <summary>
        /// The plugin tool's event arguments are passed on unchanged, so code watching this view
        /// model receives that tool's start requests.
        /// </summary>
        private void OnStartDesignerForIDE(object sender, StartDesignerProjectRequestEventArgs e) => OnStartDesignerRequested(e);

        #endregion "Methods"
    }
}
