using System.Collections.Generic;
using Iceberg.InstallSource;

namespace Iceberg.InstallerConfigurations
{
    /// <summary>The product's installers, all of them and by the time they run.</summary>
    public interface IInstallationConfiguration
    {
        IEnumerable<InstallationDetails> Installers { get; }
        IEnumerable<InstallationDetails> PrerequisiteInstallers { get; }
        IEnumerable<InstallationDetails> PostInstallationInstallers { get; }
        IEnumerable<InstallationDetails> NormalInstallers { get; }
        IEnumerable<InstallationDetails> Scripts { get; }
    }
}
