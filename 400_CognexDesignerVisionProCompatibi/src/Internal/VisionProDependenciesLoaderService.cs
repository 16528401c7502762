/*
 * Decides once whether a VisionPro 9.x installation at version 9.9 or later is present and, if so,
 * initializes the MivaNix Edge Learning runtime when the service starts and shuts it down when it
 * stops. ShouldRunVisionPro99Loader caches both its answer and the detected installation in fields
 * that OnStart, OnStop and InitializeEdgeLearningTools read. The first call does the lookup and
 * later calls reuse the result. When telemetry is enabled, OnStart sends one event with the
 * decision and the versions. Failures in detection, initialization and shutdown are logged as
 * warnings rather than thrown.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Plugin;
using Cognex.Designer.VisionPro.Common;
using Cognex.Diagnostics.Logging;
using MivaNix;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.VisionPro.Compatibility.Internal
{
    /// <summary>
    /// The VisionPro compatibility feature is dependent on VisionPro 9.9 and triggers v99 loader code.
    /// </summary>
    [Layer(ApplicationLayer.Settings)]
    internal sealed class VisionProDependenciesLoaderService : ApplicationService
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(VisionProDependenciesLoaderService));

        private readonly ITelemetryService _telemetry = TelemetryServiceManager.GetInstance();

        /// <summary>
        /// Null until the first check, then holds the cached decision, which is never recomputed.
        /// </summary>
        private bool? _shouldRunVisionPro99Loader;

        private InstalledApplication _installedVisionPro;

        /// <summary>
        /// NoInlining keeps each marked method as its own JIT-compiled unit, so the types it
        /// references are resolved only when that method first runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private bool ShouldRunVisionPro99Loader()
        {
            if (!_shouldRunVisionPro99Loader.HasValue)
            {
                // Set to false before the lookup so that an exception leaves a cached false and
                // the lookup is not retried.
                _shouldRunVisionPro99Loader = false;
                try
                {
                    _installedVisionPro = VisionProDependency.GetCompatibleVersionInstalled(out string _);
                    // Accepts major 9 with minor 9 or higher: 9.9 and 9.10 give true, while 9.8,
                    // 10.0 or no installation give false.
                    _shouldRunVisionPro99Loader = _installedVisionPro != null && _installedVisionPro.Version.Major == 9 && _installedVisionPro.Version.Minor >= 9;
                }
                catch (Exception ex)
                {
                    Logger.WarnException("Failed to confirm VisionPro compatibility during startup", ex);
                }
            }

            return _shouldRunVisionPro99Loader.Value;
        }

        protected override string GetServiceName()
        {
            return "EdgeLearningDependenciesLoaderService";
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnStart()
        {
            if (_telemetry.Enabled)
            {
                _telemetry.Track(GetServiceName() + "_OnStart", new Dictionary<string, string>() {
                    { "ShouldRunVisionPro99Loader", ShouldRunVisionPro99Loader().ToString() },
                    { "VisionProVersion", _installedVisionPro != null ? _installedVisionPro.Version.ToString() : new System.Version(0,0,0).ToString() },
                    { "VisionProSupplementVersion", VisionProDependency.GetVisionProSupplementaryVersion() }
                });
            }

            if (ShouldRunVisionPro99Loader())
            {
                // Only reached when the check passed, so _installedVisionPro is non-null here.
                InitializeEdgeLearningTools();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnStop()
        {
            if (ShouldRunVisionPro99Loader())
            {
                CleanupEdgeLearningTools();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void CleanupEdgeLearningTools()
        {
            try
            {
                MivaNix.Startup.Shutdown();
            }
            catch (Exception ex)
            {
                Logger.WarnException("Failed to clean up Edge Learning tools during shutdown.", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void InitializeEdgeLearningTools()
        {
            try
            {
                // Exactly 9.9 uses the VisionPro99 key, and any later 9.x, such as 9.10, uses
                // DeepNeuralNetworkTypes.
                if (_installedVisionPro.Version.Major == 9 && _installedVisionPro.Version.Minor == 9)
                {
                    MivaNix.Startup.Initialize(MivaNix.Startup.ProductKey.VisionPro99, null, true);
                }
                else
                {
                    MivaNix.Startup.Initialize(MivaNix.Startup.ProductKey.DeepNeuralNetworkTypes, null, true);
                }
            }
            catch (Exception ex)
            {
                Logger.WarnException("Failed to initialize Edge Learning tools during startup.", ex);
            }
        }
    }
}
