/*
 * Profiles project components named at startup. When the project is deployed and startup info
 * holds this service's key, OnStart reads the comma-separated target names and builds a
 * time-stamped folder under the configured root. It then passes both to StartProfiling, which
 * looks up each component in the register, creates a profiler through the factory and starts every
 * profiler in the list. Failures for a single target are logged rather than thrown, so the other
 * targets still run. OnStop calls StopProfiling, which stops and disposes each profiler and then
 * empties the shared list.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;
using System.IO;

namespace Cognex.Designer.PerformanceProfiler
{
    [Layer(ApplicationLayer.ProjectModel)]
    [TypeName("PerformanceProfilerService")]
    internal class PerformanceProfilerService : ProjectComponentContainerService, IPerformanceProfilerService
    {
        /// <summary>
        /// Serves both as the service name and as the startup info key whose value is the root
        /// output folder.
        /// </summary>
        public const string PerformanceProfilerServiceName = "PerformanceProfiler";

        private static readonly ILogger log = LogManager.GetLogger<PerformanceProfilerService>();

        private readonly IDeploymentStatus deploymentStatus;
        private readonly IPerformanceProfilerFactory perfProfilerFactory;
        /// <summary>
        /// Shared between StartProfiling, which appends, and StopProfiling, which clears it.
        /// </summary>
        private readonly IList<IPerformanceProfiler> activeProfilers;
        private readonly IRegister register;
        private readonly IStartupInfo startupInfo;

        public PerformanceProfilerService(IRegister register, IDeploymentStatus deploymentStatus, IStartupInfo startupInfo, 
            IProjectOverrideConfiguration projectOverrideConfiguration, IProjectSource projectSource,
            IPerformanceProfilerFactory performanceProfilerFactory) : base(projectSource, projectOverrideConfiguration)
        {
            this.register = register;
            this.deploymentStatus = deploymentStatus;
            this.startupInfo = startupInfo;
            this.perfProfilerFactory = performanceProfilerFactory;
            this.activeProfilers = new List<IPerformanceProfiler>();
        }


        private IEnumerable<IPerformanceProfiler> ActiveProfilers 
        { 
            get
            {
                return this.activeProfilers;
            }
        }

        /// <summary>
        /// Null arguments, an empty folder string or an invalid local folder path throw before any
        /// profiler is created. An empty list of target names creates nothing. Profilers still in
        /// the list from an earlier call are started again, because the second loop walks the whole
        /// list.
        /// </summary>
        public void StartProfiling(IEnumerable<string> targetNames, string rootOutputDirectory)
        {
            if (rootOutputDirectory == null)
            {
                throw new ArgumentNullException("rootOutputDirectory");
            }

            if (targetNames == null)
            {
                throw new ArgumentNullException("targetNames");
            }
            
            if (rootOutputDirectory == String.Empty)
            {
                throw new ArgumentException("Value cannot be empty.", "rootOutputDirectory");
            }

            string reason = null;

            if (!FileHelper.ValidateLocalFolderPath(rootOutputDirectory, out reason))
            {
                throw new ArgumentException(reason, "rootOutputDirectory");
            }

            // A name that cannot be resolved, or a component the factory rejects, is logged and
            // skipped without adding to the list.
            foreach (var targetName in targetNames)
            {
                try
                {
                    var targetComponent = this.register.GetHandle(targetName).GetComponent();

                    IPerformanceProfiler profilerForTarget = this.perfProfilerFactory.Create(targetComponent);

                    this.activeProfilers.Add(profilerForTarget);
                }
                catch (Exception ex)
                {
                    log.WarnException("Failed to create performance profiler for target named '" + targetName + "'. (The target may not implement the IDiagnosticProfiler interface or may not exist.)", ex);
                }
            }

            // A profiler whose Start throws stays in the list, so StopProfiling still stops and
            // disposes it later.
            foreach (var currProfiler in ActiveProfilers)
            {
                try
                {
                    currProfiler.Start(rootOutputDirectory);
                }
                catch (Exception ex)
                {
                    log.ErrorException("Failed to correctly start performance profiler on target: " + currProfiler.TargetName, ex);
                }
            }
        }

        public void StopProfiling()
        {
            // If Stop throws, Dispose is skipped for that profiler, but the loop moves on to the
            // rest.
            foreach (var currProfiler in ActiveProfilers)
            {
                try
                {
                    currProfiler.Stop();
                    var disposable = currProfiler as IDisposable;

                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    log.ErrorException("Failed to correctly stop performance profiler on target: " + currProfiler.TargetName, ex);
                }
            }

            // The list is cleared even when some stops failed, so those profilers are dropped
            // rather than retried.
            this.activeProfilers.Clear();
        }

        protected override string GetServiceName()
        {
            return PerformanceProfilerServiceName;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Outside a deployed project, profiling never starts from startup.
            if (!this.deploymentStatus.IsDeployed)
            {
                return;
            }
            else if (this.startupInfo.Exists(PerformanceProfilerServiceName))
            {
                // The root folder key without a target list aborts startup instead of silently
                // profiling nothing.
                if (!this.startupInfo.Exists("ProfilerTargets"))
                {
                    throw new AbortStartupException("Startup Info is missing component names. Profiling targets were not specified. Setup did not finish correctly.", true);
                }

                try
                {
                    // No trimming is done, so "A, B" yields the names "A" and " B", and the second
                    // name keeps its leading space during the register lookup.
                    var namesToProfile = this.startupInfo.Get("ProfilerTargets").Split(new char[] { ',' });
                    // The subfolder name comes from local time using the pattern
                    // yyyy-MMM-dd_HH-mm-ss, with the month written as its abbreviated name, so
                    // each startup gets its own folder.
                    string rootOutputPath = Path.Combine(this.startupInfo.Get(PerformanceProfilerServiceName), DateTime.Now.ToString("yyyy-MMM-dd_HH-mm-ss"));

                    // The chosen folder is recorded in startup info before any profiler starts.
                    startupInfo.Add("ProfilerOutputPath", rootOutputPath);

                    this.StartProfiling(namesToProfile, rootOutputPath);
                }
                catch (Exception unknownError)
                {
                    // Any failure here is wrapped as an abort, including StartProfiling's argument
                    // exceptions such as an invalid folder path, even though the message mentions
                    // only the target names.
                    throw new AbortStartupException("Failed to parse TargetNames.", unknownError, true);
                }
            }
        }

        protected override void OnStop()
        {
            // The base service stops first, and then every active profiler is stopped and
            // released.
            base.OnStop();

            this.StopProfiling();
        }
    }
}
