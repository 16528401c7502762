/*
 * Combines every loadable system manager into one: the constructor creates one instance of each
 * type listed in TelvarenApplication.SystemManagerTypes, records the modules of types that fail,
 * and caches the system types of the rest. Connect requests go to the first manager, in that list
 * order, whose CanConnect returns true. GetService returns one shared discovery aggregate and one
 * shared boot detection aggregate, each fanning out to the matching service of every manager, and
 * adds a reference on each call, so each caller must Dispose what it gets exactly once. Disposing
 * the manager drops its own hold on the aggregates and disposes every wrapped manager.
 */
namespace Cognex.Telvaren.ComponentModel.Implementation
{
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Exceptions;
    using Cognex.Telvaren.PlugIn;
    using Cognex.Telvaren.Services;
    using System;
    using System.Collections.Generic;

    #region SystemManager
    /// <summary>
    /// Class used to return the first successful system connection attempt
    /// from a list of system managers.
    /// </summary>
    internal class TelvarenSystemManager : TelvarenSystemManagerBase, ITelvarenPlugIn, ITelvarenSystemManagerWithLoadFailureDetection
    {
        #region Private Fields

        /// <summary>
        /// Kept in the order of SystemManagerTypes, which decides which manager wins when more than
        /// one can connect; set to null by Dispose.
        /// </summary>
        private List<ITelvarenSystemManager> _managers;
        /// <summary>
        /// Manifest module names of the types whose creation threw, exposed as UnloadableAdapters;
        /// one name appears once per failing type, so an assembly with two failing types is listed
        /// twice.
        /// </summary>
        private List<string> _failedSystemManagers = new List<string>();
        /// <summary>
        /// Built in the constructor and replaced as a whole by InternalRefreshSystemTypes.
        /// </summary>
        private ITelvarenSystemTypeInformation[] _systemTypes;
        /// <summary>
        /// Created lazily by GetService and created again once a previous instance has disposed
        /// itself.
        /// </summary>
        private TelvarenSystemManagerDiscovery _discoveryService;
        private TelvarenSystemManagerBootDetection _bootDetectService;
        
        #endregion

        #region Initialization
        private TelvarenSystemManager()
            : base("TelvarenSystemManager", "TELVAREN System manager",
            "Provides access to all TELVAREN systems.")
        {
            _managers = new List<ITelvarenSystemManager>();

            _failedSystemManagers.Clear();
            foreach (Type type in TelvarenApplication.SystemManagerTypes)
            {
                try
                {
                    // Excluding this type keeps the aggregator from loading itself as one of its
                    // own managers; abstract types are skipped because Activator cannot create
                    // them.
                    if ((type != typeof(TelvarenSystemManager)) && (!type.IsAbstract))
                    {
                        ITelvarenSystemManager sysManager = (ITelvarenSystemManager)Activator.CreateInstance(type);
                        _managers.Add(sysManager);
                    }
                }
                catch (Exception)
                {
                    // Any exception, from the constructor or from the cast, is swallowed here so
                    // that one bad type does not stop the others from loading.
                    _failedSystemManagers.Add(type.Assembly.ManifestModule.Name);
                }
            }

            // Throws only when nothing loaded at all; partial failures still give a working
            // manager.
            if (_managers.Count == 0)
            {
                throw new TelvarenConfigurationException("No System Manager Types Found!","");
            }

            List<ITelvarenSystemTypeInformation> systemTypes = new List<ITelvarenSystemTypeInformation>();

            foreach (ITelvarenSystemManager manager in _managers)
            {
                // Types are appended in manager order and duplicates across managers are kept.
                systemTypes.AddRange(manager.GetSystemTypes());
            }

            _systemTypes = systemTypes.ToArray();
        }
        #endregion

