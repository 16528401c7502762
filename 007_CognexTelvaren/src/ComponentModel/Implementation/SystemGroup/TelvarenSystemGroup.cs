using System;
using System.Collections.Generic;
using System.ComponentModel;

using Cognex.Telvaren;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.ComponentModel.Implementation.SystemGroup
{
    /// <summary>
    /// A group of Cognex.Telvaren systems.
    /// </summary>
    public class TelvarenSystemGroup : TelvarenSystemBase,
        ITelvarenMultiViewService, 
        ITelvarenManualTriggerService, 
        ITelvarenSoftwareTriggerService, 
        ITelvarenToolResultService, 
        ITelvarenUpdateControl, 
        ITelvarenLiveAcquisitionService, 
        ITelvarenOnlineOfflineService, 
        ITelvarenImageQualifyService, 
        ITelvarenSystemEventNotificationService,
        ITelvarenResultsQueueRejectActionServiceEx,
        ITelvarenResultsQueueRejectActionService,
        ITelvarenSystemSettingsService,
        ITelvarenResultsQueueAutoSaveService,
        ITelvarenScreenContainerProvider,
        ITelvarenFocusService
    {
        private TelvarenStatusLevelStyle _statusIconStyle;

        /// <summary>
        /// Gets or sets the style of the status icon.
        /// </summary>
        /// <value>The style of the status icon.</value>
        public TelvarenStatusLevelStyle StatusIconStyle
        {
            get
            {
                return _statusIconStyle;
            }
            set
            {
                _statusIconStyle = value;
            }
        }

        /// <summary>
        /// Gets/sets if save image is visible.
        /// </summary>
        /// <value><c>true</c> if save image is visible; otherwise, <c>false</c>.</value>
        public bool SaveImageVisible { get; set; }

        /// <summary>
        /// if filmstrip is visible in Tiled View and filmstrip is enabled
        /// </summary>
        /// <value><c>true</c> if filmstrip is enabled in Tiled View; otherwise, <c>false</c>.</value>
        public bool FilmstripInTiledModeEnabled { get; set; }

        /// <summary>
        /// Is film strip enabled?
        /// </summary>
        /// <value><c>true</c> if filmstrip is enabled; otherwise, <c>false</c>.</value>
        public bool FilmstripEnabled { get; set; }
		
        /// <summary>
        /// Connections are kept in insertion order. That order sets tile order and which connection
        /// counts as the single connection.
        /// </summary>
        private readonly List<TelvarenSystemConnection> _connections = new List<TelvarenSystemConnection>();
        /// <summary>
        /// Maps each connection to the system whose ServicesChanged was subscribed. The value may
        /// be null.
        /// </summary>
        private readonly Dictionary<TelvarenSystemConnection, ITelvarenSystem> _connectedSystems = new Dictionary<TelvarenSystemConnection, ITelvarenSystem>();

        private readonly List<ITelvarenViewService> _viewServices = new List<ITelvarenViewService>();
        private readonly List<ITelvarenSoftwareTriggerService> _softwareTriggerServices = new List<ITelvarenSoftwareTriggerService>();
        private readonly List<ITelvarenManualTriggerService> _manualTriggerServices = new List<ITelvarenManualTriggerService>();
        private readonly List<ITelvarenLiveAcquisitionService> _liveAcquisitionServices = new List<ITelvarenLiveAcquisitionService>();
        private readonly List<ITelvarenOnlineOfflineService> _onlineOfflineServices = new List<ITelvarenOnlineOfflineService>();
        private readonly List<ITelvarenToolResultService> _toolResultServices = new List<ITelvarenToolResultService>();
        private readonly List<ITelvarenImageQualifyService> _imageQualifyServices = new List<ITelvarenImageQualifyService>();
        private readonly List<ITelvarenSystemEventNotificationService> _eventNotifierServices = new List<ITelvarenSystemEventNotificationService>();
        private readonly List<ITelvarenResultsQueueRejectActionService> _queueRejectActionServices = new List<ITelvarenResultsQueueRejectActionService>();
        private readonly List<ITelvarenResultsQueueRejectActionServiceEx> _queueRejectActionExServices = new List<ITelvarenResultsQueueRejectActionServiceEx>();
        private readonly List<ITelvarenResultsQueueAutoSaveService> _queueAutoSaveServices = new List<ITelvarenResultsQueueAutoSaveService>();
        private readonly List<ITelvarenSystemSettingsService> _systemSettingsServices = new List<ITelvarenSystemSettingsService>();
        private readonly List<ITelvarenFocusService> _focusServices = new List<ITelvarenFocusService>(); 

        /// <summary>
        /// Shared, static entry for the tiled view of all systems. CreateView and CreateMultiView
        /// fall back to its browse name.
        /// </summary>
        private static readonly ITelvarenNamedItem __allSystemsView = new TelvarenNamedItem("AllSystems", "All Systems", "Shows a tiled view of all systems");

        /// <summary>
        /// This is the cached group result. Null means it must be recomputed on the next read.
        /// </summary>
        private ITelvarenToolResult _result;

        internal class TelvarenSystemGroupInfo : TelvarenSystemInformation
        {
            /// <summary>
            /// These are the sub-system descriptions used by the internal constructor to build one
            /// connection each.
            /// </summary>
            private readonly List<ITelvarenSystemInformation> _subSystems;

            public TelvarenSystemGroupInfo(string address, string model, string serialNumber, string softwareVersion, string browseName, string displayName, string description, string comment, ITelvarenSystemTypeInformation typeinfo)
                : base(address, null, model, serialNumber, softwareVersion, browseName, displayName, description, comment, typeinfo)
            {
                _subSystems = new List<ITelvarenSystemInformation>();
            }

            internal List<ITelvarenSystemInformation> SubSystems
            {
                get
                {
                    return _subSystems;
                }
            }
        }

        /// <summary>
        /// One connection is created per sub-system, using its own address. The username and
        /// password are not used here.
        /// </summary>
        internal TelvarenSystemGroup(TelvarenSystemGroupInfo info, string username, string password)
            : base(info)
        {
            try
            {
                // The system manager is held only while the connections are built, and the using
                // block releases it again.
                using (TelvarenApplication.GetSystemManager())
                {
                    var connectionList = new List<TelvarenSystemConnection>();
                    
                    foreach (var system in info.SubSystems)
                    {
                        var connection = new TelvarenSystemConnection(system, system.Address); 
                        connectionList.Add(connection);
                    }
                    
                    AddConnections(connectionList.ToArray());
                }
            }
            catch
            {
                // If building the connections throws, the partly built group is disposed so that
                // no handlers stay attached to sub-systems, and then the original exception is
                // rethrown.
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of <c>TelvarenSystemGroup</c>.
        /// </summary>
        /// <param name="info">
        /// Information about the system group.
        /// </param>
        public TelvarenSystemGroup(ITelvarenSystemInformation info)
            : base(info)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The base is disposed first, so IsDisposed is already set when RemoveConnections
            // reaches UpdateAllServices, and that call returns without re-subscribing.
            base.Dispose(disposing);

            if (disposing)
            {
                ClearAllServices();

                // The connections are copied before removal because RemoveConnections mutates
                // _connections. Each connection is disposed only after its handlers have been
                // detached.
                TelvarenSystemConnection[] connections = _connections.ToArray();
                RemoveConnections(connections);
                foreach (var connection in connections)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets the sub systems comprising this system group.
        /// </summary>
        public TelvarenSystemConnection[] Connections
        {
            get
            {
                return _connections.ToArray();
            }
        }

        /// <summary>
        /// Adds sub systems to this system group.
        /// </summary>
        /// <param name="connections">
        /// The connections to the sub systems to add.
        /// </param>
        public void AddConnections(params TelvarenSystemConnection[] connections)
        {
            foreach (var connection in connections)
            {
                // Both events route to the same handler, because either one can change which
                // system, if any, sits behind the connection.
                connection.ConnectedSystemChanged += Connection_ConnectedSystemChanged;
                connection.ConnectionStateChanged += Connection_ConnectedSystemChanged;
                _connections.Add(connection);
                var system = connection.ConnectedSystem;
                if (system != null)
                    system.ServicesChanged += ConnectedSystem_ServicesChanged;
                // The value may be null when the connection has no system yet.
                // Connection_ConnectedSystemChanged fills it in later. Dictionary.Add throws when
                // the same connection is added twice.
                _connectedSystems.Add(connection, system);
            }
            UpdateAllServices();
        }

        /// <summary>
        /// Removes sub systems from this system group.
        /// </summary>
        /// <param name="connections">
        /// The connections to the sub systems to remove.
        /// </param>
        public void RemoveConnections(params TelvarenSystemConnection[] connections)
        {
            // All sub-services are detached first, while the connections still resolve to their
            // systems, and they are rebuilt afterwards from the connections that remain.
            ClearAllServices();
            ITelvarenSystem system;
            foreach (var connection in connections)
            {
                // ServicesChanged is detached from the system recorded in the map rather than from
                // connection.ConnectedSystem, because the map holds the instance that was actually
                // subscribed.
                if (_connectedSystems.TryGetValue(connection, out system))
                {
                    if (system != null)
                        system.ServicesChanged -= ConnectedSystem_ServicesChanged;
                }
                _connectedSystems.Remove(connection);

                connection.ConnectedSystemChanged -= Connection_ConnectedSystemChanged;
                connection.ConnectionStateChanged -= Connection_ConnectedSystemChanged;
                _connections.Remove(connection);
            }
            UpdateAllServices();
        }

        /// <summary>
        /// Removes all sub systems from this system group.
        /// </summary>
        public void ClearConnections()
        {
            RemoveConnections(_connections.ToArray());
        }

        /// <summary>
        /// Serves both ConnectedSystemChanged and ConnectionStateChanged. The old system's
        /// ServicesChanged handler is detached before the new one is attached, so each system holds
        /// at most one subscription from this group.
        /// </summary>
        private void Connection_ConnectedSystemChanged(object sender, EventArgs e)
        {
            var connection = ((TelvarenSystemConnection)sender);
            ITelvarenSystem system;
            if (_connectedSystems.TryGetValue(connection, out system))
            {
                if (system != null)
                {
                    system.ServicesChanged -= ConnectedSystem_ServicesChanged;
                    system.SystemStateChanged -= System_SystemStateChanged;
                }
            }
            system = connection.ConnectedSystem;
            if (system != null)
                system.ServicesChanged += ConnectedSystem_ServicesChanged;
            // The indexer is used instead of Add because the key is already present from
            // AddConnections.
            _connectedSystems[connection] = system;
            UpdateAllServices();
        }

        private void ConnectedSystem_ServicesChanged(object sender, EventArgs e)
        {
            UpdateAllServices();
        }

        private ITelvarenSystem GetSystem(string browseName)
        {
            foreach (var connection in _connections)
            {
                var system = connection.ConnectedSystem;
                if (system != null && !system.IsDisposed)
                {
                    if (system.BrowseName == browseName)
                        return system;
                }
            }
            return null;
        }

        private void ClearAllServices()
        {
            foreach (var connection in _connections)
            {
                var system = connection.ConnectedSystem;
                if (system != null)
                    system.SystemStateChanged -= System_SystemStateChanged;
            }
            foreach (var service in _viewServices)
            {
                service.AvailableViewsChanged -= ViewService_AvailableViewsChanged;
            }
            _viewServices.Clear();
            foreach (var service in _softwareTriggerServices)
            {
                service.TriggerEnabledChanged -= TriggerService_TriggerEnabledChanged;
            }
            _softwareTriggerServices.Clear();
            foreach (var service in _manualTriggerServices)
            {
                service.IsTriggeringChanged -= ManualTriggerService_IsTriggeringChanged;
            }
            _manualTriggerServices.Clear();
            foreach (var service in _liveAcquisitionServices)
            {
                service.LiveAcquisitionChanged -= LiveAcquisitionService_LiveAcquisitionChanged;
                service.LiveAcquisitionEnabledChanged -= LiveAcquisitionService_LiveAcquisitionEnabledChanged;
                service.LiveAcquisitionPossibleChanged -= LiveAcquisitionService_LiveAcquisitionPossibleChanged;
            }
            _liveAcquisitionServices.Clear();
            foreach (var service in _onlineOfflineServices)
            {
                service.IsOnlineChanged -= OnlineOfflineService_IsOnlineChanged;
                service.SoftOnlineChanged -= OnlineOfflineService_SoftOnlineChanged;
                service.SoftOnlineEnabledChanged -= OnlineOfflineService_SoftOnlineEnabledChanged;
            }
            _onlineOfflineServices.Clear();
            foreach (var service in _toolResultServices)
            {
                service.ResultChanged -= ToolResultService_ResultChanged;
                service.Updated -= ToolResultService_Updated;
                service.UpdateReceived -= ToolResultService_UpdateReceived;
                service.Updating -= ToolResultService_Updating;
            }
            _toolResultServices.Clear();
            foreach (var service in _imageQualifyServices)
            {
                service.QualifiedImageTypesChanged -= ImageQualifyService_QualifiedImageTypesChanged;
            }
            _imageQualifyServices.Clear();
            foreach (var service in _eventNotifierServices)
            {
                service.CurrentEventsChange -= EventNotifierService_CurrentEventsChange;
            }
            _eventNotifierServices.Clear();

            foreach (var service in this._queueRejectActionServices)
            {
                // An explicitly constructed delegate is used for removal, and it compares equal to
                // the one that was added, so the unsubscribe takes effect.
                service.RequestRejectAction -= new EventHandler(resultQRejectActionService_RequestRejectAction);
            }
            _queueRejectActionServices.Clear();
            _queueRejectActionExServices.Clear();
            _queueAutoSaveServices.Clear();
            _systemSettingsServices.Clear();

            foreach (var service in _focusServices)
            {
                service.CurrentFocusPositionChanged -= FocusService_CurrentFocusPositionChanged;
                service.FocusEnabledChanged -= FocusService_FocusEnabledChanged;
                service.FocusMetricChanged -= FocusService_FocusMetricChanged;
                service.FocusOperationInProgressChanged -= FocusService_FocusOperationInProgressChanged;
            }
            _focusServices.Clear();
        }

        /// <summary>
        /// Updates information for all sub services.
        /// </summary>
        public void UpdateAllServices()
        {
            // This can be reached from connection or system events after disposal, and it must not
            // re-subscribe anything then.
            if (IsDisposed)
                return;
            // Handlers are detached and the lists emptied before they are rebuilt, so that a
            // repeated rebuild never subscribes the same handler twice.
            ClearAllServices();
            bool isConnected = _connections.Count > 0;
            foreach (var connection in _connections)
            {
                var system = connection.ConnectedSystem;
                if (system == null || system.IsDisposed)
                    isConnected = false;
                else
                {
                    // This subscription is removed in ClearAllServices by walking the current
                    // connections. A system that has been swapped out of a connection has it
                    // removed in Connection_ConnectedSystemChanged.
                    system.SystemStateChanged += System_SystemStateChanged;
                    // Once one system has failed the check, isConnected stays false. The remaining
                    // systems are still scanned so that their services get collected.
                    if (isConnected && system.Connected != true)
                    {
                        isConnected = false;
                    }
                    var viewService = system.GetService(typeof(ITelvarenViewService)) as ITelvarenViewService;
                    if (viewService != null)
                    {
                        viewService.AvailableViewsChanged += ViewService_AvailableViewsChanged;
                        _viewServices.Add(viewService);
                    }
                    var triggerService = system.GetService(typeof(ITelvarenSoftwareTriggerService)) as ITelvarenSoftwareTriggerService;
                    if (triggerService != null)
                    {
                        triggerService.TriggerEnabledChanged += TriggerService_TriggerEnabledChanged;
                        _softwareTriggerServices.Add(triggerService);
                    }
                    var manualTriggerService = system.GetService(typeof(ITelvarenManualTriggerService)) as ITelvarenManualTriggerService;
                    if (manualTriggerService != null)
                    {
                        manualTriggerService.IsTriggeringChanged += ManualTriggerService_IsTriggeringChanged;
                        _manualTriggerServices.Add(manualTriggerService);
                    }
                    var liveAcquisitionService = system.GetService(typeof(ITelvarenLiveAcquisitionService)) as ITelvarenLiveAcquisitionService;
                    if (liveAcquisitionService != null)
                    {
                        liveAcquisitionService.LiveAcquisitionChanged += LiveAcquisitionService_LiveAcquisitionChanged;
                        liveAcquisitionService.LiveAcquisitionEnabledChanged += LiveAcquisitionService_LiveAcquisitionEnabledChanged;
                        liveAcquisitionService.LiveAcquisitionPossibleChanged += LiveAcquisitionService_LiveAcquisitionPossibleChanged;
                        _liveAcquisitionServices.Add(liveAcquisitionService);
                    }
                    var onlineOfflineService = system.GetService(typeof(ITelvarenOnlineOfflineService)) as ITelvarenOnlineOfflineService;
                    if (onlineOfflineService != null)
                    {
                        onlineOfflineService.IsOnlineChanged += OnlineOfflineService_IsOnlineChanged;
                        onlineOfflineService.SoftOnlineChanged += OnlineOfflineService_SoftOnlineChanged;
                        onlineOfflineService.SoftOnlineEnabledChanged += OnlineOfflineService_SoftOnlineEnabledChanged;
                        _onlineOfflineServices.Add(onlineOfflineService);
                    }
                    var toolResultService = system.GetService(typeof(ITelvarenToolResultService)) as ITelvarenToolResultService;
                    if (toolResultService != null)
                    {
                        toolResultService.ResultChanged += ToolResultService_ResultChanged;
                        toolResultService.Updated += ToolResultService_Updated;
                        toolResultService.UpdateReceived += ToolResultService_UpdateReceived;
                        toolResultService.Updating += ToolResultService_Updating;
                        _toolResultServices.Add(toolResultService);
                    }
                    var imageQualifyService = system.GetService(typeof(ITelvarenImageQualifyService)) as ITelvarenImageQualifyService;
                    if (imageQualifyService != null)
                    {
                        imageQualifyService.QualifiedImageTypesChanged += ImageQualifyService_QualifiedImageTypesChanged;
                        _imageQualifyServices.Add(imageQualifyService);
                    }
                    var eventNotifier = system.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService;
                    if (eventNotifier != null)
                    {
                        eventNotifier.CurrentEventsChange += EventNotifierService_CurrentEventsChange;
                        _eventNotifierServices.Add(eventNotifier);
                    }
                    var resultQRejectActionService = system.GetService(typeof(ITelvarenResultsQueueRejectActionService)) as ITelvarenResultsQueueRejectActionService;
                    if (resultQRejectActionService != null)
                    {
                        _queueRejectActionServices.Add(resultQRejectActionService);
                        resultQRejectActionService.RequestRejectAction += new EventHandler(resultQRejectActionService_RequestRejectAction);
                        // Ex services are collected only from services that also implement the
                        // base reject-action interface.
                        if (resultQRejectActionService is ITelvarenResultsQueueRejectActionServiceEx)
                        {
                            _queueRejectActionExServices.Add(resultQRejectActionService as ITelvarenResultsQueueRejectActionServiceEx);
                        }
                    }
                    var resultsQAutoSaveService = system.GetService(typeof(ITelvarenResultsQueueAutoSaveService)) as ITelvarenResultsQueueAutoSaveService;
                    if (resultsQAutoSaveService != null)
                    {
                        _queueAutoSaveServices.Add(resultsQAutoSaveService);
                    }
                    var systemSettingsService = system.GetService(typeof(ITelvarenSystemSettingsService)) as ITelvarenSystemSettingsService;
                    if (systemSettingsService != null)
                    {
                        _systemSettingsServices.Add(systemSettingsService);
                    }
                    var focusService = system.GetService(typeof(ITelvarenFocusService)) as ITelvarenFocusService;
                    if (focusService != null)
                    {
                        focusService.CurrentFocusPositionChanged += FocusService_CurrentFocusPositionChanged;
                        focusService.FocusEnabledChanged += FocusService_FocusEnabledChanged;
                        focusService.FocusMetricChanged += FocusService_FocusMetricChanged;
                        focusService.FocusOperationInProgressChanged += FocusService_FocusOperationInProgressChanged;
                        _focusServices.Add(focusService);
                    }
                }
            }
            // Connected is true only when at least one connection exists and every connection has
            // a live, undisposed system reporting Connected == true. An empty group is therefore
            // never connected.
            Connected = isConnected;

            // Clear the last result
            _result = null;

            // Every aggregate event is raised unconditionally, because any aggregate value may
            // differ after the service set changes, even when no sub-system raised its own event.
            RaiseAllServiceEvents();
        }

        private void RaiseAllServiceEvents()
        {
            // Raise events in all of the services, as they may have changed.
            OnServicesChanged();
            LiveAcquisitionService_LiveAcquisitionChanged(null, null);
            LiveAcquisitionService_LiveAcquisitionEnabledChanged(null, null);
            LiveAcquisitionService_LiveAcquisitionPossibleChanged(null, null);
            OnlineOfflineService_IsOnlineChanged(null, null);
            OnlineOfflineService_SoftOnlineChanged(null, null);
            OnlineOfflineService_SoftOnlineEnabledChanged(null, null);
            ToolResultService_ResultChanged(null, null);
            ViewService_AvailableViewsChanged(null, null);
            TriggerService_TriggerEnabledChanged(null, null);
            ImageQualifyService_QualifiedImageTypesChanged(null, null);
            System_SystemStateChanged(null, null);
        }

        /// <summary>
        /// Returns an object that represents a service provided by the <see cref="ITelvarenSystem"/> or by its device or service container.
        /// </summary>
        /// <param name="serviceType">The type of the service to get. </param>
        /// <returns>
        /// An object of type <paramref name="serviceType"/>, or null if there is no service object of type <paramref name="serviceType"/>.
        /// </returns>
        public override object GetService(Type serviceType)
        {
            // For the aggregated service types, the group itself is returned as the service, but
            // only when at least one sub-system supplies that type. This lets callers hide
            // features that no member supports.
            if (serviceType == typeof(ITelvarenSoftwareTriggerService))
            {
                if (_softwareTriggerServices.Count > 0)
                    return this;
                else
                    return null;
            }
            else if (serviceType == typeof(ITelvarenManualTriggerService))
            {
                if (_manualTriggerServices.Count > 0)
                    return this;
                else
                    return null;
            }
            else if (serviceType == typeof(ITelvarenOnlineOfflineService))
            {
                if (_onlineOfflineServices.Count > 0)
                    return this;
                else
                    return null;
            }
            else if (serviceType == typeof(ITelvarenLiveAcquisitionService))
            {
                if (_liveAcquisitionServices.Count > 0)
                    return this;
                else
                    return null;
            }
            else if (serviceType == typeof(ITelvarenSystemEventNotificationService))
            {
                if (_eventNotifierServices.Count > 0)
                    return this;
                else
                    return null;
            }
            else if (serviceType == typeof(ITelvarenResultsQueueRejectActionService))
            {
                if (_queueRejectActionServices.Count > 0)
                    return this;
                else
                    return null;
            }
            else if (serviceType == typeof(ITelvarenResultsQueueRejectActionServiceEx))
            {
                if (_queueRejectActionExServices.Count > 0)
                    return this;
                else
                    return null;
            }
            else if (serviceType == typeof(ITelvarenResultsQueueAutoSaveService))
            {
                if (_queueAutoSaveServices.Count > 0)
                    return this;
                else
                    return null;
            }
            else if (serviceType == typeof(ITelvarenSystemSettingsService))
            {
                if (_systemSettingsServices.Count > 0)
                    return this;
                else
                    return null;
            }
            else if (serviceType == typeof(ITelvarenFocusService))
            {
                if (_focusServices.Count > 0)
                    return this;
                else
                    return null;
            }

            // Services from the base class take precedence over delegation to the sub-systems.
            object service = base.GetService(serviceType);
            if (service != null)
                return service;

            // A group with exactly one connection passes any other service request straight
            // through to that system. With two or more connections these requests return null.
            if (_connections.Count == 1)
            {
                var system = _connections[0].ConnectedSystem;
                if (system != null && !system.IsDisposed)
                    return system.GetService(serviceType);
            }
            return null;
        }

        #region ITelvarenMultiViewService Members

        private void System_SystemStateChanged(object sender, EventArgs e)
        {
            OnSystemStateChanged();
        }

        /// <summary>
        /// Gets the state of the connected system.
        /// </summary>
        /// <value></value>
        public override TelvarenSystemState SystemState
        {
            get
            {
                // The states are combined with a bitwise OR, so a flag set by any sub-system, such
                // as busy, shows in the group state. With no live systems the result is 0.
                TelvarenSystemState connectionState = 0;
                foreach (var connection in _connections)
                {
                    var system = connection.ConnectedSystem;
                    if (system != null && !system.IsDisposed)
                        connectionState|=system.SystemState; // take bitwise OR to see if any sub-systems are busy
                }
                return connectionState;
            }
        }
        #endregion

        #region ITelvarenMultiViewService Members

        private void ViewService_AvailableViewsChanged(object sender, EventArgs e)
        {
            OnAvailableViewsChanged();
        }

        /// <summary>
        /// Returns the collection of view names this object supports
        /// </summary>
        public override ITelvarenNamedItem[] AvailableViews
        {
            get
            {
                var views = new List<ITelvarenNamedItem>();
                // add a 'tiled' view
                views.Add(__allSystemsView);
                foreach (var connection in _connections)
                {
                    var system = connection.ConnectedSystem;
                    if (system != null && !system.IsDisposed)
                    {
                        var sysViewService = (ITelvarenViewService)system.GetService(typeof(ITelvarenViewService));
                        if (sysViewService != null)
                        {
                            foreach (ITelvarenNamedItem name in sysViewService.AvailableViews)
                            {
                                TelvarenNamedItem item = new TelvarenNamedItem(system.BrowseName + '/' + name.BrowseName,
                                    system.DisplayName + '/' + name.DisplayName,
                                    name.Description);
                                views.Add(item);
                            }
                        }
                    }
                }
                return views.ToArray();
            }
        }

        /// <summary>
        /// Creates a view given its name
        /// </summary>
        /// <param name="browseName">the view's browse name</param>
        /// <returns>the view's ID</returns>
        public override ITelvarenView CreateView(string browseName)
        {
            // A null name falls back to the all-systems view.
            if (browseName == null)
                browseName = __allSystemsView.BrowseName;
            int index = browseName.IndexOf('/');
            // A name with no '/' is either the all-systems name or a per-system view name. It is
            // applied to the single system directly, or to every tile when there are several.
            if (index < 0)
            {
                // A single system gets one view with no tiling and no per-tile chrome flags.
                if (_connections.Count == 1)
                {
                    var view = new TelvarenSystemConnectionView(_connections[0], true, false, false, true, _statusIconStyle);
                    if (view.ViewName != browseName)
                        view.ShowView(browseName);
                    return view;
                }

                var tiledView = new TelvarenTiledView(__allSystemsView);
                foreach (var connection in _connections)
                {
                    var view = new TelvarenSystemConnectionView(connection, _connections.Count == 1, _connections.Count > 1, _connections.Count > 1, true, _statusIconStyle);
                    view.ShowView(browseName);
                    tiledView.AddView(view);
                }
                return tiledView;
            }
            // The system part must not be empty, and at least one character must follow the '/'.
            // For example, "Cam1/a" is accepted but "Cam1/" and "/ab" are rejected.
            if (index <= 0 || index >= browseName.Length - 1)
                throw new ArgumentException("Unable to create view " + browseName);
            // Only the first '/' separates the two parts, so the view part may itself contain '/'.
            var systemName = browseName.Substring(0, index);
            var viewName = browseName.Substring(index + 1);
            // The system is found by browse name among live, undisposed systems. The first match
            // wins if two systems share a name.
            var system = GetSystem(systemName);
            if (system == null)
                throw new ArgumentException("Unable to create view " + browseName);
            var viewService = (ITelvarenViewService)system.GetService(typeof(ITelvarenViewService));
            if (viewService == null)
                throw new ArgumentException("Unable to create view " + browseName);
            return viewService.CreateView(viewName);
        }


        /// <summary>
        /// Creates multi-system view.
        /// </summary>
        /// <param name="browseNames">per system view browse names.</param>
        /// <returns>
        /// Requested view.
        /// </returns>
        public ITelvarenView CreateMultiView(Dictionary<string, string> browseNames)
        {
            // browseNames must not be null. It is keyed by connection browse name.
            if (_connections.Count == 1)
            {
                // A system with no entry, or with a null entry, in browseNames gets the
                // all-systems view name.
                string browseName = (browseNames.ContainsKey(_connections[0].BrowseName) && browseNames[_connections[0].BrowseName] != null) ? browseNames[_connections[0].BrowseName] : __allSystemsView.BrowseName;
                var view = new TelvarenSystemConnectionFilmstripView(_connections[0], true, false, false, true, _statusIconStyle, SaveImageVisible, FilmstripEnabled);
                if (view.ViewName != browseName)
                    view.ShowView(browseName);
                return view;
            }

            var tiledView = new TelvarenTiledView(__allSystemsView);
            foreach (var connection in _connections)
            {
                string browseName = (browseNames.ContainsKey(connection.BrowseName) && browseNames[connection.BrowseName] != null) ? browseNames[connection.BrowseName] : __allSystemsView.BrowseName;
                var view = new TelvarenSystemConnectionFilmstripView(connection, _connections.Count == 1, _connections.Count > 1, _connections.Count > 1, true, _statusIconStyle, SaveImageVisible,
                    FilmstripInTiledModeEnabled && FilmstripEnabled);
                if(view.ViewName != browseName)
                    view.ShowView(browseName);
                tiledView.AddView(view);
            }
            return tiledView;
        }


        #endregion

        #region ITelvarenSoftwareTriggerService Members

        /// <summary>
        /// Performs a software trigger for all sub systems in the group with the software trigger capability enabled.
        /// </summary>
        public void Trigger()
        {
            // Only services with the trigger enabled are triggered, so a disabled system does not
            // block the others.
            foreach (var triggerService in _softwareTriggerServices)
            {
                if (triggerService.TriggerEnabled)
                    triggerService.Trigger();
            }
        }

        /// <summary>
        /// Gets a value indicating whether a software trigger can be used for any sub system in the group.
        /// </summary>
        public bool TriggerEnabled
        {
            get
            {   
                bool enabled = false;
                foreach (var triggerService in _softwareTriggerServices)
                {
                    // True when at least one sub-system can be software triggered.
                    enabled |= triggerService.TriggerEnabled;
                }
                return enabled;
            }
        }

        /// <summary>
        /// Raised when <see cref="TriggerEnabled"/> value changes.
        /// </summary>
        public event EventHandler TriggerEnabledChanged;
        private void TriggerService_TriggerEnabledChanged(object sender, EventArgs e)
        {
            if (TriggerEnabledChanged != null)
                TriggerEnabledChanged(this, EventArgs.Empty);
        }

        #endregion

        #region ITelvarenManualTriggerService Members

        /// <summary>
        /// Start triggering all sub systems in the group that are capabled of being triggered and are in the <see cref="TelvarenCondition.Idle"/> state, as indicated by the <see cref="IsTriggering"/> property.
        /// Subsequent calls to this mehtod, <see cref="ITelvarenLiveAcquisitionService.LiveAcquisition" /> method (while running),
        /// or <see cref="ITelvarenSoftwareTriggerService.Trigger" /> method will cause <see cref="IsTriggering" /> to change to <see cref="TelvarenCondition.Idle" /> for the resource 
        /// and remain at <see cref="ComponentModel.TelvarenCondition.Idle" /> until the current operation completes.
        /// </summary>
        /// <exception cref="BusyException">Thrown if one of the sub systems is not in the <see cref="ComponentModel.TelvarenCondition.Idle" /> state.</exception>
        public void BeginTrigger()
        {
            // The same filter applies here: only systems with the trigger enabled are started.
            foreach (var service in _manualTriggerServices)
            {
                if (service.TriggerEnabled)
                    service.BeginTrigger();
            }
        }

        /// <summary>
        /// Gets whether the sub systems in the group are in a state suitable for triggering. The collection represents the state of all sub systems in the group.
        /// </summary>
        /// <returns>
        /// The current condition bit value indicating whether the sub systems in the group are busy.
        /// </returns>
        public TelvarenCondition IsTriggering
        {
            get
            {
                // The conditions are combined with a bitwise OR, so a running or busy flag on any
                // system shows. With no services the result is 0.
                TelvarenCondition conditions = 0;
                foreach (var service in _manualTriggerServices)
                {
                    conditions |= service.IsTriggering;
                }
                return conditions;
            }
        }

        /// <summary>
        /// Raised when the value of the <see cref="IsTriggering"/> property changes.
        /// </summary>
        public event EventHandler IsTriggeringChanged;
        private void ManualTriggerService_IsTriggeringChanged(object sender, EventArgs e)
        {
            RaiseEvent(IsTriggeringChanged);
        }

        #endregion

        #region ITelvarenToolResultService Members

        ITelvarenToolResult ITelvarenToolResultService.Result
        {
            get
            {
                if (_result == null)
                {
                    // Query each ToolResultService for its last result and use to build collective result
                    TelvarenStatusLevel statusLevel = TelvarenStatusLevel.Undetermined;
                    string statusMessage = null;

                    foreach (var service in _toolResultServices)
                    {
                        var result = service.Result;
                        if (result != null)
                        {
                            // Sub-results whose level is not one of the three handled cases leave
                            // the running level and message unchanged.
                            switch (service.Result.StatusLevel)
                            {
                                case TelvarenStatusLevel.GeneralError:

                                    // Once a general error has been recorded, later general errors
                                    // are skipped, so the first error message is the one kept.
                                    if (statusLevel == TelvarenStatusLevel.GeneralError)
                                        continue;
                                    statusLevel = TelvarenStatusLevel.GeneralError;
                                    statusMessage = service.Result.StatusMessage;
                                    break;
                                case TelvarenStatusLevel.ExpectedFail:
                                    // A failure replaces only an undetermined or passing level. It
                                    // never replaces a general error.
                                    if (statusLevel == TelvarenStatusLevel.Undetermined || statusLevel == TelvarenStatusLevel.ExpectedPass)
                                    {
                                        statusLevel = TelvarenStatusLevel.ExpectedFail;
                                        statusMessage = service.Result.StatusMessage;
                                    }
                                    break;
                                case TelvarenStatusLevel.ExpectedPass:
                                    // A pass is taken only while nothing has been recorded yet, so
                                    // any fail or error reported by another system wins.
                                    if (statusLevel == TelvarenStatusLevel.Undetermined)
                                    {
                                        statusLevel = TelvarenStatusLevel.ExpectedPass;
                                        statusMessage = service.Result.StatusMessage;
                                    }
                                    break;
                            }
                        }
                    }

                    // The combined result is cached until a sub-system raises ResultChanged or the
                    // service set is rebuilt, since both of those clear _result. Its severity runs
                    // GeneralError, then ExpectedFail, then ExpectedPass, then Undetermined, and
                    // the message comes from the first sub-result found at the winning level. For
                    // example, with results Pass, Fail, Fail from three systems, the level is
                    // ExpectedFail and the message comes from the second system.
                    _result = new TelvarenTaskResult("Result", "Result", null, 0, DateTime.UtcNow, statusLevel, statusMessage, null);
                }
                return _result;
            }
        }

        public event EventHandler ResultChanged;
        private void ToolResultService_ResultChanged(object sender, EventArgs e)
        {
            // The cached combined result is cleared before listeners are told, so they read a
            // fresh value.
            _result = null;
            if (ResultChanged != null)
                ResultChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the suggested duration between background updates. Avoids constant time-outs when multiple systems do not support this interface.
        /// </summary>
        /// <remarks>
        /// Use -1 to default to using the update interval of the connection. Updates can occur at intervals longer than this value, but the service will not update more frequently than this value.
        /// </remarks>
        public int UpdateInterval
        {
            set
            {
                // The services are copied before iterating so that a rebuild triggered by a
                // sub-system during the call cannot break the loop.
                foreach (var service in _toolResultServices.ToArray())
                    service.UpdateInterval = value;
            }
            get
            {
                // Indicates unused UpdateInterval value
                return 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether data from sub systems in the group that implement this interface has been received since the last request.
        /// </summary>
        public bool UpdatePending
        {
            get
            {
                foreach (var service in _toolResultServices.ToArray())
                {
                    if (service.UpdatePending)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Checks if pending updates exist from all sub systems in the group that implement this interface and stores them in memory.
        /// </summary>
        /// <returns>true, if at least one sub system reported a pending update.</returns>
        public bool AcceptUpdate()
        {
            var updateAccepted = false;
            foreach (var service in _toolResultServices.ToArray())
            {
                // Every service is asked, even after one of them accepts, because the OR is used
                // instead of a short circuit.
                updateAccepted |= service.AcceptUpdate();
            }
            return updateAccepted;
        }

        /// <summary>
        /// Occurs when data from sub systems in the group that implement this interface is received.
        /// </summary>
        public event EventHandler UpdateReceived;
        private void ToolResultService_UpdateReceived(object sender, EventArgs e)
        {
            if (UpdateReceived != null)
                UpdateReceived(this, EventArgs.Empty);
        }

        /// <summary>
        /// Requests sub systems in the group that implement this interface to send new updates.
        /// </summary>
        public void RequestUpdate()
        {
            foreach (var service in _toolResultServices.ToArray())
            {
                service.RequestUpdate();
            }
        }

        /// <summary>
        /// Occurs when sub systems in the group that implement this interface starts a new updating cycle.
        /// </summary>
        public event EventHandler Updating;
        private void ToolResultService_Updating(object sender, EventArgs e)
        {
            if (Updating != null)
                Updating(this, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when the internal data that is accessible through the interface is updated, for example, after invocations of <see cref="AcceptUpdate"/> or <see cref="RequestUpdate"/>.
        /// </summary>
        public event EventHandler Updated;
        private void ToolResultService_Updated(object sender, EventArgs e)
        {
            if (Updated != null)
                Updated(this, EventArgs.Empty);
        }

        #endregion

        #region ITelvarenLiveAcquisitionService Members

        /// <summary>
        /// Gets a condition indicating whether live image acquisition is occurring on any sub system in the group.
        /// </summary>
        public TelvarenCondition LiveAcquisition
        {
            get
            {   
                // The conditions are combined with a bitwise OR across the services. With no
                // services the result is 0.
                TelvarenCondition conditions = 0;
                foreach (var service in _liveAcquisitionServices)
                {
                    conditions |= service.LiveAcquisition;
                }
                return conditions;
            }
            set
            {
                // Only Idle and Running may be written. The value is applied only to services that
                // have live acquisition enabled.
                if (value != TelvarenCondition.Idle && value != TelvarenCondition.Running)
                {
                    throw new ArgumentException();
                }
                foreach (var service in _liveAcquisitionServices)
                {
                    if (service.LiveAcquisitionEnabled)
                        service.LiveAcquisition = value;
                }
            } 
        }

        /// <summary>
        /// Occurs when <see cref="LiveAcquisition"/> value changes.
        /// </summary>
        public event EventHandler LiveAcquisitionChanged;
        private void LiveAcquisitionService_LiveAcquisitionChanged(object sender, EventArgs e)
        {
            if (LiveAcquisitionChanged != null)
                LiveAcquisitionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets whether or not live acquisition can be enabled on the sub systems in the group.
        /// </summary>
        public bool LiveAcquisitionEnabled
        {
            get
            {
                foreach (var service in _liveAcquisitionServices)
                {
                    if (service.LiveAcquisitionEnabled)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Occurs when LiveAcquisitionEnabled value changes.
        /// </summary>
        public event EventHandler LiveAcquisitionEnabledChanged;
        void LiveAcquisitionService_LiveAcquisitionEnabledChanged(object sender, EventArgs e)
        {
            if (LiveAcquisitionEnabledChanged != null)
                LiveAcquisitionEnabledChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets whether or not live acquisition is possible on any of the sub systems in the group.
        /// </summary>
        /// <remarks>
        /// Live acquisition may not be possible on a sub system if the camera is somehow not operational.
        /// </remarks>
        public bool LiveAcquisitionPossible
        {
            get
            {
                foreach (var service in _liveAcquisitionServices)
                {
                    if (service.LiveAcquisitionPossible)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Occurs when LiveAcquisitionPossible value changes.
        /// </summary>
        public event EventHandler LiveAcquisitionPossibleChanged;
        void LiveAcquisitionService_LiveAcquisitionPossibleChanged(object sender, EventArgs e)
        {
            if (LiveAcquisitionPossibleChanged != null)
                LiveAcquisitionPossibleChanged(this, EventArgs.Empty);
        }

        #endregion

        #region ITelvarenOnlineOfflineService Members

        /// <summary>
        /// Gets whether any of the sub systems in the group are online.
        /// </summary>
        /// <remarks>
        /// Offline systems do not run your tool container, but results can be posted to the results queue and the system can
        /// remain fully functional in most other areas.
        /// </remarks>
        public TelvarenCondition IsOnline
        {
            get
            {
                TelvarenCondition conditions = 0;
                foreach (var service in _onlineOfflineServices)
                {
                    conditions |= service.IsOnline;
                }
                return conditions;
            }
        }

        /// <summary>
        /// Occurs when <see cref="IsOnline"/> value changes.
        /// </summary>
        public event EventHandler IsOnlineChanged;
        private void OnlineOfflineService_IsOnlineChanged(object sender, EventArgs e)
        {
            if (IsOnlineChanged != null)
                IsOnlineChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets a value indicating whether any of the sub systems in the group are simulated as offline at the software level.
        /// </summary>
        public TelvarenCondition SoftOnline
        {
            get
            {
                TelvarenCondition conditions = 0;
                foreach (var service in _onlineOfflineServices)
                {
                    conditions |= service.SoftOnline;
                }
                return conditions;
            }
            set
            {
                // Only Idle and Running are accepted, and they are applied only where soft online
                // is enabled.
                if (value != TelvarenCondition.Idle && value != TelvarenCondition.Running)
                {
                    throw new ArgumentException();
                }
                foreach (var service in _onlineOfflineServices)
                {
                    if (service.SoftOnlineEnabled)
                        service.SoftOnline = value;
                }
            }
        }

        /// <summary>
        /// Occurs when <see cref="SoftOnline"/> value changes.
        /// </summary>
        public event EventHandler SoftOnlineChanged;
        private void OnlineOfflineService_SoftOnlineChanged(object sender, EventArgs e)
        {
            if (SoftOnlineChanged != null)
                SoftOnlineChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets a value indicating whether any of the sub systems in the group can be put into software online or offline mode.
        /// </summary>
        public bool SoftOnlineEnabled
        {
            get
            {
                foreach (var service in _onlineOfflineServices)
                {
                    if (service.SoftOnlineEnabled)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Occurs when <see cref="SoftOnlineEnabled"/> value changes.
        /// </summary>
        public event EventHandler SoftOnlineEnabledChanged;
        private void OnlineOfflineService_SoftOnlineEnabledChanged(object sender, EventArgs e)
        {
            if (SoftOnlineEnabledChanged != null)
                SoftOnlineEnabledChanged(this, EventArgs.Empty);
        }

        #endregion

        #region ITelvarenImageQualifyService Members

        /// <summary>
        /// Gets or sets what image types will be considered qualified when <see cref="QualifyImage"/> and <see cref="ITelvarenIndexedImageService.QualifyImage"/> are called.
        /// </summary>
        TelvarenQualifiedImageTypes ITelvarenImageQualifyService.QualifiedImageTypes
        {
            get
            {  
                // The reported types are the OR of all services. The setter writes the same value
                // to each of them.
                TelvarenQualifiedImageTypes types = 0;
                foreach (var service in _imageQualifyServices)
                {
                    types |= service.QualifiedImageTypes;
                }
                return types;
            }
            set
            {
                foreach (var service in _imageQualifyServices)
                {
                    service.QualifiedImageTypes = value;
                }
            }
        }

        /// <summary>
        /// Occurs when the value of the <see cref="ITelvarenImageQualifyService.QualifiedImageTypes"/> property changes.
        /// </summary>
        private event EventHandler _qualifiedImageTypesChanged;

        /// <summary>
        /// Occurs when the value of the <see cref="ITelvarenImageQualifyService.QualifiedImageTypes"/> property changes.
        /// </summary>
        event EventHandler ITelvarenImageQualifyService.QualifiedImageTypesChanged
        {
            add
            {
                _qualifiedImageTypesChanged += value;
            }
            remove
            {
                _qualifiedImageTypesChanged -= value;
            }
        }

        private void ImageQualifyService_QualifiedImageTypesChanged(object sender, EventArgs e)
        {
            if (_qualifiedImageTypesChanged != null)
                _qualifiedImageTypesChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Saves the last <see cref="ITelvarenImageService.Image">Image</see> acquired in <see cref="ITelvarenLiveAcquisitionService.LiveAcquisition">live acquisition</see> mode.
        /// </summary>
        /// <param name="status">status of the image to decide which directory to save the image to.</param>
        /// <returns>true if the image was saved.</returns>
        public bool QualifyImage(TelvarenStatusLevel status)
        {
            // The services are tried in order and the first one that saves stops the loop, so at
            // most one image is saved.
            foreach (var service in _imageQualifyServices)
            {
                if (service.QualifyImage(status))
                    return true;
            }
            return false;
        }

        #endregion

        #region ITelvarenEventNotificationService Members

        /// <summary>
        /// Gets a collection of the curent events that have been posted.
        /// </summary>
        public ITelvarenSystemEvent[] CurrentEvents
        {
            get
            {
                var events = new List<ITelvarenSystemEvent>();

                foreach (var service in _eventNotifierServices)
                {
                    // Null collections from individual services are skipped. The result is a flat
                    // copy of all the events.
                    if (service.CurrentEvents != null)
                        events.AddRange(service.CurrentEvents);
                }

                return events.ToArray();
            }
        }

        /// <summary>
        /// Occurs when the collection returned by the <see cref="CurrentEvents">CurrentEvents</see> property changes.
        /// </summary>
        public event EventHandler CurrentEventsChange
        {
            // Handlers are kept by the group and raised from whichever services are present after
            // each rebuild.
            add
            {
                _currentEventsChange += value;
            }
            remove
            {
                _currentEventsChange -= value;
            }
        }

        private event EventHandler _currentEventsChange;

        private void EventNotifierService_CurrentEventsChange(object sender, EventArgs e)
        {
            if (_currentEventsChange != null)
                _currentEventsChange(sender, e);
        }

        /// <summary>
        /// Add an event to the systems <see cref="CurrentEvents">collection of events</see>.
        /// </summary>
        /// <param name="newEvent">The event to add to the collection.</param>
        public void AddEvent(ITelvarenSystemEvent newEvent)
        {
            //Not supported at this time for multiple systems
        }

        /// <summary>
        /// Removes an event from the system's <see cref="CurrentEvents">collection of events</see>.
        /// </summary>
        /// <param name="id">The GUID of the event to remove.</param>
        public void Clear(Guid id)
        {
            foreach (var service in _eventNotifierServices)
            {
                // The event is cleared only on the services that currently hold that ID. Each
                // service is cleared at most once.
                if (service.CurrentEvents == null)
                    continue;
                foreach (var notificationEvent in service.CurrentEvents)
                {
                    if (notificationEvent.EventID == id)
                    {
                        service.Clear(id);
                        break;
                    }
                }
            }
       }

        /// <summary>
        /// Removes all events from the system's <see cref="CurrentEvents">collection of events</see>.
        /// </summary>
        public void ClearAll()
        {
            foreach (var service in this._eventNotifierServices)
            {
                service.ClearAll();
            }
        }

        #endregion

        #region ITelvarenResultsQueueRejectActionServiceEx Members

        /// <summary>
        /// Gets a value that describes the actions an operator can configure for this system.
        /// </summary>
        /// <value>A value that describes the actions an operator can configure for this system.</value>
        public TelvarenResultQueueActionConfigureState ConfiguredAction
        {
            get
            {   
                // i is only a first-item marker. The first service sets the value, and any later
                // disagreement collapses the result to None. With no services the result is 0.
                int i = 0;
                TelvarenResultQueueActionConfigureState value = 0x00;
                foreach (var service in this._queueRejectActionExServices)
                {
                    if (i == 0 )
                    {
                        value = service.ConfiguredAction;
                        i++;
                    }
                    else if (value != service.ConfiguredAction)
                    {
                        value = TelvarenResultQueueActionConfigureState.None;
                        break;
                    }
                }
                return value;
            }
        }

        #endregion

        #region ITelvarenResultsQueueRejectActionService Members

        /// <summary>
        /// Gets/Sets whether to finalize tool execution or wait for the Reject Action to take place.
        /// </summary>
        public bool PauseOrFreeze
        {
            get
            {
                bool value = false;
                foreach(var service in _queueRejectActionServices)
                {
                    // True if any service pauses or freezes. The setter writes the same value to
                    // all of them.
                    value |= service.PauseOrFreeze;
                }
                return value;
            }
            set
            {
                foreach (var service in _queueRejectActionServices)
                {
                    service.PauseOrFreeze = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets the results delay in seconds.
        /// </summary>
        /// <value>The delay seconds.</value>
        public int DelaySeconds
        {
            get
            {
                // This is the largest delay among the services. It is -1 when none exist, and -1
                // also stays in place when every service reports a smaller value.
                int value = -1;
                foreach(var service in _queueRejectActionServices)
                {
                    value = Math.Max(value, service.DelaySeconds);
                }
                return value;        
            }
            set
            {                
                foreach (var service in _queueRejectActionServices)
                {
                    service.DelaySeconds = value;
                }
            }
        }

        /// <summary>
        /// Event occurs when the ITelvarenResultsQueueRejectActionService.UpdateReject(bool accept) is called.
        /// </summary>
        private void resultQRejectActionService_RequestRejectAction(object sender, EventArgs e)
        {
            // The event is forwarded with the original sender, so handlers can tell which
            // sub-system asked for the reject action.
            if (RequestRejectAction != null)
                RequestRejectAction(sender, e);
        }

        /// <summary>
        /// Event occurs when the ITelvarenResultsQueueRejectActionService.UpdateReject(bool accept) is called.
        /// </summary>
        public event EventHandler RequestRejectAction;

        #endregion

        #region ITelvarenResultsQueueRejectActionServiceEx Members

        /// <summary>
        /// Gets a string that represents the name of the operation an operator can perform on the system as a rejection action.
        /// </summary>
        /// <value>A <see cref="T:System.String">string</see> that represents the name of the operation an operator can perform on the system as a rejection action. The string will be DefaultBinding if no specific naming is specified.</value>
        public string RejectActionLabel
        {
            get
            {
                // The label is returned only when every service agrees, compared without regard to
                // case. With no services it is an empty string, and when the labels disagree it is
                // null.
                int i = _queueRejectActionExServices.Count;
                if (i == 0)
                {
                    return String.Empty;
                }
                string retValue = _queueRejectActionExServices[0].RejectActionLabel;
                for (int j = 1; j < i; j++)
                {
                    if (String.Compare(retValue, _queueRejectActionExServices[j].RejectActionLabel, true) != 0)
                    {
                        return null;
                    }
                }
                return retValue;
            }
        }

        #endregion

        #region ITelvarenSystemSettingsService Members

        void ITelvarenSystemSettingsService.LoadSystemSettings()
        {
            // Settings are loaded for each service independently. A failure on one system is
            // swallowed so that the remaining systems still load.
            ThrowIfDisposed();
            foreach (var service in _systemSettingsServices)
            {
                try
                {
                    service.LoadSystemSettings();
                }
                catch
                {
                }
            }
        }

        void ITelvarenSystemSettingsService.SaveSystemSettings()
        {
            // Settings are saved for each service independently, in the same way as loading.
            // Failures are swallowed per system.
            ThrowIfDisposed();
            foreach (var service in _systemSettingsServices)
            {
                try
                {
                    service.SaveSystemSettings();
                }
                catch
                {
                }
            }
        }   

        #endregion

        #region ITelvarenResultsQueueAutoSaveService Members

        /// <summary>
        /// Gets/sets the result types to automatically save.
        /// </summary>
        /// <remarks>
        /// Not supported for a system group.
        /// </remarks>
        TelvarenSystemEventTypes ITelvarenResultsQueueAutoSaveService.ResultTypesToAutoSave
        {
            get
            {
                // The group supplies this service only when a member does, but every member of it
                // throws NotSupportedException.
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets/sets the index to retrieve the result from.
        /// </summary>
        /// <remarks>
        /// Not supported for a system group.
        /// </remarks>
        int ITelvarenResultsQueueAutoSaveService.AutoSaveResultsIndex
        {
            get 
            { 
                throw new NotSupportedException(); 
            }
        }

        /// <summary>
        /// Notify the Auto-Save service that saving has completed.
        /// </summary>
        /// <remarks>
        /// Not supported for a system group.
        /// </remarks>
        void ITelvarenResultsQueueAutoSaveService.SaveComplete()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This event occurs when the Auto-Save service is triggered.
        /// </summary>
        /// <remarks>
        /// Not supported for a system group.
        /// </remarks>
        event CancelEventHandler ITelvarenResultsQueueAutoSaveService.AutoSaveAvailable
        {
            add 
            {
                throw new NotSupportedException(); 
            }
            remove 
            {
                throw new NotSupportedException(); 
            }
        }

        #endregion

        #region ITelvarenScreenContainerProvider Members

        private ITelvarenScreenContainer _sc;

        /// <summary>
        /// Gets/sets values associated with any ScreenContainer instances shown on ConnectedSystems
        /// </summary>
        ITelvarenScreenContainer ITelvarenScreenContainerProvider.ScreenContainer
        {
            get 
            {
                return this._sc; 
            }
            set 
            {
                // The container is stored and then pushed to every live sub-system that provides a
                // screen container. Systems connected later do not receive it here.
                this._sc = value;
                
                foreach (var cnxsys in this._connections)
                {
                    var system = cnxsys.ConnectedSystem;
                    if (system != null && !system.IsDisposed)
                    {
                        var sp = (ITelvarenScreenContainerProvider)system.GetService(typeof(ITelvarenScreenContainerProvider));

                        if (sp != null)
                        {
                            sp.ScreenContainer = this._sc;
                        }
                    }
                }
            }
        }
        #endregion

        #region ITelvarenFocusService Members    

        bool ITelvarenFocusService.ManualFocusSupported
        {
            // Manual focus is offered only when exactly one focus service is present, because one
            // position cannot be applied across several cameras.
            get { return _focusServices.Count == 1 && _focusServices[0].ManualFocusSupported; }
        }

        bool ITelvarenFocusService.AutoFocusSupported
        {
            get
            {
                foreach (var service in _focusServices)
                {
                    if (service.AutoFocusSupported)
                        return true;
                }
                return false;
            }
        }

        bool ITelvarenFocusService.SaveFocusSupported
        {
            get
            {
                foreach (var service in _focusServices)
                {
                    if (service.SaveFocusSupported)
                        return true;
                }
                return false;
            }
        }

        bool ITelvarenFocusService.ManualFocusEnabled
        {
            get { return _focusServices.Count == 1 && _focusServices[0].ManualFocusEnabled; }
        }

        bool ITelvarenFocusService.AutoFocusEnabled
        {
            get
            {
                foreach (var service in _focusServices)
                {
                    if (service.AutoFocusEnabled)
                        return true;
                }
                return false;
            }
        }

        bool ITelvarenFocusService.SaveFocusEnabled
        {
            get
            {
                foreach (var service in _focusServices)
                {
                    if (service.SaveFocusEnabled)
                        return true;
                }
                return false;
            }
        }


        int ITelvarenFocusService.MinimumFocusPosition
        {
            get
            {
                // -1 means that no single focus range applies, either because there is no focus
                // service or because there are several.
                if (_focusServices.Count != 1)
                    return -1;
                return _focusServices[0].MinimumFocusPosition;
            }
        }

        int ITelvarenFocusService.MaximumFocusPosition
        {
            get
            {
                if (_focusServices.Count != 1)
                    return -1;
                return _focusServices[0].MaximumFocusPosition;
            }
        }

        int ITelvarenFocusService.CurrentFocusPosition
        {
            get
            {
                if (_focusServices.Count != 1)
                    return -1;
                return _focusServices[0].CurrentFocusPosition;
            }
        }

        bool ITelvarenFocusService.ShowFocusMetric
        {
            get
            {
                // Exceptions from any service are swallowed, and the result is then false.
                try
                {
                    foreach (var service in _focusServices)
                    {
                        if (service.ShowFocusMetric)
                            return true;
                    }
                }
                catch
                {
                }
                return false;
            }
            set
            {
                // The value is written to the services in order. An exception from one service
                // stops the loop, so the services after it are not updated.
                try
                {
                    foreach (var service in _focusServices)
                    {
                        service.ShowFocusMetric = value;
                    }
                }
                catch
                {
                }
            }
        }

        float ITelvarenFocusService.FocusMetric
        {
            get
            {
                // NaN means that no single metric applies, either because there is no focus
                // service or because there are several.
                if (_focusServices.Count != 1)
                    return Single.NaN;
                return _focusServices[0].FocusMetric;
            }
        }

        float ITelvarenFocusService.FocusMetricMax
        {
            get
            {
                if (_focusServices.Count != 1)
                    return Single.NaN;
                return _focusServices[0].FocusMetricMax;
            }
        }

        bool ITelvarenFocusService.FocusOperationInProgress
        {
            get
            {
                foreach (var service in _focusServices)
                {
                    if (service.FocusOperationInProgress)
                        return true;
                }
                return false;
            }
        }        

        void ITelvarenFocusService.SetFocusPosition(int position)
        {
            // With one focus service, a position is applied only when manual focus is both
            // supported and enabled. Otherwise the call returns without effect. With zero or
            // several focus services the call throws.
            if (_focusServices.Count == 1)
            {
                var focusService = _focusServices[0];
                if (focusService.ManualFocusSupported && focusService.ManualFocusEnabled)
                {
                    focusService.SetFocusPosition(position);
                    return;
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        void ITelvarenFocusService.StepManualFocus(int steps)
        {
            // The same single-service rule applies as for SetFocusPosition: the step happens only
            // when manual focus is supported and enabled, and zero or several services throw.
            if (_focusServices.Count == 1)
            {
                var focusService = _focusServices[0];
                if (focusService.ManualFocusSupported && focusService.ManualFocusEnabled)
                {
                    focusService.StepManualFocus(steps);
                    return;
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        void ITelvarenFocusService.InitiateAutoFocus(int maxTime)
        {
            // Autofocus is started only on systems that both support it and have it enabled. The
            // others are skipped without error.
            foreach (var service in _focusServices)
            {
                if (service.AutoFocusSupported && service.AutoFocusEnabled)
                    service.InitiateAutoFocus(maxTime);
            }
        }

        void ITelvarenFocusService.CancelFocusOperation()
        {
            // Cancel is sent to every focus service, whether or not an operation is running on it.
            foreach (var service in _focusServices)
            {
                service.CancelFocusOperation();
            }
        }

        void ITelvarenFocusService.SaveFocus()
        {
            foreach (var service in _focusServices)
            {
                if (service.SaveFocusSupported && service.SaveFocusEnabled)
                    service.SaveFocus();
            }
        }

        void ITelvarenFocusService.ClearSaveFocus()
        {
            foreach (var service in _focusServices)
            {
                if (service.SaveFocusSupported && service.SaveFocusEnabled)
                    service.ClearSaveFocus();
            }
        }

        /// <summary>
        /// Occurs when the <see cref="CurrentFocusPosition"/> property value changes.
        /// </summary>
        public event EventHandler CurrentFocusPositionChanged;

        /// <summary>
        /// Raises the <see cref="CurrentFocusPositionChanged"/> event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments for the event.</param>
        protected void FocusService_CurrentFocusPositionChanged(object sender, EventArgs e)
        {
            // The sub-system is passed on as the sender, so handlers can tell which camera moved.
            if (CurrentFocusPositionChanged != null)
                CurrentFocusPositionChanged(sender, e);
        }

        /// <summary>
        /// Occurs when the <see cref="FocusOperationInProgress"/> property value changes.
        /// </summary>
        public event EventHandler FocusOperationInProgressChanged;

        private void FocusService_FocusOperationInProgressChanged(object sender, EventArgs e)
        {
            if (FocusOperationInProgressChanged != null)
                FocusOperationInProgressChanged(sender, e);
        }

        /// <summary>
        /// Occurs when the focus capabilities change, generally whether <see cref="ShowFocusMetric"/> can be set, but may also include enabling/disabling other aspects of focusing.
        /// </summary>
        public event EventHandler FocusEnabledChanged;

        /// <summary>
        /// Raises the <see cref="FocusEnabledChanged"/> event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments for the event.</param>
        protected void FocusService_FocusEnabledChanged(object sender, EventArgs e)
        {
            if (FocusEnabledChanged != null)
                FocusEnabledChanged(sender, e);
        }

        /// <summary>
        /// Occurs when the <see cref="FocusMetric"/> property value changes. Will only occur when polling for a new focus metric value, typically while performing autofocus tasks.
        /// </summary>
        public event EventHandler FocusMetricChanged;

        /// <summary>
        /// Raises the <see cref="FocusMetricChanged"/> event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments for the event.</param>
        protected void FocusService_FocusMetricChanged(object sender, EventArgs e)
        {
            if (FocusMetricChanged != null)
                FocusMetricChanged(sender, e);
        }        

        #endregion
    }
}
