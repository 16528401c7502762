/*
 * Starts performance profiling in one of two ways: inside IDE test mode, or against a freshly
 * deployed debug build. It also opens result editors for the profile files that a run produces.
 * ProfileTestMode starts the profiler service and test mode, then waits for TestModeStopped, which
 * unsubscribes, stops profiling and opens editors from the stored results directory.
 * TryProfileDeployedApplication runs a chain of steps: check targets, reset a temp folder, confirm
 * and save, deploy, and launch the deployed executable with profiler arguments. The chain stops at
 * the first failing step, and the host is shut down only after a successful launch. TargetNames
 * must be set before either profiling path is used.
 */
using System;
using System.Composition;
using System.IO;
using System.Linq;
using System.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.Deployer;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.PerformanceProfiler;
using Cognex.Designer.UI.Utils;
using System.Windows;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    [Export(typeof(IProfilerLauncher))]
    [Shared]
    internal class ProfilerLauncher : IProfilerLauncher
    {
        #region Fields

        /// <summary>
        /// One logger shared by every instance of the class.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ProfilerLauncher));
        private readonly IDeploymentService _deploymentService;
        private readonly IDocumentManager _documentManager;
        private readonly IHostApplication _host;
        private readonly VisionProIdeService _visionProIdeService;
        private readonly IPerformanceProfilerService _profilerService;
        private readonly IProjectDialogService _saveDialog;
        private readonly IProjectSource _projectSource;
        private readonly ITelemetryService _telemetryService;
        private readonly ITestModeController _testModeController;
        private readonly IBackgroundWaiter _backgroundWaiter;

        /// <summary>
        /// Directory passed to the most recent ProfileTestMode call; the test-mode-stopped handler
        /// reads it to find the result files.
        /// </summary>
        private string _resultsDir;
        /// <summary>
        /// Profile target names; read for the empty check and joined into the runtime's
        /// command-line arguments.
        /// </summary>
        private string[] _targetNames;

        #endregion

        #region Properties

        public string[] TargetNames
        {
            get { return _targetNames; }
            set { _targetNames = value; }
        }

        #endregion

        #region IProfilerLauncher Members
        
        /// <summary>
        /// Close all result editor documents.
        /// </summary>
        public void CloseResultDocumentEditors()
        {
            // Errors are logged and not rethrown, so a failure stops the loop and leaves any
            // remaining result editors open.
            try
            {
                Logger.Debug(@"Closing result editor documents.");
                // Copies the document list first, so closing editors does not change the
                // collection being enumerated.
                foreach (var editor in _documentManager.CurrentDocuments.ToArray())
                {
                    // Only profiler result editors are closed; every other open document is left
                    // alone.
                    if (editor is PerformanceProfilerResultsEditor)
                        _documentManager.CloseDocument(editor);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(@"Error occurred closing profiler results editors.", ex);
            }
        }

        /// <summary>
        /// Open profiling result editors (charts) for each task sequence successfully profiled in the specified directory.
        /// </summary>
        /// <param name="resultsDir">Results directory.</param>
        public void OpenResultDocumentEditors(string resultsDir)
        {
            try
            {
                // Searches the results directory and all its subdirectories for task profile
                // files, one editor per file.
                Logger.Debug(@"Opening result editor for directory:" + resultsDir);

                // open each task profile editor
                foreach (FileInfo profileResult in FileHelper.GetFilesByExtension(resultsDir, FileExtensions.TaskProfiles, SearchOption.AllDirectories))
                {
                    // A separate try per file, so one file that fails to open does not stop the
                    // others.
                    try
                    {                      
                        // The profiler service is the editor's subject; if it does not implement
                        // IApplicationComponent, the cast throws and the inner catch logs it for
                        // that file.
                        _documentManager.OpenEditor((IApplicationComponent)_profilerService, profileResult.FullName);
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorException(@"Failed to open profile result editor: " + profileResult.FullName, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures outside a single file, such as enumerating the directory.
                Logger.ErrorException(@"Error occurred opening profiling result editors.", ex);
            }
        }

        /// <summary>
        /// Profiler the current application in IDE test mode. 
        /// </summary>
        /// <param name="rootOutputDirectory">Profiling result root folder.</param>
        public void ProfileTestMode(string rootOutputDirectory)
        {
            // Stored for OnProfilingTestModeStopped, which runs later and has no other way to
            // learn the directory.
            _resultsDir = rootOutputDirectory;

            // start profiling
            _profilerService.StartProfiling(TargetNames, rootOutputDirectory);

            // start TestMode
            _testModeController.StartTestMode();

            // The handler removes itself when it runs, so each ProfileTestMode call handles
            // exactly one stop.
            _testModeController.TestModeStopped += OnProfilingTestModeStopped;
        }

        /// <summary>
        /// Profiler the currently deployed application.
        /// </summary>
        /// <param name="rootOutputDirectory">Profiling output folder.</param>
        /// <returns></returns>
        public bool TryProfileDeployedApplication(string rootOutputDirectory)
        {
            // An empty target list ends the call before telemetry, folder changes, saving or
            // deployment happen.
            if (TargetNames.Length == 0)
            {
                Logger.Error(@"No profile targets were selected to profile.");
                MessageBoxHelper.ShowError(Resources.NoProfilerTargetsWereSelected, Resources.Error);
                return false;
            }

            // Track the profile run
            _telemetryService.Track(@"PerformanceProfiler.Started");

            // prepare the profiler folder
            if (!TryResetProfilerFolder(out DirectoryInfo destinationDirectory))
                return false;

            // save the project and confirm the shutdown
            if (!ConfirmProfilingLaunch())
                return false;

            // deploy the project
            if (!TryDeployDebugApplication(destinationDirectory))
                return false;

            // launch the profiler application
            if (LaunchLocalRunTimeProfiler(rootOutputDirectory, destinationDirectory))
            {
                // request application to shut down (graceful)
                _host.Shutdown();

                // True means the runtime profiler was started and the IDE was asked to shut down.
                return true;
            }

            // The launch failed; the project may already have been saved and deployed, but the IDE
            // keeps running.
            return false;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Create or reset the performance profiler results folder.
        /// </summary>
        /// <param name="destinationDirectory">Output directory containing the results.</param>
        /// <returns></returns>
        private bool TryResetProfilerFolder(out DirectoryInfo destinationDirectory)
        {
            // The out value must be assigned on every path; it stays null when deletion fails.
            destinationDirectory = null;
            // A fixed folder under the user's temp path; if GetTempPath returns C:\Temp\, the
            // output is C:\Temp\PerformanceProfiler.
            var output = Path.Combine(Path.GetTempPath(), @"PerformanceProfiler");

            // Deletes the previous deployment in a single attempt, so any earlier profiling build
            // is discarded before redeploying.
            if (FileHelper.TryForceDelete(output, out string error, numberOfAttempts: 1))
            {
                destinationDirectory = FileHelper.SafeCreateFolder(output, out error);
                // Success is judged by an empty error message, not by the returned DirectoryInfo.
                if (string.IsNullOrEmpty(error))
                    return true;

                Logger.Error(error);
                MessageBoxHelper.ShowError(string.Format(Resources.FailedToCreateTheProfilerFolderAt0, output), Resources.Error);
            }
            else
            {
                Logger.Error(error);
                MessageBoxHelper.ShowError(string.Format(Resources.UnableToDeleteTheExistingProfilerFolderAt0, output), Resources.Error);
            }
            return false;
        }

        /// <summary>
        /// Deploy an isolated debug application to the specific output folder.
        /// </summary>
        /// <param name="destinationDirectory"><see cref="DirectoryInfo"/> class representing the file directory for the deployed build.</param>
        /// <returns></returns>
        private bool TryDeployDebugApplication(DirectoryInfo destinationDirectory)
        {
            try
            {
                // The wait indicator is disposed when the using block ends, including when Deploy
                // throws.
                using (_backgroundWaiter.Wait(Resources.Deploying))
                {
                    // Copies the IDE's deployment settings but redirects the folder to the temp
                    // profiler folder, so the user's configured deployment location is not used.
                    var options = new DeploymentSettings
                    {
                        DeploymentFolder = destinationDirectory.FullName,
                        IsShareIdeResources = _visionProIdeService.DeploymentSettings.IsShareIdeResources,
                        IsWindowedMode = _visionProIdeService.DeploymentSettings.IsWindowedMode,
                        OverwriteFolders = _visionProIdeService.DeploymentSettings.OverwriteFolders,
                        ScaleOption = _visionProIdeService.DeploymentSettings.ScaleOption,
                        DeploymentIcon = _visionProIdeService.DeploymentSettings.DeploymentIcon
                    };

                    _deploymentService.Deploy(options);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any deployment exception is logged as a warning, shown to the user, and turned
                // into false so the launch chain stops.
                Logger.WarnException(@"Project debug deployment for profiling failed.", ex);
                MessageBoxHelper.ShowException(Resources.ProjectDeploymentForProfilingFailed, ex);

                return false;
            }
        }

        private bool LaunchLocalRunTimeProfiler(string rootOutputDirectory, DirectoryInfo destinationDirectory)
        {
            try
            {
                using (_backgroundWaiter.Wait(Resources.Launching))
                {
                    // Despite its name, this holds the full path of an executable; only the top
                    // level of the folder is searched, and the first file whose extension ends in
                    // .exe is taken.
                    string profilingRunTimeDirectory = new DirectoryInfo(destinationDirectory.FullName).GetFiles().FirstOrDefault(file => file.Extension.EndsWith(".exe"))?.FullName;

                    // No executable was found in the deployment, so nothing is launched.
                    if (string.IsNullOrEmpty(profilingRunTimeDirectory))
                    {
                        Logger.Error(@"Unable to find deployed(debug) project for profiling");
                        MessageBoxHelper.ShowError(Resources.UnableToFindDeployedProjectForProfiling, Resources.Error);
                        return false;
                    }

                    // Targets A and B become "A,B" for the /t: argument.
                    string profileTargetsArg = string.Join(@",", TargetNames);

                    // For example: profiler /t:A,B /o:"C:\Out" /p:"C:\Proj\app.proj" /ch: — the
                    // output and project paths are quoted so spaces survive, while target names
                    // are not.
                    var startInfo = new ProcessStartInfo(profilingRunTimeDirectory.ToNormalizedPath(), @"profiler /t:" + profileTargetsArg + @" /o:""" + rootOutputDirectory + @""" /p:""" + _projectSource.ProjectPath.LocalPath + @""" /ch:")
                    {
                        UseShellExecute = false
                    };

                    // The launcher does not wait for the process; it reports success as soon as
                    // Start returns.
                    var process = new Process {StartInfo = startInfo};
                    process.Start();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(@"An unexpected error occurred while launching the performance profiler.", ex);
                MessageBoxHelper.ShowException(Resources.AnUnexpectedErrorOccurredWhileLaunchingThePerformanceProfiler, ex);

                return false;
            }

            return true;
        }

        private bool ConfirmProfilingLaunch()
        {
            // Only a No answer cancels; any other result goes on to saving.
            if (MessageBoxHelper.ShowWarningQuestion(Resources.StartingTheProfilerWillSaveAndShutdownCognexDesignerBefore, Resources.DesignerShutdownWarning) == MessageBoxResult.No)
                return false;

            // A false result from Save stops the launch before deployment.
            if (_saveDialog.Save())
            {
                return true;
            }

            Logger.Error(@"Profiled not launched shutting because the AppShutdown was cancelled.");
            return false;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Stop profiling and open chart editors on TestModeStop.
        /// </summary>
        private void OnProfilingTestModeStopped(object sender, EventArgs args)
        {
            // Unsubscribes first so later test mode stops no longer trigger profiling cleanup.
            _testModeController.TestModeStopped -= OnProfilingTestModeStopped;
            // Profiling is stopped before the editors are opened, so the profiler service is told
            // to finish before its result files are read.
            _profilerService.StopProfiling();

            // open each task profile editor
            WpfApplication.DoEvents();
            OpenResultDocumentEditors(_resultsDir);
        }
        
        #endregion
    }
}