        #region Discovery
        /// <summary>
        /// Discovery aggregate handed out by GetService: it merges the detected systems of every
        /// manager's discovery service into one list sorted by display name, and keeps remote
        /// subnets in sync across them.
        /// </summary>
        private class TelvarenSystemManagerDiscovery :
            TelvarenReferenceCountBase,
            ITelvarenSystemDiscoveryService,
            ITelvarenRemoteSystemDiscoveryService
        {
            /// <summary>
            /// Static, so subnets added through any aggregate outlive it and are replayed into
            /// every aggregate created later, even under another TelvarenSystemManager.
            /// </summary>
            static readonly List<TelvarenRemoteSubnet> _remoteSubnetCache = new List<TelvarenRemoteSubnet>();

            List<ITelvarenSystemDiscoveryService> _discos;
            ITelvarenSystemInformation[] _detectedSystems = new ITelvarenSystemInformation[] { };
            /// <summary>
            /// Holds one array per entry of _discos at the same index; GetDetectedSystems depends
            /// on this alignment to know which service's result changed.
            /// </summary>
            readonly List<ITelvarenSystemInformation[]> _detectedSystemsList;
            bool _detectMisconfigured;

            #region Initialization
            public TelvarenSystemManagerDiscovery(List<ITelvarenSystemManager> managers)
            {
                _discos = new List<ITelvarenSystemDiscoveryService>();
                _detectedSystemsList = new List<ITelvarenSystemInformation[]>();
                
                List<ITelvarenSystemInformation> detectedSystems = new List<ITelvarenSystemInformation>();

                foreach (ITelvarenSystemManager manager in managers)
                {
                    ITelvarenSystemDiscoveryService disco =
                        (ITelvarenSystemDiscoveryService)manager.GetService(typeof(ITelvarenSystemDiscoveryService));

                    if (disco != null)
                    {
                        _discos.Add(disco);

                        ITelvarenRemoteSystemDiscoveryService remote =
                            disco as ITelvarenRemoteSystemDiscoveryService;

                        if (remote != null)
                        {
                            // Replays earlier subnets into each newly found remote-capable service
                            // before its first query, so its initial result can already cover
                            // them.
                            foreach (TelvarenRemoteSubnet subnet in _remoteSubnetCache)
                            {
                                remote.AddRemoteSubnet(subnet);
                            }
                        }

                        ITelvarenSystemInformation[] systems;

                        // A failing first query is traced and stored as an empty array, so the
                        // slot still exists and the index alignment with _discos holds.
                        try
                        {
                            systems = disco.GetDetectedSystems();
                        }
                        catch (Exception ex)
                        {
                            TelvarenTrace.TraceError("Exception in TelvarenSystemManagerDiscovery: " + ex.ToString());
                            systems = new ITelvarenSystemInformation[0];
                        }

                        _detectedSystemsList.Add(systems);
                        detectedSystems.AddRange(systems);
                    }
                }

                // Condense device list, sort by name
                detectedSystems.Sort(
                                        delegate(ITelvarenSystemInformation a,
                                                    ITelvarenSystemInformation b)
                                        {
                                            // Case-insensitive comparison by DisplayName;
                                            // List.Sort is not stable, so systems with equal names
                                            // may come back in any order.
                                            return String.Compare(a.DisplayName,
                                                        b.DisplayName, true);
                                        });

                _detectedSystems = detectedSystems.ToArray();
            }
            #endregion

            #region ITelvarenSystemDiscoveryService Members
            public ITelvarenSystemInformation[] GetDetectedSystems()
            {
                bool changed = false;

                // Unlike the constructor, exceptions from a discovery service here are not caught
                // and reach the caller.
                for (int iDisco = 0; iDisco < _discos.Count; iDisco++)
                {
                    ITelvarenSystemInformation[] systems = _discos[iDisco].GetDetectedSystems();

                    // Change is detected by array reference only: a service that returns a new
                    // array counts as changed, one that returns the same instance does not.
                    if (_detectedSystemsList[iDisco] != systems)
                    {
                        _detectedSystemsList[iDisco] = systems;
                        changed = true;
                    }
                }

                if (changed)
                {
                    List<ITelvarenSystemInformation> detectedSystems = new List<ITelvarenSystemInformation>();

                    foreach (ITelvarenSystemInformation[] systems in _detectedSystemsList)
                    {
                        detectedSystems.AddRange(systems);
                    }

                    // Condense device list, sort by name
                    detectedSystems.Sort(
                                            delegate(ITelvarenSystemInformation a,
                                                        ITelvarenSystemInformation b)
                                            {
                                                return String.Compare(a.DisplayName,
                                                            b.DisplayName, true);
                                            });

                    // The merged array is rebuilt only when a slot changed; otherwise the same
                    // array instance is returned again, so callers share it.
                    _detectedSystems = detectedSystems.ToArray();
                }

                return _detectedSystems;
            }

            /// <summary>
            /// Asks each service in order and returns the first non-null result; null when no
            /// service can resolve the address.
            /// </summary>
            public ITelvarenAsyncMethod BeginResolveSystem(string address)
            {
                ITelvarenAsyncMethod result = null;
                
                foreach (ITelvarenSystemDiscoveryService disco in _discos)
                {
                    result = disco.BeginResolveSystem(address);

                    if (result != null)
                    {
                        break;
                    }
                }

                return result;
            }

            public void RefreshDetectedSystems()
            {
                foreach (ITelvarenSystemDiscoveryService disco in _discos)
                {
                    disco.RefreshDetectedSystems();
                }
            }

            /// <summary>
            /// The setter stores the value and then pushes it to each service; a
            /// NotSupportedException from one service is ignored so the rest still get it, while
            /// any other exception ends the loop there.
            /// </summary>
            public bool DetectMisconfiguredDevices
            {
                get
                {
                    return _detectMisconfigured;
                }
                set
                {
                    _detectMisconfigured = value;

                    foreach (ITelvarenSystemDiscoveryService disco in _discos)
                    {
                        try
                        {
                            disco.DetectMisconfiguredDevices = value;
                        }
                        catch (NotSupportedException)
                        {
                        }
                    }
                }
            }

            #endregion

            #region ITelvarenRemoteSystemDiscoveryService Members

            /// <summary>
            /// Merges subnets from every remote-capable service; Contains uses the subnet's Equals,
            /// so duplicates are dropped and first-seen order is kept.
            /// </summary>
            TelvarenRemoteSubnet[] ITelvarenRemoteSystemDiscoveryService.GetRemoteSubnets()
            {
                List<TelvarenRemoteSubnet> result = new List<TelvarenRemoteSubnet>();

                foreach (ITelvarenSystemDiscoveryService disco in _discos)
                {
                    ITelvarenRemoteSystemDiscoveryService remote = disco as ITelvarenRemoteSystemDiscoveryService;

                    if (remote != null)
                    {
                        foreach (TelvarenRemoteSubnet subnet in remote.GetRemoteSubnets())
                        {
                            if (!result.Contains(subnet))
                            {
                                result.Add(subnet);
                            }
                        }
                    }
                }

                return result.ToArray();
            }

            /// <summary>
            /// The shared cache ignores a duplicate, but the subnet is still forwarded to every
            /// remote-capable service.
            /// </summary>
            void ITelvarenRemoteSystemDiscoveryService.AddRemoteSubnet(TelvarenRemoteSubnet subnet)
            {
                if (!_remoteSubnetCache.Contains(subnet))
                {
                    _remoteSubnetCache.Add(subnet);
                }

                foreach (ITelvarenSystemDiscoveryService disco in _discos)
                {
                    ITelvarenRemoteSystemDiscoveryService remote = disco as ITelvarenRemoteSystemDiscoveryService;

                    if (remote != null)
                    {
                        remote.AddRemoteSubnet(subnet);
                    }
                }
            }

            /// <summary>
            /// Removes from the shared cache so later aggregates no longer replay it, then forwards
            /// the removal to each remote-capable service.
            /// </summary>
            void ITelvarenRemoteSystemDiscoveryService.RemoveRemoteSubnet(TelvarenRemoteSubnet subnet)
            {
                if (_remoteSubnetCache.Contains(subnet))
                {
                    _remoteSubnetCache.Remove(subnet);
                }

                foreach (ITelvarenSystemDiscoveryService disco in _discos)
                {
                    ITelvarenRemoteSystemDiscoveryService remote = disco as ITelvarenRemoteSystemDiscoveryService;
                    if (remote != null)
                    {
                        remote.RemoveRemoteSubnet(subnet);
                    }
                }
            }

            #endregion

            #region IDisposable Members
            /// <summary>
            /// Disposal is marked by nulling _discos; GetService checks this to decide whether to
            /// build a new aggregate.
            /// </summary>
            public bool IsDisposed
            {
                get
                {
                    return _discos == null;
                }
            }

            /// <summary>
            /// Reached through TelvarenReferenceCountBase.Dispose once the reference count falls
            /// below 1; it disposes every wrapped discovery service and then marks this aggregate
            /// disposed.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if ((disposing) && (_discos != null))
                {
                    foreach (ITelvarenSystemDiscoveryService disco in _discos)
                    {
                        disco.Dispose();
                    }

                    _discos = null;
                }

                base.Dispose(disposing);
            }
            #endregion
        }
        #endregion

