/*
 * Keeps the IDE's docking layout and open documents in step with the chosen user view and the
 * current IDE mode. Layouts go through a DocumentLayoutSerializer that needs a DockingManager, so
 * most operations do nothing until one is assigned. Open-document lists are kept in an
 * open-document store, one per view and mode, with Runtime folded into Program. The manager
 * listens to project, mode and host shutdown events to save the outgoing state and load the
 * incoming one. A counted subscription to current-document changes lets bulk open and close steps
 * run without re-saving a half-built document list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Documents.Internal;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.Utils;
using Xceed.Wpf.AvalonDock;

namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// Exported as a single shared MEF instance, so every importer of IDevEnvViewManager sees the
    /// same current view and layout state.
    /// </summary>
    [Shared]
    [Export(typeof(IDevEnvViewManager))]
    internal class DevEnvViewManager : IDevEnvViewManager, IDisposable
    {
        private readonly IRegister _register;
        private readonly IHostApplication _hostApplication;
        private readonly DocumentLayoutSerializer _documentSerializer;
        private readonly IDocumentManager _documentManager;
        private readonly UserViewManager _userViews;
        private readonly IDevEnvModeProvider _devEnvModeProvider;
        private readonly IGeneralProjectSettings _generalProjectSettings;
        private readonly IProjectSource _projectSource;
        private readonly IOpenDocumentStore _openDocumentStore;
        private readonly IUserLayoutValidator _validator;
        private readonly Lazy<ITestModeDocument> _testModeDocument;
        private readonly IDefaultOpenedDocumentsProvider _defaultOpenedDocumentsProvider;

        /// <summary>
        /// Nesting count for MonitorCurrentDocumentChange and StopMonitoringCurrentDocumentChange.
        /// The handler is attached when Monitor runs at zero and detached when Stop brings the
        /// count back to zero, so the calls must pair.
        /// </summary>
        private int _documentChangedCounter;
        private IUserView _currentView;

        public event EventHandler<UserViewModeChanged> ViewModeChanged;

        public event EventHandler ToolbarsChanged;

        [ImportingConstructor]
        public DevEnvViewManager(IRegister register, 
            IHostApplication hostpApplication, 
            IDocumentManager documentManager, 
            UserViewManager userViews,
            IDevEnvModeProvider devEnvModeProvider,
            IGeneralProjectSettings generalProjectSettings,
            IProjectSource projectSource,
            IOpenDocumentStore openDocumentStore,
            Lazy<ITestModeDocument> testModeDocument,
            IDefaultOpenedDocumentsProvider defaultOpenedDocumentsProvider,
            [Import(AllowDefault = true)] IUserLayoutValidator validator = null)
        {
            _register = register;
            _hostApplication = hostpApplication;
            _documentSerializer = new DocumentLayoutSerializer(documentManager);
            _documentManager = documentManager;
            _userViews = userViews;
            _devEnvModeProvider = devEnvModeProvider;
            _testModeDocument = testModeDocument;
            _defaultOpenedDocumentsProvider = defaultOpenedDocumentsProvider;
            _generalProjectSettings = generalProjectSettings;
            _projectSource = projectSource;
            _openDocumentStore = openDocumentStore;
            _validator = validator;

#pragma warning disable HAA0101 // Array allocation for params parameter
            // The docking manager is still null here, so ChangeView skips the validator and layout
            // loading and only records the view, raises ViewModeChanged and writes the layout ID
            // when settings exist.
            ChangeView(_userViews.GetViewOrDefault(_generalProjectSettings.Settings?.LayoutMode));
            // Weak handlers let the project source and host raise events without keeping this
            // manager alive.
            WeakEventManager<IProjectSource, ProjectChangedEventArgs>.AddHandler(_projectSource, nameof(_projectSource.ProjectChanged), _projectSource_ProjectChanged);
            WeakEventManager<IProjectSource, ProjectChangingEventArgs>.AddHandler(_projectSource, nameof(_projectSource.ProjectChanging), _projectSource_ProjectChanging);
            WeakEventManager<IProjectSource, EventArgs>.AddHandler(_projectSource, nameof(_projectSource.Closing), _projectSource_Closing);
            WeakEventManager<IProjectSource, EventArgs>.AddHandler(_projectSource, nameof(_projectSource.Loaded), _projectSource_Loaded);
            WeakEventManager<IHostApplication, CancelEventArgs>.AddHandler(_hostApplication, nameof(_hostApplication.ApplicationShutdownInitiated), _hostApplication_Closing);
#pragma warning restore HAA0101 // Array allocation for params parameter
        }

        public IUserView CurrentView
        {
            get => _currentView;
            // Moves the ToolbarsChanged subscription from the old view to the new one, so only the
            // current view's toolbar changes are forwarded.
            private set 
            {
                if (_currentView != null)
                    _currentView.ToolbarsChanged -= _currentView_ToolbarsChanged;

                _currentView = value;

                if (_currentView != null)
                    _currentView.ToolbarsChanged += _currentView_ToolbarsChanged;
            }
        }

        public DockingManager DockingManager
        {
            get => _documentSerializer.DockingManager;
            // Monitoring starts even when the value is null. Only a non-null manager subscribes to
            // mode changes and re-applies the current view, so its saved layout appears in the new
            // docking manager.
            set
            {
                _documentSerializer.DockingManager = value;
                MonitorCurrentDocumentChange();

                if (_documentSerializer.DockingManager == null)
                    return;

                _devEnvModeProvider.ModeChanged += _devEnvModeProvider_ModeChanged;
                ChangeView(CurrentView);
            }
        }

        /// <summary>
        /// A missing validator makes the check null rather than false, so every layout is accepted.
        /// The layout is validated only once a docking manager exists.
        /// </summary>
        public void ChangeView(IUserView layoutMode)
        {
            if (DockingManager != null && _validator?.IsLayoutSupported(layoutMode) == false)
                throw new NotSupportedLayoutException();

            // The old view is kept so that ViewModeChanged can report both ends of the switch.
            IUserView old = CurrentView;
            CurrentView = layoutMode;

            LoadView(_devEnvModeProvider.Mode);

            ViewModeChanged?.Invoke(this, new UserViewModeChanged(old, CurrentView));

            if (_generalProjectSettings.Settings != null)
                _generalProjectSettings.Settings.LayoutMode = layoutMode.LayoutID;
        }

        public void LoadDefaultView()
        {
            if (DockingManager == null)
                return;

            ChangeView(_userViews.GetDefault());
        }

        /// <summary>
        /// With storeOpenDocuments the current document list is written under the given mode before
        /// the layout itself is saved.
        /// </summary>
        public void SaveView(DevEnvMode mode, bool storeOpenDocuments = false)
        {
            if (DockingManager == null)
                return;

            if (storeOpenDocuments)
                StoreOpenDocuments(mode);

            _generalProjectSettings.Settings.LayoutMode = CurrentView.LayoutID;

            // Dispatcher.Invoke runs the save synchronously on the UI thread, because the docking
            // layout belongs to WPF objects that must be read there.
            System.Windows.Application.Current.Dispatcher.Invoke(() => _documentSerializer.SaveLayout(mode, _currentView));
        }

        /// <summary>
        /// Restores the view's default layout and then writes that same layout under every
        /// DevEnvMode value, so each mode starts from the reset layout.
        /// </summary>
        public void ResetView()
        {
            _documentSerializer.ResetLayout(_currentView);

            _currentView.ShowAllToolbars();

            foreach (var mode in Enum.GetValues(typeof(DevEnvMode)).Cast<DevEnvMode>())
            {
                _documentSerializer.SaveLayout(mode, _currentView);
            }
        }

        public void Dispose()
        {
            _devEnvModeProvider.ModeChanged -= _devEnvModeProvider_ModeChanged;

            if (CurrentView != null)
                CurrentView.ToolbarsChanged -= _currentView_ToolbarsChanged;

            StopMonitoringCurrentDocumentChange();
        }

        /// <summary>
        /// Restores the saved layout, reopens the documents stored for the mode, and then closes
        /// any tool window the current view does not support.
        /// </summary>
        public void LoadView(DevEnvMode mode)
        {
            if (DockingManager == null)
                return;

            _documentSerializer.LoadLayout(mode, _currentView);

            LoadDocuments(mode);

            _documentManager.CurrentToolWindows
                .Where(x => !_currentView.IsToolWindowSupported(x))
                .ForEach(_documentManager.CloseToolWindow);
        }

        /// <summary>
        /// As LoadView; with forceDefault the view's default layout is loaded, and the documents
        /// stored for the mode are opened again only with loadDocuments.
        /// </summary>
        public void LoadView(DevEnvMode mode, bool forceDefault, bool loadDocuments)
        {
            if (DockingManager == null)
                return;

            if (forceDefault)
                _documentSerializer.ResetLayout(_currentView);
            else
                _documentSerializer.LoadLayout(mode, _currentView);

            if (loadDocuments)
                LoadDocuments(mode);

            _documentManager.CurrentToolWindows
                .Where(x => !_currentView.IsToolWindowSupported(x))
                .ForEach(_documentManager.CloseToolWindow);
        }

        /// <summary>
        /// Monitoring is paused because opening and closing documents changes the current document.
        /// Without the pause, each change would re-store a partial list over the stored one.
        /// </summary>
        private void LoadDocuments(DevEnvMode mode)
        {
            StopMonitoringCurrentDocumentChange();

            var openDocuments = _openDocumentStore.GetOpenDocuments(_generalProjectSettings, CurrentView, mode);

            OpenDocuments(openDocuments);

            MonitorCurrentDocumentChange();
        }

        private void StoreOpenDocuments(DevEnvMode mode)
        {
            // Only documents whose subject handle has a non-empty name are kept, and each one is
            // recorded by its ContentId.
            var openDocuments = new OpenDocuments(_documentManager.CurrentDocuments.Where(doc => string.IsNullOrEmpty(doc?.Subject?.Handle?.Name) == false).Select(doc => doc.ContentId).ToList());
            _openDocumentStore.StoreOpenDocuments(_generalProjectSettings, CurrentView, mode, openDocuments);
        }

        /// <summary>
        /// Runtime saves under Program since it has no layout of its own; any other mode
        /// saves nothing.
        /// </summary>
        private void _hostApplication_Closing(object sender, CancelEventArgs e)
        {
            switch (_devEnvModeProvider.Mode)
            {
                case DevEnvMode.Program:
                case DevEnvMode.Runtime:
                    SaveView(DevEnvMode.Program, true);
                    break;
                case DevEnvMode.Run:
                    SaveView(DevEnvMode.Run, true);
                    break;
            }
        }

        /// <summary>
        /// Monitoring stops for every change kind so that it pairs with the restart in
        /// _projectSource_ProjectChanged. Moves, renames and changes with no previous path save
        /// nothing.
        /// </summary>
        private void _projectSource_ProjectChanging(object sender, ProjectChangingEventArgs e)
        {
            StopMonitoringCurrentDocumentChange();

            if (e.Change == ProjectChange.Moved || e.Change == ProjectChange.Renamed)
                return;

            if (e.OldPath == null)
                return;

            SaveView(_devEnvModeProvider.Mode, true);
        }

        /// <summary>
        /// Only a FilePath change reloads the view, using the layout ID from the new project's
        /// settings.
        /// </summary>
        private void _projectSource_ProjectChanged(object sender, ProjectChangedEventArgs e)
        {
            MonitorCurrentDocumentChange();

            if (e.Change != ProjectChange.FilePath)
                return;

            ChangeView(_userViews.GetViewOrDefault(_generalProjectSettings.Settings.LayoutMode));
        }

        /// <summary>
        /// Adds one level to the monitoring count when a project finishes loading.
        /// </summary>
        private void _projectSource_Loaded(object sender, EventArgs e) => MonitorCurrentDocumentChange();

        /// <summary>
        /// The save runs while monitoring is still active, and then monitoring is paused.
        /// </summary>
        private void _projectSource_Closing(object sender, EventArgs e)
        {
            SaveView(_devEnvModeProvider.Mode, true);
            StopMonitoringCurrentDocumentChange();
        }

        /// <summary>
        /// Records the activation time of the newly current document and re-stores the open list
        /// under the current mode. This is skipped during shutdown or when no document is current.
        /// </summary>
        private void _currentDocument_CurrentDocumentChanged(object sender, EventArgs e)
        {
            if (_hostApplication.IsShuttingDown)
                return;

            string currentDocument = _documentManager.CurrentDocument?.ContentId;

            if (currentDocument == null)
                return;

            _openDocumentStore.UpdateLastActivationTime(_generalProjectSettings, CurrentView, _devEnvModeProvider.Mode, currentDocument, DateTime.Now);
            StoreOpenDocuments(_devEnvModeProvider.Mode);
        }

        /// <summary>
        /// Runtime and Program share one layout and one open-document set, so switching
        /// between just those two leaves the docking layout and documents untouched.
        /// </summary>
        private void _devEnvModeProvider_ModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            if (e.LastMode == DevEnvMode.Runtime && e.Mode == DevEnvMode.Program)
                return;

            if (e.LastMode == DevEnvMode.Program && e.Mode == DevEnvMode.Runtime)
                return;

            // Runtime is folded into Program for document storage, so documents recorded
            // while running are kept under the Program entry.
            DevEnvMode lastMode = e.LastMode == DevEnvMode.Runtime ? DevEnvMode.Program : e.LastMode;
            // For example, Program to Run gives lastMode Program and mode Run, while Runtime to
            // Run gives lastMode Program, mode Run and no layout save below.
            DevEnvMode mode = e.Mode == DevEnvMode.Runtime ? DevEnvMode.Program : e.Mode;

            // Stop monitoring current document change while saving the layout
            StopMonitoringCurrentDocumentChange();

            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                // The outgoing layout is saved only when both ends are Program or Run (test);
                // Runtime never writes a layout of its own, so entering or leaving it only loads
                // the Program layout.
                if ((e.LastMode == DevEnvMode.Program || e.LastMode == DevEnvMode.Run)
                    && (e.Mode == DevEnvMode.Program || e.Mode == DevEnvMode.Run))
                    _documentSerializer.SaveLayout(e.LastMode, CurrentView);

                _documentSerializer.LoadLayout(e.Mode == DevEnvMode.Runtime ? DevEnvMode.Program : e.Mode, CurrentView);
            });

            // Close test mode document
            if (mode != DevEnvMode.Run)
                _testModeDocument.Value.Close();

            // The outgoing list must be stored before LoadDocuments replaces the open set with the
            // incoming mode's documents.
            StoreOpenDocuments(lastMode);
            LoadDocuments(mode);

            if (mode == DevEnvMode.Run)
                _testModeDocument.Value.Open();

            // Re-Start monitoring current document change after saving the layout
            MonitorCurrentDocumentChange();
        }

        private void MonitorCurrentDocumentChange()
        {
            if (_documentChangedCounter == 0)
                _documentManager.CurrentDocumentChanged += _currentDocument_CurrentDocumentChanged;

            _documentChangedCounter++;
        }

        /// <summary>
        /// Decrements before testing, so only the call that brings the count to zero detaches the
        /// handler.
        /// </summary>
        private void StopMonitoringCurrentDocumentChange()
        {
            _documentChangedCounter--;

            if (_documentChangedCounter == 0)
                _documentManager.CurrentDocumentChanged -= _currentDocument_CurrentDocumentChanged;
        }

        /// <summary>
        /// Makes the open editors match the stored set: it closes unlisted editors, opens missing
        /// ones and activates the entry with the highest Item2.
        /// </summary>
        private void OpenDocuments(OpenDocuments openDocuments)
        {
            // The stored set first passes through the default-documents provider's filter, and the
            // rest of the method uses what remains.
            _defaultOpenedDocumentsProvider.FilterOpenedDocuments(openDocuments);

            // Ascending order by Item2 puts the entry to activate last. For example, (A,3) and
            // (B,1) give ["B","A"], so A becomes current.
            string[] stringSubject =
                (from x in openDocuments.Documents
                    orderby x.Item2 ascending
                    select x.Item1).ToArray<string>();

            List<DocumentEditor> value =
                (from x in this._documentManager.CurrentDocuments
                    where stringSubject.All(y => y != x.ContentId)
                    select x).ToList<DocumentEditor>();

            // Editors whose ContentId is not in the stored list are closed.
            this._documentManager.CloseMultiple(value);

            // Except skips ids that are already open and also drops duplicate ids, so each missing
            // document is parsed and opened once.
            stringSubject
                .Except(from x in this._documentManager.CurrentDocuments select x.ContentId)
                .Select(
                    (string contentId) =>
                        DocumentManagerImpl.Subject.ParseContentId(this._register, contentId))
                .ForEach(delegate(DocumentManagerImpl.Subject subject)
                {
                    this._documentManager.OpenEditor(subject.Source, subject.Path);
                });

            // For an empty list LastOrDefault is null, so the current document becomes null unless
            // an open document has a null ContentId.
            this._documentManager.CurrentDocument = this._documentManager.CurrentDocuments.FirstOrDefault(doc => doc.ContentId == stringSubject.LastOrDefault());
        }

        /// <summary>
        /// Re-raises the current view's toolbar change with this manager as sender.
        /// </summary>
        private void _currentView_ToolbarsChanged(object sender, EventArgs e) => ToolbarsChanged?.Invoke(this, e);
    }
}
