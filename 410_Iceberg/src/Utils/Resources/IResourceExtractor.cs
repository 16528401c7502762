using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Iceberg.InstallSource;

namespace Iceberg.Utils.Resources
{
    /// <summary>Extracts the installers that the installer carries to files on disk.</summary>
    public interface IResourceExtractor
    {
        /// <summary>Starts extracting these installers in the background.</summary>
        void StartExtractingResources(IEnumerable<InstallationDetails> installers);

        /// <summary>The extracted file of this installer, once it is there (extracting it if needed).</summary>
        /// <param name="priority">How urgently the caller waits for it.</param>
        Task<string> ExtractResourceAsync(InstallationDetails installer, int priority = 0, CancellationToken cancellationToken = default);

        /// <summary>Deletes the extracted files.</summary>
        void CleanupResources();
    }
}
