/*
 * The view model ties the document manager's current document to a PlaybackController. When the
 * document or editor changes, Initialize checks whether the document is a task filmstrip target
 * and queues ConfigureTarget on the dispatcher. ConfigureTarget disposes the controller's previous
 * target and installs a new adapter from the factory. Record and playback permissions on the
 * adapter follow the document type and the development-environment mode, and playback is allowed
 * only while simulating. Removing the tracked task from the register disposes and clears the
 * target, and a filmstrip-load handler passes files that no frame references to the configuration.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Sequences.Internal;
using Cognex.Filmstrip;

using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using IFilmstripExporter = Cognex.Designer.Sequences.IDE.Playback.IFilmstripExporter;

namespace Cognex.Designer.Filmstrip.IDE
{
    /// <summary>
    /// A tool window that controls the filmstrip, a method for recording and playbacking executions of entire tasks.
    /// </summary>
    [Shared]
    [ExportToolWindow(ToolWindowName = ToolName)]
    public partial class PlaybackToolWindow : ToolViewModelBase
    {
        /// <summary>
        /// The name of the tool window's tab.
        /// </summary>
        public const string ToolName = "playback";

        private readonly IRegister _register;
        private readonly TaskFilmstripTargetAdapterFactory _taskFilmstripTargetAdapterFactory;
        private readonly IDocumentManager _documentManager;
        private readonly FilmstripStatusToolBarExtensionProvider _statusMessageProvider;
        private readonly IProjectSource _projectSource;
        private readonly PlaybackController _controller;

        /// <summary>
        /// The latest document found to be a filmstrip target. Initialize stores it, and
        /// ConfigureTarget reads it later when the dispatcher runs, so the value used is whatever
        /// is current at that moment.
        /// </summary>
        private ITaskFilmstripTarget _filmstripTarget;
        /// <summary>
        /// The task of the configured target, whose handle Register_ComponentRemoving compares
        /// against the removed component.
        /// </summary>
        private Task _task;

        private bool _dragDropEnabled;
        private string _projectName;

        private readonly Type _acquisitionViewTemplateType;

        private readonly IFilmstripConfiguration _filmstripSettings;
        private readonly IFilmstripExporter _filmstripExporter;
        private readonly IFilmstripImporter _filmstripImporter;

        private readonly ICommand _showPreviewCommand;

        private IEnumerable<IFilmstripToolBarExtensionProvider> _toolbarExtensionProviders;

        /// <summary>
        /// Rebuilds the toolbar providers whenever the user view mode changes, so the status
        /// message provider is added or dropped to match ShowStatusMessage.
        /// </summary>
        void StatusMessageSettingChanged(object sender, UserViewModeChanged e)
        {
            UpdateToolbarExtensionProviders(_statusMessageProvider);
        }

        void UpdateToolbarExtensionProviders(FilmstripStatusToolBarExtensionProvider d)
        {
            this.ToolBarExtensionProviders = GetToolBarProviders(d);
            // The ToolBarExtensionProviders setter raises no notification, so the binding is told
            // about the change here.
            this.RaisePropertyChanged("ToolBarExtensionProviders");
        }

        /// <summary>
        /// The status provider comes first when shown, followed by the configured providers in
        /// their order. For example, with ShowStatusMessage false and two configured providers, the
        /// result holds just those two.
        /// </summary>
        IEnumerable<IFilmstripToolBarExtensionProvider> GetToolBarProviders(FilmstripStatusToolBarExtensionProvider d)
        {
            var temp = new List<IFilmstripToolBarExtensionProvider>();
            if (FilmstripConfiguration.ShowStatusMessage)
            {
                temp.Add(d);
            }
            temp.AddRange(FilmstripConfiguration.ToolBarExtensionProviders);

            return temp;
        }

        void ProjectSource_ProjectChanged(object sender, ProjectChangedEventArgs e)
        {
            ProjectName = _projectSource.ProjectDisplayName;
            // The ProjectName setter does not notify, so the change is raised explicitly.
            this.RaisePropertyChanged("ProjectName");
        }

        private void OnFilmstripLoaded(object sender, Cognex.Filmstrip.Filmstrip filmstrip)
        {
            // A missing or nonexistent playback directory means there is nothing to scan, so no
            // orphan files are reported.
            if (System.String.IsNullOrEmpty(filmstrip.PlaybackDirectory))
            {
                return;
            }

            if (!Directory.Exists(filmstrip.PlaybackDirectory))
            {
                return;
            }

            var fileNamesInBase = Directory.GetFiles(filmstrip.PlaybackDirectory, "*", SearchOption.TopDirectoryOnly);
            var fileNamesInFrames = filmstrip.Frames.SelectMany(frame => frame.GetFileNames()).Distinct();
            // Files are matched as exact strings, and Except also removes duplicates. For example,
            // if the directory holds a.bmp and b.bmp and the frames reference only a.bmp, the
            // orphan set is b.bmp.
            IEnumerable<string> orphanFiles = fileNamesInBase.Except(fileNamesInFrames);

            // Reads the acquisition sources from the controller's current target, so this depends
            // on a target being set when a filmstrip loads.
            FilmstripConfiguration.LoadOrphanFiles(filmstrip, orphanFiles, _controller.Target.AcquisitionSources.Value.ToList());
        }

        private void UpdateDragDropEnabled()
        {
            // Drag and drop needs both the simulating mode and the configuration's AllowDrop flag.
            DragDropEnabled
                = (DevEnvModeProvider.Mode == DevEnvMode.Simulating) && FilmstripConfiguration.AllowDrop;
        }

        private void Register_ComponentRemoving(object sender, ComponentEventArgs e)
        {
            // Removals of any other component are ignored. While no task is tracked, the
            // comparison is against null.
            if (e.Handle != this._task?.Handle)
            {
                return;
            }

            if (_controller.Target is System.IDisposable target)
            {
                target.Dispose();
            }

            // Clearing the target after disposing keeps the controller from holding a disposed
            // adapter.
            _controller.Target = null;

            this._task = null;
        }

        private void documentManager_CurrentDocumentChanged(object sender, System.EventArgs e)
        {
            Initialize();
        }

        private void Initialize()
        {
            // The adapter is captured before the target can change, so the permissions below apply
            // to the one currently in use.
            var adapter = _controller.Target as TaskFilmstripTargetAdapter;

            var target = _documentManager.CurrentDocument as ITaskFilmstripTarget;
            // For a document that is not a filmstrip target, playback and recording are stopped,
            // and the existing adapter stays in place. Its permissions are kept only when the
            // document is not marked as a disabled filmstrip target.
            if (target == null)
            {
                _controller.StopPlaying();
                _controller.StopRecording();

                if (adapter != null)
                {
                    var allowed = !(_documentManager.CurrentDocument is IDisabledFilmstripTarget);
                    adapter.RecordAllowed = allowed;
                    adapter.PlaybackAllowed = allowed;
                }
                return;
            }

            // Permissions are restored before the deferred reconfiguration, which may replace this
            // adapter anyway.
            if (adapter != null)
            {
                adapter.RecordAllowed = true;
                adapter.PlaybackAllowed = true;
            }

            this._filmstripTarget = target;

            // Deferring with Loaded priority lets ConfigureTarget run after higher-priority
            // dispatcher work, such as the new document's layout.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(this.ConfigureTarget));
        }

        private void ConfigureTarget()
        {
            // -----
            // Configure the tool window to the new document.
            // -----
            this._task = _filmstripTarget.Task;

            // The previous target is disposed before being replaced, whether or not a new adapter
            // follows.
            var oldTarget = _controller.Target as System.IDisposable;
            oldTarget?.Dispose();

            // If there is no task, or the factory returns something other than a
            // TaskFilmstripTargetAdapter, the controller is left with no target.
            _controller.Target = this._task == null
                ? null
                : _taskFilmstripTargetAdapterFactory.CreateFilmstripTarget(_filmstripTarget) as TaskFilmstripTargetAdapter;

            var adapter = _controller.Target as TaskFilmstripTargetAdapter;
            if (adapter == null)
            {
                return;
            }

            // Disabled documents lose both permissions. Otherwise only playback is recalculated,
            // and recording keeps the value Initialize set.
            if (_documentManager.CurrentDocument is IDisabledFilmstripTarget)
            {
                adapter.RecordAllowed = false;
                adapter.PlaybackAllowed = false;
            }
            else
            {
                adapter.PlaybackAllowed = this.DevEnvModeProvider.Mode == DevEnvMode.Simulating;
            }
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // The window is usable while paused, simulating or executing, and disabled in any
            // other mode.
            this.IsEnabled = args.Mode == DevEnvMode.Paused
                || args.Mode == DevEnvMode.Simulating
                || args.Mode == DevEnvMode.Executing;

            var adapter = _controller?.Target as TaskFilmstripTargetAdapter;
            if (adapter != null)
            {
                // Playback follows the provider's current mode and is allowed only while
                // simulating.
                adapter.PlaybackAllowed = this.DevEnvModeProvider.Mode == DevEnvMode.Simulating;
            }

            this.UpdateDragDropEnabled();
        }

        protected override void OnEditorChanged()
        {
            base.OnEditorChanged();

            this.Initialize();
        }

        public override void Dispose()
        {
            // Detaches the register and document-manager handlers so this instance no longer
            // reacts to removals or document switches.
            _register.ComponentRemoving -= this.Register_ComponentRemoving;
            _documentManager.CurrentDocumentChanged -= this.documentManager_CurrentDocumentChanged;

            // Content is disposed only when it implements IDisposable.
            if (this.Content is System.IDisposable content)
            {
                content.Dispose();
            }

            base.Dispose();
        }

        /// <summary>
        /// Gets or sets the name of the currently active project.
        /// </summary>
        public string ProjectName
        {
            get
            {
                return _projectName;
            }

            set
            {
                _projectName = value;
            }
        }

        /// <summary>
        /// Gets the acquisition view template type.
        /// </summary>
        public Type AcquisitionViewTemplateType
        {
            get { return _acquisitionViewTemplateType; }
        }

        /// <summary>
        /// Gets whether drag/drop is allowed.
        /// </summary>
        public bool DragDropEnabled
        {
            get
            {
                return _dragDropEnabled;
            }

            private set
            {
                // Notification is raised only on a real change, so repeated recalculation in
                // UpdateDragDropEnabled stays quiet.
                if (value != _dragDropEnabled)
                {
                    _dragDropEnabled = value;
                    this.RaisePropertyChanged("DragDropEnabled");
                }
            }
        }

        public IFilmstripConfiguration FilmstripConfiguration  { get { return _filmstripSettings; } }

        public IFilmstripExporter FilmstripExporter { get { return _filmstripExporter; } }

        public IFilmstripImporter FilmstripImporter { get { return _filmstripImporter; } }

        public ICommand ShowPreviewCommand { get { return _showPreviewCommand; } }

        public IEnumerable<IFilmstripToolBarExtensionProvider> ToolBarExtensionProviders
        {
            get { return _toolbarExtensionProviders; }
            set { _toolbarExtensionProviders = value; }
        }
    }

    /// <summary>
    /// An immutable pair of the task and the frame, handed to listeners when a recording completes.
    /// </summary>
    public class RecordCompletedEventArgs
    {
        private readonly Task _task;
        private readonly Frame _frame;

        public RecordCompletedEventArgs(Task task, Frame frame)
        {
            this._task = task;
            this._frame = frame;
        }

        public Task Task
        {
            get { return this._task; }
        }

        public Frame Frame
        {
            get { return this._frame; }
        }
    }
}
