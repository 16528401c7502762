using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Iceberg.Data;
using Iceberg.InstallSource;
using Iceberg.ViewModel;

namespace Iceberg.Services
{
    /// <summary>Installs the product's configuration (see InstallerService).</summary>
    public interface IInstallerService
    {
        void StartExtractingResources();
        IEnumerable<InstallationDetails> GetPrerequisitesToInstall();
        IEnumerable<InstallationDetails> GetPostInstallersToInstall();
        IEnumerable<InstallationDetails> GetScriptsToInstall();
        Task<bool> HasAnythingToInstallAsync(IEnumerable<string> selectedFeatures);
        Task<PrerequisiteInstallationResult> InstallPrerequisitesAsync(bool isSilent, IObserver<Progress> progress = null, CancellationToken cancellationToken = default);
        Task<bool> InstallPostInstallItemsAsync(bool isSilent, string[] itemIdsToInstall = null, IObserver<Progress> progress = null, CancellationToken cancellationToken = default);
        Task<bool> InstallConfigurationAsync(IEnumerable<string> selectedFeatures, string location, bool isSilent = false, IObserver<Progress> progress = null, IObserver<Progress> msiProgress = null, CancellationToken cancellationToken = default);
        SilentInstallationResult InstallConfigurationSilently();
        Task<SilentInstallationResult> InstallConfigurationSilentlyAsync();
        void UpdateThePlaceHolderInArguments(InstallationDetails installationDetails);
        Task<IEnumerable<Feature>> GetFeaturesAsync();
        Task<string> GetPresetLocationAsync();
    }
}
