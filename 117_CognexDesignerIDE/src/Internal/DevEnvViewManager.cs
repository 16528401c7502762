/*
 * Keeps the docking layout of the development environment in step with the selected user view and
 * the current mode, and saves each layout under a key built from the mode and the view's layout
 * ID. ChangeView, LoadView and the project and mode events all lead into ApplyLayout and
 * LoadDocuments. These load the serialized layout, reopen remembered documents through a
 * view-specific strategy and close tool windows the view does not support. Until a DockingManager
 * exists, a requested view is parked in viewInconsistentState and applied when the DockingManager
 * setter runs. The chosen layout ID is written back to the project settings.
 */
namespace Cognex.Designer.IDE.Internal
{
    using System;
    using System.Composition;
    using System.Linq;
    using System.Windows;
    using AvalonDock;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Documents.Internal;
    using Cognex.Designer.IDE.ToolWindows.Internal;
    using Cognex.Diagnostics;

    [Export(typeof(IDevEnvViewManager)), Shared]
    internal class DevEnvViewManager : IDevEnvViewManager, IDisposable
    {
        /// <summary>
        /// Lazy, so the serializer is built on first access; every DockingManager read and write
        /// goes through it.
        /// </summary>
        private readonly Lazy<DocumentLayoutSerializer> layoutSerializer;
        private readonly IDocumentManager documentManager;
        private readonly UserViewManager userViews;
        private readonly IDevEnvModeProvider devEnvModeProvider;
        private readonly IGeneralProjectSettings generalProjectSettings;
        private readonly DocumentOpenStrategyFactory documentOpenStrategyFactory;
        private readonly IOpenDocumentStore openDocumentStore;

        private IUserView currentView;
        /// <summary>
        /// View requested while no DockingManager was available; the DockingManager setter applies
        /// it once and then clears it.
        /// </summary>
        private IUserView viewInconsistentState;

        [ImportingConstructor]
        public DevEnvViewManager(
            IDocumentManager documentManager,
            UserViewManager userViews,
            IDevEnvModeProvider devEnvModeProvider,
            IGeneralProjectSettings generalProjectSettings,
            IProjectSource projectSource,
            Lazy<DocumentLayoutSerializer> layoutSerializer,
            DocumentOpenStrategyFactory documentOpenStrategyFactory,
            IOpenDocumentStore openDocumentStore)
        {
            this.layoutSerializer = layoutSerializer;
            this.documentManager = documentManager;
            this.userViews = userViews;
            this.devEnvModeProvider = devEnvModeProvider;
            // Both handlers are detached again in Dispose.
            this.devEnvModeProvider.ModeChanged += this.ModeProviderOnModeChanged;
            this.documentManager.CurrentDocumentChanged += this.DocumentManagerOnCurrentDocumentChanged;
            this.generalProjectSettings = generalProjectSettings;
            this.documentOpenStrategyFactory = documentOpenStrategyFactory;
            this.openDocumentStore = openDocumentStore;

            // Start from the default view; if the DockingManager is still null, the ChangeView
            // call below only parks the project's view and records its ID.
            this.CurrentView = this.userViews.GetDefault();
            // Weak subscription, so the project source does not keep this manager alive; Dispose
            // does not remove it.
            WeakEventManager<IProjectSource, ProjectChangedEventArgs>.AddHandler(
                projectSource, nameof(IProjectSource.ProjectChanged), this.OnProjectChanged);

            // Settings may be null here, which gives a null mode; the result is used only when it
            // is non-null and differs from the default view.
            var projectLayoutView = userViews.GetView(this.generalProjectSettings.Settings?.LayoutMode);
            if (this.CurrentView != projectLayoutView && projectLayoutView != null)
            {
                this.ChangeView(projectLayoutView);
            }
        }

        /// <summary>
        /// This event will be fired after the user view is changed.
        /// </summary>
        public event EventHandler<UserViewModeChanged> ViewModeChanged;

        /// <inheritdoc />
        public AvalonDock.DockingManager DockingManager
        {
            get
            {
                return this.layoutSerializer.Value.DockingManager;
            }

            set
            {
                this.layoutSerializer.Value.DockingManager = value;
                // A view requested before a manager existed takes precedence; otherwise the
                // default view is applied.
                if (this.viewInconsistentState != null)
                {
                    this.ChangeView(this.viewInconsistentState);
                }
                else
                {
                    this.LoadDefaultView();
                }

                // Cleared after the call, so a parked view is replayed only once.
                this.viewInconsistentState = null;
            }
        }

