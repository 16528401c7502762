using System;
using System.Linq;
using Cognex.ServiceLocator;
using Iceberg.Localization;
using Iceberg.Utils;

namespace Iceberg.InstallSource
{
    /// <summary>When an installer runs: before the product (prerequisites), as the product, after it, or as a script.
    /// The generated product components set no type, so the default is Normal.</summary>
    public enum InstallerType
    {
        Normal,
        Prerequisite,
        AfterInstallation,
        Script
    }

    /// <summary>
    /// One installer of the product's set (an .msi or an .exe under the extracted setup files) and how to run it.
    /// </summary>
    public class InstallationDetails
    {
        public string Id { get; set; }
        public string Name { get; set; }

        /// <summary>The name the log and the rollback show; the name alone when no version is known.</summary>
        public string NameWithVersion { get; set; }

        /// <summary>The installer's path under the setup files.</summary>
        public string Source { get; set; }

        /// <summary>The wildcard of the cabinet files that go with an .msi.</summary>
        public string CabTemplate { get; set; }

        public InstallerType InstallerType { get; set; }

        public string Arguments { get; set; }
        public string SilentArguments { get; set; }
        public bool Silent { get; set; }
        public bool UninstallPreviousVersion { get; set; }

        /// <summary>The product codes under which an installed copy is found in the uninstall registry.</summary>
        public string[] ProductCodes { get; set; }

        /// <summary>The registry key whose Location value names where the product is installed.</summary>
        public string RegistryKey { get; set; }

        /// <summary>The command-line options that pass this installer its arguments (see CommandLineArgumentsChecker).</summary>
        public string[] CommandLineId { get; set; }

        /// <summary>Replaces the {FeaturesToInstall} placeholder of the arguments.</summary>
        public string FeaturesToInstall { get; set; }

        /// <summary>The installer after which this script runs.</summary>
        public string ParentId { get; set; }

        /// <summary>Whether a post-installer is left unselected (and skipped by a silent run).</summary>
        public bool SkipPostInstallationByDefault { get; set; }

        /// <summary>The localization key of the installer's description.</summary>
        public string Description { get; set; }

        public string LocalizedDescription => Description == null ? string.Empty : LocalizationManager.Translate(Description);

        public Version DisplayVersion { get; set; }

        public string[] UpgradeableComponents { get; set; } = new string[0];
        public string[] DependentComponents { get; set; } = new string[0];

        /// <summary>
        /// Whether the installer has to run: true unless one of its product codes is installed already.
        /// </summary>
        public virtual bool CheckIfRequired()
        {
            if (ProductCodes == null || ProductCodes.Length == 0)
                return true;
            var programUtils = Locator.Current.GetInstance<IProgramUtils>();
            return !ProductCodes.Any(programUtils.IsInstalledBasedOn);
        }

        /// <summary>
        /// These details with what the .msi package itself says: its product name, its product code (without
        /// braces) and the registry key of its install location; a value the package lacks keeps the given one.
        /// </summary>
        public static InstallationDetails FromMsiProxy(InstallationDetails details, string productName, string productCode, string location)
        {
            var resolved = (InstallationDetails)details.MemberwiseClone();
            resolved.Name = productName ?? details.Name;
            resolved.NameWithVersion = details.NameWithVersion ?? resolved.Name;
            if (!string.IsNullOrEmpty(productCode))
                resolved.ProductCodes = new[] { productCode };
            resolved.RegistryKey = location ?? details.RegistryKey;
            return resolved;
        }

        public override string ToString() => NameWithVersion ?? Name ?? Id;
    }
}
