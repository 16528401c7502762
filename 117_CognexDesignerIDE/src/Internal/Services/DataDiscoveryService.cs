/*
 * Keeps a shared, name-sorted list of browsable data locations, built by walking every
 * IBrowsableObject component in the register. On start it subscribes to component add and remove
 * events and runs a full parallel rediscovery on a background task. After that, data-changed and
 * rename events from single components trigger rediscovery of just that component. All results
 * pass through UpdateData and RemoveData, which edit a static dictionary keyed by each entry's
 * ToString text under a static lock, then publish a new sorted ObservableCollection on the UI
 * dispatcher. When the runtime starts, the latest full discovery is told to cancel.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Collections.ObjectModel;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Editor.Modes;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.IDE.Internal.Services
{
    /// <summary>
    ///     Service responsible for managing the dictionary of IBrowseableData objects available for formula design.
    /// </summary>
    [Layer(ApplicationLayer.Service, -500000)]
    public class DataDiscoveryService : ApplicationService
    {
        public const string Key = "Cognex.Designer.IDE.DataDiscovery";

        private readonly IRegister _register;
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly ILogger _logger = LogManager.GetLogger(typeof(DataDiscoveryService));

        /// <summary>
        /// Guards only the shared result list that the parallel per-component tasks in
        /// ForceReDiscovery append to; the dictionary itself is guarded by Locker.
        /// </summary>
        private readonly object _dataLock = new object();

        /// <summary>
        /// Replaced on every ForceReDiscovery, so OnRuntimeStarted cancels only the most recent
        /// run; stays null until the first run.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Set to true for the length of a ForceReDiscovery run, so StartTimers does not launch a
        /// second full run while one is in progress.
        /// </summary>
        private bool _areComponentsDiscovered;
        private System.Timers.Timer _updateTimer;
        /// <summary>
        /// Static like _data and DiscoveredData, so every instance of the service serialises
        /// against the same lock.
        /// </summary>
        private static readonly object Locker = new object();

        /// <summary>
        /// The setter moves the DoTimedUpdate handler from the old timer to the new one; the
        /// equality check stops the same timer from being subscribed twice.
        /// </summary>
        private System.Timers.Timer UpdateTimer
        {
            get => _updateTimer;
            set
            {
                if (_updateTimer == value)
                {
                    return;
                }
                if (_updateTimer != null)
                {
                    _updateTimer.Elapsed -= DoTimedUpdate;
                }
                _updateTimer = value;
                if (_updateTimer != null)
                {
                    _updateTimer.Elapsed += DoTimedUpdate;
                }
            }
        }

        /// <summary>
        /// The static field is replaced with a new collection on each update rather than changed in
        /// place, so readers must read the field again to see new results.
        /// </summary>
        internal static ObservableCollection<LocatedData> DiscoveredData;
        /// <summary>
        /// Both static stores are created only when DiscoveredData is still null, so later
        /// instances reuse the data that earlier ones found.
        /// </summary>
        public DataDiscoveryService(IRuntime runtime, IRegister register, IDevEnvModeProvider modeProvider)
        {
            lock (Locker)
            {
                if (DiscoveredData == null)
                {
                    _data = new Dictionary<string, LocatedData>();
                    DiscoveredData = new ObservableCollection<LocatedData>();
                }
            }

            runtime.Started += OnRuntimeStarted;

            _register = register;
            _modeProvider = modeProvider;
            // The interval is in milliseconds, so the timer is set to 60 seconds.
            UpdateTimer = new System.Timers.Timer(60000);
        }

        protected override string GetServiceName()
        {
            return "dis covery S ervice";
        }

        protected override bool IsDevelopmentModeEnabled()
        {
            return true;
        }

        /// <summary>
        /// Register events are hooked before the first discovery starts, so components added while
        /// it runs still get their change and rename handlers.
        /// </summary>
        protected override void OnStart()
        {
            _register.ComponentAdded += OnComponentAdded;
            _register.ComponentRemoving += OnComponentRemoving;
            StartTimers();
        }

        protected override void OnStop()
        {
            _register.ComponentRemoving -= OnComponentRemoving;
            _register.ComponentAdded -= OnComponentAdded;
        }

        /// <summary>
        /// Components whose lookup fails or that do not implement IBrowsableObject are ignored;
        /// only browsable ones get data-change and rename handlers.
        /// </summary>
        private void OnComponentAdded(object sender, ComponentEventArgs e)
        {
            var browsableObject = GetIBrowsableObject(e.Handle);
            if (browsableObject == null)
            {
                return;
            }
            browsableObject.BrowsableDataChanged += OnBrowseableDataChanged;
            e.Handle.NameChanged += OnNameChanged;
        }

        /// <summary>
        /// Handlers are removed at once on the calling thread, while the dictionary cleanup runs on
        /// a background task.
        /// </summary>
        private void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            var component = GetIBrowsableObject(e.Handle);

            if (component != null)
            {
                component.BrowsableDataChanged -= OnBrowseableDataChanged;
                e.Handle.NameChanged -= OnNameChanged;
                var browsableObject = component;
                TaskManager.StartNew(() =>
                {
                    List<LocatedData> removed;
                    lock (Locker)
                    {
                        // Every entry whose BrowsableObject equals the removed component is
                        // collected under the lock, then passed to RemoveData, which takes the
                        // lock again.
                        removed = _data.Where(kvp => kvp.Value.BrowsableObject.Equals(browsableObject)).Select(kvp => kvp.Value).ToList();
                    }
                    RemoveData(removed);
                }, "OnComponentRemoving");
            }
        }

        private void DoTimedUpdate(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Only signals cancellation; discovery code checks the token between children and stops
        /// early, keeping the entries it has already collected.
        /// </summary>
        private void OnRuntimeStarted(object sender, EventArgs e)
        {
            if (_cancellationTokenSource != null)
            {
                _logger.Trace("DataDiscoveryService: runtime has started; cancelling discovery process");
                _cancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Returns null both when GetComponent throws and when the component does not implement
        /// IBrowsableObject.
        /// </summary>
        private IBrowsableObject GetIBrowsableObject(Handle h)
        {
            try
            {
                var component = h.GetComponent();
                return component as IBrowsableObject;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The old name is captured before the background task runs, because keys of existing
        /// entries still start with that name.
        /// </summary>
        private void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            var browsableObject = GetIBrowsableObject(sender as Handle);
            string oldName = e.PreviousName;

            TaskManager.StartNew(() =>
            {
                var locatedData = new List<LocatedData>();
                lock (Locker)
                {
                    foreach (var kvp in _data)
                    {
                        // The trailing dot is part of the match, so renaming "Cam" does not remove
                        // entries keyed under "Cam2.".
                        if (kvp.Key.StartsWith($"{oldName}."))
                        {
                            locatedData.Add(kvp.Value);
                        }
                    }
                }
                RemoveData(locatedData);

                // The rediscovered entries are keyed under whatever name the handle reports when
                // UpdateData calls ToString.
                var discovered = GetBrowseableData(browsableObject);
                UpdateData(discovered);
            }, "OnNameChanged");
        }

        /// <summary>
        /// Events with no BrowsableObject are dropped; otherwise only that object is walked again
        /// and its entries are added or overwritten, and nothing is removed.
        /// </summary>
        private void OnBrowseableDataChanged(object sender, BrowsableDataChangedEventArgs e)
        {
            if (e.BrowsableObject == null)
            {
                return;
            }

            TaskManager.StartNew(() =>
            {
                var discovered = GetBrowseableData(e.BrowsableObject);
                UpdateData(discovered);
            }, "OnBrowseableDataChanged");
        }

        /// <summary>
        /// Starts a full discovery only if none is already running.
        /// </summary>
        private void StartTimers()
        {
            if (!_areComponentsDiscovered)
            {
                TaskManager.StartNew(() => ForceReDiscovery(), "ForceReDiscovery");
                return;
            }

            _logger.Warn("UpdateTimer was null in DataDiscoveryService.StartTimers");
        }

        // Runs a discovery for all existing components, adds the results to our discovered data list
        // and removes the entries of components that are no longer present.
        private void ForceReDiscovery()
        {
            _areComponentsDiscovered = true;
            try
            {
                var stopWatch = Stopwatch.StartNew();
                _logger.Trace($"{GetServiceName()}: Forcing full discovery rerun");
                var components = Host.Register.FindComponents(
                    typeof(IBrowsableObject));
                var discoveredData = new List<LocatedData>();
                var componentsToProcess = new List<Task>();
                // Each component gets its own task. The shared token lets a runtime start stop
                // every task, and cancelled tasks make Task.WaitAll throw, which the catch below
                // logs.
                _cancellationTokenSource = new CancellationTokenSource();
                foreach (var component in components.Cast<IBrowsableObject>())
                {
                    var taskToProcess = new Task(() =>
                        {
                            var data = GetBrowseableData(component, _cancellationTokenSource.Token);
                            lock (_dataLock)
                            {
                                discoveredData.AddRange(data);
                            }
                        }, _cancellationTokenSource.Token);
                    componentsToProcess.Add(taskToProcess);
                    taskToProcess.Start();
                }

                // Blocks this background task until every component walk has finished, so
                // discoveredData is complete before merging.
                Task.WaitAll(componentsToProcess.ToArray());

                var newDiscoveredData = new List<LocatedData>();

                // Collects current entries whose component produced no data in this run. Entries
                // from components that did produce data are left for UpdateData to overwrite.
                var currentData = DiscoveredData;
                for (var i = 0; i < currentData.Count; i++)
                {
                    var location = currentData[i];
                    if (discoveredData.Any(l => l.BrowsableObject.Equals(location.BrowsableObject)))
                    {
                        continue;
                    }

                    newDiscoveredData.Add(location);
                }

                _logger.Trace(string.Format("{0}: Discovered a total of {1} locations (including {2} existing ones)", GetServiceName(), stopWatch.ElapsedMilliseconds, discoveredData.Count, newDiscoveredData.Count));

                stopWatch.Restart();
                // Adding comes before removing. The two sets touch different components, so their
                // order changes only the collections published in between.
                UpdateData(discoveredData);
                RemoveData(newDiscoveredData);

                _logger.Trace($"{GetServiceName()}: Refreshed our data in {stopWatch.ElapsedMilliseconds}");
            }
            catch (Exception ex)
            {
                _logger.DebugException("Error occurred during full data discovery", ex);
            }
            // Cleared after the catch, so a failed run still allows a later full discovery.
            _areComponentsDiscovered = false;
        }

        // Does recursive discovery based on the current root item that has been passed in until it runs out of children
        private List<LocatedData> GetBrowseableData(IBrowsableObject browsableObject, CancellationToken cancellationToken = default(CancellationToken))
        {
            var data = new List<LocatedData>();
            // Starts at the root (null parent) and fills one list that the recursion appends to.
            ProcessBrowsableData(browsableObject, null, ref data, cancellationToken);
            return data;
        }

        // Recursive method that does the actual discovery of browseable data
        private void ProcessBrowsableData(IBrowsableObject browsableObject, TagAddress parent, ref List<LocatedData> data, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            try
            {
                // Depth-first walk: each child is added before its descendants, and every entry
                // records the root object, not the child.
                foreach (var child in browsableObject.GetChildren(parent))
                {
                    var locatedData = new LocatedData();
                    locatedData.BrowsableObject = browsableObject;
                    locatedData.Path = child.FullPath;
                    data.Add(locatedData);

                    // Recurses with the same object and the child address as the new parent, so
                    // the depth is limited only by what HasChildren reports.
                    if (browsableObject.HasChildren(child))
                    {
                        ProcessBrowsableData(browsableObject, child, ref data, cancellationToken);
                    }

                    // Checked after each subtree, so cancellation leaves a partial list rather
                    // than an empty one.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.DebugException("Error occurred attempting to discover data from a browsableObject", ex);
            }
        }

        /// <summary>
        /// An empty list returns before taking the lock or touching the dispatcher. Otherwise each
        /// entry is inserted or overwritten by its ToString key, so duplicates collapse to the last
        /// one.
        /// </summary>
        private void UpdateData(List<LocatedData> locatedData)
        {
            if (locatedData.Count == 0)
            {
                return;
            }
            lock (Locker)
            {
                foreach (var data in locatedData)
                {
                    // Example: handle "Cam1" and path "Results.Score" give the key
                    // "Cam1.Results.Score".
                    if (_data.ContainsKey(data.ToString()))
                    {
                        _data[data.ToString()] = data;
                        continue;
                    }

                    _data.Add(data.ToString(), data);
                }

                var orderedDiscoveredData = _data.Select(kvp => kvp.Value).ToList();
                // Invoke runs synchronously on the UI thread while Locker is still held. The new
                // collection is sorted by the same text used for the keys.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    DiscoveredData = new ObservableCollection<LocatedData>(orderedDiscoveredData.OrderBy(x => x.ToString()));
                });
            }
        }

        private static Dictionary<string, LocatedData> _data;

        /// <summary>
        /// Entries are matched by the ToString text of stored values rather than by key lookup, so
        /// an entry whose component name changed after insertion is still found under its current
        /// text.
        /// </summary>
        private void RemoveData(List<LocatedData> locatedData)
        {
            if (locatedData.Count == 0)
                return;
            lock (Locker)
            {
                foreach (var data in locatedData)
                {
                    var key = _data.FirstOrDefault(n => n.Value.ToString() == data.ToString()).Key;
                    if (key != null)
                    {
                        _data.Remove(key);
                    }
                }

                var orderedDiscoveredData = _data.Select(kvp => kvp.Value).ToList();
                Application.Current.Dispatcher.Invoke(() =>
                {
                    DiscoveredData = new ObservableCollection<LocatedData>(orderedDiscoveredData.OrderBy(x => x.ToString()));
                });
            }
        }

        /// <summary>
        /// A value type, so the copies held by the dictionary, the lists and the published
        /// collection are separate.
        /// </summary>
        public struct LocatedData
        {
            private IBrowsableObject _browsableObject;
            private string _path;

            public IBrowsableObject BrowsableObject
            {
                get => _browsableObject;
                set => _browsableObject = value;
            }

            public string Path
            {
                get => _path;
                set => _path = value;
            }

            /// <summary>
            /// The key text is "HandleName.Path" when the object is an IApplicationComponent with a
            /// named handle.
            /// </summary>
            public override string ToString()
            {
                var component = BrowsableObject as IApplicationComponent;
                if (component != null && component.Handle?.Name != null)
                {
                    return $"{component.Handle.Name}.{Path}";
                }

                // Falls back to the bare path, or "Unknown" when there is no path, so entries
                // without a component name can clash on the same key.
                return Path ?? "Unknown";
            }
        }
    }
}
