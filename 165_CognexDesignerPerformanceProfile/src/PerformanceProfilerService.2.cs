/*
 * Starts and stops performance profilers for named project components, either on request or
 * automatically when a deployed runtime starts with profiler target arguments. StartProfiling
 * resolves each target name to a component, builds a profiler for it through a factory, keeps it
 * in a shared list, and then starts each listed profiler with the output folder. StopProfiling
 * stops each listed profiler, disposes those that are disposable, and empties the list. OnStart
 * feeds StartProfiling from startup arguments, and OnStop calls StopProfiling, so profilers live
 * from service start to service stop.
 */
#pragma warning disable 1591

namespace Cognex.Designer.PerformanceProfiler
{
  using System;
  using System.Collections.Generic;
  using System.IO;

  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.ObjectModel;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.VisionPro.Interfaces;
  using Cognex.Designer.Utils.IO;
  using Cognex.Diagnostics.Logging;

  [Layer(ApplicationLayer.PerUser)]
  [TypeName("PerformanceProfilerService")]
  internal partial class PerformanceProfilerService
    : ProjectComponentContainerService,
      IPerformanceProfilerService
  {
    private static readonly ILogger s_log = LogManager.GetLogger(typeof(PerformanceProfilerService));
    /// <summary>
    /// Holds the profilers added by StartProfiling until StopProfiling clears them.
    /// </summary>
    private readonly ICollection<IPerformanceProfiler> _performanceProfilers = new List<IPerformanceProfiler>();

    private IEnumerable<IPerformanceProfiler> PerformanceProfilers
    {
      get { return this._performanceProfilers; }
    }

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

      if (rootOutputDirectory == string.Empty)
      {
        throw new ArgumentException("Cannot be empty.", "rootOutputDirectory");
      }

      string failureReason;
      if (!FileHelper.ValidateLocalFolderPath(rootOutputDirectory, out failureReason))
      {
        throw new ArgumentException(failureReason, "rootOutputDirectory");
      }

      // Each name is handled on its own: if a name can't be resolved or its profiler can't be
      // created, a warning is logged and that name is skipped, so the other targets are still
      // profiled.
      foreach (var profile in targetNames)
      {
        try
        {
          // Find the IApplicationComponent
          var target = this._componentHandles.GetHandle(profile).GetComponent();
          var performanceProfiler = this._performanceProfilerFactory.Create(target);
          this._performanceProfilers.Add(performanceProfiler);
        }
        catch (Exception ex)
        {
          s_log.WarnException(string.Format("Failed to create profiler for target \"{0}\"", profile), ex);
        }
      }

      // Profilers are started only after all of them are created. If a start fails, the error is
      // logged, but the profiler stays in the list and is still stopped later.
      foreach (var profile in this.PerformanceProfilers)
      {
        try
        {
          profile.Start(rootOutputDirectory);
        }
        catch (Exception ex)
        {
          s_log.ErrorException(string.Format("Failed to start profiling for target \"{0}\"", profile.TargetName), ex);
        }
      }
    }

    public void StopProfiling()
    {
      foreach (var profiler in this.PerformanceProfilers)
      {
        try
        {
          profiler.Stop();
          // If Stop throws, the catch runs and disposal is skipped for that profiler. The list is
          // cleared afterwards either way.
          var disposable = profiler as IDisposable;
          if (disposable != null)
          {
            disposable.Dispose();
          }
        }
        catch (Exception ex)
        {
          s_log.ErrorException(string.Format("Facing error while stop profiling for target \"{0}\"", profiler.TargetName), ex);
        }
      }

      this._performanceProfilers.Clear();
    }

    protected override string GetServiceName()
    {
      return "PerformanceProfilerService";
    }

    protected override void OnStart()
    {
      base.OnStart();

      // If this is not a deployed runtime, or if a profile should not be started, then exit.
      if ((!this._deploymentStatus.IsDeployed) || (!this._startupInfo.Exists(" -PerformanceProfilerTargets")))
      {
        return;
      }

      if (!this._startupInfo.Exists(" -PerformanceProfilerOutputDirectory"))
      {
        throw new AbortStartupException("Performance profiler output directory is not specified.", true);
      }

      try
      {
        // Targets are split on commas without trimming, so "A,B" gives "A" and "B", but "A, B"
        // gives "A" and " B".
        var targets = this._startupInfo.Get(" -PerformanceProfilerTargets").Split(new[] { ',' });

        // Use a unique profile folder based on the current time stamp.
        var outputRoot = Path.Combine(this._startupInfo.Get(" -PerformanceProfilerOutputDirectory"), DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));

        // The time-stamped folder is written back into startup info under
        // PerformanceProfilerResult before profiling begins.
        this._startupInfo.Add("PerformanceProfilerResult", outputRoot);
        this.StartProfiling(targets, outputRoot);
      }
      catch (Exception ex)
      {
        // Any exception here aborts startup, including StartProfiling's argument checks on the
        // output path. Failures for single targets inside StartProfiling are only logged.
        throw new AbortStartupException("Unable to start profile.", ex, true);
      }
    }

    protected override void OnStop()
    {
      base.OnStop();
      // Profilers are stopped after the base shutdown has run.
      this.StopProfiling();
    }
  }
}

#pragma warning restore 1591
