using System;
using System.Linq;
using Cognex.ServiceLocator;
using Iceberg.Utils;

namespace Iceberg.InstallSource
{
    /// <summary>
    /// A runtime the product needs, installed before it when the machine lacks it or has an older version.
    /// </summary>
    public class Prerequisite : InstallationDetails
    {
        /// <param name="name">The runtime's display name, as the uninstall registry lists it.</param>
        /// <param name="productCodes">The product codes of an installed copy, or null.</param>
        /// <param name="versionRegistryPath">A registry value (key path and value name) holding the installed
        /// version, or null.</param>
        /// <param name="minimumVersion">The lowest version that satisfies the product.</param>
        public Prerequisite(string name, string[] productCodes, string versionRegistryPath, Version minimumVersion)
        {
            Name = name;
            NameWithVersion = minimumVersion == null ? name : $"{name} {minimumVersion}";
            ProductCodes = productCodes;
            VersionRegistryPath = versionRegistryPath;
            MinimumVersion = minimumVersion;
            InstallerType = InstallerType.Prerequisite;
        }

        public string VersionRegistryPath { get; }

        public Version MinimumVersion { get; }

        /// <summary>
        /// Required when no installed version reaches <see cref="MinimumVersion"/>: the version is read from
        /// the registry value when one is given, else from the product codes, else from the uninstall entries
        /// named like the runtime.
        /// </summary>
        public override bool CheckIfRequired()
        {
            var programUtils = Locator.Current.GetInstance<IProgramUtils>();
            Version installed;
            if (VersionRegistryPath != null)
                installed = programUtils.GetMinimumRequiredVersionBasedOn(VersionRegistryPath);
            else if (ProductCodes != null && ProductCodes.Length > 0)
                installed = programUtils.GetInstalledVersionBasedOn(ProductCodes);
            else
                installed = programUtils.GetVersionsOfTheInstalled(Name).Where(v => v != null).DefaultIfEmpty().Max();

            return installed == null || (MinimumVersion != null && installed < MinimumVersion);
        }
    }
}
