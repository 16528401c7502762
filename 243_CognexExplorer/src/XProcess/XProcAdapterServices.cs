/*
 * Hosts each adapter in its own external process, run by one XProcHost, and keeps the set of
 * running services in step with an observable adapter collection. The constructor starts every
 * adapter already in the collection and then follows the collection's change events to add, remove
 * or rebuild services. Each start creates the process, registers the shared window host service on
 * it and starts it on the thread pool. Only after a successful start is the service recorded,
 * under myLock, in the per-adapter map and in the published lists. Stop empties those lists and
 * stops all processes.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Explorer.Adapters;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.XProc;
using Cognex.Explorer.XProcess.HostServices;
using NLog;

#endregion

namespace Cognex.Explorer.XProcess
{
    internal class XProcAdapterServices : IXProcAdapterServices
    {
        #region Private Fields

        /// <summary>
        /// Guards adapterServiceMap and both observable lists, which are changed from thread-pool
        /// tasks as well as from the caller's thread.
        /// </summary>
        private readonly object myLock = new object();
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private readonly ReadOnlyObservableCollection<IAdapter> adapters;
        /// <summary>
        /// Holds at most one service per adapter; AddAdapter uses it to reject a second start for
        /// the same adapter.
        /// </summary>
        private readonly Dictionary<IAdapter, IXProcAdapterService> adapterServiceMap = new Dictionary<IAdapter, IXProcAdapterService>();
        private readonly ObservableCollection<IXProcAdapterService> currentServices = new ObservableCollection<IXProcAdapterService>();
        private readonly ObservableCollection<IXProcAdapterService> currentManagers = new ObservableCollection<IXProcAdapterService>();
        private readonly XProcHost xProcHost;
        /// <summary>
        /// Bounds how long the constructor or a change event blocks for a whole batch of starts;
        /// the limit is not per adapter.
        /// </summary>
        private readonly TimeSpan adapterStartDelay = TimeSpan.FromSeconds(5);
        private readonly WindowHostService windowHostService;
        /// <summary>
        /// Managers wraps currentServices, so it lists every started service; Locators wraps
        /// currentManagers, which holds only adapters with SupportsDiscovery.
        /// </summary>
        private readonly ReadOnlyObservableCollection<IXProcAdapterService> managers;
        private readonly ReadOnlyObservableCollection<IXProcAdapterService> locators;

        #endregion

        #region Constructors

        public XProcAdapterServices(ReadOnlyObservableCollection<IAdapter> adapters, IMainWindow window, IXProcFactory xprocFactory)
        {
            if (adapters == null)
            {
                throw new ArgumentNullException("adapters");
            }
            if (xprocFactory == null)
            {
                throw new ArgumentNullException("xprocFactory");
            }

            this.adapters = adapters;
            // AutoRestart is set before any process is created, so it applies to every process
            // this host creates.
            xProcHost = new XProcHost(xprocFactory) { AutoRestart = true };
            locators = new ReadOnlyObservableCollection<IXProcAdapterService>(currentManagers);
            managers = new ReadOnlyObservableCollection<IXProcAdapterService>(currentServices);

            // Create a special services that works the window object on behalf of the
            // different curves
            windowHostService = new WindowHostService(null, window, null);

            // Start all the already existing adapters
            var tasks = new List<System.Threading.Tasks.Task>();
            foreach (var a in adapters)
            {
                tasks.Add(AddAdapter(a));
            }

            // If the five seconds run out, WaitAll returns and the remaining starts finish in the
            // background, so the lists may still be growing after the constructor returns.
            Task.WaitAll(tasks.ToArray(), adapterStartDelay);

            ((INotifyCollectionChanged)this.adapters).CollectionChanged += AdjustManagersToCollectionChanges;
        }

        #endregion

        #region Public Properties

        public ReadOnlyObservableCollection<IXProcAdapterService> Managers
        {
            get { return managers; }
        }

        /// <summary>
        /// Copies under the same lock that guards every change, so the array length and contents
        /// come from one consistent moment.
        /// </summary>
        public IXProcAdapterService[] GetCurrentManagers()
        {
            lock (myLock)
            {
                var arr = new IXProcAdapterService[Managers.Count];
                Managers.CopyTo(arr, 0);
                return arr;
            }
        }

        public ReadOnlyObservableCollection<IXProcAdapterService> Locators
        {
            get { return locators; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The lists are cleared under the lock, but StopAll runs after the lock is released, so it
        /// does not block other callers.
        /// </summary>
        public void Stop()
        {
            lock (myLock)
            {
                currentManagers.Clear();
                currentServices.Clear();
            }

            xProcHost.StopAll(5 * 1000);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Creates the service process for the adapter and starts it in the background.
        /// </summary>
        /// <param name="adapter">The adapter to host.</param>
        internal System.Threading.Tasks.Task AddAdapter(IAdapter adapter)
        {
            // The process is created and given its host service here, on the caller's thread; only
            // Start is moved to the background task.
            var xproc = xProcHost.Create(adapter.GetEntryPointPath(), "Locator", null, adapter.Is32Bit, new Dictionary<string, object>());

            // Add the window host service to the curve X proc
            // so it is the only way it can get references to windows
            // and so deals with all the cross async method calls 
            // from the curve defining services
            xproc.AddHostService(typeof(IWindowHostService), windowHostService);

            var adapterService = new XProcAdapterService(xproc, adapter);

            return Task.Run(() =>
            {
                try
                {
                    xproc.Start();

                    lock (myLock)
                    {
                        // Two starts for the same adapter can race, for example when a Reset
                        // overlaps earlier starts. The later one to finish stops its own new
                        // process and leaves the existing entry in place.
                        if (adapterServiceMap.ContainsKey(adapter))
                        {
                            xProcHost.Stop(adapterService.EndPoint);
                            return;
                        }
                        adapterServiceMap.Add(adapter, adapterService);
                        currentServices.Add(adapterService);
                        if (adapter.SupportsDiscovery)
                        {
                            currentManagers.Add(adapterService);
                        }
                    }
                   
                }
                catch (Exception e)
                {
                    // Any start failure is logged at Info level and then dropped.
                    logger.Info(e, "AddAdapter");
                }
            });
        }

        /// <summary>
        /// Does nothing for an adapter that is not in the map, including one whose start failed or
        /// has not finished yet. The process is stopped while the lock is held.
        /// </summary>
        private void RemoveAdapter(IAdapter a)
        {
            lock (myLock)
            {
                if (adapterServiceMap.ContainsKey(a))
                {
                    var service = adapterServiceMap[a];
                    xProcHost.Stop(service.EndPoint);
                    adapterServiceMap.Remove(a);
                    currentServices.Remove(service);
                    if (currentManagers.Contains(service))
                    {
                        currentManagers.Remove(service);
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only Add, Remove and Reset are handled; Replace and Move events change no services.
        /// </summary>
        private void AdjustManagersToCollectionChanges(object sender, NotifyCollectionChangedEventArgs args)
        {
            // If there are adapters added, add services for this adapters
            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                var tasks = new List<System.Threading.Tasks.Task>();
                foreach (IAdapter a in args.NewItems)
                {
                    tasks.Add(AddAdapter(a));
                }
                Task.WaitAll(tasks.ToArray(), adapterStartDelay);
            }


            // If there are adapters removed, remove this services
            if (args.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (IAdapter a in args.OldItems)
                {
                    RemoveAdapter(a);
                }
            }

            // If there are changes, reset the lists
            if (args.Action == NotifyCollectionChangedAction.Reset)
            {
                // The map is copied first because RemoveAdapter removes entries from it, and
                // changing a Dictionary while enumerating it throws.
                KeyValuePair<IAdapter, IXProcAdapterService>[] aa;
                lock (myLock)
                {
                    aa = adapterServiceMap.ToArray();
                }
                foreach (var r in aa)
                {
                    RemoveAdapter(r.Key);
                }
                // add services for all current adapters
                var tasks = new List<System.Threading.Tasks.Task>();
                // This rebuilds from the collection's current contents rather than from the event
                // arguments, because a Reset carries no item lists.
                foreach (var a in adapters)
                {
                    tasks.Add(AddAdapter(a));
                }
                Task.WaitAll(tasks.ToArray(), adapterStartDelay);
            }
        }


        #endregion
    }
}