        #region BootDetection

        /// <summary>
        /// Boot detection aggregate handed out by GetService: it holds the boot detection service
        /// of each manager that offers one and forwards subscriptions to them.
        /// </summary>
        private class TelvarenSystemManagerBootDetection :
            TelvarenReferenceCountBase,
            ITelvarenSystemBootDetectionService
        {
            private TelvarenSystemInformationEventHandler _systemBootDetected;
            List<ITelvarenSystemBootDetectionService> _sysDetects = new List<ITelvarenSystemBootDetectionService>();

            #region Initialization

            public TelvarenSystemManagerBootDetection(List<ITelvarenSystemManager> managers)
            {
                _sysDetects = new List<ITelvarenSystemBootDetectionService>();
                foreach (ITelvarenSystemManager manager in managers)
                {
                    ITelvarenSystemBootDetectionService sysDetect =
                        (ITelvarenSystemBootDetectionService)manager.GetService(typeof(ITelvarenSystemBootDetectionService));

                    if (sysDetect != null)
                    {
                        _sysDetects.Add(sysDetect);
                    }
                }
            }

            #endregion

            #region ITelvarenSystemBootDetectionService Members

            /// <summary>
            /// Each handler is attached to, and detached from, every wrapped service, so events are
            /// raised by those services directly rather than by this aggregate.
            /// </summary>
            public event TelvarenSystemInformationEventHandler SystemBootDetected
            {
                add
                {
                    _systemBootDetected += value;

                    foreach (ITelvarenSystemBootDetectionService sysDetect in _sysDetects)
                    {
                        sysDetect.SystemBootDetected += value;
                    }
                }
                remove
                {
                    _systemBootDetected -= value;

                    foreach (ITelvarenSystemBootDetectionService sysDetect in _sysDetects)
                    {
                        sysDetect.SystemBootDetected -= value;
                    }
                }
            }

            #endregion

            #region IDisposable Members
            public bool IsDisposed
            {
                get
                {
                    return _sysDetects == null;
                }
            }

            /// <summary>
            /// Like the discovery aggregate, runs when the reference count drops below 1, disposing
            /// each wrapped service and marking this one disposed by nulling the list.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if ((disposing) && (_sysDetects != null))
                {
                    foreach (ITelvarenSystemBootDetectionService sysDetect in _sysDetects)
                    {
                        if (sysDetect != null)
                        {
                            sysDetect.Dispose();
                        }
                    }

                    _sysDetects = null;
                }

                base.Dispose(disposing);
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// Both discovery interfaces map to the same aggregate. Each call adds a reference: two
        /// callers raise the count to 2, the first Dispose leaves 1, the second drops it to 0 and
        /// disposes the wrapped services, and the next call here finds IsDisposed true and builds a
        /// fresh aggregate.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(ITelvarenSystemDiscoveryService)
                || serviceType == typeof(ITelvarenRemoteSystemDiscoveryService))
            {
                if ((_discoveryService == null) || _discoveryService.IsDisposed)
                {
                    _discoveryService = new TelvarenSystemManagerDiscovery(_managers);
                }

                ((ITelvarenReferenceCount)_discoveryService).AddReference();

                return _discoveryService;
            }

