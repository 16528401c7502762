/*
 * Installs and rolls back a product configuration made of prerequisite installers, normal
 * installers chosen by selected feature IDs, post-installation installers and their child scripts.
 * Each step extracts the installer resource, picks an EXE, MSI or ZIP strategy by file extension,
 * and treats exit code 0 as success. InstallConfigurationAsync starts each installation task and
 * then steps a percentage bar while it runs. It remembers which products succeeded so that a
 * failure or cancellation can uninstall them again. The silent path chains prerequisites, all
 * features and default post-install items, and stops at the first stage that fails.
 */
namespace Iceberg.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Reactive.Subjects;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using Iceberg.Data;
    using Iceberg.Enums;
    using Iceberg.InstallerConfigurations;
    using Iceberg.InstallerConfigurations.Generated;
    using Iceberg.InstallSource;
    using Iceberg.Resources.Localization;
    using Iceberg.UserControls.MessageBoxes;
    using Iceberg.Utils;
    using Iceberg.Utils.Log;
    using Iceberg.Utils.Processes;
    using Iceberg.Utils.Resources;
    using Iceberg.ViewModel;

    /// <summary>
    /// Exported through System.Composition as one shared instance, so every importer of
    /// IInstallerService gets the same object and the same injected collaborators.
    /// </summary>
    [System.Composition.Export(typeof(IInstallerService))]
    [System.Composition.Shared]
    public class InstallerService : IInstallerService
    {
        private readonly IInstallationConfiguration _installationConfiguration;
        private readonly IFileLogger _logger;
        private readonly IResourceExtractor _resourceExtractor;
        private readonly IStarter _starter;
        private readonly IFeatureService _featureService;
        private readonly IRegistryUtils _registryUtils;
        private readonly IProgramUtils _programUtils;
        /// <summary>
        /// Delay between two one-percent progress steps: a 33-percent slice takes about 33 × 75 ms
        /// ≈ 2.5 s when the installation is still running.
        /// </summary>
        private const int UpdateFrequencyInMilliseconds = 75;

        public const string ElevationMessage = "Please start the installer with administrator privileges. If you press OK, a new application will be started and you will lose the possibility of debugging.";

        /// <summary>
        /// Marks the single installer that gets special handling: it is chosen by the
        /// "FeatureShell" feature, skipped when a newer version is installed, uninstalled by
        /// product code, and left out of rollback uninstallation.
        /// </summary>
        public const string VisionSuiteId = "Shell";

        [System.Composition.ImportingConstructor]
        public InstallerService(
            IInstallationConfiguration installationConfiguration,
            IFileLogger logger,
            IResourceExtractor resourceExtractor,
            IStarter starter,
            IFeatureService featureService,
            IRegistryUtils registryUtils,
            IProgramUtils programUtils)
        {
            this._installationConfiguration = installationConfiguration;
            this._logger = logger;
            this._resourceExtractor = resourceExtractor;
            this._starter = starter;
            this._featureService = featureService;
            this._registryUtils = registryUtils;
            this._programUtils = programUtils;
        }

        public void StartExtractingResources()
        {
            // Only the normal installers are handed over here; prerequisite, post-installation and
            // script resources are extracted on demand through ExtractResourceAsync in the methods
            // below.
            this._resourceExtractor.StartExtractingResources(this._installationConfiguration.NormalInstallers);
        }

        public IEnumerable<InstallationDetails> GetPrerequisitesToInstall()
        {
            // Materialized so that CheckIfRequired runs once per prerequisite; the caller relies
            // on a stable Count for progress percentages and for Skip on failure.
            return this._installationConfiguration.PrerequisiteInstallers
                .Where(x => x.CheckIfRequired())
                .ToList();
        }

        public IEnumerable<InstallationDetails> GetPostInstallersToInstall()
        {
            // Lazy, so CheckIfRequired is evaluated again on each enumeration;
            // InstallPostInstallItemsAsync materializes it once with ToList.
            return this._installationConfiguration.PostInstallationInstallers
                .Where(x => x.CheckIfRequired());
        }

        public IEnumerable<InstallationDetails> GetScriptsToInstall()
        {
            return this._installationConfiguration.Scripts;
        }

        /// <summary>
        /// Returns true at the first selected installer that reports at least one feature, and
        /// false when no installer is selected or none has features.
        /// </summary>
        public async Task<bool> HasAnythingToInstallAsync(IEnumerable<string> selectedFeatures)
        {
            var installers = (await this.GetInstallersToInstallAsync(selectedFeatures)).ToList();
            foreach (var installer in installers)
            {
                var features = (await this._featureService.GetFeaturesFromInstallerAsync(installer)).Count();
                if (features > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Blocks the calling thread and advances the bar by one percent every 75 ms, up to
        /// sliderStatusRatio steps past the current value. Once the installation task has run to
        /// completion, the next step jumps to the target. Example: current 33 and ratio 33 give a
        /// target of 66. A faulted or cancelled task does not shorten the loop, but a cancelled
        /// token stops it after the current report.
        /// </summary>
        private void IncreaseProgress(
            ref IObserver<Progress> progress,
            ref int currentProgress,
            ref Task<ProductInstallationResult> installation,
            string status,
            int sliderStatusRatio,
            CancellationToken cancellationToken)
        {
            int finalProgress = currentProgress + sliderStatusRatio;
            while (currentProgress < finalProgress)
            {
                currentProgress++;
                if (installation.Status == TaskStatus.RanToCompletion)
                {
                    currentProgress = finalProgress;
                }

                progress?.OnNext(Progress.FromPercenctage(currentProgress, status));
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                Thread.Sleep(UpdateFrequencyInMilliseconds);
            }
        }

        /// <summary>
        /// Mirrors IncreaseProgress downward during rollback, clamped at 0 (for example, 66 with
        /// ratio 33 goes to 33; 20 with ratio 33 goes to 0). It does not watch a cancellation
        /// token, because rollback runs with CancellationToken.None.
        /// </summary>
        private void DecreaseProgress(
            ref IObserver<Progress> progress,
            ref int currentProgress,
            ref Task<bool> uninstall,
            string status,
            int sliderStatusRatio)
        {
            int finalProgress = Math.Max(currentProgress - sliderStatusRatio, 0);
            while (currentProgress > finalProgress)
            {
                currentProgress--;
                if (uninstall.Status == TaskStatus.RanToCompletion)
                {
                    currentProgress = finalProgress;
                }

                progress?.OnNext(Progress.FromPercenctage(currentProgress, status));
                Thread.Sleep(UpdateFrequencyInMilliseconds);
            }
        }

        public async Task<PrerequisiteInstallationResult> InstallPrerequisitesAsync(bool isSilent, IObserver<Progress> progress = null, CancellationToken cancellationToken = default)
        {
            var prerequisitesToInstall = this.GetPrerequisitesToInstall().ToList();

            var nbrOfInstalledPrerequisites = 0;

            foreach (var prerequisite in prerequisitesToInstall)
            {
                // Reports the share already finished before each item starts: with four
                // prerequisites, the third begins at 100 × 2 / 4 = 50 percent.
                progress?.OnNext(Progress.FromPercenctage((int)(100.0 * nbrOfInstalledPrerequisites / prerequisitesToInstall.Count), prerequisite.Name));
               var result = await this.ExecuteInstallationAsync(prerequisite, isSilent, null, cancellationToken);
                // On failure the counter has not been incremented yet, so the returned names begin
                // with the failing prerequisite: with four items and the second failing, Skip(1)
                // returns the last three.
                if (!result.IsSuccessful)
                {
                    this._logger.LogPrerquisiteInstallationError("Cognex In-Sight 24.1.0", prerequisite.Name);
                    return PrerequisiteInstallationResult.Failed(prerequisitesToInstall
                        .Skip(nbrOfInstalledPrerequisites)
                        .Select(x => x.Name)
                        .ToArray());
                }

                nbrOfInstalledPrerequisites++;

                // Checked after the counter is incremented, so the just-installed prerequisite is
                // left out of the names reported as missing.
                if (cancellationToken.IsCancellationRequested)
                {
                    return PrerequisiteInstallationResult.Failed(prerequisitesToInstall
                        .Skip(nbrOfInstalledPrerequisites)
                        .Select(x => x.Name)
                        .ToArray());
                }
            }

            progress?.OnNext(Progress.Done());
            return PrerequisiteInstallationResult.Successful();
        }

        public async Task<bool> InstallPostInstallItemsAsync(bool isSilent, string[] itemIdsToInstall = null, IObserver<Progress> progress = null, CancellationToken cancellationToken = default)
        {
            var postInstallers = this.GetPostInstallersToInstall();

            // A null ID array means every required post-installer; otherwise only required
            // post-installers whose Id is listed are run, in configuration order.
            var postInstallersToInstall = itemIdsToInstall != null ? postInstallers.Where(x => itemIdsToInstall.Any(y => y == x.Id)).ToList() : postInstallers.ToList();

            var nbrOfInstalledPostInstallers = 0;

            foreach (var postInstaller in postInstallersToInstall)
            {
                progress?.OnNext(Progress.FromPercenctage((int)(100.0 * nbrOfInstalledPostInstallers / postInstallersToInstall.Count), postInstaller.Name));

                var result = await this.ExecuteInstallationAsync(postInstaller, isSilent, null, cancellationToken);

                if (!result.IsSuccessful)
                {
                    return false;
                }

                // Scripts are linked to their post-installer through ParentId and run only after
                // that post-installer succeeds.
                var scriptsForTheCurrentInstaller = this.GetScriptsToInstall().Where(x => x.ParentId == postInstaller.Id).ToList();
                if (scriptsForTheCurrentInstaller.Count() != 0)
                {
                    var scriptsResult = new List<bool>();
                    // Every script of the group is run even if an earlier one fails; the group is
                    // judged afterwards, and any false result aborts the remaining
                    // post-installers.
                    foreach (var scriptInstaller in scriptsForTheCurrentInstaller)
                    {
                        var installerPath = await this._resourceExtractor.ExtractResourceAsync(scriptInstaller, cancellationToken: cancellationToken);
                        scriptsResult.Add(await this.ExecuteSubTask(installerPath, cancellationToken, progress));
                    }

                    if (scriptsResult.Contains(false))
                    {
                        return false;
                    }
                }

                nbrOfInstalledPostInstallers++;
            }

            progress?.OnNext(Progress.Done());

            return true;
        }

        public async Task<bool> InstallConfigurationAsync(IEnumerable<string> selectedFeatures, string location, bool isSilent = false, IObserver<Progress> progress = null, IObserver<Progress> msiProgress = null, CancellationToken cancellationToken = default)
        {
            var installers = (await this.GetInstallersToInstallAsync(selectedFeatures)).ToList();
            var result = true;
            var currentProgress = 0;
            if (installers.Any())
            {
                // Integer division gives each installer an equal slice of the bar: three
                // installers get 33 each, so the stepped progress peaks at 99 before the final 100
                // report.
                var sliderStatusRatio = 100 / installers.Count;
                var installedProducts = new List<ProductInstallationResult>();
                // Each installer's MSI properties are resolved first, waiting on each task's
                // Result in turn, so the details passed on carry product name, code and location
                // read from the package.
                foreach (var details in installers.Select(async x => await this.ResolveMsiParameters(x)).Select(x => x.Result).ToList())
                {
                    try
                    {
                        // The task is started without being awaited so that IncreaseProgress can
                        // animate the outer bar while the MSI-level progress goes to msiProgress.
                        var installation = this.ExecuteInstallationAsync(
                            details,
                            isSilent,
                            location,
                            cancellationToken,
                            selectedFeatures,
                            progress: msiProgress);
                        this.IncreaseProgress(ref progress, ref currentProgress, ref installation, details.Name, sliderStatusRatio, cancellationToken);
                        var installationResult = await installation;
                        result &= installationResult.IsSuccessful;
                        if (!installationResult.IsSuccessful)
                        {
                            this._logger.Info(new[] { "Installation error with " + details.Name });
                            break;
                        }

                        // Only successful installations are recorded, so rollback touches exactly
                        // the products that this run installed, in installation order.
                        installedProducts.Add(installationResult);

                        if (cancellationToken.IsCancellationRequested)
                        {
                            this._logger.Info(Resources.TheInstallationHasBeenInterrupted);
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        result = false;
                        this._logger.Error(ex);
                        // The error box is shown through the WPF dispatcher because this code may
                        // run off the UI thread; the loop then stops and rollback follows.
                        Application.Current.Dispatcher.Invoke(() => ErrorBox.Show(ex));
                        break;
                    }
                }

                // Both cancellation and any failure trigger rollback; currentProgress is passed by
                // value, so the downward animation starts from where the bar stopped.
                if (cancellationToken.IsCancellationRequested || !result)
                {
                    this._logger.Info("The installation was cancelled by the user.");
                    await this.RollbackAsync(installedProducts, sliderStatusRatio, progress, currentProgress, msiProgress);
                }
            }

            // The final report is 0 after cancellation and 100 otherwise, including after a failed
            // and rolled-back run; the extracted resources are cleaned up in every case.
            progress?.OnNext(Progress.FromPercenctage(cancellationToken.IsCancellationRequested ? 0 : 100, string.Empty));
            this._resourceExtractor.CleanupResources();
            return result;
        }

        public SilentInstallationResult InstallConfigurationSilently()
        {
            // StartNew with an async lambda yields a Task<Task<SilentInstallationResult>>, so the
            // first Result waits for the inner task to be returned and the second waits for its
            // result.
            var task = Task.Factory.StartNew(async () => await this.InstallConfigurationSilentlyAsync());
            var result = task.Result.Result;
            return result;
        }

        private async Task<InstallationDetails> ResolveMsiParameters(InstallationDetails details)
        {
            // Only MSI sources are opened; other installer details are returned unchanged.
            if (details.Source.IsMsiPath())
            {
                var filePath = await this._resourceExtractor.ExtractResourceAsync(details);
                var productName = MsiTableHelper.GetPropertyValue(filePath, "ProductName");
                // Braces are stripped so that later command lines can add their own: "{ABC}"
                // becomes "ABC", which msiexec arguments elsewhere rebuild as "{ABC}".
                var productCode = MsiTableHelper.GetPropertyValue(filePath, "ProductCode")?.Trim(new char[] { '{' }).Trim(new char[] { '}' });
                var location = MsiTableHelper.GetRegistryKey(filePath, "Location");

                return InstallationDetails.FromMsiProxy(details, productName, productCode, location);
            }

            return details;
        }

        public async Task<SilentInstallationResult> InstallConfigurationSilentlyAsync()
        {
            var preRequisitesInstallationResult = await this.InstallPrerequisitesAsync(true);
            var allFeatures = await this.GetFeaturesAsync();
            // Post-install items flagged SkipPostInstallationByDefault are left out of silent
            // runs.
            var postInstallItems = this.GetPostInstallersToInstall().Where(x => !x.SkipPostInstallationByDefault).ToList();
            // The && chain short-circuits: failed prerequisites skip the configuration, and a
            // failed configuration skips the post-install items. Without a preset shared location,
            // the product default location is used.
            var installationResult = preRequisitesInstallationResult.IsSuccessful && await this.InstallConfigurationAsync(allFeatures.Select(x => x.Id), await this.GetPresetLocationAsync() ?? ProductConstants.DefaultInstallLocation, isSilent: true) &&
                await this.InstallPostInstallItemsAsync(true, postInstallItems.Select(x => x.Id).ToArray());
            this._resourceExtractor.CleanupResources();
            // The failure result always carries the prerequisite result's missing names, even when
            // the prerequisites succeeded and a later stage failed.
            return installationResult ? SilentInstallationResult.Successful() :
                SilentInstallationResult.Failed("Installation failed", preRequisitesInstallationResult.MissingPrerequisites);
        }

        private async Task<IEnumerable<InstallationDetails>> GetInstallersToInstallAsync(IEnumerable<string> selectedFeatures)
        {
            var listOfInstallers = new List<InstallationDetails>();
            foreach (var installationDetails in this._installationConfiguration.NormalInstallers)
            {
                // The VisionSuiteId installer is picked by the "FeatureShell" selection, while
                // every other installer is picked by the feature service; configuration order is
                // kept.
                if ((installationDetails.Id == InstallerService.VisionSuiteId && selectedFeatures.Contains("FeatureShell")) ||
                    await this._featureService.ContainsIndependentFeatureAsync(installationDetails, false, selectedFeatures))
                {
                    listOfInstallers.Add(installationDetails);
                }
            }

            return listOfInstallers;
        }

        private async Task RollbackAsync(List<ProductInstallationResult> installedProducts, int sliderStatusRatio, IObserver<Progress> progress, int currentProgress, IObserver<Progress> msiProgress)
        {
            // OrderBy on a boolean key puts false first and is stable, so VisionSuiteId entries
            // come last and the others keep their installation order.
            foreach (var installedProduct in installedProducts.OrderBy(x => x.InstallationDetails.Id == InstallerService.VisionSuiteId))
            {
                // The VisionSuiteId product is never uninstalled here. A message is logged only
                // when no other adapter uses it, stating that a custom action will remove it.
                if (installedProduct.InstallationDetails.Id == InstallerService.VisionSuiteId)
                {
                    if (!this._programUtils.IsVisionSuiteUsedByAnotherAdapter())
                    {
                        this._logger.Info($"{installedProduct.InstallationDetails.Name} will be removed by a custom action after Adapters' rollback.");
                    }
                }
                else if (installedProduct.InstallationDetails.ProductCodes == null || installedProduct.InstallationDetails.ProductCodes.Length == 0)
                {
                    this._logger.Error($"There is no Product code to {installedProduct.InstallationDetails.NameWithVersion} thus uninstall of this module is not feasible!");
                }
                else
                {
                    // The uninstallation task is started first so that DecreaseProgress can
                    // animate the bar while it runs. The original installer path and the Silent
                    // flag from the details are reused.
                    var uninstallation = this.UninstallProductAsync(installedProduct.InstallationPath, installedProduct.InstallationDetails.Silent, installedProduct.InstallationDetails, CancellationToken.None, msiProgress);
                    this.DecreaseProgress(ref progress, ref currentProgress, ref uninstallation, installedProduct.InstallationDetails.Name, sliderStatusRatio);
                    await uninstallation;
                }
            }
        }

        /// <summary>
        /// Mutates the shared details object. Once the {FeaturesToInstall} token is replaced it is
        /// gone, so later calls leave the arguments unchanged.
        /// </summary>
        public void UpdateThePlaceHolderInArguments(InstallationDetails installationDetails)
        {
            installationDetails.Arguments = installationDetails.Arguments?.Replace("{FeaturesToInstall}", installationDetails.FeaturesToInstall);
            installationDetails.SilentArguments = installationDetails.SilentArguments?.Replace("{FeaturesToInstall}", installationDetails.FeaturesToInstall);
        }

        private string GetArgumentsFromCommandLine(InstallationDetails installationDetails)
        {
            // A null result means the command line says nothing about this installer, and the
            // configured arguments apply.
            if (CommandLineArgumentsChecker.CommandLineArguments == null ||
                CommandLineArgumentsChecker.CommandLineArguments.Count == 0 ||
                installationDetails.CommandLineId == null)
            {
                return null;
            }

            // Each CommandLineId is mapped to the first command-line entry with a matching Id, and
            // only the first ID's result is returned. An empty-string argument tells
            // InstallProductAsync to skip the installer.
            var commandLineArguments = installationDetails.CommandLineId.Select(commandLineId => CommandLineArgumentsChecker.CommandLineArguments.FirstOrDefault(i =>
                commandLineId.Equals(i.Id))?.Argument);
            return commandLineArguments.FirstOrDefault();
        }

        private async Task<bool> InstallProductAsync(
            string installerPath,
            InstallationDetails installationDetails,
            bool isSilent,
            IEnumerable<Feature> featuresToInstall,
            IEnumerable<Feature> allFeatures,
            string installLocation,
            CancellationToken cancellationToken,
            IObserver<Progress> progress = null)
        {
            this.UpdateThePlaceHolderInArguments(installationDetails);

            var argumentsFromCommandLine = this.GetArgumentsFromCommandLine(installationDetails);
            if (argumentsFromCommandLine == "")
            {
                this._logger.Info($"Installation of the {installationDetails.Name} is skipped.");
                return true;
            }

            if (installerPath.IsExePath())
            {
                progress?.OnNext(Progress.Invisible());
                // The ?? binds before +, so a missing SilentArguments gives Arguments + " /s"; for
                // example, "/v" becomes "/v /s". A command-line override replaces both the silent
                // and the normal arguments.
                string processArguments = installationDetails.SilentArguments ?? installationDetails.Arguments + " /s";
                if (argumentsFromCommandLine != null)
                {
                    processArguments = argumentsFromCommandLine;
                    installationDetails.Arguments = argumentsFromCommandLine;
                }

                var executionResult = await this._starter.ExecuteProcessAsync(
                    installerPath,
                    cancellationToken,
                    isSilent ? processArguments : installationDetails.Arguments);
                return executionResult == 0;
            }

            if (installerPath.IsMsiPath())
            {
                // Builds a quoted PRODUCTLINEFOLDER property. With Arguments "A=1", feature
                // arguments F and location D, the final line is: A=1 F PRODUCTLINEFOLDER="D". A
                // command-line override discards all of it.
                var installLocationArguement = installLocation != null ? $"PRODUCTLINEFOLDER={"\"" + installLocation + "\""}" : null;
                var productInstallationArgument = string.IsNullOrWhiteSpace(installationDetails.Arguments) ?
                    this._featureService.CreateFeatureArguments(featuresToInstall, allFeatures) :
                    $"{installationDetails.Arguments} {this._featureService.CreateFeatureArguments(featuresToInstall, allFeatures)}";
                if (installLocationArguement != null)
                {
                    productInstallationArgument = $"{productInstallationArgument} {installLocationArguement}";
                }

                if (argumentsFromCommandLine != null)
                {
                    productInstallationArgument = argumentsFromCommandLine;
                }

                var msiInstallationOptions = new MsiInstallOptions
                {
                    Arguments = productInstallationArgument,
                    LogPath = this._logger.CreateLogFilename("install", installerPath),
                    ShowMsiUi = !isSilent && progress == null
                };

                var executionResult = await this._starter.ExecuteMsiAsync(installerPath, msiInstallationOptions, progress, cancellationToken);
                return executionResult == 0;
            }

            if (installerPath.IsZipPath())
            {
                progress?.OnNext(Progress.Invisible());
                var temporaryDirectoryPath = Path.GetTempPath();
                var temporaryFolder = "content";
                var extractedFolderPath = Path.Combine(temporaryDirectoryPath, temporaryFolder);

                // The archive is expected to contain a top-level "content" folder holding
                // NameWithVersion.msi. Any leftover folder is removed first, because
                // ExtractToDirectory throws if a file already exists.
                DirectoryUtils.DeleteFolderRecursively(extractedFolderPath);
                ZipFile.ExtractToDirectory(installerPath, temporaryDirectoryPath);

                var msiFileName = installationDetails.NameWithVersion + ".msi";
                // For silent runs the reduced-UI switch /qr is swapped for the no-UI switch /qn; a
                // command-line override replaces the arguments entirely.
                var userInterfaceArguments = isSilent ? installationDetails.Arguments?.Replace("/qr", "/qn") : installationDetails.Arguments;
                if (argumentsFromCommandLine != null)
                {
                    userInterfaceArguments = argumentsFromCommandLine;
                }

                try
                {
                    var executionResult = await this._starter.ExecuteProcessAsync(
                        "msiexec",
                        cancellationToken,
                        $"/i \"{Path.Combine(extractedFolderPath, msiFileName)}\" /L*V \"{this._logger.CreateLogFilename("install", installerPath)}\" " + userInterfaceArguments);
                    return executionResult == 0;
                }
                finally
                {
                    DirectoryUtils.DeleteFolderRecursively(extractedFolderPath);
                }
            }

            this._logger.Error($"Unable to execute installer {installerPath}.");
            return false;
        }

        private async Task<bool> ExecuteSubTask(string installerPath, CancellationToken cancellationToken, IObserver<Progress> progress = null)
        {
            // The script runs with the path as the command and no arguments; success is exit code
            // 0.
            var processArguments = "";
            progress?.OnNext(Progress.Invisible());
            var executionResult = await this._starter.ExecuteProcessAsync(
                installerPath + " " + processArguments,
                cancellationToken,
                "");
            return executionResult == 0;
        }

        /// <summary>
        /// ProductCodes must be non-null in the EXE and MSI branches, since Any would throw on
        /// null. When none of the codes is installed, each branch returns true without running
        /// anything.
        /// </summary>
        private async Task<bool> UninstallProductAsync(string installerPath, bool isSilent, InstallationDetails installationDetails, CancellationToken cancellationToken, IObserver<Progress> progress = null)
        {
            if (installerPath.IsExePath())
            {
                progress?.OnNext(Progress.Invisible());
                // Silent runs use /quiet, and others use /passive, which shows progress without
                // asking questions.
                string uninstallationOptions = isSilent ? " /quiet" : " /passive";
                var processArguments = "/uninstall" + uninstallationOptions;
                var isInstalled = installationDetails.ProductCodes.Any(productCode => this._programUtils.IsInstalledBasedOn(productCode));
                if (!isInstalled)
                {
                    return true;
                }

                var executionResult = await this._starter.ExecuteProcessAsync(
                    installerPath + " " + processArguments,
                    cancellationToken,
                    "");
                return executionResult == 0;
            }

            if (installerPath.IsMsiPath())
            {
                // For the VisionSuiteId product the package is bypassed, and only the first
                // product code is removed through msiexec with logging and no UI.
                if (installationDetails.Id == InstallerService.VisionSuiteId && installationDetails.ProductCodes.Any(productCode => this._programUtils.IsInstalledBasedOn(productCode)))
                {
                    return await this.UninstallProductCodeAsync(installationDetails.ProductCodes.FirstOrDefault(), cancellationToken);
                }

                var msiInstallationOptions = new MsiInstallOptions
                {
                    LogPath = this._logger.CreateLogFilename("uninstall", installerPath),
                    ShowMsiUi = !isSilent && progress == null,
                    Uninstall = true
                };

                var isInstalled = installationDetails.ProductCodes.Any(productCode => this._programUtils.IsInstalledBasedOn(productCode));
                if (!isInstalled)
                {
                    return true;
                }

                var executionResult = await this._starter.ExecuteMsiAsync(installerPath, msiInstallationOptions, progress, cancellationToken);
                return executionResult == 0;
            }

            if (installerPath.IsZipPath())
            {
                progress?.OnNext(Progress.Invisible());
                var userInterfaceArguments = isSilent ? " /qn" : " /qb-!";
                var uninstallResult = new List<bool>();
                // Each installed product code is removed separately; codes that are not installed
                // are skipped, so an empty result list counts as success.
                foreach (var productCode in installationDetails.ProductCodes)
                {
                    var isInstalled = this._programUtils.IsInstalledBasedOn(productCode);
                    if (isInstalled)
                    {
                        var executionResult = await this._starter.ExecuteProcessAsync(
                            "msiexec",
                            cancellationToken,
                            $"/x {{{productCode}}} BLOCKREBOOT=YES " + userInterfaceArguments);
                        uninstallResult.Add(executionResult == 0);
                    }
                }

                return !uninstallResult.Contains(false);
            }

            this._logger.Error($"Unable to execute uninstall.");
            return false;
        }

        private async Task<bool> UninstallProductCodeAsync(string productCode, CancellationToken cancellationToken)
        {
            var logPath = this._logger.CreateLogFilename("uninstall", productCode);
            // The tripled braces in the interpolation emit literal braces around the trimmed code;
            // the /qn switch always makes this removal run without UI.
            var processArguments = $"/x {{{productCode}}} /L*V \"{logPath}\"";
            processArguments += " /qn";

            var executionResult = await this._starter.ExecuteProcessAsync(
                "msiexec",
                cancellationToken,
                processArguments);

            return executionResult == 0;
        }

        private async Task<ProductInstallationResult> ExecuteInstallationAsync(
            InstallationDetails installationDetails,
            bool isSilent,
            string installLocation,
            CancellationToken cancellationToken,
            IEnumerable<string> featuresToInstall = null,
            bool allowInstallComponentsSeparately = false,
            IObserver<Progress> progress = null)
        {
            // Either the caller's silent flag or the installer's own Silent setting forces silent
            // mode.
            var silentMode = isSilent || installationDetails.Silent;
            var installerPath = await this._resourceExtractor.ExtractResourceAsync(installationDetails, cancellationToken: cancellationToken);
            var allFeatures = (await this._featureService.GetFeaturesFromInstallerAsync(installationDetails, allowInstallComponentsSeparately)).ToList();
            var currentFeatures = allFeatures;
            if (featuresToInstall != null)
            {
                // A null feature list installs every feature of the installer; otherwise only
                // features whose Id was selected are kept.
                currentFeatures = allFeatures.Where(x => featuresToInstall.Any(y => x.Id == y)).ToList();
            }

            if (installationDetails.Id == InstallerService.VisionSuiteId)
            {
                var productVersion = MsiTableHelper.GetPropertyValue(installerPath, "ProductVersion");
                var installedVersions = this._programUtils.GetVersionsOfTheInstalled(installationDetails.Name, ComparisonRule.Equal);
                var isVisionSuiteInstalledWithNewVersion = true;
                if (installedVersions.Count != 0)
                {
                    installedVersions.Sort();
                    // After sorting, Last is the highest installed version. If it is newer than
                    // the package's ProductVersion, the install is skipped but reported as
                    // successful, so rollback later treats it like an installed VisionSuiteId
                    // product. Example: installed 2.1 against package 2.0 skips; an equal version
                    // proceeds.
                    isVisionSuiteInstalledWithNewVersion = installedVersions.Last() <= new Version(productVersion);
                }

                if (!isVisionSuiteInstalledWithNewVersion)
                {
                    return ProductInstallationResult.Successful(installerPath, installationDetails);
                }
            }

            if (installationDetails.UninstallPreviousVersion)
            {
                var uninstallationSucceeded = await this.UninstallProductAsync(installerPath, silentMode, installationDetails, cancellationToken, progress);
                if (!uninstallationSucceeded)
                {
                    this._logger.Error($"Failed to uninstall product: {installationDetails.NameWithVersion}");
                    return ProductInstallationResult.Failed(installerPath, installationDetails);
                }
            }

            // Products that a selected feature replaces are removed by product code before
            // installing, and their results are ignored.
            foreach (var feature in currentFeatures)
            {
                foreach (var productToReplace in feature.ProductsToReplace)
                {
                    await this.UninstallProductCodeAsync(productToReplace.ProductCode, cancellationToken);
                }
            }

            var installationSucceeded = await this.InstallProductAsync(
                installerPath,
                installationDetails,
                silentMode,
                currentFeatures,
                allFeatures,
                installLocation,
                cancellationToken,
                progress);

            if (!installationSucceeded)
            {
                this._logger.Error($"Failed to install product: {installationDetails.NameWithVersion}");
            }

            return installationSucceeded ? ProductInstallationResult.Successful(installerPath, installationDetails) : ProductInstallationResult.Failed(installerPath, installationDetails);
        }

        public async Task<IEnumerable<Feature>> GetFeaturesAsync()
        {
            // Every normal installer is MSI-resolved first, waiting on each task's Result, so the
            // feature service sees product codes and names read from the packages.
            return await this._featureService.GetAllFeatures(this._installationConfiguration.NormalInstallers.Select(async x => await this.ResolveMsiParameters(x)).Select(x => x.Result).ToList());
        }

        public async Task<string> GetPresetLocationAsync()
        {
            // Without the shared-location setting there is no preset location, and callers fall
            // back to their own default.
            if (ProductConstants.SharedInstallLocation)
            {
                var resolvedInstallers = new List<InstallationDetails>();
                foreach (var installationDetails in this._installationConfiguration.NormalInstallers)
                {
                    // Installers are resolved one at a time with await, and the registry lookup
                    // receives them in configuration order.
                    resolvedInstallers.Add(await this.ResolveMsiParameters(installationDetails));
                }

                var sharedInstallLocation = this._registryUtils.GetSharedInstallLocation(resolvedInstallers);
                // A blank or whitespace registry value is treated the same as no preset location.
                if (string.IsNullOrWhiteSpace(sharedInstallLocation))
                {
                    return null;
                }

                return sharedInstallLocation;
            }

            return null;
        }
    }
}
