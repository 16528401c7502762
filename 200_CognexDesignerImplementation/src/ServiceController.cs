/*
 * Starts, enables, disables, stops, loads and unloads the application's exported services as one
 * ordered set. The constructor sorts the service factories by layer and load order and may switch
 * the shared experimental settings off for this startup. StartServices walks groups of services
 * that share a layer and load order, starting each one either in turn or through
 * HandleConcurrency, and RegisterStartupService records each success with its start number in a
 * concurrent bag. When all groups and background tasks are done, AdjustLoadOrders copies the bag
 * into startedServices by start number. Enable, Disable, Load, Unload and StopServices all work
 * from that list, and the settings are restored at the end of StartServices.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Implementation
{
    /// <summary>
    /// [Shared] makes the MEF container hand out a single instance, so the started-service list and
    /// settings state below are common to every importer.
    /// </summary>
    [Export(typeof(IApplicationServiceController))]
    [Shared]
    internal class ServiceController : IApplicationServiceController
    {
        #region Private Fields

        private static readonly ILogger Log = LogManager.GetLogger(typeof(ServiceController));
        /// <summary>
        /// The injected settings object; UseDefaultExperimentalValues may clear its flags until
        /// ResetExperimentalSettings copies the saved values back.
        /// </summary>
        private readonly ExperimentalSettings initialExperimentalSettings;
        private readonly IPublisher publisher;
        private readonly IRegister register;
        private readonly IStartupInfo startupInfo;
        /// <summary>
        /// Written from parallel start loops, hence a thread-safe bag; each entry holds the start
        /// number, service name and instance, and only services whose start succeeded are added.
        /// </summary>
        private readonly ConcurrentBag<Tuple<int, string, IApplicationService>> sortServices;
        /// <summary>
        /// Successfully started services in start-number order, filled once starting finishes;
        /// Enable, Disable, Load, Unload and StopServices iterate it.
        /// </summary>
        private readonly List<Tuple<string, IApplicationService>> startedServices;
        private readonly ITelemetryService telemetryService;
        /// <summary>
        /// Same reference as the initial settings unless defaults were requested, in which case it
        /// is a separate copy holding the original flag values.
        /// </summary>
        private ExperimentalSettings currentExperimentalSettings;
        private List<ExportFactory<IApplicationService, ApplicationServiceMetadata>> services;
        private bool parallelPathTaken = false;

        #endregion

        #region Constructor

        [ImportingConstructor]
        public ServiceController(IRegister register, IPublisher publisher,
            [ImportMany] IEnumerable<ExportFactory<IApplicationService, ApplicationServiceMetadata>> services,
            ExperimentalSettings experimentalSettings, IStartupInfo startupInfo)
        {
            this.telemetryService = TelemetryServiceManager.GetInstance();
            this.initialExperimentalSettings = experimentalSettings;
            this.currentExperimentalSettings = experimentalSettings;
            this.startupInfo = startupInfo;
            this.register = register;
            this.publisher = publisher;
            this.services = new List<ExportFactory<IApplicationService, ApplicationServiceMetadata>>(services);
            // Orders by layer first, then by LoadOrder within a layer, so a service in a lower
            // layer with LoadOrder 5 still comes before a higher-layer service with LoadOrder 1.
            // List.Sort is not stable, so services with equal keys may end up in any relative
            // order.
            this.services.Sort((a1, a2) =>
            {
                int layerCompare = a1.Metadata.Layer.CompareTo(a2.Metadata.Layer);
                if (layerCompare != 0)
                {
                    return layerCompare;
                }
                return a1.Metadata.LoadOrder.CompareTo(a2.Metadata.LoadOrder);
            });

            this.sortServices = new ConcurrentBag<Tuple<int, string, IApplicationService>>();
            this.startedServices = new List<Tuple<string, IApplicationService>>();
            // The flags are saved and switched off when the startup value EXPERIMENTAL_VALUES is
            // exactly "new" or is "default" in any letter case.
            if (this.startupInfo.Exists("EXPERIMENTAL_VALUES"))
            {
                if (this.startupInfo.Get("EXPERIMENTAL_VALUES") == "new" || this.startupInfo.Get("EXPERIMENTAL_VALUES").Equals("default", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.UseDefaultExperimentalValues(this.initialExperimentalSettings);
                }
            }
            // Runs after the possible reset, so the telemetry event records the values actually
            // used for startup.
            this.TrackExperimentalSettings();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Tracks the application startup settings used with telemetry.
        /// </summary>
        private void TrackExperimentalSettings()
        {
            var data = new Dictionary<string, object>();
            // Only writable public properties are sent, each keyed by its property name.
            foreach (var prop in this.initialExperimentalSettings.GetType().GetProperties()
                .Where(p => p.CanWrite))
            {
                data.Add(prop.Name, prop.GetValue(this.initialExperimentalSettings));
            }
            this.telemetryService.Track("ApplicationStartupSettings", data, null);
        }

        private void AdjustLoadOrders()
        {
            // The bag has no order, so entries are sorted by start number rather than finish time;
            // services numbered 3, 1, 2 that finished in that order are listed as 1, 2, 3.
            var servicesSortedByName = new List<Tuple<int, string, IApplicationService>>(this.sortServices);
            servicesSortedByName.Sort((x, y) => x.Item1.CompareTo(y.Item1));
            this.startedServices.AddRange(servicesSortedByName.Select(s => new Tuple<string, IApplicationService>(s.Item2, s.Item3)));
        }

        /// <summary>
        /// Copies the injected flags into a new current-settings object, then clears five flags on
        /// the injected object so StartServices takes the sequential, ordered path.
        /// MaxDegreeOfParallelism is copied but left as it was, and ShouldLoadGroupsConcurrently is
        /// not touched.
        /// </summary>
        private void UseDefaultExperimentalValues(ExperimentalSettings experimentalSettings)
        {
            this.currentExperimentalSettings = new ExperimentalSettings();
            this.currentExperimentalSettings.MaxDegreeOfParallelism = experimentalSettings.MaxDegreeOfParallelism;
            this.currentExperimentalSettings.ShouldBackgroundLoadTasks = experimentalSettings.ShouldBackgroundLoadTasks;
            this.currentExperimentalSettings.ShouldIgnoreServicesLoadOrder = experimentalSettings.ShouldIgnoreServicesLoadOrder;
            this.currentExperimentalSettings.ShouldNotLoadDocsOnStart = experimentalSettings.ShouldNotLoadDocsOnStart;
            this.currentExperimentalSettings.ShouldParallelLoadServices = experimentalSettings.ShouldParallelLoadServices;
            this.currentExperimentalSettings.ShouldParallelLoadTasks = experimentalSettings.ShouldParallelLoadTasks;
            experimentalSettings.ShouldBackgroundLoadTasks = false;
            experimentalSettings.ShouldIgnoreServicesLoadOrder = false;
            experimentalSettings.ShouldNotLoadDocsOnStart = false;
            experimentalSettings.ShouldParallelLoadServices = false;
            experimentalSettings.ShouldParallelLoadTasks = false;
        }

        /// <summary>
        /// Starts one layer group in parallel and returns the last start number the group owns;
        /// index is captured by the lambdas, so every thread increments the same variable.
        /// </summary>
        private int HandleConcurrency(ApplicationLayerGroup layerGroup, List<Task> backgroundTasks, int index)
        {
            int startIndex = index;
            this.ParallelPathTaken = true;
            ParallelOptions po = new ParallelOptions { MaxDegreeOfParallelism = this.initialExperimentalSettings.MaxDegreeOfParallelism };
            Log.Trace($"LoadApplicationServices.ParallelThreadLoader {layerGroup.Layer}");
            // Framework-layer groups, and every group when concurrent group loading is off, use a
            // blocking Parallel.ForEach, so the next group does not begin until these finish.
            if (layerGroup.Layer == ApplicationLayer.Framework ||
                !this.initialExperimentalSettings.ShouldLoadGroupsConcurrently)
            {
                Log.Trace($"LoadApplicationServices.ParallelThreadLoader {layerGroup.Layer}");
                Parallel.ForEach(layerGroup.ServiceGroup, po, service =>
                {
                    // Services marked with UIThreadServiceAttribute, also through inheritance, are
                    // skipped here and started afterwards on the calling thread.
                    if (!AttributeManager.HasAttribute<UIThreadServiceAttribute>(service.Metadata.ServiceType, inherit: true))
                    {
                        // Interlocked.Increment gives each service a distinct start number even
                        // when several threads take numbers at once.
                        this.RegisterStartupService(service, Interlocked.Increment(ref index), this.services.Count);
                    }
                });
            }
            else
            {
                // The parallel loop runs in a task that is only collected, so later groups and
                // layers can start before this group finishes; StartServices waits on every
                // collected task.
                var serviceStartTask = Task.Run(() =>
                {
                    Parallel.ForEach(layerGroup.ServiceGroup, po, service =>
                        {
                            if (!AttributeManager.HasAttribute<UIThreadServiceAttribute>(service.Metadata.ServiceType,
                                    inherit: true))
                            {
                                this.RegisterStartupService(service, Interlocked.Increment(ref index),
                                    this.services.Count);
                            }
                        }
                    );
                });
                backgroundTasks.Add(serviceStartTask);
                serviceStartTask.ContinueWith(task =>
                {
                    Log.Trace($"Finished Starting Group in Layer {layerGroup.Layer} Count: {layerGroup.ServiceGroup.Count}");
                });
            }

            // UI-thread services start one at a time on the caller; in the background case they
            // run while the task's loop is still going and share its counter.
            foreach (var service in layerGroup.ServiceGroup.Where(service =>
                         AttributeManager.HasAttribute<UIThreadServiceAttribute>(service.Metadata.ServiceType,
                             inherit: true)))
            {
                this.RegisterStartupService(service, Interlocked.Increment(ref index), this.services.Count);
            }

            // Each service in the group takes exactly one increment, so the group uses numbers
            // startIndex+1 through startIndex+count. Returning that end keeps the next group's
            // numbers separate even while a background loop is still counting; index 4 and a group
            // of 3 give numbers 5 to 7 and return 7.
            return startIndex + layerGroup.ServiceGroup.Count;
        }

        private void ClearLoadOrders()
        {
            // Only when ShouldIgnoreServicesLoadOrder is set does every LoadOrder become 0, so
            // GetLayerGroups forms one group per layer. This changes the shared metadata objects
            // themselves.
            if (!this.initialExperimentalSettings.ShouldIgnoreServicesLoadOrder)
            {
                return;
            }

            foreach (var service in this.services)
            {
                service.Metadata.LoadOrder = 0;
            }
        }

        private IEnumerable<ApplicationLayerGroup> GetLayerGroups()
        {
            // Evaluated lazily, so grouping sees the LoadOrder values left by ClearLoadOrders.
            // Groups come out by layer, then load order: with layers A before B, the order is (A,
            // 1), (A, 2), (B, 1).
            return this.services
                .GroupBy(service => new
                {
                    service.Metadata.Layer,
                    service.Metadata.LoadOrder,
                })
                .OrderBy(a => a.Key.Layer)
                .ThenBy(b => b.Key.LoadOrder)
                .Select(n => new ApplicationLayerGroup()
                {
                    Layer = n.Key.Layer,
                    LoadOrder = n.Key.LoadOrder,
                    ServiceGroup = n.ToList(),
                });
        }

        /// <summary>
        /// Copies the five saved flags back into the injected settings object, undoing
        /// UseDefaultExperimentalValues after startup. When no defaults were requested, both
        /// arguments are the same object and it returns at once.
        /// </summary>
        private void ResetExperimentalSettings(
            ExperimentalSettings initialExperimentalSettings,
            ExperimentalSettings currentExperimentalSettings)
        {
            if (initialExperimentalSettings.Equals(currentExperimentalSettings))
            {
                return;
            }

            initialExperimentalSettings.ShouldBackgroundLoadTasks = currentExperimentalSettings.ShouldBackgroundLoadTasks;
            initialExperimentalSettings.ShouldIgnoreServicesLoadOrder = currentExperimentalSettings.ShouldIgnoreServicesLoadOrder;
            initialExperimentalSettings.ShouldParallelLoadTasks = currentExperimentalSettings.ShouldParallelLoadTasks;
            initialExperimentalSettings.ShouldNotLoadDocsOnStart = currentExperimentalSettings.ShouldNotLoadDocsOnStart;
            initialExperimentalSettings.ShouldParallelLoadServices = currentExperimentalSettings.ShouldParallelLoadServices;
        }

        /// <summary>
        /// Creates one service instance, registers it under its ServiceName, publishes it, starts
        /// it and records it; it may run on pool threads. startOrder and totalServices feed only
        /// the log line and the later ordering of startedServices.
        /// </summary>
        private void RegisterStartupService(ExportFactory<IApplicationService, ApplicationServiceMetadata> service, int startOrder, int totalServices)
        {
            Log.Trace("Loading Service: {0}", new object[]
            {
                service.Metadata.ServiceType.FullName
            });

            // Stays null if creating the export throws, so the error log then carries no name.
            string serviceName = null;
            // A millisecond reading from the system clock, not a Stopwatch; elapsed time is the
            // difference between two readings.
            var stopwatch = Cognex.Designer.Core.Internal.Process.SystemClock.GetSystemMilliseconds();
            try
            {
                var exportedService = service.CreateExport().Value;
                serviceName = exportedService.ServiceName;
                Log.Info("LoadApplicationServices ServiceStart {0} ({1} of {2})",
                    new object[]
                    {
                        exportedService.ServiceName,
                        startOrder,
                        totalServices
                    });

                this.register.RegisterComponent(exportedService, exportedService.ServiceName);
                this.publisher.PublishAll(exportedService);

                exportedService.StartService();

                // Reached only after StartService returns, so a service whose start throws is
                // never added and is later not enabled, loaded or stopped.
                this.sortServices.Add(new Tuple<int, string, IApplicationService>(startOrder, serviceName,
                    exportedService));
                var timeElapsed = Cognex.Designer.Core.Internal.Process.SystemClock.GetSystemMilliseconds() - stopwatch;
                Log.Trace(
                    "LoadApplicationServices Service {0} started in {1}",
                    new object[]
                    {
                        exportedService.ServiceName,
                        timeElapsed
                    });
                if (this.telemetryService.Enabled)
                {
                    var dimensions = new Dictionary<string, string>
                    {
                        { "ServiceType", serviceName },
                    };
                    var measurements = new Dictionary<string, double>
                    {
                        { "Time", timeElapsed },
                    };
                    // Container services also report how many child components they hold.
                    if (exportedService is ProjectComponentContainerService root)
                    {
                        measurements.Add("Count", root.ChildComponents.Count());
                    }

                    this.telemetryService.Track("LoadApplicationServices.ServiceStart", dimensions, measurements);
                }
            }
            // Re-throw AbortStartupException to abort startup
            catch (AbortStartupException ex)
            {
                Log.FatalException(ex.Message, ex);
                // On either parallel path, the rethrown exception reaches StartServices wrapped in
                // an AggregateException.
                throw;
            }
            catch (Exception exception) // If a service cannot start, log this error.
            {
                // Any other failure is logged and swallowed, so startup goes on with the next
                // service.
                SystemLog.LogStartupError(
                    string.Format("Unable to start service {0} after {1} ms",
                        serviceName, Cognex.Designer.Core.Internal.Process.SystemClock.GetSystemMilliseconds() - stopwatch), exception, serviceName);
            }
        }

        #endregion

        #region IApplicationServiceController Members

        /// <summary>
        /// Start all services, layer group by layer group.
        /// </summary>
        public void StartServices()
        {
            // Times the whole startup; WaitForBackgroundTasksIfNecessary stops it and reports the
            // total.
            var sw = Stopwatch.StartNew();
            this.ClearLoadOrders();
            var backgroundTasks = new List<Task>();
            // Start numbers begin at 1 because every path increments before use.
            int index = 0;
            foreach (var layerGroup in this.GetLayerGroups())
            {
                // Read per group from the injected settings, which may have been cleared in the
                // constructor.
                if (this.initialExperimentalSettings.ShouldParallelLoadServices)
                {
                    index = this.HandleConcurrency(layerGroup, backgroundTasks, index);
                    continue;
                }

                foreach (var service in layerGroup.ServiceGroup)
                {
                    this.RegisterStartupService(service, ++index, this.services.Count);
                }
            }

            // The bag must not be read until the background group tasks end, or services still
            // starting would be left out of startedServices.
            Task.WaitAll(backgroundTasks.ToArray());
            this.AdjustLoadOrders();
            this.WaitForBackgroundTasksIfNecessary(sw);
            // Runs last, so the cleared flags stay in effect for the whole startup.
            this.ResetExperimentalSettings(this.initialExperimentalSettings, this.currentExperimentalSettings);
        }

        /// <summary>
        /// Disable all services.
        /// </summary>
        public void Disable()
        {
            // Touches only started services; before StartServices completes the list is empty and
            // nothing changes.
            foreach (var service in this.startedServices.Select(n => n.Item2))
            {
                service.Enabled = false;
            }
        }

        /// <summary>
        /// Enable all services.
        /// </summary>
        public void Enable()
        {
            foreach (var service in this.startedServices.Select(n => n.Item2))
            {
                Log.Debug("Enabling service: {0}", new[] {service.ServiceName});
                service.Enabled = true;
            }
        }

        /// <summary>
        /// Call StopService on all the services.
        /// </summary>
        public void StopServices()
        {
            var serviceTimer = Stopwatch.StartNew();
            Exception stopError = null;
            try
            {
                // Stops in reverse start order; with three services, i = 2 is logged as 1 of 3.
                for (int i = this.startedServices.Count - 1; i >= 0; i--)
                {
                    var serviceReg = this.startedServices[i];
                    Log.Info("LoadApplicationServices ServiceStop {0} ({1} of {2})",
                        new object[]
                        {
                            serviceReg.Item1,
                            this.startedServices.Count - i,
                            this.startedServices.Count
                        });
                    // Stop the service
                    try
                    {
                        serviceReg.Item2.StopService();
                    }
                    catch (Exception ex)
                    {
                        // Only the first failure is kept; later ones are dropped, and the loop
                        // continues.
                        stopError = stopError ?? ex;
                    }
                    Log.Trace(
                        "LoadApplicationServices Service {0} stopped in {1}",
                        new object[] {serviceReg.Item1, serviceTimer.ElapsedMilliseconds});

                    // Restarting makes each logged time cover only that service's stop.
                    serviceTimer.Restart();
                }
            }
            finally
            {
                serviceTimer.Stop();
                // The list is cleared even if a StopService throws; the remaining services are
                // still stopped and the first exception is rethrown afterwards.
                this.startedServices.Clear();
            }
            if (stopError != null)
            {
                // ExceptionDispatchInfo rethrows with the original stack trace kept.
                ExceptionDispatchInfo.Capture(stopError).Throw();
            }
        }

        /// <summary>
        /// Call Load on our services which implement <see cref="IProjectComponentRoot"/>.
        /// </summary>
        public void Load()
        {
            // A snapshot in start order, so roots load in the order their services started.
            var startedProjectRoots = this.startedServices.Select(n => n.Item2).OfType<IProjectComponentRoot>()
                .ToArray();
            Log.Info("LoadApplicationServices.ProjectComponentRootLoad");
            var serviceTimer = Stopwatch.StartNew();
            foreach (IProjectComponentRoot root in startedProjectRoots)
            {
                // Each root's time is the difference of two readings of one running timer.
                long elapsedMilliseconds = serviceTimer.ElapsedMilliseconds;
                root.Load();
                Log.Debug("LoadApplicationServices.ProjectComponentRootLoaded root:{0} rootTime:{1}", new object[] {root.Name,
                    (serviceTimer.ElapsedMilliseconds - elapsedMilliseconds)});
            }

            Log.Info("LoadApplicationServices.ProjectComponentRootLoadTime {ms}",
                new object[] {serviceTimer.ElapsedMilliseconds});
        }

        /// <summary>
        /// Call Unload on our services which implement <see cref="IProjectComponentRoot"/>.
        /// </summary>
        public void Unload()
        {
            // Roots unload in reverse start order, mirroring Load.
            var startedProjectRoots = this.startedServices.Select(n => n.Item2).OfType<IProjectComponentRoot>()
                .Reverse().ToArray();
            Log.Info("LoadApplicationServices.ProjectComponentRootUnloadStarted");
            var serviceTimer = Stopwatch.StartNew();

            foreach (var root in startedProjectRoots)
            {
                var elapsedMilliseconds = serviceTimer.ElapsedMilliseconds;
                root.Unload();
                Log.Debug("LoadApplicationServices.ProjectComponentRootUnloaded root:{0} rootTime:{1}", new object[] {root.Name, (serviceTimer.ElapsedMilliseconds - elapsedMilliseconds)});
            }
        }

        public void ResetServices()
        {
        }

        #endregion

        #region Background Loading

        private void WaitForBackgroundTasksIfNecessary(Stopwatch sw)
        {
            // Used only for a warning; the wait below has no timeout.
            const int timeoutSeconds = 30;
            // Runs only if concurrent group loading or background task loading is on.
            if (!this.initialExperimentalSettings.ShouldLoadGroupsConcurrently &&
                !this.initialExperimentalSettings.ShouldBackgroundLoadTasks)
            {
                return;
            }

            var waitTasks = new List<Task>();
            // Collects the loading task of every started service that implements
            // IBackgroundLoadingService.
            waitTasks.AddRange(this.startedServices
                .Where(s => s.Item2 is IBackgroundLoadingService)
                .Select(n => (n.Item2 as IBackgroundLoadingService).GetBackgroundLoadingTask()));

            // Blocks until all finish; a faulted task makes WaitAll throw an AggregateException.
            Task.WaitAll(waitTasks.ToArray());

            sw.Stop();
            // sw started in StartServices, so the 30-second check covers the whole startup, not
            // only this wait.
            if (sw.Elapsed.TotalSeconds > timeoutSeconds)
            {
                Log.Warn(string.Format("LoadApplicationServices.BackgroundLoad exceeded {0} seconds", timeoutSeconds));
            }

            Log.Info(string.Format("LoadApplicationServices.BackgroundLoadComplete {0}", sw.Elapsed.TotalSeconds));
            if (this.telemetryService.Enabled)
            {
                this.telemetryService.Track("ServiceManager.LoadServices.Total",
                    new Dictionary<string, object>
                    {
                        {"Time", sw.Elapsed.TotalSeconds},
                    }, null);
            }
        }

        /// <summary>
        /// Becomes true once any group goes through HandleConcurrency; nothing here sets it back to
        /// false.
        /// </summary>
        internal bool ParallelPathTaken
        {
            get => this.parallelPathTaken;
            set => this.parallelPathTaken = value;
        }

        /// <summary>
        /// One batch of services sharing a layer and load order, started together by StartServices.
        /// </summary>
        private class ApplicationLayerGroup
        {
            public ApplicationLayer Layer { get; set; }
            public double LoadOrder { get; set; }
            public List<ExportFactory<IApplicationService, ApplicationServiceMetadata>>
                ServiceGroup { get; set; }
        }

        #endregion Background Loading
    }
}
