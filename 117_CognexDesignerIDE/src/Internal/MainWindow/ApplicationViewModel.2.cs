using System.Composition;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Internal.Search;

    using Properties;

    /// <summary>
    /// Represents a view model for the <see cref="BaseWindow"/> class.
    /// </summary>
    [Export(typeof(ApplicationViewModel))]
    internal class ApplicationViewModel : NotifyObject
    {
        private IConsoleMessage lastLogEvent;

        /// <summary>
        /// The log target.
        /// </summary>
        private readonly LogTarget logTarget;

        private readonly IMenuViewModelProvider menuProvider;

        private readonly IDevEnvViewManager devEnvViewManager;

        private string developmentTitle;

        private IDocumentManager documentManager;

        private SystemNavigationViewModel systemNavigation;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationViewModel"/> class.
        /// </summary>
        /// <param name="modeProvider">The mode provider.</param>
        /// <param name="service">The service.</param>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="logTarget">System Log</param>
        /// <param name="menuProvider">The <see cref="IMenuViewModelProvider"/></param>
        [ImportingConstructor]
        public ApplicationViewModel(
            IDevEnvModeProvider modeProvider,
            ISystemNavigationService service,
            IDocumentManager documentManager,
            LogTarget logTarget,
            IMenuViewModelProvider menuProvider,
            [ImportMany] IEnumerable<IDevService> devServices,
            IDevEnvViewManager devEnvViewManager)
        {
            this.logTarget = logTarget;
            this.menuProvider = menuProvider;
            this.devEnvViewManager = devEnvViewManager;

            this.DocumentManager = documentManager;

            // Keeps the status summary in step with the newest log entry; the LastLogEvent setter
            // raises the change for the status icon property, not for LastLogEvent itself.
            this.logTarget.ItemAdded += (s, e) =>
            {
                this.LastLogEvent = this.logTarget.LastItem;
            };

            // IsSearchSupported depends on the current view, so a view mode change must refresh
            // that binding by raising its resource-named property.
            this.devEnvViewManager.ViewModeChanged += (a, args) =>
            {
                // The property name comes from a resource, so that resource must equal
                // "IsSearchSupported" for bindings to update.
                this.OnPropertyChanged(Resources.IsSearchSupportedProperty);
            };

            // Created after the handlers are attached, and before the dev services are started.
            this.SystemNavigation = new SystemNavigationViewModel(modeProvider, service);

            // Every imported dev service is started here, once per creation of this view model; a
            // service that throws stops construction and the services after it.
            foreach (var devService in devServices)
            {
                devService.Start();
            }
        }

        /// <summary>
        /// Subscribers attach directly to the menu provider's event, so this view model keeps no
        /// handler list of its own.
        /// </summary>
        public event EventHandler ToolBarsRefreshed
        {
            add => this.menuProvider.ToolBarsRefreshed += value;
            remove => this.menuProvider.ToolBarsRefreshed -= value;
        }

        /// <summary>
        /// Gets the development program name.
        /// </summary>
        public string DevelopmentTitle
        {
            get => this.developmentTitle;

            // Setting the title raises no change notification, so bindings only see the value
            // present when they first read it.
            set => this.developmentTitle = value;
        }

        /// <summary>
        /// Gets the document manager to use.
        /// </summary>
        public IDocumentManager DocumentManager
        {
            get => this.documentManager;

            private set => this.documentManager = value;
        }

        /// <summary>
        /// Gets or sets the last log event.
        /// </summary>
        public IConsoleMessage LastLogEvent
        {
            get => this.lastLogEvent;

            set
            {
                this.lastLogEvent = value;
                this.OnPropertyChanged(Resources.StatusSummaryIconPropertyName);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the application is in the search state.
        /// </summary>
        public bool IsSearchSupported
        {
            get
            {
                // Evaluated on every read against the current view; it is refreshed by the
                // ViewModeChanged handler.
                return this.devEnvViewManager.CurrentView.IsUIFeatureSupported(Resources.SearchInteractionModeId);
            }
        }

        /// <summary>
        /// Gets the system navigation view model.
        /// </summary>
        public SystemNavigationViewModel SystemNavigation
        {
            get => this.systemNavigation;

            private set => this.systemNavigation = value;
        }

        /// <summary>
        /// Gets a menu item collection view model.
        /// </summary>
        public ObservableCollection<IMenuItemViewModel> MenuItems
        {
            // Returns the provider's live collection, so menu changes appear without any
            // notification from this class.
            get { return this.menuProvider.RootMenu.MenuItems; }
        }

        /// <summary>
        /// Gets a toolbar item collection view model.
        /// </summary>
        public ObservableCollection<IMenuItemViewModel> ToolBars
        {
            get { return this.menuProvider.RootToolBar.MenuItems; }
        }
    }
}
