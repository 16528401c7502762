/*
 * Runs performance profiling for named project components as a project service. On start, if the
 * application is deployed and startup info holds a comma-separated list of target names, it builds
 * a timestamped results folder path, stores it back into startup info and starts profiling there.
 * StartProfiling resolves each name through the register, builds a profiler with the factory, adds
 * it to a shared list and then starts every tracked profiler. StopProfiling, called from OnStop,
 * stops and disposes each tracked profiler and empties the list. Failures for a single target are
 * logged so the rest still run, while setup failures during start abort startup.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;
using System.IO;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.PerformanceProfiler
{
    [Layer(ApplicationLayer.VisionApplication)]
    [TypeName("PerformanceProfilerService")]
    internal class PerformanceProfilerService : ProjectComponentContainerService, IPerformanceProfilerService
    {
        public const string PerformanceProfilerServiceName = "PerformanceProfiler";

        private static readonly ILogger Logger = LogManager.GetLogger<PerformanceProfilerService>();

        private readonly IDeploymentStatus deploymentStatus;
        private readonly IPerformanceProfilerFactory performanceProfilerFactory;
        /// <summary>
        /// Profilers created by StartProfiling are kept until StopProfiling clears them; calling
        /// StartProfiling again without stopping keeps the earlier ones and calls Start on them
        /// again too.
        /// </summary>
        private readonly IList<IPerformanceProfiler> profilersToTrack;

        private readonly IRegister register;
        private readonly IStartupInfo startupInfo;

        /// <inheritdoc />
        public PerformanceProfilerService(
            IRegister register,
            IDeploymentStatus deploymentStatus,
            IStartupInfo startupInfo,
            IProjectOverrideConfiguration projectOverrideConfiguration,
            IProjectSource projectSource,
            IPerformanceProfilerFactory performanceProfilerFactory)
            : base(projectSource, projectOverrideConfiguration)
        {
            this.register = register;
            this.deploymentStatus = deploymentStatus;
            this.startupInfo = startupInfo;
            this.performanceProfilerFactory = performanceProfilerFactory;
            this.profilersToTrack = new List<IPerformanceProfiler>();
        }

        private IEnumerable<IPerformanceProfiler> ProfilersToTrack => profilersToTrack;
        
        public void StartProfiling(IEnumerable<string> targetNames, string rootOutputDirectory)
        {
            // All argument checks run before any target is resolved, so an invalid directory
            // leaves the tracked list unchanged; if both arguments are null, the exception names
            // rootOutputDirectory.
            if (rootOutputDirectory == null)
            {
                 throw new ArgumentNullException(nameof(rootOutputDirectory));
            }

            if (targetNames == null)
            {
                throw new ArgumentNullException(nameof(targetNames));
            }

            if (rootOutputDirectory == string.Empty)
            {
                throw new ArgumentException("Argument is empty.", nameof(rootOutputDirectory));
            }

            // It's barely and arguable that we should be checking this here in the boundary object.
            if (FileHelper.ValidateLocalFolderPath(rootOutputDirectory, out string errors) == false)
            {
                // The validation error text becomes the exception message.
                throw new ArgumentException(errors, nameof(rootOutputDirectory));
            }

            // Each name is resolved on its own; an unknown name or a factory failure is logged as
            // a warning and skipped, so the other targets are still profiled.
            foreach (var targetName in targetNames)
            {
                try
                {
                    var target = register.GetHandle(targetName).GetComponent();
                    var profilerToTrack = performanceProfilerFactory.Create(target);
                    profilersToTrack.Add(profilerToTrack);
                }
                catch (Exception ex)
                {
                    Logger.WarnException($"Could not enable performance profiling for '{targetName}'.", ex);
                }
            }

            // Starts run only after every profiler has been created, and a failed start is logged
            // without stopping the rest; the failed profiler stays in the list and is still
            // stopped later.
            foreach (var profilerToTrack in ProfilersToTrack)
            {
                try
                {
                    profilerToTrack.Start(rootOutputDirectory);
                }
                catch (Exception ex)
                {
                    Logger.ErrorException("Could not start profiling on target" + profilerToTrack.TargetName, ex);
                }
            }
        }

        public void StopProfiling()
        {
            foreach (var profilerToStop in ProfilersToTrack)
            {
                try
                {
                    profilerToStop.Stop();

                    // Profilers that implement IDisposable are released right after stopping; if
                    // Stop throws, Dispose is skipped for that profiler.
                    if (profilerToStop is IDisposable dis)
                    {
                        dis.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Logger.ErrorException("Could not stop profiling for target: " + profilerToStop.TargetName, ex);
                }
            }

            // Cleared even when some stops failed, so a later StartProfiling begins with an empty
            // list.
            profilersToTrack.Clear();
        }

        protected override string GetServiceName()
        {
            return PerformanceProfilerServiceName;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Profiling runs only for deployed applications whose startup info has the
            // PerformanceProfilerEnable entry; otherwise the service starts without profiling.
            if (deploymentStatus.IsDeployed == false)
            {
                return;
            }

            if (startupInfo.Exists("PerformanceProfilerEnable") == false)
            {
                return;
            }

            // Enabling profiling without a results location is treated as a startup error rather
            // than ignored.
            if (startupInfo.Exists("PerformanceProfilerResultsLocation") == false)
            {
                throw new AbortStartupException("Performance profiler service started without being enabled (no TimestampFile).", true);
            }

            try
            {
                // Example: an entry "CamA,CamB" yields two target names; names are not trimmed, so
                // "CamA, CamB" passes " CamB" with its leading space.
                var targetNamesToTrack = startupInfo.Get("PerformanceProfilerEnable").Split(',');
                // Each run gets its own subfolder named in yyyyMMdd_HHmmss form from local time,
                // so runs started in different seconds do not share a folder.
                var resultsLocation = Path.Combine(startupInfo.Get("PerformanceProfilerResultsLocation"), DateTime.Now.ToString("yyyyMMdd_HHmmss"));

                // The chosen folder is stored under PerformanceProfilerResultsFolder so it can be
                // read back from startup info.
                startupInfo.Add("PerformanceProfilerResultsFolder", resultsLocation);

                StartProfiling(targetNamesToTrack, resultsLocation);
            }
            catch (Exception ex)
            {
                // Any failure here, including the argument checks in StartProfiling, aborts
                // startup; per-target failures never reach this point because StartProfiling logs
                // them.
                throw new AbortStartupException($"Failed to setup performance profiling.", ex, true);
            }
        }

        protected override void OnStop()
        {
            // The base stop runs first, then every tracked profiler is stopped.
            base.OnStop();
            StopProfiling();
        }
    }
}
