/*
 * Acts as the main window's view model, exported for composition, which supplies every
 * collaborator to the constructor. The constructor stores those collaborators, hooks the log
 * target's item-added event and the view manager's view-mode event, builds the navigation bar
 * model, and then starts each exported dev service. A new log item is copied into LastLogEvent,
 * which raises a change notification. A view-mode change raises a notification for
 * IsSearchSupported, which is computed on each read from the current view's support for document
 * search. The menu and toolbar collections are passed straight through from the menu provider.
 */
using System;
using System.Collections.ObjectModel;
using System.Composition;
using System.Collections.Generic;

using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
    /// <summary>
    /// View model of the main application window.
    /// </summary>
    [Export (typeof(ApplicationViewModel))]
    internal class ApplicationViewModel : NotifyObject
    {
        #region Member Variables

        /// <summary>
        /// Assigned only through the LastLogEvent setter, so every update raises a change
        /// notification.
        /// </summary>
        IConsoleMessage lastLogEvent;
        readonly LogTarget logTarget;
        readonly IMenuViewModelProvider menuProvider;
        readonly IDevEnvViewManager evm;

        private string developmentTitle;

        private Documents.IDocumentManager documentManager;
        private SystemNavigationViewModel systemNavigation;
        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Composition fills every argument, and devServices holds all exported IDevService parts.
        /// Handlers are attached before the services start, so any item a service adds to this log
        /// target during Start already updates LastLogEvent.
        /// </summary>
        [ImportingConstructor]
        public ApplicationViewModel (IDevEnvModeProvider modeProvider,
                                     Search.ISystemNavigationService service, Documents.IDocumentManager documentManager,
                                     LogTarget logTarget, IMenuViewModelProvider menuProvider,
                                     [ImportMany]IEnumerable<IDevService> devServices, IDevEnvViewManager devEnvViewManager)
        {
            // Store
            this.logTarget = logTarget;
            this.menuProvider = menuProvider;
            this.evm = devEnvViewManager;

            // Store
            this.DocumentManager = documentManager;

            // Listen
            this.logTarget.ItemAdded += this.OnLogItemAdded;

            // IsSearchSupported has no backing field, so this event is the only thing that tells
            // bindings to read it again.
            this.evm.ViewModeChanged += this.OnUserViewModeChanged;

            // Setup for navigation
            this.SystemNavigation = new SystemNavigationViewModel (modeProvider, service);

            // Start device services
            foreach (var s in devServices) s.Start();
        }

        #endregion // Constructors

        #region Event Handling Methods

        /// <summary>
        /// Handle log event
        /// </summary>
        private void OnLogItemAdded (object sender, EventArgs e)
        {
            // Store latest log item
            this.LastLogEvent = this.logTarget.LastItem;
        }

        /// <summary>
        /// Raises a change only for the computed search flag, which then re-reads evm.CurrentView.
        /// </summary>
        private void OnUserViewModeChanged (object sender, UserViewModeChanged e)
        {
            OnPropertyChanged(nameof(IsSearchSupported));
        }

        #endregion // Event Handling Methods
        #region Properties
        /// <summary>
        /// The development title
        /// </summary>
        public string DevelopmentTitle
        {
            // The setter stores the value without raising PropertyChanged.
            get { return this.developmentTitle; }
            set
            {
                // Store
                this.developmentTitle = value;
            }
        }

        /// <summary>
        /// The document manager
        /// </summary>
        public Documents.IDocumentManager DocumentManager
        {
            get
            {
                return this.documentManager;
            }
            // Private, so only the constructor assigns the document manager.
            private set
            {
                this.documentManager = value;
            }
        }

        /// <summary>
        /// Gets the latest log event.
        /// </summary>
        public IConsoleMessage LastLogEvent
        {
            // Get
            get
            {
                return this.lastLogEvent;
            }

            // Set
            set
            {
                // Store
                this.lastLogEvent = value;

                // Tell listeners
                this.OnPropertyChanged (nameof(LastLogEvent));
            }
        }


        /// <summary>
        /// True is search button is supported in current view
        /// </summary>
        public bool IsSearchSupported => evm.CurrentView.IsUIFeatureSupported(Core.Internal.ComponentEditorUIFeatures.DocumentSearch);

        /// <summary>
        /// Gets the system navigation bar
        /// </summary>
        public SystemNavigationViewModel SystemNavigation
        {
            get => this.systemNavigation;
            private set => this.systemNavigation = value;
        }

        /// <summary>
        /// Reads RootMenu on each get and returns the provider's own collection, so changes the
        /// provider makes appear here directly.
        /// </summary>
        public ObservableCollection<IMenuItemViewModel> MenuItems => this.menuProvider.RootMenu.MenuItems;

        /// <summary>
        /// Reads RootToolBar in the same way, returning its live item collection.
        /// </summary>
        public ObservableCollection<IMenuItemViewModel> ToolBars => this.menuProvider.RootToolBar.MenuItems;
        #endregion
    }
}
