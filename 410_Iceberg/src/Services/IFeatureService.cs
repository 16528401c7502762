using System.Collections.Generic;
using System.Threading.Tasks;
using Iceberg.InstallSource;
using Iceberg.ViewModel;

namespace Iceberg.Services
{
    /// <summary>The features of the product's .msi installers (see FeatureService).</summary>
    public interface IFeatureService
    {
        string CreateFeatureArguments(IEnumerable<Feature> featuresToInstall, IEnumerable<Feature> allFeatures);
        Task<bool> ContainsIndependentFeatureAsync(InstallationDetails details, bool allowInstallComponentsSeparately, IEnumerable<string> selectedFeatures);
        Task<IEnumerable<Feature>> GetFeaturesFromInstallerAsync(InstallationDetails installationDetails, bool allowComponentsToInstallSeparately = false);
        Task<IEnumerable<Feature>> GetAllFeatures(IEnumerable<InstallationDetails> installers);
    }
}