        /// <inheritdoc />
        public IUserView CurrentView
        {
            get
            {
                return this.currentView;
            }

            private set
            {
                this.currentView = value;
            }
        }

        /// <summary>
        /// If the DockingManager is not available (like inside WPF Designer on VS), we cannot apply the view.
        /// Because of this, we store the layoutMode, so we apply it, when the DockingManager is set later.
        /// The stored view is applied when <see cref="DockingManager"/> is set.
        /// </summary>
        /// <param name="layoutMode">the layout mode.</param>
        public void ChangeView(IUserView layoutMode)
        {
            // Captured before CurrentView changes, so ViewModeChanged can report both the old and
            // the new view.
            IUserView oldView = this.CurrentView;

            // Without a DockingManager only the pending view and the settings are updated;
            // CurrentView, the layout and the event wait until the setter replays the request.
            if (this.DockingManager == null)
            {
                this.viewInconsistentState = layoutMode;
                this.generalProjectSettings.Settings.LayoutMode = layoutMode.LayoutID;
                return;
            }

            // Set before loading, because GetOpenDocuments, GetFileName and the strategy lookup
            // all read CurrentView.
            this.CurrentView = layoutMode;

            var documents = this.openDocumentStore.GetOpenDocuments(
                this.generalProjectSettings, this.CurrentView, this.devEnvModeProvider.Mode);

            // The false is passed to LoadLayout as skipDocuments; the documents are opened either
            // way.
            this.ApplyLayout(this.devEnvModeProvider.Mode, documents, false);

            if (this.ViewModeChanged != null)
            {
                this.ViewModeChanged(this, new UserViewModeChanged(oldView, this.CurrentView));
            }

            // Stored after listeners have run, so the project settings end up holding the new
            // view's ID.
            this.generalProjectSettings.Settings.LayoutMode = layoutMode.LayoutID;
        }

        /// <inheritdoc />
        public void LoadDefaultView()
        {
            if (this.DockingManager == null)
            {
                return;
            }

            this.ChangeView(this.userViews.GetDefault());
        }

        /// <inheritdoc />
        public void LoadView(DevEnvMode mode, bool skipDocuments = false, string[] openDocuments = null, string activeDocument = null)
        {
            // A non-null openDocuments array replaces the stored list, even when it is empty.
            OpenDocuments documents = openDocuments != null
                ? new OpenDocuments(openDocuments)
                : this.openDocumentStore.GetOpenDocuments(
                    this.generalProjectSettings, this.CurrentView, mode);

            // skipDocuments only reaches LoadLayout; LoadDocuments still receives the documents.
            this.ApplyLayout(mode, documents, skipDocuments);
        }

        /// <inheritdoc />
        public void SaveView(DevEnvMode mode, bool storeOpenDocuments = false)
        {
            if (this.DockingManager == null)
            {
                return;
            }

            // Stores the open document names and the active document's activation time under the
            // current view and the given mode.
            if (storeOpenDocuments)
            {
                UpdateOpenDocumentsInStore(mode);
            }

            this.generalProjectSettings.Settings.LayoutMode = this.CurrentView.LayoutID;

            this.layoutSerializer.Value.SaveLayout(
                this.GetFileName(mode));
        }

