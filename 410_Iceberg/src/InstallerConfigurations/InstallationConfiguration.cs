/*
 * Wraps one sequence of installer details and exposes filtered views of it by installer type.
 */
using System.Collections.Generic;
using System.Linq;
using Iceberg.InstallerConfigurations.Generated;
using Iceberg.InstallSource;

namespace Iceberg.InstallerConfigurations
{
    public class InstallationConfiguration : IInstallationConfiguration
    {
        public InstallationConfiguration(IEnumerable<InstallationDetails> installers)
        {
            // The reference is stored as given, and each filtered property below re-runs its Where
            // on every enumeration, so the views follow the source's current contents.
            Installers = installers;
        }

        public IEnumerable<InstallationDetails> Installers { get; }

        public IEnumerable<InstallationDetails> PrerequisiteInstallers => Installers.Where(x => x.InstallerType == InstallerType.Prerequisite);

        public IEnumerable<InstallationDetails> PostInstallationInstallers => Installers.Where(x => x.InstallerType == InstallerType.AfterInstallation);

        public IEnumerable<InstallationDetails> NormalInstallers => Installers.Where(x => x.InstallerType == InstallerType.Normal);

        public IEnumerable<InstallationDetails> Scripts => Installers.Where(x => x.InstallerType == InstallerType.Script);
    }
}
