/*
 * Runs the startup profiler either against test mode inside the IDE or against a freshly deployed
 * copy of the project, and opens the resulting .startupcounter files as editors. For test mode,
 * ProfileTestMode starts profiling and test mode, and the TestModeStopped handler stops profiling
 * and opens the results found under the stored output folder. For a deployed run,
 * TryProfileDeployedApplication checks the targets, recreates a temp folder, asks the user to
 * save, deploys into that folder, launches the deployed executable with profiler arguments and
 * then shuts the host application down. TargetNames is read by both paths, so it has to be set
 * before either one starts.
 */
using System;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Deployer;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
using Cognex.Designer.PerformanceProfiler;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
  /// <summary>
  /// Shared makes the container hand out one instance, so _outputRdx and TargetNames are the same
  /// for every importer.
  /// </summary>
  [Export(typeof(IProfilerLauncher))]
  [Shared]
  internal class ProfilerLauncher : IProfilerLauncher
  {
    #region --- Fields ---

    private static readonly ILogger log = LogManager.GetLogger(typeof(ProfilerLauncher));

    private readonly IDeploymentService _deploymentService;
    private readonly IDocumentManager _documentManager;
    private readonly IHostApplication _hostApplication;
    private readonly VisionProIdeService _ideService;
    private readonly IPerformanceProfilerService _profilerService;
    private readonly IProjectDialogService _projectDialogService;
    private readonly IProjectSource _projectSource;
    private readonly ITelemetryService _telemetryService;
    private readonly ITestModeController _testModeController;
    private readonly IBackgroundWaiter _waiter;

    /// <summary>
    /// The output root saved by ProfileTestMode, so that OnTestModeStopped, which runs later, knows
    /// where to look for results.
    /// </summary>
    private string _outputRdx;
    /// <summary>
    /// Target names handed to StartProfiling in test mode, or joined into the /Version argument of
    /// the deployed launch.
    /// </summary>
    private string[] _targetNames;

    #endregion --- Fields ---

    #region --- Methods ---

    /// <summary>
    /// Closes only documents whose editor is a PerformanceProfilerResultsEditor; an exception ends
    /// the loop and is logged, and any editors not yet reached stay open.
    /// </summary>
    public void CloseResultDocumentEditors()
    {
      try
      {
        log.Debug("Closing any editors for profiler results that may have been opened.");
        // A snapshot is taken so that closing documents does not change the sequence being walked.
        var doclist = _documentManager.CurrentDocuments.ToArray();
        for (var iDoc = 0; iDoc < doclist.Length; ++iDoc)
        {
          var doc = doclist[iDoc];
          if (doc is not PerformanceProfilerResultsEditor) continue;
          _documentManager.CloseDocument(doc);
        }
      }
      catch (Exception ex)
      {
        log.ErrorException("Unable to close profiler result files. They will need to be closed manually in the Startup Profiler.", ex);
      }
    }

    /// <summary>
    /// Searches resultsDir and all its subfolders for .startupcounter files and opens each one with
    /// the profiler service as subject. A failure on one file is logged and the remaining files
    /// still open, while a failure to list the folder is logged and nothing opens.
    /// </summary>
    public void OpenResultDocumentEditors(string resultsDir)
    {
      try
      {
        log.Debug("Opening any results files from profiler: " + resultsDir);
        var files = FileHelper.GetFilesByExtension(resultsDir, "*.startupcounter", SearchOption.AllDirectories);
        foreach (var file in files)
        {
          try
          {
            _documentManager.OpenEditor(_profilerService, file.FullName);
          }
          catch (Exception ex)
          {
            log.ErrorException("Unable to open Startup Profiler results file: " + file.FullName, ex);
          }
        }
      }
      catch (Exception ex)
      {
        log.ErrorException("Unable to retrieve profiler result files.", ex);
      }
    }

    public void ProfileTestMode(string rootOutputDirectory)
    {
      // Stored before anything starts, because the stop handler reads it when test mode ends.
      _outputRdx = rootOutputDirectory;
      _profilerService.StartProfiling(TargetNames, rootOutputDirectory);
      _testModeController.StartTestMode();
      // The handler removes itself when it runs, so each call is paired with one stop.
      _testModeController.TestModeStopped += OnTestModeStopped;
    }

    public bool TryProfileDeployedApplication(string rootOutputDirectory)
    {
      // An empty target list is rejected before anything is deployed or saved.
      if (TargetNames.Length <= 0)
      {
        log.Error("No profiler target names were specified.");
        MessageBoxHelper.ShowError(Properties.Resources.NoProfilerTargetsWereSelected, Properties.Resources.Error);
        return false;
      }

      // Tracked once the target check passes, before the save prompt, so runs the user later
      // cancels are still counted.
      _telemetryService.Track("Tuning.StartupProfiler", null, null);

      // Each step below returns false once it has handled its own reporting, so a false here only
      // stops the sequence.
      if (!GetTempProfileDirectory(out var tempProfileDir))
      {
        return false;
      }

      if (!SaveRequirements())
      {
        return false;
      }

      if (!DeployAppForProfiling(tempProfileDir))
      {
        return false;
      }
      if (!LaunchDeployedAppForProfiling(rootOutputDirectory, tempProfileDir))
      {
        return false;
      }

      // The IDE shuts down only after the deployed process has started, as the save prompt warned.
      _hostApplication.Shutdown();
      return true;
    }

    private bool LaunchDeployedAppForProfiling(string rootOutputDirectory, DirectoryInfo deployDir)
    {
      try
      {
        using (_waiter.Wait(Properties.Resources.Launching))
        {
          // Only the top level of the deploy folder is searched.
          var appPathFiles = new DirectoryInfo(deployDir.FullName).GetFiles();
          // First throws if no file has an .exe extension; that lands in the catch below and shows
          // the general launch error, not the not-found message.
          var fistFile = appPathFiles.First(file => file.Extension.EndsWith(".exe"));
          var appPath = fistFile.FullName;
          if (string.IsNullOrEmpty(appPath))
          {
            log.Error("Unable to locate the deployed application path for profiling.");
            MessageBoxHelper.ShowError(Properties.Resources.UnableToFindDeployedProjectForProfiling, Properties.Resources.Error);
            return false;
          }
          // For example, targets A and B become "A" and "B" on separate lines after /Version.
          var targetNames = string.Join("\n", TargetNames);
          // The root output folder and the project path are quoted so paths with spaces stay one
          // argument each.
          var startInfo = new ProcessStartInfo(appPath.ToNormalizedPath(), "/StartupProfilerMode /Version " + targetNames + " /Path \"" + rootOutputDirectory + "\" /IdeTemporaryFolder \"" + _projectSource.ProjectPath.LocalPath + "\"");
          startInfo.UseShellExecute = false;
          var process = new Process();
          process.StartInfo = startInfo;
          // The process is not waited on; the method returns as soon as it has started.
          process.Start();
        }
      }
      catch (Exception ex)
      {
        log.ErrorException("Launching the deployed application for profiling failed.", ex);
        MessageBoxHelper.ShowException(Properties.Resources.AnUnexpectedErrorOccurredWhileLaunchingThePerformanceProfiler, ex);
        return false;
      }
      return true;
    }
    /// <summary>
    /// Deploys into the temp folder. The new settings replace the folder and copy the
    /// share-resources, windowed, overwrite, scale and icon options from the IDE's current
    /// deployment settings, while any other setting keeps its default.
    /// </summary>
    private bool DeployAppForProfiling(DirectoryInfo profileTempDir)
    {
      try
      {
        using (_waiter.Wait(Properties.Resources.Deploying))
        {
          var settings = new DeploymentSettings { DeploymentFolder = profileTempDir.FullName, IsShareIdeResources = _ideService.DeploymentSettings.IsShareIdeResources, IsWindowedMode = _ideService.DeploymentSettings.IsWindowedMode, OverwriteFolders = _ideService.DeploymentSettings.OverwriteFolders, ScaleOption = _ideService.DeploymentSettings.ScaleOption, DeploymentIcon = _ideService.DeploymentSettings.DeploymentIcon };
          _deploymentService.Deploy(settings);
        }
      }
      catch (Exception ex)
      {
        log.WarnException("Code deployment done for profiling. Error: ", ex);
        MessageBoxHelper.ShowException(Properties.Resources.ProjectDeploymentForProfilingFailed, ex);
        return false;
      }
      return true;
    }

    private bool GetTempProfileDirectory(out DirectoryInfo profileTempDir)
    {
      profileTempDir = null;
      // A fixed folder under Path.GetTempPath(), so every run reuses the same location.
      var tempProfileDir = Path.Combine(Path.GetTempPath(), "deployment\\tempProfile");
      // Any folder left by an earlier run is removed first; if that fails, the user is told and
      // nothing is created or deployed.
      if (!FileHelper.TryForceDelete(tempProfileDir, out var error, 1))
      {
        log.Error(error);
        MessageBoxHelper.ShowError(string.Format(Properties.Resources.UnableToDeleteTheExistingProfilerFolderAt0, tempProfileDir), Properties.Resources.Error);
        return false;
      }

      profileTempDir = FileHelper.SafeCreateFolder(tempProfileDir, out error);
      // Success is judged by an empty error string, not by the returned folder.
      if (string.IsNullOrEmpty(error)) return true;
      log.Error(error);
      MessageBoxHelper.ShowError(string.Format(Properties.Resources.FailedToCreateTheProfilerFolderAt0, tempProfileDir), Properties.Resources.Error);
      return false;
    }

    /// <summary>
    /// Only an explicit No in the warning cancels. After that the project must be saved, and a
    /// canceled save aborts with a log entry but no message box.
    /// </summary>
    private bool SaveRequirements()
    {
      var result = MessageBoxHelper.ShowWarningQuestion(Properties.Resources.StartingTheProfilerWillSaveAndShutdownCognexDesignerBefore, Properties.Resources.DesignerShutdownWarning);
      if (result == System.Windows.MessageBoxResult.No)
      {
        return false;
      }

      if (!_projectDialogService.Save())
      {
        log.Error("Save canceled!");
        return false;
      }
      return true;
    }

    private void OnTestModeStopped(object a, EventArgs b)
    {
      // Unsubscribing first keeps one ProfileTestMode call from being handled more than once.
      _testModeController.TestModeStopped -= OnTestModeStopped;
      _profilerService.StopProfiling();

      // Process pending UI events after stopping so that events raised by the stop have been handled before the results are opened.
      WpfApplication.DoEvents();

      OpenResultDocumentEditors(_outputRdx);
    }

    #endregion --- Methods ---

    /// <inheritdoc />
    public string[] TargetNames
    {
      get { return _targetNames; }
      set { _targetNames = value; }
    }
  }
}
