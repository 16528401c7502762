using System;
using System.Collections.ObjectModel;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Plugin;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.Project;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    /// <summary>
    /// A class that takes care of providing the list of sample projects.
    /// </summary>
    [Export(typeof(IProjectsProvider))]
    public class SampleProjectsProvider : NotifyObject, IProjectsProvider
    {
        #region Data Members

        private readonly IApplicationFolders appFolders;
        private readonly ILogger logger;
        private readonly string samplesDirectoryPath;
        private readonly IStartupInfo startupInfo;
        private readonly ISystemInformation sysInfo;
        private ProjectDirViewModel selectedProject;

        #endregion //Data Members

        #region Constructors

        [ImportingConstructor]
        public SampleProjectsProvider(ISystemInformation sysInfo, IApplicationFolders appFolders,
                                      IStartupInfo startupInfo)
        {
            this.logger = LogManager.GetLogger<SampleProjectsProvider>();

            this.appFolders = appFolders;
            this.startupInfo = startupInfo;

            var assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Built-in samples are looked up next to the executing assembly, not in a configured
            // folder.
            this.samplesDirectoryPath = Path.Combine(assemblyFolder, "SampleProjects", "VisionPro");

            this.ProjectList = new DispatcherCollection<ProjectDirViewModel>();
            this.sysInfo = sysInfo;
            this.ShowMoreSamplesCommand = new RelayCommand(_ => this.OpenMoreSamplesLink());

            // The task is discarded, so the constructor returns before the list is filled. Errors
            // are logged inside Refresh, not raised here.
            _ = this.Refresh();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the command that will open up the more samples link.
        /// </summary>
        /// <value>The show more samples command.</value>
        public ICommand ShowMoreSamplesCommand { get; }

        /// <summary>
        /// Copies a sample into a fresh folder under path and returns a file URI to the copy, so
        /// the shipped sample itself is never the one opened. If the copy, rename or attribute
        /// clearing throws, the exception reaches the caller.
        /// </summary>
        private static Uri CopySampleProjectToLocation(ProjectDirViewModel project, string path)
        {
            int index = 0;
            string rScriptProjectPath;
            var projectName = ProjectUtilities.GetProjectName(project.FullPath.LocalPath);
            var projectPath = Path.Combine(path, projectName);
            // Never reuses an existing folder: if "Name" is taken, it tries "Name_1", "Name_2" and
            // so on until it finds a free name.
            while (Directory.Exists(projectPath))
            {
                index++;
                projectPath = Path.Combine(path, projectName) + "_" + index;
            }

            Directory.CreateDirectory(projectPath);
            FileHelper.CopyDirectory(project.FullPath.LocalPath, projectPath, true, null);

            var projectCordpPath = Path.Combine(projectPath, projectName + ProjectPluginSettings.DefaultDocumentFileExtension);
            rScriptProjectPath = ProjectUtilities.GetDefaultProjectCdp(projectPath);
            // The copied document, named after the project, is renamed to the name
            // GetDefaultProjectCdp returns. It is moved rather than copied, so only one project
            // document is left in the copy.
            File.Move(projectCordpPath, rScriptProjectPath);

            // Installed samples may be read-only. Clearing the flag recursively lets the copy be
            // edited and saved.
            FileHelper.ClearAttributes(projectPath, FileAttributes.ReadOnly, true);
            return new Uri("file://" + projectPath);
        }

        private void OpenMoreSamplesLink()
        {
            // The telemetry event is queued before the browser is started.
            TelemetryServiceManager.QueueTrack("Main Page More Samples");
            Process.Start(Cognex.Designer.VisionPro.IDE.Exports.Internal.HelpSystem.SamplesWebLink.AbsoluteUri);
        }

        private void NotifyOnSelectedProjectChanged()
        {
            this.SelectedProjectChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion Properties

        #region IProjectsProvider

        /// <summary>
        /// Event to request (from any outside sources like the more samples button) that a project to be opened.
        /// </summary>
        public event EventHandler<ProjectDirViewModel> OpenRequested;

        /// <summary>
        /// Event that is triggered whenever a selected project changed
        /// </summary>
        public event EventHandler SelectedProjectChanged;

        /// <summary>
        /// The name (description) of this project list (like "More Recently Used Projects", or "Samples").
        /// </summary>
        public string Name
        {
            get { return Properties.Resources.Samples; }
        }

        /// <summary>
        /// The list of projects.
        /// </summary>
        public ObservableCollection<ProjectDirViewModel> ProjectList { get; }

        /// <summary>
        /// The currently selected project.
        /// </summary>
        public ProjectDirViewModel SelectedProject
        {
            get { return this.selectedProject; }
            set
            {
                // The event is raised on every set, even when the value does not change.
                this.SetBackingField(ref this.selectedProject, value);
                this.NotifyOnSelectedProjectChanged();
            }
        }

        /// <summary>
        /// Trigger refreshing the collection of projects.
        /// </summary>
        public Task Refresh()
        {
            return Task.Run(() =>
            {
                try
                {

                    // Runs on a thread-pool thread, so the list is cleared and filled off the UI
                    // thread; it is a DispatcherCollection, so a bound view gets the changes on its
                    // own dispatcher.
                    this.ProjectList.Clear();

                    //
                    // Add the installed samples
                    //
                    var sampleProjects = ProjectUtilities.GetProjectDirectories(this.samplesDirectoryPath, false)
                        .OrderBy(p => p.FullName);
                    // Built-in samples are grouped under the application name and display version,
                    // for example "Name-1.0".
                    string category = string.Concat(this.sysInfo.Name, "-", this.sysInfo.DisplayVersion);

                    foreach (var sampleProject in sampleProjects)
                    {
                        ProjectList.Add(new ProjectDirViewModel(sampleProject.FullName) { Category = category });
                    }

                    //
                    // Add the plugin samples
                    //
                    var pluginStartupInfo = new Cognex.Designer.VisionPro.Implementation.StartupInfo();
                    // The samples option is always added with no value first. It is added again
                    // with the caller's value only when that value exists.
                    pluginStartupInfo.Add(SamplesController.SamplesStartupOption, null);
                    if (this.startupInfo.Exists(SamplesController.SamplesStartupOption))
                        pluginStartupInfo.Add(SamplesController.SamplesStartupOption, this.startupInfo.Get(SamplesController.SamplesStartupOption));

                    // Plugin settings that are already loaded are reused. They are only built from
                    // system and startup info when none exist yet.
                    var projectPluginSettings = PluginManager.CurrentSettings;
                    if (projectPluginSettings == null)
                        projectPluginSettings = PluginManager.GetAndUpdatePluginSettings(this.sysInfo, pluginStartupInfo);

                    var applicableSamples = from n in projectPluginSettings.Plugins
                                            where n.IsInstalled && n.IsCompatible
                                            group n by n.Name;

                    foreach (var sample in applicableSamples)
                    {
                        // Plugins are grouped by name, so only the highest version of each
                        // installed, compatible plugin adds samples. Two versions of the same
                        // plugin never list duplicates.
                        var plugin = sample.OrderByDescending(p => p.Version).First();
                        // The version part falls back to VersionStr when DisplayVersion is null.
                        string pluginCategory = string.Concat(plugin.Name, "-", plugin.DisplayVersion ?? plugin.VersionStr);

                        foreach (var sampleProject in ProjectUtilities.GetProjectDirectories(Path.Combine(plugin.DirectoryPath, "SampleProjects"), false))
                        {
                            ProjectList.Add(new ProjectDirViewModel(sampleProject.FullName) { Category = pluginCategory });
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.WarnException("SampleProjectsProvider.Refresh() Exception.",ex);
                }
            });
        }
        
        public void RequestOpen(ProjectDirViewModel project)
        {
            Uri rscriptURI;
            try
            {
                // Copy sample projects to PublicUserData directory and open it.
                rscriptURI = CopySampleProjectToLocation(project, Path.Combine(this.appFolders.GetPublicUserDataFolder(), "SampleProjects"));
            }
            catch (Exception e)
            {
                logger.ErrorException("Unable to copy sample project:" + project.FullPath.AbsolutePath, e);
                // Do not allow to open read-only sample projects.
                // If this was permitted, it would lead to a scenario where other sample projects would fail to copy over.
                MessageBoxHelper.ShowError(string.Format(Properties.Resources.FailedToCopyProjectErrorMessage, project.FullPath.AbsolutePath, Environment.NewLine), Properties.Resources.CopyProjectFailed);
                return;
            }

            // Listeners receive the copied location, not the original sample path.
            OpenRequested?.Invoke(this, new ProjectDirViewModel(rscriptURI));
        }
        #endregion //IProjectsProvider
    }
}