        /// <inheritdoc />
        public void ResetView()
        {
            // Resets the current view's layout, then saves that same layout under every mode's
            // key, so each mode of this view starts from the reset layout.
            this.layoutSerializer.Value.ResetLayout(this.CurrentView, false, false);
            foreach (var mode in Enum.GetValues(typeof(DevEnvMode)))
            {
                this.layoutSerializer.Value.SaveLayout(this.GetFileName((DevEnvMode)mode));
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            this.devEnvModeProvider.ModeChanged -= this.ModeProviderOnModeChanged;
            this.documentManager.CurrentDocumentChanged -= this.DocumentManagerOnCurrentDocumentChanged;
        }

        /// <summary>
        /// Loads the layout stored for the mode and the current view, opens the documents, then
        /// closes tool windows the view does not support.
        /// </summary>
        private void ApplyLayout(DevEnvMode mode, OpenDocuments documents, bool skipDocuments = false)
        {
            if (this.DockingManager == null)
            {
                return;
            }

            this.layoutSerializer.Value.LoadLayout(
                this.GetFileName(mode),
                this.CurrentView,
                skipDocuments,
                false);

            this.LoadDocuments(documents);

            // close open tool windows that are not supported by the new view
            var toolWindows = this.documentManager.CurrentToolWindows.ToList();
            // The loop runs over a copy, so closing windows cannot disturb the enumeration even if
            // CurrentToolWindows changes.
            foreach (var toolWindow in toolWindows)
            {
                if (!this.CurrentView.IsToolWindowSupported(toolWindow))
                {
                    this.documentManager.CloseToolWindow(toolWindow);
                }
            }
        }

        private string GetFileName(DevEnvMode mode)
        {
            // The enum is formatted by its name, so a mode named A with layout ID B gives the key
            // A_B.
            return $@"{mode}_{this.CurrentView.LayoutID}";
        }

        private void UpdateOpenDocumentsInStore(DevEnvMode mode)
        {
            // Entries with no handle name, including null documents, are skipped; the others are
            // stored by name in their current order.
            var openDocuments = this.documentManager.CurrentDocuments
                .Where(p => !string.IsNullOrEmpty(p?.Subject?.Handle?.Name))
                .Select(p => p.Subject.Handle.Name);

            var documents = new OpenDocuments(openDocuments.ToList());

            // The active document's name may be null here and is passed to the store as is.
            this.openDocumentStore.UpdateLastActivationTime(
                this.generalProjectSettings,
                this.CurrentView,
                mode,
                this.documentManager.CurrentDocument?.Subject?.Handle?.Name,
                DateTime.Now);

            this.openDocumentStore.StoreOpenDocuments(
                this.generalProjectSettings, this.CurrentView, mode, documents);
        }

        /// <summary>
        /// Make sure that we load the right view on project change.
        /// </summary>
        /// <param name="sender">the sender.</param>
        /// <param name="args">The project changed event args.</param>
        private void OnProjectChanged(object sender, ProjectChangedEventArgs args)
        {
            // Falls back to the default view when the stored layout ID is blank or names no known
            // view.
            var layoutMode = this.userViews.GetDefault();
            if (!string.IsNullOrWhiteSpace(this.generalProjectSettings.Settings.LayoutMode))
            {
                layoutMode = this.userViews.GetView(this.generalProjectSettings.Settings.LayoutMode) ?? layoutMode;
            }

            // Closing saves the layout and the open documents for the current mode; Loading
            // switches to the project's view; other change kinds do nothing.
            if (args.Change == ProjectChange.Closing)
            {
                this.SaveView(this.devEnvModeProvider.Mode, true);
            }
            else if (args.Change == ProjectChange.Loading)
            {
                this.ChangeView(layoutMode);
            }
        }

        private void DocumentManagerOnCurrentDocumentChanged(object sender, EventArgs e)
        {
            // Records when a document became active, keyed by view and mode; a change with no
            // named document is ignored.
            var name = this.documentManager.CurrentDocument?.Subject?.Handle?.Name;
            if (name == null)
            {
                return;
            }

            this.openDocumentStore.UpdateLastActivationTime(
                this.generalProjectSettings,
                this.CurrentView,
                this.devEnvModeProvider.Mode,
                name,
                DateTime.Now);
        }

        private void ModeProviderOnModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            // Saves the documents of the mode being left before opening those remembered for the
            // new mode; the layout itself is not reloaded here.
            this.UpdateOpenDocumentsInStore(e.LastMode);

            var pinnedDocuments = this.openDocumentStore.GetOpenDocuments(
                this.generalProjectSettings, this.CurrentView, e.Mode);

            this.LoadDocuments(pinnedDocuments);
        }

        private void LoadDocuments(OpenDocuments documents)
        {
            // Detached while the strategy opens documents, so activations during this batch do not
            // update activation times; reattached afterwards.
            this.documentManager.CurrentDocumentChanged -= this.DocumentManagerOnCurrentDocumentChanged;

            var strategy = this.documentOpenStrategyFactory.GetStrategy(this.CurrentView);
            // With no matching strategy, nothing is opened.
            if (strategy != null)
            {
                strategy.OpenDocuments(documents);
            }

            this.documentManager.CurrentDocumentChanged += this.DocumentManagerOnCurrentDocumentChanged;
        }
    }
}
