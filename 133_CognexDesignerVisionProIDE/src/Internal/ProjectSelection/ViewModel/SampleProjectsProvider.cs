/*
 * Lists sample projects found beside the executing assembly and in the samples folder of each
 * installed, compatible plugin, and turns a chosen sample into an editable copy before asking
 * listeners to open it. The constructor resolves the samples folder and starts Refresh, which
 * gathers directories on a worker task, tags each with a category made of a product or plugin name
 * plus a version, and hands the finished list to ApplyProjectList on the UI dispatcher.
 * RequestOpen copies a sample under the public user data folder and raises OpenRequested with the
 * copy's location. The more-samples command records telemetry and then launches the samples web
 * link.
 */
#region Using directives

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Plugin;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.Project;
using Cognex.Designer.VisionPro.IDE.Exports.Exported;
using Cognex.Designer.VisionPro.IDE.Exports.Internal;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Composition;

#endregion Using directives

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    /// <summary>
    /// Project provider to retrieve a list of installation samples.
    /// </summary>
    [Export(typeof(IProjectsProvider))]
    public partial class SampleProjectsProvider : NotifyObject, IProjectsProvider
    {
        private readonly IApplicationFolders _appFolders;

        private readonly ILogger _logger;
        /// <summary>
        /// Built once in the constructor from the assembly's directory, SampleProjects and
        /// SampleSubDir; Refresh reads product samples only from here.
        /// </summary>
        private readonly string _samplesDir;
        /// <summary>
        /// Refresh reads only ForwardedStartupKey from this, passing it on when plugin settings
        /// must be looked up.
        /// </summary>
        private readonly IStartupInfo _plgStartupInfo;
        private readonly ISystemInformation _sysInfo;

        private ProjectDirViewModel _selectedProject;
        private readonly ICommand _showMoreSamples;

        /// <summary>
        /// Delegate fields behind the explicit event accessors below; RequestOpen and
        /// RaiseSelectedProjectChanged invoke them directly.
        /// </summary>
        private EventHandler<ProjectDirViewModel> _openRequested;
        private EventHandler _selected;

        /// <summary>
        /// Its contents are replaced only as a whole by ApplyProjectList, under a lock on this
        /// instance.
        /// </summary>
        private readonly ObservableCollection<ProjectDirViewModel> _projectList;

        [ImportingConstructor]
        public SampleProjectsProvider(ISystemInformation sysInfo, IApplicationFolders appFolders, IStartupInfo startupInfo)
        {
            _logger = LogManager.GetLogger<SampleProjectsProvider>();
            _sysInfo = sysInfo;
            _appFolders = appFolders;
            _plgStartupInfo = startupInfo;


            var currDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _samplesDir = Path.Combine(currDir, SampleProjects, SampleSubDir);
            _projectList = new DispatcherCollection<ProjectDirViewModel>();
            // The returned task is not awaited, so ProjectList can still be empty when
            // construction ends and fills in later.
            Refresh();

            _showMoreSamples = new RelayCommand(_ => OpenMoreSamplesLink());
        }

        public ICommand ShowMoreSamplesCommand => _showMoreSamples;

        /// <summary>
        /// Finds a free folder name by adding UserSuffix and a counter: if "Foo" exists it tries
        /// Foo+UserSuffix+1, then +2, and so on. It then copies the sample, renames its project
        /// file to the default name and removes read-only flags. Any IO exception reaches
        /// RequestOpen.
        /// </summary>
        private static Uri CreateSampleProject(ProjectDirViewModel p, string destDirPath)
        {
            var name = ProjectUtilities.GetProjectName(p.FullPath.LocalPath);
            var copyPath = Path.Combine(destDirPath, name);

            uint clones = 0;
            while (Directory.Exists(copyPath))
            {
                // Pre-increment makes the first suffix 1, not 0.
                copyPath = Path.Combine(destDirPath, name + UserSuffix + (++clones));
            }
            Directory.CreateDirectory(copyPath);

            FileHelper.CopyDirectory(p.FullPath.LocalPath, copyPath, true, null);
            var projectFile = Path.Combine(copyPath, name + ProjectFileExtension);
            var defaultProjectFile = ProjectUtilities.GetDefaultProjectCdp(copyPath);
            // The copied project file, named after the project, is renamed to the name
            // GetDefaultProjectCdp gives for the new folder.
            File.Move(projectFile, defaultProjectFile);
            // Lets files copied with the read-only attribute be edited in the copy.
            FileHelper.ClearAttributes(copyPath, FileAttributes.ReadOnly, true);

            return new Uri(Exhf + copyPath);
        }

        private void OpenMoreSamplesLink()
        {
            Cognex.Designer.Core.Internal.TelemetryServiceManager.QueueTrack(AccessMoreSamplesTelemetrics, null, null);

            Process.Start(HelpSystem.SamplesWebLink.AbsoluteUri);
        }

        private void RaiseSelectedProjectChanged()
        {
            // A local copy keeps an unsubscribe between the null check and the call from causing a
            // null dereference.
            var handler = _selected;
            handler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when new User Project is requested.
        /// </summary>
        public event EventHandler<ProjectDirViewModel> OpenRequested
        {
            // Adding one handler twice makes it run twice; Remove drops its last occurrence.
            add { _openRequested = (EventHandler<ProjectDirViewModel>)Delegate.Combine(_openRequested, value); }
            remove { _openRequested = (EventHandler<ProjectDirViewModel>)Delegate.Remove(_openRequested, value); }
        }

        /// <summary>
        /// Called when selected project has changed.
        /// </summary>
        public event EventHandler SelectedProjectChanged
        {
            add { _selected = (EventHandler)Delegate.Combine(_selected, value); }
            remove { _selected = (EventHandler)Delegate.Remove(_selected, value); }
        }

        /// <summary>
        /// Gets the project provider name.
        /// </summary>
        public string Name => Cognex.Designer.VisionPro.IDE.Properties.Resources.Samples;

        /// <summary>
        /// Gets collection of installation sample projects.
        /// </summary>
        public ObservableCollection<ProjectDirViewModel> ProjectList => _projectList;

        /// <summary>
        /// Gets or sets selected Project.
        /// </summary>
        public ProjectDirViewModel SelectedProject
        {
            get { return _selectedProject; }
            set
            {
                SetBackingField(ref _selectedProject, value);
                // Raised after every assignment, whatever SetBackingField does with an unchanged
                // value.
                RaiseSelectedProjectChanged();
            }
        }

        /// <summary>
        /// Refreshes the list of sample projects.
        /// </summary>
        public Task Refresh()
        {
            return Task.Run(() =>
            {
                // Collected first and swapped in as a whole so that a repeated refresh does not
                // list the same samples twice.
                var projects = new List<ProjectDirViewModel>();
                try
                {

                    // Sorted by full path, so product samples appear in path order before any
                    // plugin samples.
                    var orderedPath = ProjectUtilities.GetProjectDirectories(_samplesDir, false).OrderBy(p => p.FullName);
                    // For a product named "X" with display version "1.2", this gives "X", then
                    // VersionSeparator, then "1.2".
                    var category = ((IApplicationNameProvider)_sysInfo).Name + VersionSeparator + _sysInfo.DisplayVersion;

                    foreach (var path in orderedPath)
                    {
                        projects.Add(new ProjectDirViewModel(path.FullName) { Category = category });
                    }

                    // These startup values matter only when PluginManager.CurrentSettings is null
                    // and the settings must be fetched.
                    var pluginStartupInfo = new StartupInfo();
                    pluginStartupInfo.Add(ClearedStartupKey, null);
                    if (_plgStartupInfo.Exists(ForwardedStartupKey))
                    {
                        pluginStartupInfo.Add(ForwardedStartupKey, _plgStartupInfo.Get(ForwardedStartupKey));
                    }

                    var settings = PluginManager.CurrentSettings ?? PluginManager.GetAndUpdatePluginSettings(_sysInfo, pluginStartupInfo);
                    // Grouping by name lets each plugin add samples once, even if several versions
                    // are installed.
                    var pluginGroups = settings.Plugins.Where(p => p.IsInstalled && p.IsCompatible).GroupBy(p => p.Name);

                    foreach (var group in pluginGroups)
                    {
                        // The highest Version wins: with 2.0 and 3.1 installed, only 3.1's folder
                        // is searched. Its category uses DisplayVersion, or VersionStr when
                        // DisplayVersion is null.
                        var plugin = group.OrderByDescending(p => p.Version).First();
                        category = plugin.Name + VersionSeparator + (plugin.DisplayVersion ?? plugin.VersionStr);

                        foreach (var dir in ProjectUtilities.GetProjectDirectories(Path.Combine(plugin.DirectoryPath, PluginSamplesSubDir), false))
                        {
                            projects.Add(new ProjectDirViewModel(dir.FullName) { Category = category });
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception stops the search, but samples gathered before it are still
                    // applied below.
                    _logger.WarnException(LoadingSamplesFailed, e);
                }

                ApplyProjectList(projects);
            });
        }

        private void ApplyProjectList(List<ProjectDirViewModel> projects)
        {
            var app = System.Windows.Application.Current;
            // Off the UI thread the call re-enters itself on the dispatcher and blocks until it
            // finishes. With no WPF application it runs on the current thread.
            if (app != null && !app.Dispatcher.CheckAccess())
            {
                app.Dispatcher.Invoke(new Action(() => ApplyProjectList(projects)));
                return;
            }

            lock (_projectList)
            {
                ProjectList.Clear();
                foreach (var p in projects)
                {
                    ProjectList.Add(p);
                }
            }
        }

        /// <summary>
        /// Used to request opening a project.
        /// </summary>
        /// <param name="project">Project to open.</param>
        public void RequestOpen(ProjectDirViewModel project)
        {
            Uri newSampleProject;
            try
            {
                // The copy goes into MyDocumentsSampleProjectsSubDir under the public user data
                // folder, so the installed sample is never opened directly.
                newSampleProject = CreateSampleProject(project, Path.Combine(_appFolders.GetPublicUserDataFolder(), MyDocumentsSampleProjectsSubDir));
            }
            catch (Exception e)
            {
                // On failure the error is logged and shown, and OpenRequested is not raised.
                _logger.ErrorException(ErrorMSGProjectToBeCopied + project.FullPath.AbsolutePath, e);
                MessageBoxHelper.ShowError(string.Format(CultureInfo.InvariantCulture, Resources.FailedToCopyProjectErrorMessage, project.FullPath.AbsolutePath, Environment.NewLine), Resources.CopyProjectFailed);
                return;
            }

            // Listeners receive a new view model for the copy, not the selected sample.
            _openRequested?.Invoke(this, new ProjectDirViewModel(newSampleProject));
        }
    }
}
