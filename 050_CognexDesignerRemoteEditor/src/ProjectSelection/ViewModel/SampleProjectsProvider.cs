/*
 * Lists sample projects found under a "Sample Projects" folder beside the running assembly and
 * offers them as a selectable list, plus an optional link to more samples. The constructor
 * captures the creating thread's synchronization context and starts a refresh. The refresh scans
 * the folder on a thread-pool thread, then swaps the results into ProjectList on that captured
 * context. Selection changes and open requests are surfaced through events backed by private
 * delegate fields.
 */
namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel {
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Remote.Editor.Properties;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils;
    using Cognex.Designer.Utils.Project;
    using Cognex.Diagnostics.Logging;
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Input;

    public class SampleProjectsProvider : NotifyObject, IProjectsProvider {
        private readonly ILogger logger;

        private string sampleProjectsFullPath;

        private ProjectDirViewModel selectedProject;

        private readonly string bottomPaneMessage;

        private readonly ICommand showMoreSamplesCommand;

        private EventHandler selectedProjectChanged;

        private EventHandler<ProjectDirViewModel> openRequested;

        /// <summary>
        /// Captured in the constructor; it is null when the provider is built on a thread without a
        /// synchronization context, in which case ListProjects updates ProjectList on the
        /// thread-pool thread itself.
        /// </summary>
        private readonly SynchronizationContext uiContext;

        public SampleProjectsProvider(ISampleProjectsUrlProvider sampleProjectsUrlProvider) {
            this.logger = LogManager.GetLogger<SampleProjectsProvider>();
            this.uiContext = SynchronizationContext.Current;

            this.ProjectList = new ObservableCollection<ProjectDirViewModel>();
            this.showMoreSamplesCommand = new RelayCommand(new Action<object>(this.ShowMoreSamples));

            var sampleProjectsPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Fixed at construction; every refresh scans this same folder, including its
            // subdirectories.
            this.sampleProjectsFullPath = Path.Combine(sampleProjectsPath, "Sample Projects");
            // A null url provider or a null Samples uri both leave bottomPaneMessage null, which
            // makes IsMoreSamplesUrlValid false and the more-samples command do nothing.
            var samplesUri = sampleProjectsUrlProvider == null ? null : sampleProjectsUrlProvider.Samples;
            this.bottomPaneMessage = samplesUri == null
                ? null
                : StringUtil.UriUnescape(samplesUri.AbsoluteUri);

            // The refresh is started but not awaited, so the constructor returns before
            // ProjectList is filled; failures inside ListProjects are logged there rather than
            // surfacing here.
            this.Refresh().ConfigureAwait(false);
        }

        public ICommand ShowMoreSamplesCommand {
            get { return this.showMoreSamplesCommand; }
        }

        public event EventHandler SelectedProjectChanged {
            add { this.selectedProjectChanged += value; }
            remove { this.selectedProjectChanged -= value; }
        }
                
        public event EventHandler<ProjectDirViewModel> OpenRequested {
            add { this.openRequested += value; }
            remove { this.openRequested -= value; }
        }

        /// <summary>
        /// Raises OpenRequested with the given item; nothing happens when no handler is attached.
        /// </summary>
        public void RequestOpen(ProjectDirViewModel viewModel) {
            this.openRequested?.Invoke(this, viewModel);
        }

        // IProjectsProvider

        public string Name {
            get { return Resources.Samples; }
        }

        public string Description {
            get { return Resources.OpenSample; }
        }

        public ObservableCollection<ProjectDirViewModel> ProjectList { get; }

        public ProjectDirViewModel SelectedProject {
            get { return this.selectedProject; }
            set {
                this.SetBackingField(ref this.selectedProject, value, nameof(this.SelectedProject));
                // Called after every assignment, so SelectedProjectChanged fires even when the
                // same project is assigned again.
                this.OnSelectedProjectChanged();
            }
        }

        public async Task Refresh() {
            await Task.Run(this.ListProjects);
        }

        public bool IsMoreSamplesUrlValid {
            // Null, empty or whitespace-only text counts as invalid.
            get { return !string.IsNullOrWhiteSpace(this.bottomPaneMessage); }
        }

        // End of IProjectsProvider

        private void ShowMoreSamples() {
            if(this.IsMoreSamplesUrlValid)
                Process.Start(this.bottomPaneMessage);
        }

        private void OnSelectedProjectChanged() {
            this.selectedProjectChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adapter matching the Action&lt;object&gt; shape that RelayCommand takes; the command
        /// parameter is ignored.
        /// </summary>
        private void ShowMoreSamples(object obj) {
            this.ShowMoreSamples();
        }

        /// <summary>
        /// Runs on a thread-pool thread via Refresh; projects are gathered there and ProjectList is
        /// cleared and filled on the context that created this provider.
        /// </summary>
        private void ListProjects() {
            try {
                // Results are gathered into a local list first so ProjectList is touched only
                // inside apply, after scanning has finished.
                var projects = new List<ProjectDirViewModel>();
                foreach(var project in ProjectUtilities.GetProjects(this.sampleProjectsFullPath, includeSubDir: true)) {
                    projects.Add(
                        new ProjectDirViewModel {
                            ProjectName = project.Name,
                            LastModified = project.LastWriteTime,
                            FullPath = new Uri("file://" + project.FullName),
                            IsSample = true,
                        });
                }
                SendOrPostCallback apply = _ => {
                    this.ProjectList.Clear();
                    foreach(var item in projects)
                        this.ProjectList.Add(item);
                };
                // Send blocks this thread until apply has run on the captured context, so the
                // clear and the adds, with their collection-change notifications, happen there.
                if(this.uiContext != null)
                    this.uiContext.Send(apply, null);
                else
                    apply(null);
            }
            catch (Exception ex) {
                // Any exception from scanning or applying is only logged; if it happens before
                // apply runs, ProjectList keeps its previous contents.
                this.logger.WarnException("Exception caught trying to list the open projects. ", ex);
                // ignore
            }
        }
    }
}
