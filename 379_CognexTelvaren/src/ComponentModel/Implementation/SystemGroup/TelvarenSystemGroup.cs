/*
 * Presents a set of system connections as one system by merging the services of whichever system
 * each connection currently reaches. AddConnections, RemoveConnections and the connection and
 * system change events all end in UpdateAllServices. It clears every service list, asks each live
 * member system for each service interface again and subscribes to the member events. It then
 * raises the group's own change events so listeners re-read the merged values. Queries mostly
 * combine members as any-true, bitwise OR or maximum, while many commands go only to members that
 * report the action enabled; views are tiled per connection or resolved to one member through a
 * "system/view" browse name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Compatibility.Common.ComponentModel;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.ComponentModel.Implementation.SystemGroup
{

        /// <summary>
        /// Each service interface is answered from the matching member list filled by
        /// UpdateAllServices. Flag queries are true when any member says so, and condition and
        /// image-type queries OR the member values together. Manual focus, focus positions and the
        /// focus metric pass through only when exactly one member offers a focus service.
        /// </summary>
        public class TelvarenSystemGroup : TelvarenSystemBase, ITelvarenViewService, ITelvarenMultiViewService,
        ITelvarenSoftwareTriggerService, ITelvarenManualTriggerService, ITelvarenToolResultService,
        ITelvarenUpdateControl, ITelvarenLiveAcquisitionService, ITelvarenOnlineOfflineService,
        ITelvarenImageQualifyService, ITelvarenSystemEventNotificationService, ITelvarenResultsQueueRejectActionServiceEx,
        ITelvarenResultsQueueRejectActionService, ITelvarenSystemSettingsService, ITelvarenResultsQueueAutoSaveService,
        ITelvarenScreenContainerProvider, ITelvarenFocusService
    {
        /// <summary>
        /// Keeps track of the connections in this group.
        /// </summary>
        private readonly List<TelvarenSystemConnection> _connections = new List<TelvarenSystemConnection>();

        /// <summary>
        /// Keeps track of the system last seen on each connection.
        /// </summary>
        private readonly Dictionary<TelvarenSystemConnection, ITelvarenSystem> _connectedSystems =
            new Dictionary<TelvarenSystemConnection, ITelvarenSystem>();

        /// <summary>
        /// Keeps track of the connected systems and the view services.
        /// </summary>
        private readonly List<ITelvarenViewService> _viewServices = new List<ITelvarenViewService>();

        /// <summary>
        /// Keeps track of the connected systems and the software trigger services.
        /// </summary>
        private readonly List<ITelvarenSoftwareTriggerService> _softwareTriggerServices = new List<ITelvarenSoftwareTriggerService>();

        /// <summary>
        /// Keeps track of the connected systems and the manual trigger services.
        /// </summary>
        private readonly List<ITelvarenManualTriggerService> _manualTriggerServices = new List<ITelvarenManualTriggerService>();

        /// <summary>
        /// Keeps track of the connected systems and the live acquisition services.
        /// </summary>
        private readonly List<ITelvarenLiveAcquisitionService> _liveAcquisitionServices =
            new List<ITelvarenLiveAcquisitionService>();

        /// <summary>
        /// Keeps track of the connected systems and the online/offline services.
        /// </summary>
        private readonly List<ITelvarenOnlineOfflineService> _onlineOfflineServices = new List<ITelvarenOnlineOfflineService>();

        /// <summary>
        /// Keeps track of the connected systems and the tool services.
        /// </summary>
        private readonly List<ITelvarenToolResultService> _toolResultServices = new List<ITelvarenToolResultService>();

        /// <summary>
        /// Keeps track of the connected systems and the image qualification services.
        /// </summary>
        private readonly List<ITelvarenImageQualifyService> _imageQualifyServices = new List<ITelvarenImageQualifyService>();

        /// <summary>
        /// This manages the list of event notification services we get from the connected systems.
        /// </summary>
        private readonly List<ITelvarenSystemEventNotificationService> _eventNotifierServices = new List<ITelvarenSystemEventNotificationService>();

        /// <summary>
        /// This manages the list of reject action services we get from the connected systems.
        /// </summary>
        private readonly List<ITelvarenResultsQueueRejectActionService> _queueRejectActionServices = new List<ITelvarenResultsQueueRejectActionService>();

        /// <summary>
        /// This manages the list of extended reject action services we get from the connected systems.
        /// </summary>
        private readonly List<ITelvarenResultsQueueRejectActionServiceEx> _queueRejectActionExServices = new List<ITelvarenResultsQueueRejectActionServiceEx>();

        /// <summary>
        /// This manages the list of auto save services we get from the connected systems.
        /// </summary>
        private readonly List<ITelvarenResultsQueueAutoSaveService> _queueAutoSaveServices = new List<ITelvarenResultsQueueAutoSaveService>();

        /// <summary>
        /// This manages the list of system settings services we get from the connected systems.
        /// </summary>
        private readonly List<ITelvarenSystemSettingsService> _systemSettingsServices = new List<ITelvarenSystemSettingsService>();

        /// <summary>
        /// Keeps track of the connected systems and the focus services.
        /// </summary>
        private readonly List<ITelvarenFocusService> _focusServices = new List<ITelvarenFocusService>();

        /// <summary>
        /// Shared by every group. AvailableViews lists it first, and CreateView and CreateMultiView
        /// fall back to its browse name "AllSystems" when no name is given; that name has no '/'
        /// and so leads to the per-connection or tiled view.
        /// </summary>
        private static readonly ITelvarenNamedItem __allSystemsView = new TelvarenNamedItem("AllSystems",
                                                                                 "All Systems",
                                                                                 "Shows a tiled view of all systems");
        /// <summary>
        /// Handed to each connection view as it is created; None until StatusIconStyle is set.
        /// </summary>
        private TelvarenStatusLevelStyle _statusIconStyle = TelvarenStatusLevelStyle.None;
        /// <summary>
        /// Cached merged result built by the explicit Result getter. UpdateAllServices and every
        /// member ResultChanged set it to null so the next read recomputes it.
        /// </summary>
        private ITelvarenToolResult _result;

        /// <summary>
        /// Builds one connection per entry in info.SubSystems, each pointed at that entry's
        /// Address. They are added in a single AddConnections call, so the services are rebuilt
        /// once rather than once per connection.
        /// </summary>
        internal TelvarenSystemGroup(TelvarenSystemGroupInfo info, string username, string password)
            : base(info)
        {
            // If building or adding fails, Dispose unhooks and disposes the connections that had
            // already reached the group, and the exception is then rethrown unchanged.
            try
            {
                // The object returned by TelvarenApplication.GetSystemManager is held while the
                // connections are created and added, and it is disposed as soon as the block ends.
                using (TelvarenApplication.GetSystemManager())
                {
                    List<TelvarenSystemConnection> connections = new List<TelvarenSystemConnection>();

                    foreach (ITelvarenSystemInformation subSystem in info.SubSystems)
                    {
                        TelvarenSystemConnection conn = new TelvarenSystemConnection(subSystem, subSystem.Address);
                        connections.Add(conn);
                    }

                    AddConnections(connections.ToArray());
                }
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Creates a group with no connections; members come only from later AddConnections calls,
        /// which also perform the first service rebuild.
        /// </summary>
        public TelvarenSystemGroup(ITelvarenSystemInformation info)
            : base(info)
        {
        }

        /// <summary>
        /// Connections are removed from the group before they are disposed, so their events are
        /// unhooked first. Every connection still held is then disposed, including ones a caller
        /// passed to AddConnections, which makes the group their owner.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // Runs while _connections is still full, so SystemStateChanged is detached from
                // each member system before the connections leave the list.
                ClearAllServices();
                // Copied because RemoveConnections removes entries from _connections while the
                // loop below still needs every connection to dispose.
                TelvarenSystemConnection[] connections = _connections.ToArray();
                RemoveConnections(connections);

                foreach (TelvarenSystemConnection connection in connections)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns a new array on every read, so callers can iterate or keep it while connections
        /// are added or removed.
        /// </summary>
        public TelvarenSystemConnection[] Connections
        {
            get { return _connections.ToArray(); }
        }

        /// <summary>
        /// Both ConnectedSystemChanged and ConnectionStateChanged go to the same handler, so either
        /// event swaps the tracked system and rebuilds the services. The rebuild runs once after
        /// the whole batch. Passing a connection the group already holds makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public void AddConnections(params TelvarenSystemConnection[] connections)
        {
            foreach (TelvarenSystemConnection connection in connections)
            {
                connection.ConnectedSystemChanged += Connection_ConnectedSystemChanged;
                connection.ConnectionStateChanged += Connection_ConnectedSystemChanged;
                _connections.Add(connection);
                // A connection may have no system yet; null is still recorded, so the dictionary
                // keeps one entry per connection in _connections.
                ITelvarenSystem sys = connection.ConnectedSystem;
                if (sys != null)
                {
                    sys.ServicesChanged += ConnectedSystem_ServicesChanged;
                }
                _connectedSystems.Add(connection, sys);
            }

            UpdateAllServices();
        }

        /// <summary>
        /// Services are cleared before any connection leaves _connections, because ClearAllServices
        /// reaches the member systems to unhook through that list. A connection the group does not
        /// hold passes through harmlessly: TryGetValue fails and both Remove calls return false.
        /// Removed connections are not disposed here; that happens only in Dispose.
        /// </summary>
        public void RemoveConnections(params TelvarenSystemConnection[] connections)

        {
            ClearAllServices();
            foreach (TelvarenSystemConnection connection in connections)
            {
                ITelvarenSystem connectedSystem;
                if (_connectedSystems.TryGetValue(connection, out connectedSystem) && connectedSystem != null)
                {
                    connectedSystem.ServicesChanged -= ConnectedSystem_ServicesChanged;
                }
                _connectedSystems.Remove(connection);
                connection.ConnectedSystemChanged -= Connection_ConnectedSystemChanged;
                connection.ConnectionStateChanged -= Connection_ConnectedSystemChanged;
                _connections.Remove(connection);
            }
            // Rebuilds from the remaining connections; with none left, Connected becomes false and
            // every service list stays empty.
            UpdateAllServices();
        }

        /// <summary>
        /// Works on a copy because RemoveConnections changes _connections while it loops.
        /// </summary>
        public void ClearConnections()
        {
            RemoveConnections(_connections.ToArray());
        }

        /// <summary>
        /// Handles both connection events. The previously recorded system is unhooked before the
        /// system now returned by connection.ConnectedSystem is hooked, so the old system no longer
        /// reaches this group. SystemStateChanged is reattached to the new system by the rebuild at
        /// the end.
        /// </summary>
        private void Connection_ConnectedSystemChanged(object sender, EventArgs e)
        {
            // The cast is unchecked; only TelvarenSystemConnection objects subscribe this handler,
            // in AddConnections.
            TelvarenSystemConnection connection = (TelvarenSystemConnection)sender;
            ITelvarenSystem connectedSystem;
            if (_connectedSystems.TryGetValue(connection, out connectedSystem) && connectedSystem != null)
            {
                connectedSystem.ServicesChanged -= ConnectedSystem_ServicesChanged;
                connectedSystem.SystemStateChanged -= System_SystemStateChanged;
            }
            connectedSystem = connection.ConnectedSystem;
            if (connectedSystem != null)
            {
                connectedSystem.ServicesChanged += ConnectedSystem_ServicesChanged;
            }
            _connectedSystems[connection] = connectedSystem;
            UpdateAllServices();
        }

        /// <summary>
        /// A member adding or dropping any service triggers a full rebuild of every list, not just
        /// the one that changed.
        /// </summary>
        private void ConnectedSystem_ServicesChanged(object sender, EventArgs e)
        {
            UpdateAllServices();
        }

        /// <summary>
        /// Returns the first live system, in connection order, whose BrowseName matches exactly
        /// (case-sensitive string equality), or null when none does. CreateView uses it for the
        /// part of a browse name before the '/'.
        /// </summary>
        private ITelvarenSystem GetSystem(string browseName)
        {
            foreach (TelvarenSystemConnection connection in _connections)
            {
                ITelvarenSystem system = connection.ConnectedSystem;
                if (system != null && !system.IsDisposed && system.BrowseName == browseName)
                {
                    return system;
                }
            }

            return null;
        }

        /// <summary>
        /// Must detach exactly what UpdateAllServices attaches. A handler left behind would fire
        /// twice after the next rebuild, because UpdateAllServices subscribes it again.
        /// </summary>
        private void ClearAllServices()
        {
            // Reaches member systems through each connection's current ConnectedSystem, which is
            // why callers run this before connections are removed.
            foreach (TelvarenSystemConnection connection in _connections)
            {
                ITelvarenSystem system = connection.ConnectedSystem;
                if (system != null)
                {
                    system.SystemStateChanged -= System_SystemStateChanged;
                }
            }

            foreach (ITelvarenViewService service in _viewServices)
            {
                service.AvailableViewsChanged -= ViewService_AvailableViewsChanged;
            }
            _viewServices.Clear();

            foreach (ITelvarenSoftwareTriggerService service in _softwareTriggerServices)
            {
                service.TriggerEnabledChanged -= TriggerService_TriggerEnabledChanged;
            }
            _softwareTriggerServices.Clear();

            foreach (ITelvarenManualTriggerService service in _manualTriggerServices)
            {
                service.IsTriggeringChanged -= ManualTriggerService_IsTriggeringChanged;
            }
            _manualTriggerServices.Clear();

            foreach (ITelvarenLiveAcquisitionService service in _liveAcquisitionServices)
            {
                service.LiveAcquisitionChanged -= LiveAcquisitionService_LiveAcquisitionChanged;
                service.LiveAcquisitionEnabledChanged -= LiveAcquisitionService_LiveAcquisitionEnabledChanged;
                service.LiveAcquisitionPossibleChanged -= LiveAcquisitionService_LiveAcquisitionPossibleChanged;
            }
            _liveAcquisitionServices.Clear();

            foreach (ITelvarenOnlineOfflineService service in _onlineOfflineServices)
            {
                service.IsOnlineChanged -= OnlineOfflineService_IsOnlineChanged;
                service.SoftOnlineChanged -= OnlineOfflineService_SoftOnlineChanged;
                service.SoftOnlineEnabledChanged -= OnlineOfflineService_SoftOnlineEnabledChanged;
            }
            _onlineOfflineServices.Clear();

            foreach (ITelvarenToolResultService service in _toolResultServices)
            {
                service.ResultChanged -= ToolResultService_ResultChanged;
                service.Updated -= ToolResultService_Updated;
                service.UpdateReceived -= ToolResultService_UpdateReceived;
                service.Updating -= ToolResultService_Updating;
            }
            _toolResultServices.Clear();

            foreach (ITelvarenImageQualifyService service in _imageQualifyServices)
            {
                service.QualifiedImageTypesChanged -= ImageQualifyService_QualifiedImageTypesChanged;
            }
            _imageQualifyServices.Clear();

            // The event notification, extended reject action, auto save and system settings lists
            // carry no handlers from this group, so they are only emptied.
            _eventNotifierServices.Clear();

            // ITelvarenResultsQueueRejectActionService
            foreach (ITelvarenResultsQueueRejectActionService service in _queueRejectActionServices)
            {
                service.RequestRejectAction -= resultQRejectActionService_RequestRejectAction;
            }
            _queueRejectActionServices.Clear();
            _queueRejectActionExServices.Clear();

            _queueAutoSaveServices.Clear(); // ITelvarenResultsQueueAutoSaveService
            _systemSettingsServices.Clear(); // ITelvarenSystemSettingsService

            foreach (ITelvarenFocusService service in _focusServices)
            {
                service.CurrentFocusPositionChanged -= FocusService_CurrentFocusPositionChanged;
                service.FocusEnabledChanged -= FocusService_FocusEnabledChanged;
                service.FocusMetricChanged -= FocusService_FocusMetricChanged;
                service.FocusOperationInProgressChanged -= FocusService_FocusOperationInProgressChanged;
            }
            _focusServices.Clear();
        }

        /// <summary>
        /// Rebuilds all member service lists from scratch. It clears them, then for each connection
        /// with a live system subscribes SystemStateChanged, fetches every service interface and
        /// subscribes its events. Finally it sets Connected, drops the cached result and raises the
        /// group events. The call is ignored once the group is disposed.
        /// </summary>
        public void UpdateAllServices()
        {
            if (IsDisposed)
            {
                return;
            }

            ClearAllServices();
            // Connected ends true only when there is at least one connection and every connection
            // has a live system reporting Connected. Example: with three connections where the
            // second has no system the result is false, yet the loop still collects services from
            // the first and third.
            bool connected = _connections.Count > 0;
            foreach (TelvarenSystemConnection connection in _connections)
            {
                ITelvarenSystem system = connection.ConnectedSystem;
                if (system == null || system.IsDisposed)
                {
                    connected = false;
                    continue;
                }

                // Subscribed on every rebuild; the matching unsubscribe is the first loop in
                // ClearAllServices.
                system.SystemStateChanged += System_SystemStateChanged;

                if (connected && !system.Connected)
                {
                    connected = false;
                }

                // Each interface is requested separately from the member system. A system that
                // offers none of them still counts toward Connected and still feeds
                // SystemStateChanged.
                ITelvarenViewService viewService = system.GetService(typeof(ITelvarenViewService)) as ITelvarenViewService;

                if (viewService != null)
                {
                    viewService.AvailableViewsChanged += ViewService_AvailableViewsChanged;
                    _viewServices.Add(viewService);
                }

                ITelvarenSoftwareTriggerService triggerService =
                    system.GetService(typeof(ITelvarenSoftwareTriggerService)) as ITelvarenSoftwareTriggerService;

                if (triggerService != null)
                {
                    triggerService.TriggerEnabledChanged += TriggerService_TriggerEnabledChanged;
                    _softwareTriggerServices.Add(triggerService);
                }

                ITelvarenManualTriggerService manualTriggerService =
                    system.GetService(typeof(ITelvarenManualTriggerService)) as ITelvarenManualTriggerService;

                if (manualTriggerService != null)
                {
                    manualTriggerService.IsTriggeringChanged += ManualTriggerService_IsTriggeringChanged;
                    _manualTriggerServices.Add(manualTriggerService);
                }

                ITelvarenLiveAcquisitionService lagService =
                    system.GetService(typeof(ITelvarenLiveAcquisitionService)) as ITelvarenLiveAcquisitionService;

                if (lagService != null)
                {
                    lagService.LiveAcquisitionChanged += LiveAcquisitionService_LiveAcquisitionChanged;
                    lagService.LiveAcquisitionEnabledChanged += LiveAcquisitionService_LiveAcquisitionEnabledChanged;
                    lagService.LiveAcquisitionPossibleChanged += LiveAcquisitionService_LiveAcquisitionPossibleChanged;
                    _liveAcquisitionServices.Add(lagService);
                }

                ITelvarenOnlineOfflineService onlineOfflineService =
                    system.GetService(typeof(ITelvarenOnlineOfflineService)) as ITelvarenOnlineOfflineService;

                if (onlineOfflineService != null)
                {
                    onlineOfflineService.IsOnlineChanged += OnlineOfflineService_IsOnlineChanged;
                    onlineOfflineService.SoftOnlineChanged += OnlineOfflineService_SoftOnlineChanged;
                    onlineOfflineService.SoftOnlineEnabledChanged += OnlineOfflineService_SoftOnlineEnabledChanged;
                    _onlineOfflineServices.Add(onlineOfflineService);
                }

                ITelvarenToolResultService toolService =
                    system.GetService(typeof(ITelvarenToolResultService)) as ITelvarenToolResultService;

                if (toolService != null)
                {
                    toolService.ResultChanged += ToolResultService_ResultChanged;
                    toolService.Updated += ToolResultService_Updated;
                    toolService.UpdateReceived += ToolResultService_UpdateReceived;
                    toolService.Updating += ToolResultService_Updating;
                    _toolResultServices.Add(toolService);
                }

                ITelvarenImageQualifyService imageQualifyService =
                    system.GetService(typeof(ITelvarenImageQualifyService)) as ITelvarenImageQualifyService;

                if (imageQualifyService != null)
                {
                    imageQualifyService.QualifiedImageTypesChanged += ImageQualifyService_QualifiedImageTypesChanged;
                    _imageQualifyServices.Add(imageQualifyService);
                }

                // not going to get any change notifications
                ITelvarenSystemEventNotificationService eNotError = system.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService;
                if (eNotError != null)
                    _eventNotifierServices.Add(eNotError);

                ITelvarenResultsQueueRejectActionService resultQRejectActionService = system.GetService(typeof(ITelvarenResultsQueueRejectActionService)) as ITelvarenResultsQueueRejectActionService;
                if (resultQRejectActionService != null)
                {
                    _queueRejectActionServices.Add(resultQRejectActionService);
                    resultQRejectActionService.RequestRejectAction += resultQRejectActionService_RequestRejectAction;
                    // The extended list holds only reject action services that also implement
                    // ITelvarenResultsQueueRejectActionServiceEx. It is therefore a subset of
                    // _queueRejectActionServices, and ConfiguredAction and RejectActionLabel see
                    // only those members.
                    if (resultQRejectActionService is ITelvarenResultsQueueRejectActionServiceEx)
                    {
                        _queueRejectActionExServices.Add((ITelvarenResultsQueueRejectActionServiceEx)resultQRejectActionService);
                    }
                }

                // Auto save and system settings members are collected without subscriptions. Their
                // presence decides what GetService returns, and the settings list drives
                // LoadSystemSettings and SaveSystemSettings.
                ITelvarenResultsQueueAutoSaveService resultQAutoSaveService = system.GetService(typeof(ITelvarenResultsQueueAutoSaveService)) as ITelvarenResultsQueueAutoSaveService;
                if (resultQAutoSaveService != null)
                    _queueAutoSaveServices.Add(resultQAutoSaveService);

                ITelvarenSystemSettingsService resultSystemSettingsService = system.GetService(typeof(ITelvarenSystemSettingsService)) as ITelvarenSystemSettingsService;
                if (resultSystemSettingsService != null)
                    _systemSettingsServices.Add(resultSystemSettingsService);


                ITelvarenFocusService focusService = system.GetService(typeof(ITelvarenFocusService)) as ITelvarenFocusService;

                if (focusService != null)
                {
                    focusService.CurrentFocusPositionChanged += FocusService_CurrentFocusPositionChanged;
                    focusService.FocusEnabledChanged += FocusService_FocusEnabledChanged;
                    focusService.FocusMetricChanged += FocusService_FocusMetricChanged;
                    focusService.FocusOperationInProgressChanged += FocusService_FocusOperationInProgressChanged;
                    _focusServices.Add(focusService);
                }
            }

            // Set after the loop so the value reflects every connection.
            Connected = connected;
            // Forces the explicit Result getter to merge again from the new tool result list.
            _result = null;

            // Listeners are told only after the lists are complete, so handlers that query the
            // group see the rebuilt state.
            RaiseAllServiceEvents();
        }

        /// <summary>
        /// Calls the forwarding handlers directly with a null sender and null args; these handlers
        /// ignore both and raise with this group as sender. The focus, trigger progress, update and
        /// reject action events are not raised here.
        /// </summary>
        private void RaiseAllServiceEvents()
        {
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
        /// For each interface listed below, the group returns itself when at least one member
        /// offers that service and null otherwise, so callers get a service only if some member can
        /// serve it. Any other type goes to base.GetService. If that finds nothing and the group
        /// has exactly one connection, the request passes straight to that member's live system.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(ITelvarenSoftwareTriggerService))
            {
                return _softwareTriggerServices.Count > 0 ? this : null;
            }

            if (serviceType == typeof(ITelvarenManualTriggerService))
            {
                return _manualTriggerServices.Count > 0 ? this : null;
            }

            if (serviceType == typeof(ITelvarenOnlineOfflineService))
            {
                return _onlineOfflineServices.Count > 0 ? this : null;
            }

            if (serviceType == typeof(ITelvarenLiveAcquisitionService))
            {
                return _liveAcquisitionServices.Count > 0 ? this : null;
            }

            if (serviceType == typeof(ITelvarenSystemEventNotificationService))
            {
                return _eventNotifierServices.Count > 0 ? this : null;
            }

            if (serviceType == typeof(ITelvarenResultsQueueRejectActionService))
            {
                return _queueRejectActionServices.Count > 0 ? this : null;
            }

            if (serviceType == typeof(ITelvarenResultsQueueRejectActionServiceEx))
            {
                return _queueRejectActionExServices.Count > 0 ? this : null;
            }

            if (serviceType == typeof(ITelvarenResultsQueueAutoSaveService))
            {
                return _queueAutoSaveServices.Count > 0 ? this : null;
            }

            if (serviceType == typeof(ITelvarenSystemSettingsService))
            {
                return _systemSettingsServices.Count > 0 ? this : null;
            }

            if (serviceType == typeof(ITelvarenFocusService))
            {
                return _focusServices.Count > 0 ? this : null;
            }

            object service = base.GetService(serviceType);

            if (service != null)
            {
                return service;
            }
            else if (_connections.Count == 1)
            {
                // With one connection, interfaces the group does not merge here come from the
                // single member directly; with two or more they are unavailable unless the base
                // supplies them.
                ITelvarenSystem system = _connections[0].ConnectedSystem;
                if ((system != null) && (!system.IsDisposed))
                {
                    return system.GetService(serviceType);
                }
            }

            return null;
        }

        /// <summary>
        /// Forwards any member state change; SystemState is recomputed from the members on each
        /// read.
        /// </summary>
        private void System_SystemStateChanged(object sender, EventArgs e)
        {
            OnSystemStateChanged();
        }

        public override TelvarenSystemState SystemState
        {
            get
            {
                // The member states are combined with a bitwise OR starting from Unknown, so with
                // no live members the result is Unknown. The result is only meaningful if
                // TelvarenSystemState is a flags enum.
                TelvarenSystemState result = TelvarenSystemState.Unknown;
                foreach (TelvarenSystemConnection connection in _connections)
                {
                    ITelvarenSystem system = connection.ConnectedSystem;
                    if (system != null && !system.IsDisposed)
                    {
                        result |= system.SystemState;
                    }
                }
                return result;
            }
        }

        private void ViewService_AvailableViewsChanged(object sender, EventArgs e)
        {
            OnAvailableViewsChanged();
        }

        /// <summary>
        /// Rebuilt on every read: the AllSystems entry comes first, then each live member's views
        /// with browse and display names prefixed by the system's. Example: a system with
        /// BrowseName "cam1" and DisplayName "Camera 1" offering view "Image" adds "cam1/Image",
        /// shown as "Camera 1/Image", which is the form CreateView splits again.
        /// </summary>
        public override ITelvarenNamedItem[] AvailableViews
        {
            get
            {
                List<ITelvarenNamedItem> views = new List<ITelvarenNamedItem>();

                views.Add(__allSystemsView);
                foreach (TelvarenSystemConnection telvarenConnection in _connections)
                {
                    ITelvarenSystem system = telvarenConnection.ConnectedSystem;
                    if (system != null && !system.IsDisposed)
                    {
                        // Looked up on the system itself rather than taken from _viewServices, and
                        // cast directly, so a member returning another type for
                        // ITelvarenViewService throws InvalidCastException.
                        ITelvarenViewService viewService = (ITelvarenViewService)system.GetService(typeof(ITelvarenViewService));
                        if (viewService != null)
                        {
                            foreach (ITelvarenNamedItem item in viewService.AvailableViews)
                            {
                                TelvarenNamedItem namedItem = new TelvarenNamedItem(system.BrowseName + "/" + item.BrowseName,
                                                                          system.DisplayName + "/" + item.DisplayName,
                                                                          item.Description);
                                views.Add(namedItem);
                            }
                        }
                    }
                }
                return views.ToArray();
            }
        }

        /// <summary>
        /// A name without '/' applies to every connection: one connection gives a single connection
        /// view, and more give a tiled view with one connection view per member, each asked to show
        /// that same name. A name with '/' is split at its first '/' into a system name and a view
        /// name and handed to that system's own view service.
        /// </summary>
        public override ITelvarenView CreateView(string browseName)
        {
            if (browseName == null)
            {
                browseName = __allSystemsView.BrowseName;
            }

            // Only the first '/' counts. Example: "cam1/Image" gives index 4, so the system name
            // is "cam1" and the view name is "Image"; "cam1/Image/Zoom" gives view name
            // "Image/Zoom".
            int index = browseName.IndexOf('/');

            if (index < 0)
            {
                if (_connections.Count == 1)
                {
                    TelvarenSystemConnectionView view = new TelvarenSystemConnectionView(_connections[0], true,
                                                                                false, false, true, _statusIconStyle);
                    // ShowView is skipped when the new view already shows the requested name.
                    if (view.ViewName != browseName)
                    {
                        view.ShowView(browseName);
                    }
                    return view;
                }
                else
                {
                    // With zero connections the loop never runs and an empty tiled view is
                    // returned.
                    TelvarenTiledView tiledView = new TelvarenTiledView(__allSystemsView);
                    foreach (TelvarenSystemConnection connection in _connections)
                    {
                        // In this branch Count == 1 is false, and Count > 1 is true whenever the
                        // loop runs, so these flags always differ from the single-connection case
                        // above.
                        TelvarenSystemConnectionView view = new TelvarenSystemConnectionView(connection, _connections.Count == 1,
                                                                                   _connections.Count > 1, _connections.Count > 1, true, _statusIconStyle);
                        view.ShowView(browseName);
                        tiledView.AddView(view);
                    }

                    return tiledView;
                }
            }
            else
            {
                // A separator at index 0 means an empty system name. An index at Length - 1
                // leaves an empty view name, so "cam1/" is rejected while "cam1/a" passes.
                if (index <= 0 || index >= browseName.Length - 1)
                {
                    throw new ArgumentException("Unable to create view " + browseName);
                }

                string systemName = browseName.Substring(0, index);
                string viewName = browseName.Substring(index + 1);

                // A missing or disposed system, or one without a view service, raises the same
                // ArgumentException as a malformed name, so callers cannot tell the cases apart by
                // exception type.
                ITelvarenServiceProvider system = (ITelvarenServiceProvider)GetSystem(systemName);
                if (system == null)
                {
                    throw new ArgumentException("Unable to create view " + browseName);
                }

                ITelvarenViewService viewService = (ITelvarenViewService)system.GetService(typeof(ITelvarenViewService));
                if (viewService == null)
                {
                    throw new ArgumentException("Unable to create view " + browseName);
                }

                // The member's view service decides what an unknown view name does; the group only
                // checks that the system and its service exist.
                return viewService.CreateView(viewName);
            }
        }

        /// <summary>
        /// Works like CreateView without a '/', but each connection picks its own view from
        /// browseNames, keyed by the connection's BrowseName; a missing key or a null value falls
        /// back to AllSystems. Example: {"cam1": "Image"} with connections cam1 and cam2 tiles cam1
        /// showing "Image" and cam2 showing "AllSystems".
        /// </summary>
        public ITelvarenView CreateMultiView(Dictionary<string, string> browseNames)
        {
            if (_connections.Count == 1)
            {
                string viewName = browseNames.ContainsKey(_connections[0].BrowseName) && browseNames[_connections[0].BrowseName] != null
                ? browseNames[_connections[0].BrowseName]
                : __allSystemsView.BrowseName;

                // A lone connection gets the filmstrip whenever FilmstripEnabled is set;
                // FilmstripInTiledModeEnabled is not consulted here.
                TelvarenSystemConnectionFilmstripView view = new TelvarenSystemConnectionFilmstripView(_connections[0], true, false, false, true, _statusIconStyle, SaveImageVisible, FilmstripEnabled);
                if (view.ViewName != viewName)
                    view.ShowView(viewName);
                return view;
            }

            TelvarenTiledView tiledView = new TelvarenTiledView(__allSystemsView);
            foreach (TelvarenSystemConnection connection in _connections)
            {
                string viewName = browseNames.ContainsKey(connection.BrowseName) && browseNames[connection.BrowseName] != null
                    ? browseNames[connection.BrowseName]
                    : __allSystemsView.BrowseName;

                // In the tiled case the filmstrip needs both FilmstripInTiledModeEnabled and
                // FilmstripEnabled.
                TelvarenSystemConnectionFilmstripView view = new TelvarenSystemConnectionFilmstripView(connection, _connections.Count == 1, _connections.Count > 1, _connections.Count > 1, true, _statusIconStyle, SaveImageVisible, FilmstripInTiledModeEnabled && FilmstripEnabled);
                if (view.ViewName != viewName)
                    view.ShowView(viewName);
                tiledView.AddView(view);
            }

            return tiledView;
        }

        /// <summary>
        /// Members whose TriggerEnabled is false are skipped silently, so a call with no enabled
        /// member does nothing.
        /// </summary>
        public void Trigger()
        {
            foreach (ITelvarenSoftwareTriggerService service in _softwareTriggerServices)
            {
                if (service.TriggerEnabled)
                {
                    service.Trigger();
                }
            }
        }

        /// <summary>
        /// False when no member offers software triggering.
        /// </summary>
        public bool TriggerEnabled
        {
            get
            {
                bool result = false;
                foreach (ITelvarenSoftwareTriggerService service in _softwareTriggerServices)
                {
                    result |= service.TriggerEnabled;
                }
                return result;
            }
        }

        public event EventHandler TriggerEnabledChanged;

        /// <summary>
        /// Raised with the group as sender, so listeners re-read the merged TriggerEnabled.
        /// </summary>
        private void TriggerService_TriggerEnabledChanged(object sender, EventArgs e)
        {
            if (TriggerEnabledChanged != null)
                TriggerEnabledChanged(this, EventArgs.Empty);
        }

        public void BeginTrigger()
        {
            foreach (ITelvarenManualTriggerService service in _manualTriggerServices)
            {
                // This is a direct cast. It assumes every manual trigger service also implements
                // ITelvarenSoftwareTriggerService, and throws InvalidCastException otherwise.
                if (((ITelvarenSoftwareTriggerService)service).TriggerEnabled)
                {
                    service.BeginTrigger();
                }
            }
        }

        /// <summary>
        /// Member conditions are OR-ed onto Unknown, so with no manual trigger member the answer is
        /// Unknown.
        /// </summary>
        public TelvarenCondition IsTriggering
        {
            get
            {
                TelvarenCondition result = TelvarenCondition.Unknown;
                foreach (ITelvarenManualTriggerService service in _manualTriggerServices)
                {
                    result |= service.IsTriggering;
                }
                return result;
            }
        }

        public event EventHandler IsTriggeringChanged;

        /// <summary>
        /// Forwarded through the base helper RaiseEvent rather than by invoking the delegate
        /// directly as the neighbouring forwarders do.
        /// </summary>
        private void ManualTriggerService_IsTriggeringChanged(object sender, EventArgs e)
        {
            RaiseEvent(IsTriggeringChanged);
        }

        private void ToolResultService_Updating(object sender, EventArgs e)
        {
            if (Updating != null)
                Updating(this, EventArgs.Empty);
        }

        private void ToolResultService_UpdateReceived(object sender, EventArgs e)
        {
            if (UpdateReceived != null)
                UpdateReceived(this, EventArgs.Empty);
        }

        private void ToolResultService_Updated(object sender, EventArgs e)
        {
            if (Updated != null)
                Updated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Drops the cached merged result before notifying, so a handler that reads Result gets a
        /// fresh merge.
        /// </summary>
        private void ToolResultService_ResultChanged(object sender, EventArgs e)
        {
            _result = null;

            if (ResultChanged != null)
                ResultChanged(this, EventArgs.Empty);
        }

        private void ImageQualifyService_QualifiedImageTypesChanged(object sender, EventArgs e)
        {
            if (_qualifiedImageTypesChanged != null)
                _qualifiedImageTypesChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Merges the members' results into one status. Error beats GenericAbort, which beats
        /// Warning, which beats Good, and the message kept is the first one seen at the winning
        /// level. Members with no result or any other level change nothing. Example: Warning "w",
        /// GenericAbort "a", Error "e1", Error "e2" gives Error with "e1". The merged object stays
        /// cached in _result until the next ResultChanged or rebuild.
        /// </summary>
        ITelvarenToolResult ITelvarenToolResultService.Result
        {
            get
            {
                if (_result == null)
                {
                    // With no tool result members, or none with a result, the merge stays Good
                    // with a null message.
                    TelvarenStatusLevel status = TelvarenStatusLevel.Good;
                    string message = null;
                    foreach (ITelvarenToolResultService service in _toolResultServices)
                    {
                        if (service.Result != null)
                        {
                            switch (service.Result.StatusLevel)
                            {
                                case TelvarenStatusLevel.Error:
                                    {
                                        // A later Error keeps the message of the first Error.
                                        if (status == TelvarenStatusLevel.Error)
                                        {
                                            continue;
                                        }
                                        status = TelvarenStatusLevel.Error;
                                        message = service.Result.StatusMessage;
                                        continue;
                                    }

                                case TelvarenStatusLevel.GenericAbort:
                                    {
                                        // GenericAbort replaces only Good or Warning, so an
                                        // earlier Error or GenericAbort stays.
                                        if (status != TelvarenStatusLevel.Good && status != TelvarenStatusLevel.Warning)
                                        {
                                            continue;
                                        }
                                        status = TelvarenStatusLevel.GenericAbort;
                                        message = service.Result.StatusMessage;
                                        continue;
                                    }

                                case TelvarenStatusLevel.Warning:
                                    {
                                        if (status == TelvarenStatusLevel.Good)
                                        {
                                            status = TelvarenStatusLevel.Warning;
                                            message = service.Result.StatusMessage;
                                        }
                                        continue;
                                    }
                            }
                        }
                    }
                    // The timestamp is taken when the merge runs, not from the member results, and
                    // it stays fixed while the cached object is reused.
                    _result = new TelvarenTaskResult("Result",
                        "Result",
                        null,
                        0,
                        DateTime.UtcNow,
                        status,
                        message,
                        null);
                }
                return _result;
            }
        }

        public event EventHandler ResultChanged;

        /// <summary>
        /// Reading always gives 0. A written value is pushed to every tool result member and is not
        /// kept by the group.
        /// </summary>
        public int UpdateInterval
        {
            get
            {
                return 0;
            }

            set
            {
                // Iterates a copy, so a rebuild of _toolResultServices set off by a member during
                // the call cannot break the enumeration.
                foreach (ITelvarenToolResultService service in _toolResultServices.ToArray())
                {
                    service.UpdateInterval = value;
                }
            }
        }

        public event EventHandler UpdateReceived;

        public event EventHandler Updating;

        public event EventHandler Updated;

        /// <summary>
        /// True as soon as any member has an update pending; false with no members.
        /// </summary>
        public bool UpdatePending
        {
            get
            {
                foreach (ITelvarenToolResultService service in _toolResultServices.ToArray())
                {
                    if (service.UpdatePending)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Every member's AcceptUpdate runs, because the non-short-circuit |= evaluates each call;
        /// the result is true when at least one member accepted.
        /// </summary>
        public bool AcceptUpdate()
        {
            bool result = false;

            foreach (ITelvarenToolResultService service in _toolResultServices.ToArray())
            {
                result |= service.AcceptUpdate();
            }

            return result;
        }

        /// <summary>
        /// Asks every member for an update, with no enabled check.
        /// </summary>
        public void RequestUpdate()
        {
            foreach (ITelvarenToolResultService service in _toolResultServices.ToArray())
            {
                service.RequestUpdate();
            }
        }

        /// <summary>
        /// Reading ORs the member conditions onto Unknown. Writing accepts only Enabled or Disabled
        /// and throws ArgumentException for anything else. The value goes only to members whose
        /// LiveAcquisitionEnabled is true, and the others are left untouched.
        /// </summary>
        public TelvarenCondition LiveAcquisition
        {
            get
            {
                TelvarenCondition result = TelvarenCondition.Unknown;
                foreach (ITelvarenLiveAcquisitionService service in _liveAcquisitionServices)
                {
                    result |= service.LiveAcquisition;
                }
                return result;
            }
            set
            {
                if (value != TelvarenCondition.Enabled && value != TelvarenCondition.Disabled)
                {
                    throw new ArgumentException();
                }
                foreach (ITelvarenLiveAcquisitionService service in _liveAcquisitionServices)
                {
                    if (service.LiveAcquisitionEnabled)
                    {
                        service.LiveAcquisition = value;
                    }
                }
            }
        }

        public event EventHandler LiveAcquisitionChanged;

        /// <summary>
        /// True when any member allows live acquisition; false with no members.
        /// </summary>
        public bool LiveAcquisitionEnabled
        {
            get
            {
                foreach (ITelvarenLiveAcquisitionService service in _liveAcquisitionServices)
                {
                    if (service.LiveAcquisitionEnabled)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public event EventHandler LiveAcquisitionEnabledChanged;

        /// <summary>
        /// True when any member could run live acquisition; false with no members.
        /// </summary>
        public bool LiveAcquisitionPossible
        {
            get
            {
                foreach (ITelvarenLiveAcquisitionService service in _liveAcquisitionServices)
                {
                    if (service.LiveAcquisitionPossible)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public event EventHandler LiveAcquisitionPossibleChanged;

        private void LiveAcquisitionService_LiveAcquisitionEnabledChanged(object sender, EventArgs e)
        {
            if (LiveAcquisitionEnabledChanged != null)
                LiveAcquisitionEnabledChanged(this, EventArgs.Empty);
        }

        private void LiveAcquisitionService_LiveAcquisitionPossibleChanged(object sender, EventArgs e)
        {
            if (LiveAcquisitionPossibleChanged != null)
                LiveAcquisitionPossibleChanged(this, EventArgs.Empty);
        }

        private void LiveAcquisitionService_LiveAcquisitionChanged(object sender, EventArgs e)
        {
            if (LiveAcquisitionChanged != null)
                LiveAcquisitionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same OR-onto-Unknown merge as LiveAcquisition; Unknown with no online/offline members.
        /// </summary>
        public TelvarenCondition IsOnline
        {
            get
            {
                TelvarenCondition result = TelvarenCondition.Unknown;
                foreach (ITelvarenOnlineOfflineService service in _onlineOfflineServices)
                {
                    result |= service.IsOnline;
                }
                return result;
            }
        }

        public event EventHandler IsOnlineChanged;

        /// <summary>
        /// The setter follows the live acquisition rule: only Enabled or Disabled is accepted, and
        /// only members with SoftOnlineEnabled receive it.
        /// </summary>
        public TelvarenCondition SoftOnline
        {
            get
            {
                TelvarenCondition result = TelvarenCondition.Unknown;
                foreach (ITelvarenOnlineOfflineService service in _onlineOfflineServices)
                {
                    result |= service.SoftOnline;
                }
                return result;
            }

            set
            {
                if (value != TelvarenCondition.Enabled && value != TelvarenCondition.Disabled)
                {
                    throw new ArgumentException();
                }
                foreach (ITelvarenOnlineOfflineService service in _onlineOfflineServices)
                {
                    if (service.SoftOnlineEnabled)
                    {
                        service.SoftOnline = value;
                    }
                }
            }
        }

        public event EventHandler SoftOnlineChanged;

        public bool SoftOnlineEnabled
        {
            get
            {
                foreach (ITelvarenOnlineOfflineService service in _onlineOfflineServices)
                {
                    if (service.SoftOnlineEnabled)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public event EventHandler SoftOnlineEnabledChanged;

        private void OnlineOfflineService_SoftOnlineEnabledChanged(object sender, EventArgs e)
        {
            if (SoftOnlineEnabledChanged != null)
                SoftOnlineEnabledChanged(this, EventArgs.Empty);
        }

        private void OnlineOfflineService_SoftOnlineChanged(object sender, EventArgs e)
        {
            if (SoftOnlineChanged != null)
                SoftOnlineChanged(this, EventArgs.Empty);
        }

        private void OnlineOfflineService_IsOnlineChanged(object sender, EventArgs e)
        {
            if (IsOnlineChanged != null)
                IsOnlineChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handed to each filmstrip view as CreateMultiView creates it.
        /// </summary>
        public bool SaveImageVisible { get; set; }
        public bool FilmstripInTiledModeEnabled { get; set; }
        public bool FilmstripEnabled { get; set; }

        #region ITelvarenImageQualifyService Members

        /// <summary>
        /// Reading ORs the members' image types, starting from no bits set. Writing gives every
        /// member the same full value, not just the bits each member already had.
        /// </summary>
        TelvarenQualifiedImageTypes ITelvarenImageQualifyService.QualifiedImageTypes
        {
            get
            {
                TelvarenQualifiedImageTypes result = (TelvarenQualifiedImageTypes)0;
                foreach (ITelvarenImageQualifyService service in _imageQualifyServices)
                {
                    result |= service.QualifiedImageTypes;
                }
                return result;
            }
            set
            {
                foreach (ITelvarenImageQualifyService service in _imageQualifyServices)
                {
                    service.QualifiedImageTypes = value;
                }
            }
        }

        /// <summary>
        /// Backing delegate for the explicit event below, raised by
        /// ImageQualifyService_QualifiedImageTypesChanged with the group as sender.
        /// </summary>
        private event EventHandler _qualifiedImageTypesChanged;
        event EventHandler ITelvarenImageQualifyService.QualifiedImageTypesChanged
        {
            add { _qualifiedImageTypesChanged += value; }
            remove { _qualifiedImageTypesChanged -= value; }
        }

        /// <summary>
        /// Asks members in order and stops at the first one that qualifies the image, so later
        /// members are not called once one returns true; false with no members.
        /// </summary>
        public bool QualifyImage(TelvarenStatusLevel status)
        {
            foreach (ITelvarenImageQualifyService service in _imageQualifyServices)
            {
                if (service.QualifyImage(status))
                    return true;
            }

            return false;
        }

        #endregion

        #region ITelvarenSystemEventNotificationService Members

        /// <summary>
        /// Concatenates each member's current events in member order and skips members that return
        /// null; the array is empty when no member has events.
        /// </summary>
        public ITelvarenSystemEvent[] CurrentEvents
        {
            get
            {
                List<ITelvarenSystemEvent> resultEvents = new List<ITelvarenSystemEvent>();
                foreach (ITelvarenSystemEventNotificationService enService in _eventNotifierServices)
                {
                    if (enService.CurrentEvents != null)
                        resultEvents.AddRange(enService.CurrentEvents);
                }
                return resultEvents.ToArray();
            }
        }

        /// <summary>
        /// No handler is kept on the group: adding and removing go straight to each member service
        /// in the list at that moment.
        /// </summary>
        public event EventHandler CurrentEventsChange
        {
            add
            {
                foreach (ITelvarenSystemEventNotificationService enService in _eventNotifierServices)
                {
                    enService.CurrentEventsChange += value;
                }
            }
            remove
            {
                foreach (ITelvarenSystemEventNotificationService enService in _eventNotifierServices)
                {
                    enService.CurrentEventsChange -= value;
                }
            }
        }

        /// <summary>
        /// Add an event to the current event list... basically a noop
        /// </summary>
        /// <param name="newEvent"></param>
        public void AddEvent(ITelvarenSystemEvent newEvent)
        {
            // do nothing on purpose
            return;
        }

        /// <summary>
        /// Clear a specific event guid... if we have it in our list, remove it
        /// </summary>
        /// <param name="id"></param>
        public void Clear(Guid id)
        {
            // Only members whose current events include the id are told to clear it; the inner
            // break stops scanning a member after its first match.
            foreach (ITelvarenSystemEventNotificationService enService in _eventNotifierServices)
            {
                ITelvarenSystemEvent[] events = enService.CurrentEvents;
                if (events == null)
                    continue;

                foreach (ITelvarenSystemEvent evt in events)
                {
                    if (evt.EventID == id)
                    {
                        enService.Clear(id);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clear all event services
        /// </summary>
        public void ClearAll()
        {
            // Every member clears its events, with no check of what it holds.
            foreach (ITelvarenSystemEventNotificationService enService in _eventNotifierServices)
            {
                enService.ClearAll();
            }
        }

        #endregion

        #region ITelvarenResultsQueueRejectActionService Members

        /// <summary>
        /// Gives the members' common configured action, or NotSupported when there are no extended
        /// members or any two differ. Example: A, A gives A, while A, B gives NotSupported at the
        /// second member.
        /// </summary>
        public TelvarenResultQueueActionConfigureState ConfiguredAction
        {
            get
            {
                // The first member sets the value to compare against, rather than being compared
                // with the NotSupported start value.
                bool first = true;
                TelvarenResultQueueActionConfigureState tmp = TelvarenResultQueueActionConfigureState.NotSupported;
                foreach (ITelvarenResultsQueueRejectActionServiceEx enService in _queueRejectActionExServices)
                {
                    if (first)
                    {
                        tmp = enService.ConfiguredAction;
                        first = false;
                    }
                    else if (tmp != enService.ConfiguredAction)
                    {
                        tmp = TelvarenResultQueueActionConfigureState.NotSupported;
                        break;
                    }
                }
                return tmp;
            }
        }

        /// <summary>
        /// Reads true when any member pauses or freezes. Writing sets every member, whatever its
        /// configured action.
        /// </summary>
        public bool PauseOrFreeze
        {
            get
            {
                bool tmp = false;
                foreach (ITelvarenResultsQueueRejectActionService enService in _queueRejectActionServices)
                {
                    tmp |= enService.PauseOrFreeze;
                }
                return tmp;
            }
            set
            {
                foreach (ITelvarenResultsQueueRejectActionService enService in _queueRejectActionServices)
                {
                    enService.PauseOrFreeze = value;
                }
            }
        }

        /// <summary>
        /// Reads the largest member delay, or -1 with no members; example: delays 3 and 5 give 5.
        /// Writing sets the same value on every member.
        /// </summary>
        public int DelaySeconds
        {
            get
            {
                // Starting at -1 makes -1 the answer for an empty list, and any member value of -1
                // or more replaces it.
                int tmp = -1;
                foreach (ITelvarenResultsQueueRejectActionService enService in _queueRejectActionServices)
                {
                    tmp = Math.Max(tmp, enService.DelaySeconds);
                }
                return tmp;
            }
            set
            {
                foreach (ITelvarenResultsQueueRejectActionService enService in _queueRejectActionServices)
                {
                    enService.DelaySeconds = value;
                }
            }
        }

        /// <summary>
        /// Passes the member's own sender and arguments through, so listeners see which member
        /// service asked, not the group.
        /// </summary>
        private void resultQRejectActionService_RequestRejectAction(object sender, EventArgs e)
        {
            if (RequestRejectAction != null)
            {
                RequestRejectAction(sender, e);
            }
        }

        public event EventHandler RequestRejectAction;

        #endregion

        #region ITelvarenResultsQueueRejectActionServiceEx

        public string RejectActionLabel
        {
            get
            {
                // there aren't any reject action services
                int qraCount = _queueRejectActionExServices.Count;
                if (qraCount == 0)
                {
                    return String.Empty;
                }

                // if there is only one return it.
                string tmpValue = _queueRejectActionExServices[0].RejectActionLabel;
                if (qraCount == 1)
                {
                    return tmpValue;
                }

                // more than one so make sure they all say the same thing...if they do
                // return it,otherwise null implying a conflict to be resolved by an external entity
                for (int i = 1; i < qraCount; i++)
                {
                    // The third argument makes the comparison ignore case, so "Reject" and
                    // "reject" agree and the first member's spelling is returned.
                    if (String.Compare(tmpValue, _queueRejectActionExServices[i].RejectActionLabel, true) != 0)
                    {
                        return null;
                    }
                }
                return tmpValue;
            }
        }

        #endregion

        #region ITelvarenSystemSettingsService Members

        /// <summary>
        /// ThrowIfDisposed runs before any member is touched. An exception from one member is
        /// discarded, so the remaining members still load.
        /// </summary>
        void ITelvarenSystemSettingsService.LoadSystemSettings()
        {
            ThrowIfDisposed();
            foreach (ITelvarenSystemSettingsService svc in _systemSettingsServices)
            {
                try
                {
                    svc.LoadSystemSettings();
                }
                catch { }
            }
        }

        /// <summary>
        /// Same rule as loading: the disposed check comes first, and a failing member does not stop
        /// the others from saving.
        /// </summary>
        void ITelvarenSystemSettingsService.SaveSystemSettings()
        {
            ThrowIfDisposed();
            foreach (ITelvarenSystemSettingsService svc in _systemSettingsServices)
            {
                try
                {
                    svc.SaveSystemSettings();
                }
                catch { }
            }
        }

        #endregion

        #region ITelvarenResultsQueueAutoSaveService Members

        /// <summary>
        /// Every member of this interface throws NotSupportedException when reached through the
        /// group.
        /// </summary>
        TelvarenSystemEventTypes ITelvarenResultsQueueAutoSaveService.ResultTypesToAutoSave
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        int ITelvarenResultsQueueAutoSaveService.AutoSaveResultsIndex
        {
            get { throw new NotSupportedException(); }
        }

        void ITelvarenResultsQueueAutoSaveService.SaveComplete()
        {
            throw new NotSupportedException();
        }

        event System.ComponentModel.CancelEventHandler ITelvarenResultsQueueAutoSaveService.AutoSaveAvailable
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        #endregion

        #region ITelvarenScreenContainerProvider Members

        /// <summary>
        /// The setter stores the container for the getter and pushes it to each live member
        /// system's screen container provider at that moment.
        /// </summary>
        ITelvarenScreenContainer ITelvarenScreenContainerProvider.ScreenContainer
        {
            get
            {
                return _sc;
            }
            set
            {
                _sc = value;
                foreach (var conn in _connections)
                {
                    var sys = conn.ConnectedSystem;
                    if (sys != null && !sys.IsDisposed)
                    {
                        // This is a direct cast, so the member's service must be
                        // ITelvarenScreenContainerProvider or null.
                        var im = (ITelvarenScreenContainerProvider)sys.GetService(typeof(ITelvarenScreenContainerProvider));
                        if (im != null)
                        {
                            im.ScreenContainer = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds the last value set; null until the setter runs.
        /// </summary>
        ITelvarenScreenContainer _sc;
        #endregion

        #region ITelvarenFocusService Members

        /// <summary>
        /// Manual focus is offered only when exactly one member has a focus service and that member
        /// supports it; with none or several it is false.
        /// </summary>
        bool ITelvarenFocusService.ManualFocusSupported
        {
            get
            {
                return _focusServices.Count == 1 && _focusServices[0].ManualFocusSupported;
            }
        }

        /// <summary>
        /// Auto focus support is true if any member supports it; false with no members.
        /// </summary>
        bool ITelvarenFocusService.AutoFocusSupported
        {
            get
            {
                foreach (ITelvarenFocusService service in _focusServices)
                {
                    if (service.AutoFocusSupported)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Save focus support is true if any member supports it.
        /// </summary>
        bool ITelvarenFocusService.SaveFocusSupported
        {
            get
            {
                foreach (ITelvarenFocusService service in _focusServices)
                {
                    if (service.SaveFocusSupported)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        bool ITelvarenFocusService.ManualFocusEnabled
        {
            get
            {
                // Manual focus enabled follows the same exactly-one rule as ManualFocusSupported.
                return _focusServices.Count == 1 && _focusServices[0].ManualFocusEnabled;
            }
        }

        bool ITelvarenFocusService.AutoFocusEnabled
        {
            get
            {
                foreach (ITelvarenFocusService service in _focusServices)
                {
                    if (service.AutoFocusEnabled)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        bool ITelvarenFocusService.SaveFocusEnabled
        {
            get
            {
                foreach (ITelvarenFocusService service in _focusServices)
                {
                    if (service.SaveFocusEnabled)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Positions are not merged, so any count other than one gives -1. Example: two focus
        /// members give -1 even if both report the same minimum.
        /// </summary>
        int ITelvarenFocusService.MinimumFocusPosition
        {
            get
            {
                return _focusServices.Count != 1 ? -1 : _focusServices[0].MinimumFocusPosition;
            }
        }

        int ITelvarenFocusService.MaximumFocusPosition
        {
            get
            {
                return _focusServices.Count != 1 ? -1 : _focusServices[0].MaximumFocusPosition;
            }
        }

        int ITelvarenFocusService.CurrentFocusPosition
        {
            get
            {
                return _focusServices.Count != 1 ? -1 : _focusServices[0].CurrentFocusPosition;
            }
        }

        /// <summary>
        /// Exceptions from members are discarded. The getter answers false unless some member
        /// returned true before any throw. The setter stops at the first member that throws, so
        /// later members keep their old value.
        /// </summary>
        bool ITelvarenFocusService.ShowFocusMetric
        {
            get
            {
                try
                {
                    foreach (ITelvarenFocusService service in _focusServices)
                    {
                        if (service.ShowFocusMetric)
                        {
                            return true;
                        }
                    }
                }
                catch
                {
                }
                return false;
            }
            set
            {
                try
                {
                    foreach (ITelvarenFocusService service in _focusServices)
                    {
                        service.ShowFocusMetric = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// NaN unless there is exactly one focus member; the same holds for FocusMetricMax.
        /// </summary>
        float ITelvarenFocusService.FocusMetric
        {
            get
            {
                return _focusServices.Count != 1 ? float.NaN : _focusServices[0].FocusMetric;
            }
        }

        float ITelvarenFocusService.FocusMetricMax
        {
            get
            {
                return _focusServices.Count != 1 ? float.NaN : _focusServices[0].FocusMetricMax;
            }
        }

        /// <summary>
        /// True while any member is busy with a focus operation.
        /// </summary>
        bool ITelvarenFocusService.FocusOperationInProgress
        {
            get
            {
                foreach (ITelvarenFocusService service in _focusServices)
                {
                    if (service.FocusOperationInProgress)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Throws NotSupportedException unless there is exactly one focus member. With one, the
        /// call is dropped silently when manual focus is unsupported or disabled.
        /// </summary>
        void ITelvarenFocusService.SetFocusPosition(int position)
        {
            if (_focusServices.Count == 1)
            {
                ITelvarenFocusService service = _focusServices[0];

                // Support is checked before enablement; both must hold or the position is ignored.
                if (service.ManualFocusSupported)
                {
                    if (service.ManualFocusEnabled)
                    {
                        service.SetFocusPosition(position);
                    }
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Same single-member rule as SetFocusPosition, including the silent drop when manual focus
        /// is unsupported or disabled.
        /// </summary>
        void ITelvarenFocusService.StepManualFocus(int steps)
        {
            if (_focusServices.Count == 1)
            {
                ITelvarenFocusService service = _focusServices[0];

                if (service.ManualFocusSupported)
                {
                    if (service.ManualFocusEnabled)
                    {
                        service.StepManualFocus(steps);
                    }
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Starts auto focus on each member that both supports and enables it, passing the same
        /// maxTime to all.
        /// </summary>
        void ITelvarenFocusService.InitiateAutoFocus(int maxTime)
        {
            foreach (ITelvarenFocusService service in _focusServices)
            {
                if (service.AutoFocusSupported)
                {
                    if (service.AutoFocusEnabled)
                    {
                        service.InitiateAutoFocus(maxTime);
                    }
                }
            }
        }

        /// <summary>
        /// Cancels on every member regardless of its support or enabled flags.
        /// </summary>
        void ITelvarenFocusService.CancelFocusOperation()
        {
            foreach (ITelvarenFocusService service in _focusServices)
            {
                service.CancelFocusOperation();
            }
        }

        /// <summary>
        /// Saves focus only on members that both support and enable saving; the others are skipped
        /// silently.
        /// </summary>
        void ITelvarenFocusService.SaveFocus()
        {
            foreach (ITelvarenFocusService service in _focusServices)
            {
                if (service.SaveFocusSupported)
                {
                    if (service.SaveFocusEnabled)
                    {
                        service.SaveFocus();
                    }
                }
            }
        }

        /// <summary>
        /// Clears saved focus under the same support-and-enabled check as SaveFocus.
        /// </summary>
        void ITelvarenFocusService.ClearSaveFocus()
        {
            foreach (ITelvarenFocusService service in _focusServices)
            {
                if (service.SaveFocusSupported)
                {
                    if (service.SaveFocusEnabled)
                    {
                        service.ClearSaveFocus();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike most forwarders in this class, the focus events pass the member's sender and
        /// arguments through unchanged.
        /// </summary>
        public event EventHandler CurrentFocusPositionChanged;

        protected void FocusService_CurrentFocusPositionChanged(object sender, EventArgs e)
        {
            if (CurrentFocusPositionChanged != null)
            {
                CurrentFocusPositionChanged(sender, e);
            }
        }

        public event EventHandler FocusOperationInProgressChanged;

        private void FocusService_FocusOperationInProgressChanged(object sender, EventArgs e)
        {
            if (FocusOperationInProgressChanged != null)
            {
                FocusOperationInProgressChanged(sender, e);
            }
        }

        public event EventHandler FocusEnabledChanged;

        protected void FocusService_FocusEnabledChanged(object sender, EventArgs e)
        {
            if (FocusEnabledChanged != null)
            {
                FocusEnabledChanged(sender, e);
            }
        }

        public event EventHandler FocusMetricChanged;

        protected void FocusService_FocusMetricChanged(object sender, EventArgs e)
        {
            if (FocusMetricChanged != null)
            {
                FocusMetricChanged(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Describes a group: the usual system information plus SubSystems, the member entries from
        /// which the internal TelvarenSystemGroup constructor creates one connection each.
        /// </summary>
        internal class TelvarenSystemGroupInfo : TelvarenSystemInformation
        {
            private readonly List<ITelvarenSystemInformation> _subSystems;

            public TelvarenSystemGroupInfo(
                string address,
                string model,
                string serialNumber,
                string softwareVersion,
                string browseName,
                string displayName,
                string description,
                string comment,
                ITelvarenSystemTypeInformation typeinfo)
                : base(address, null, model, serialNumber, softwareVersion, browseName, displayName, description, comment, typeinfo)
            {
                // Starts empty; entries are added through SubSystems, which returns this same list
                // rather than a copy.
                _subSystems = new List<ITelvarenSystemInformation>();
            }

            internal List<ITelvarenSystemInformation> SubSystems
            {
                get { return _subSystems; }
            }
        }

        /// <summary>
        /// The StatusIconStyle
        /// </summary>
        public TelvarenStatusLevelStyle StatusIconStyle
        {
            get
            {
                return _statusIconStyle;
            }

            // Only views created after the change use the new style, since the value is handed to
            // each view when CreateView or CreateMultiView builds it.
            set
            {
                _statusIconStyle = value;
            }
        }
    }
}
