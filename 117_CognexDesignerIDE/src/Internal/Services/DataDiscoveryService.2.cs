/*
 * Keeps a sorted list of data paths that components expose through IBrowsableObject while the
 * environment is in Run mode. OnStart subscribes to register events and, in Run mode, starts a
 * full Search on a background task; Search walks every browsable component in parallel and merges
 * the result. Later add, rename, data-change and removal events rescan or drop the entries for one
 * component. Every change goes through InsertData or RemoveData, which update a static dictionary
 * under _dataLock and then publish a new sorted DiscoveredData collection on the UI dispatcher.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using Timer = System.Timers.Timer;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace Cognex.Designer.IDE.Internal.Services
{
    [Layer(ApplicationLayer.Services, -500000d)]
    public class DataDiscoveryService : ApplicationService
    {
        public const string Key = "Cognex.Designer.IDE.DataDiscovery";
        
        private readonly IRegister _register;
        private readonly IDevEnvModeProvider _modeProvider;
        /// <summary>
        /// Despite its name, every trace, warning and exception in the service is logged through
        /// this one logger.
        /// </summary>
        private readonly ILogger _looperCounterLogger;
        /// <summary>
        /// Per-instance lock that only serializes the parallel search tasks appending to their
        /// shared result list.
        /// </summary>
        private readonly Object _lock = new Object();
        /// <summary>
        /// Static lock guarding the static dictionary and collection below, which all instances of
        /// the service share.
        /// </summary>
        private static readonly object _dataLock = new object();
        
        private Timer _watchTimer;
        /// <summary>
        /// Created anew by each Search; Application_Started cancels it so a scan in progress stops
        /// when the runtime starts.
        /// </summary>
        private CancellationTokenSource _searchCancellation;
        
        /// <summary>
        /// Volatile because Search sets and clears it on a background task, while
        /// DoSomethingInDevelopment reads it from the caller's thread.
        /// </summary>
        private volatile bool _isSearching;
        
        protected override string GetServiceName()
        {
            return Cognex.Designer.IDE.IDEStrings.DataDiscoveryServiceName;
        }
        
        /// <summary>
        /// One discovered entry: the component that exposes the data and the full tag path inside
        /// it. Its ToString result doubles as the dictionary key and the sort key.
        /// </summary>
        public struct LocatedData
        {
            public IBrowsableObject BrowsableObject
            {
                get;
                set;
            }

            public string Path
            {
                get;
                set;
            }

            /// <summary>
            /// Picks one of three formats. For a component whose handle is a Handle with name
            /// "Cam1" and path "Out.Score", the result is "Name: Cam1 Path: Out.Score". Without
            /// such a name it is "Locator:: SystemTag Path: Out.Score". When Path is null as well,
            /// it uses the "UnknownId::" prefix. RefreshRenamedData depends on the exact "Name: ...
            /// Path: " text.
            /// </summary>
            public override string ToString()
            {
                if ((BrowsableObject as Cognex.Designer.Core.IApplicationComponent) != null &&
                    (BrowsableObject as Cognex.Designer.Core.IApplicationComponent).Handle != null &&
                    ((BrowsableObject as Cognex.Designer.Core.IApplicationComponent).Handle as Cognex.Designer.Core.Handle).Name != null)
                {
                    return $"Name: {((BrowsableObject as Cognex.Designer.Core.IApplicationComponent).Handle as Cognex.Designer.Core.Handle).Name} Path: {Path}";
                }

                if (Path != null)
                {
                    return $"Locator:: SystemTag Path: {Path}";
                }
                else
                {
                    return $"UnknownId:: SystemTag Path: {Path}";
                }
            }
        }
        
        /// <summary>
        /// Replaced as a whole by InsertData and RemoveData, not edited in place, so readers see a
        /// new instance after each change.
        /// </summary>
        internal static ObservableCollection<LocatedData> DiscoveredData;
        /// <summary>
        /// Keyed by LocatedData.ToString, so two entries with the same name and path collapse into
        /// one.
        /// </summary>
        private static Dictionary<string, LocatedData> _locatedDataByKey;

        public DataDiscoveryService(IRuntime runtime, IRegister register, IDevEnvModeProvider modeProvider)
        {
            _looperCounterLogger =
                LogManager.GetLogger(typeof(DataDiscoveryService));
            // The collections are static, so only the first instance creates them; later instances
            // reuse the existing contents.
            lock (_dataLock)
            {
                if (DiscoveredData == null)
                {
                    _locatedDataByKey = new Dictionary<string, LocatedData>();
                    DiscoveredData = new ObservableCollection<LocatedData>();
                }
            }
            
            _register = register;
            _modeProvider = modeProvider;

            runtime.Started += Application_Started;

            // Interval is 60000 ms, one minute; the setter below wires the Elapsed handler.
            WatchTimer = new System.Timers.Timer(60000);
        }

        /// <summary>
        /// Returns early when no search has been started, since there is then no token source to
        /// cancel.
        /// </summary>
        private void Application_Started(object sender, EventArgs e)
        {
            if (_searchCancellation == null)
                return;

            _looperCounterLogger.Trace("AppStarted");
            
            _searchCancellation.Cancel();
        }

        protected override bool IsDevelopmentModeEnabled()
        {
            return true;
        }

        protected override void OnStart()
        {
            _register.ComponentAdded += ApplicationComponentManager_ComponentAdded;
            _register.ComponentRemoving += ApplicationComponentManager_ComponentRemoving;

            // DoSomethingInDevelopment checks the mode again, so this check only skips the call.
            if (_modeProvider.Mode == DevEnvMode.Run)
                DoSomethingInDevelopment();
        }

        protected override void OnStop()
        {
            _register.ComponentAdded -= ApplicationComponentManager_ComponentAdded;
            _register.ComponentRemoving -= ApplicationComponentManager_ComponentRemoving;
        }

        /// <summary>
        /// The setter moves the Elapsed handler from the old timer to the new one, so a timer is
        /// never subscribed twice; assigning the same instance does nothing.
        /// </summary>
        private Timer WatchTimer
        {
            get { return _watchTimer; }
            set
            {
                if (_watchTimer == value)
                    return;

                if (_watchTimer != null)
                    _watchTimer.Elapsed -= Evaluation_Timer_Elapsed;

                _watchTimer = value;

                if (_watchTimer != null)
                    _watchTimer.Elapsed += Evaluation_Timer_Elapsed;
            }
        }

        /// <summary>
        /// Only components that resolve to an IBrowsableObject get handlers. Others are ignored,
        /// and ComponentRemoving skips them too, so subscriptions stay balanced.
        /// </summary>
        private void ApplicationComponentManager_ComponentAdded(object sender, ComponentEventArgs e)
        {
            var iBrowsableObject = getSubject(e.Handle);
            if (iBrowsableObject == null)
                return;

            e.Handle.NameChanged += bcomponent_NameChanged;
            iBrowsableObject.BrowsableDataChanged += OnBrowsableDataChanged;
        }

        private void ApplicationComponentManager_ComponentRemoving(object sender, ComponentEventArgs e)
        {
            var iBrowsableObject = getSubject(e.Handle);
            if (iBrowsableObject == null)
                return;

            e.Handle.NameChanged -= bcomponent_NameChanged;
            iBrowsableObject.BrowsableDataChanged -= OnBrowsableDataChanged;
            
            // The scan of the dictionary runs off the caller's thread, after the handlers have
            // already been detached.
            TaskManager.StartNew(RemoveComponentData, nameof(RemoveComponentData));
            
            void RemoveComponentData()
            {
                // This runs on a background task and reads _locatedDataByKey under _dataLock, so it
                // does not race with an insert or remove that is changing the dictionary.
                List<LocatedData> toRemove;
                lock (_dataLock)
                {
                    // Matches by component identity (Equals), not by key, so it collects every
                    // path this component contributed under any name format.
                    toRemove = _locatedDataByKey.Where(kvp => kvp.Value.BrowsableObject.Equals(iBrowsableObject))
                        .Select(kvp => kvp.Value).ToList();
                }
                RemoveData(toRemove);
            } 
        }

        private void Evaluation_Timer_Elapsed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns null both when GetComponent throws and when the component is not an
        /// IBrowsableObject; callers treat both cases as "not browsable".
        /// </summary>
        private IBrowsableObject getSubject(Handle handle)
        {
            try
            {
                var iReadingComponent = handle.GetComponent();
                return iReadingComponent as IBrowsableObject;
            }
            catch
            {
                // ignored
            }

            return null;
        }

        private void bcomponent_NameChanged(object sender, NameChangedEventArgs e)
        {
            var browsableObject = getSubject(sender as Handle);
            // Read here because the background task would otherwise see the event args after the
            // handler has returned.
            var previousName = e.PreviousName;
            
            TaskManager.StartNew(() => { RefreshRenamedData(browsableObject, previousName); },
                "Renamed tag discovery");
        }

        /// <summary>
        /// Rescans only the sending component and inserts what it finds. Entries that have
        /// disappeared from that component are not removed by this path.
        /// </summary>
        private void OnBrowsableDataChanged(object sender, BrowsableDataChangedEventArgs e)
        {

            if (e.BrowsableObject == null)
                return;
            
            TaskManager.StartNew(() => { ProcessTags(e.BrowsableObject); },
                "Local tag discovery");           
        }
        
        /// <summary>
        /// Full rescan. Each browsable component gets its own task sharing one cancellation token,
        /// and the results are merged and then reconciled with DiscoveredData. Any exception,
        /// including the AggregateException that WaitAll throws when tasks are cancelled, ends the
        /// search in the catch below without inserting or removing anything.
        /// </summary>
        private void Search()
        {
            _isSearching = true;

            try
            {
                var sw = Stopwatch.StartNew();

                _looperCounterLogger.Trace($"{GetServiceName()}: Starting search.");

                var allBrowsableObjects = Host.Register.FindComponents(typeof(IBrowsableObject)).Cast<IBrowsableObject>();

                var locatedDataList = new List<LocatedData>();
                var tasks = new List<Task>();
                _searchCancellation = new CancellationTokenSource();

                foreach (var browsableObject in allBrowsableObjects)
                {
                    var task = new Task(o =>
                    {
                        var innerList = FindData((IBrowsableObject)o, _searchCancellation.Token);
                        // List<T> is not thread-safe, so the per-component results are appended
                        // under _lock.
                        lock (_lock)
                        {
                            locatedDataList.AddRange(innerList);
                        }
                        
                    }, browsableObject, _searchCancellation.Token);
                    
                    tasks.Add(task);
                    task.Start();
                }

                Task.WaitAll(tasks.ToArray());

                int i;
                LocatedData data;

                var removeList = new List<LocatedData>();

                var discovered = DiscoveredData;
                // An entry is dropped only when its component produced no path at all in this
                // scan. A component that still yields some paths keeps its stale ones too.
                for (i = 0; i < discovered.Count; i++)
                {
                    data = discovered[i];
                    
                    if (!locatedDataList.Any(l => l.BrowsableObject.Equals(data.BrowsableObject)))
                        removeList.Add(data);
                }

                _looperCounterLogger.Trace(
                    $"{GetServiceName()}: Found {locatedDataList.Count} tags and {removeList.Count} data to be removed in {sw.ElapsedMilliseconds}ms.");

                sw.Restart();

                // Insert runs first, then remove. Each call takes _dataLock and publishes its own
                // snapshot, so the UI collection is replaced twice.
                InsertData(locatedDataList);
                RemoveData(removeList);

                _looperCounterLogger.Trace(
                    $"{GetServiceName()}: Search is done in {sw.ElapsedMilliseconds}ms.");
            }
            catch (Exception)
            {
                // ignored
            }

            // Placed after the try/catch so the flag is cleared even when the search failed.
            _isSearching = false;
        }

        private List<LocatedData> FindData(IBrowsableObject browsableObject, CancellationToken cancellationToken = default(CancellationToken))
        {
            var result = new List<LocatedData>();
            CollectData(browsableObject, null, ref result, cancellationToken);
            return result;
        }

        /// <summary>
        /// Depth-first walk from tagAddress (null means the root). Each child is recorded before
        /// its own children, so a root child A with child B gives A, then B. The walk stops early
        /// on cancellation or when the mode leaves Run. Entries added before an exception stay in
        /// result, and the exception is only logged.
        /// </summary>
        private void CollectData(IBrowsableObject browsableObject, TagAddress tagAddress, ref List<LocatedData> result,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            if (cancellationToken.IsCancellationRequested)
                return;

            if (Locator.Current.GetInstance<IDevEnvModeProvider>(null).Mode != DevEnvMode.Run)
                return;

            try
            {
                // Inside the try so that errors from a component's browsing API are caught and
                // logged.
                foreach (TagAddress childTagAddress in browsableObject.GetChildren(tagAddress))
                {
                    LocatedData browsableLocatedData = new LocatedData();
                    browsableLocatedData.BrowsableObject = browsableObject;
                    browsableLocatedData.Path = childTagAddress.FullPath;
                    result.Add(browsableLocatedData);

                    if (browsableObject.HasChildren(childTagAddress))
                    {
                        CollectData(browsableObject, childTagAddress, ref result, cancellationToken);
                    }
                    
                    // Checked after each child, so a cancellation during a deep subtree also stops
                    // its siblings.
                    if (cancellationToken.IsCancellationRequested)
                        return;
                    
                    if (Locator.Current.GetInstance<IDevEnvModeProvider>(null).Mode != DevEnvMode.Run)
                        return;
                }
            }
            catch (Exception ex)
            {
                _looperCounterLogger.DebugException("BrowsableObject has error: ", ex);
            }
        }

        /// <summary>
        /// Adds each entry under its ToString key, overwriting an existing one with the same key.
        /// It then snapshots all values, sorts them by key and assigns a new collection. An empty
        /// input returns before locking and does not republish.
        /// </summary>
        private void InsertData(List<LocatedData> locatedDataList)
        {
            
            if (locatedDataList.Count == 0)
                return;
            
            lock (_dataLock)
            {
                
                foreach (var located in locatedDataList)
                {
                    if (_locatedDataByKey.ContainsKey(located.ToString()))
                        _locatedDataByKey[located.ToString()] = located;
                    else 
                        _locatedDataByKey.Add(located.ToString(), located);
                }
                
                var list = _locatedDataByKey.Select(kvp => kvp.Value).ToList();
                
                // Invoke is synchronous and runs while _dataLock is held, so the UI thread must
                // not wait on _dataLock, or the two would deadlock.
                Application.Current.Dispatcher.Invoke(
                    () =>
                    {
                        DataDiscoveryService.DiscoveredData = new ObservableCollection<LocatedData>(list.OrderBy(x => x.ToString()));
                    });
                
            }
        }

        /// <summary>
        /// Looks up each entry by comparing ToString of stored values, a linear scan per item, and
        /// then removes by key. Items not present are skipped.
        /// </summary>
        private void RemoveData(List<LocatedData> locatedDataList)
        {
            if (locatedDataList.Count == 0)
                return;
            
            lock (_dataLock)
            {
                
                foreach (var located in locatedDataList)
                {
                    var keyPair = _locatedDataByKey.FirstOrDefault(n => n.Value.ToString() == located.ToString());
                    // FirstOrDefault yields a default KeyValuePair with a null Key when nothing
                    // matched.
                    if (keyPair.Key != null)
                        _locatedDataByKey.Remove(keyPair.Key);
                }
                
                var list = _locatedDataByKey.Select(kvp => kvp.Value).ToList();

                Application.Current.Dispatcher.Invoke(
                    () =>
                    {
                        DataDiscoveryService.DiscoveredData = new ObservableCollection<LocatedData>(list.OrderBy(x => x.ToString()));
                    });
                
            }
        }

        #region Internal

        private void ProcessTags(IBrowsableObject browsableObject)
        {
            var locatedDataList = FindData(browsableObject);

            InsertData(locatedDataList);
        }

        /// <summary>
        /// Keys are rebuilt from the handle's current name, so entries stored under the old name
        /// are found by their "Name: &lt;old&gt; Path: " prefix, removed, and replaced by a fresh
        /// scan. Entries in the "Locator::" format are not matched here; the new scan overwrites
        /// them when their key is unchanged.
        /// </summary>
        private void RefreshRenamedData(IBrowsableObject browsableObject, string previousName)
        {
            var renamedList = new List<LocatedData>();

            lock (_dataLock)
            {
                foreach (var keyPair in _locatedDataByKey)
                {
                    if (keyPair.Key.StartsWith("Name: " + previousName + " Path: "))
                        renamedList.Add(keyPair.Value);
                }
            }

            RemoveData(renamedList);

            var locatedDataList = FindData(browsableObject);

            InsertData(locatedDataList);
        }

        /// <summary>
        /// Starts a full Search on a background task, but only in Run mode and only when no search
        /// is already running. An overlapping request is logged as a warning and dropped.
        /// </summary>
        private void DoSomethingInDevelopment()
        {
            if (_modeProvider.Mode != DevEnvMode.Run)
                return;

            if (_isSearching)
            {
                _looperCounterLogger.Warn("DoSomethingInDevelopment");
                return;
            }

            TaskManager.StartNew(Search, "AppMode states changed");
        }

        #endregion
    }
}