            // Same lazy creation and per-call reference counting as the discovery aggregate above.
            if (serviceType == typeof(ITelvarenSystemBootDetectionService))
            {
                if ((_bootDetectService == null) || _bootDetectService.IsDisposed)
                {
                    _bootDetectService = new TelvarenSystemManagerBootDetection(_managers);
                }

                ((ITelvarenReferenceCount)_bootDetectService).AddReference();

                return _bootDetectService;
            }

            // Any other service type is left to the base class.
            return base.GetService(serviceType);
        }

        #region IDisposable Members
        protected override void Dispose(bool disposing)
        {
            // Only this manager's field is cleared; the aggregates are not disposed here and stay
            // usable for callers still holding references.
            _discoveryService = null; // Discovery services (reference-counted) will dispose themselves
            _bootDetectService = null; // Boot Detection services (reference-counted):
                                       // dispose themselves

            if (_managers != null)
            {
                foreach (ITelvarenSystemManager m in _managers)
                {
                    // Exceptions are swallowed so that one failing manager does not keep the
                    // others from being disposed.
                    try
                    {
                        m.Dispose();
                    }
                    catch (Exception)
                    {                        
                    }
                }

                _managers = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// True as soon as any manager can connect, checked in list order.
        /// </summary>
        protected override bool InternalCanConnect(ITelvarenConnectionParameters parameters,
            Type service)
        {
            ThrowIfDisposed();

            foreach (ITelvarenSystemManager manager in _managers)
            {
                if (manager.CanConnect(parameters, service))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the first manager in list order that can connect; when none can, a warning is
        /// traced and null is returned rather than throwing.
        /// </summary>
        protected override object InternalConnect(
            ITelvarenConnectionParameters parameters, Type service)
        {
            ThrowIfDisposed();

            ITelvarenSystemManager sysManager = null;

            // Find out who is able to connect to the address
            foreach (ITelvarenSystemManager manager in _managers)
            {
                if (manager.CanConnect(parameters, service))
                {
                    sysManager = manager;
                    break;
                }
            }

            if (sysManager != null)
            {
                return sysManager.Connect(parameters, service);
            }
            else
            {
                TelvarenTrace.TraceWarning("Specified address does not support the requested service.");

                return null;
            }
        }

        /// <summary>
        /// When no manager can connect, the failure is returned as an async method carrying an
        /// invalid-address exception instead of throwing or returning null.
        /// </summary>
        protected override ITelvarenAsyncMethod InternalBeginConnect(
            ITelvarenConnectionParameters parameters, Type service)
        {
            ThrowIfDisposed();

            foreach (ITelvarenSystemManager manager in _managers)
            {
                if (manager.CanConnect(parameters, service))
                {
                    return manager.BeginConnect(parameters, service);
                }
            }

            return new TelvarenAsyncMethodError(new TelvarenInvalidAddressException(
                parameters.Address));
        }

        /// <summary>
        /// Returns the cached array itself, not a copy, so callers share it.
        /// </summary>
        protected override ITelvarenSystemTypeInformation[] InternalGetSystemTypes()
        {
            ThrowIfDisposed();

            return _systemTypes;
        }

        /// <summary>
        /// Asks managers in list order and returns the first non-null type; null when none
        /// recognizes the parameters.
        /// </summary>
        protected override ITelvarenSystemTypeInformation InternalGetSystemType(ITelvarenConnectionParameters parameters)
        {
            foreach (ITelvarenSystemManager manager in _managers)
            {
                ITelvarenSystemTypeInformation result = manager.GetSystemType(parameters);

                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Managers that support refreshing are refreshed first; the cached array is then rebuilt
        /// from every manager, refreshable or not.
        /// </summary>
        protected override void InternalRefreshSystemTypes()
        {
            List<ITelvarenSystemTypeInformation> systemTypes = new List<ITelvarenSystemTypeInformation>();

            foreach (ITelvarenSystemManager manager in _managers)
            {
                ITelvarenSystemManagerWithRefresh refreshable = manager as ITelvarenSystemManagerWithRefresh;

                if (refreshable != null)
                {
                    refreshable.RefreshSystemTypes();
                }

                systemTypes.AddRange(manager.GetSystemTypes());
            }

            _systemTypes = systemTypes.ToArray();
        }

        #region ITelvarenSystemManagerWithLoadFailureDetection members
        /// <summary>
        /// ToArray gives callers a copy, so they cannot change the recorded failures.
        /// </summary>
        string[] ITelvarenSystemManagerWithLoadFailureDetection.UnloadableAdapters
        {
            get { return _failedSystemManagers.ToArray(); }
        }
        #endregion

        #region ITelvarenPlugIn Members

        /// <summary>
        /// Returns an empty array once disposed; otherwise concatenates the actions of each manager
        /// that provides a plug-in service.
        /// </summary>
        ITelvarenPlugInAction[] ITelvarenPlugIn.Actions
        {
            get
            {
                if (IsDisposed || _managers == null) return new ITelvarenPlugInAction[0];

                List<ITelvarenPlugInAction> actions = new List<ITelvarenPlugInAction>();
                foreach (ITelvarenSystemManager m in _managers)
                {
                    ITelvarenPlugIn plugin = m.GetService(typeof(ITelvarenPlugIn)) as ITelvarenPlugIn;
                    if (plugin != null) actions.AddRange(plugin.Actions);
                }

                return actions.ToArray();
            }
        }

        /// <summary>
        /// No settings of its own: the getter always returns null and the setter discards the
        /// value.
        /// </summary>
        ICloneable ITelvarenPlugIn.Settings
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        int ITelvarenPlugIn.PerformAction(string name, TelvarenPlugInUsage usage, TelvarenPlugInContext context)
        {
            // Starts at zero, so the result is 0 when no manager provides a plug-in.
            int results = 0;
            foreach (ITelvarenSystemManager m in _managers)
            {
                // Sums the results from every manager that provides a plug-in, found the same way
                // as in Actions, so each of them sees every action name.
                ITelvarenPlugIn plugin = m.GetService(typeof(ITelvarenPlugIn)) as ITelvarenPlugIn;
                if (plugin != null) results += plugin.PerformAction(name, usage, context);
            }
            return results;
        }

        /// <summary>
        /// Nothing to save, since Settings holds no state.
        /// </summary>
        void ITelvarenPlugIn.SaveSettings()
        {
        }

        #endregion
    }
    #endregion
}
