using System.Collections.Generic;
using Iceberg.InstallSource;

namespace Iceberg.Utils
{
    /// <summary>What the installer reads from the registry (see RegistryUtils).</summary>
    public interface IRegistryUtils
    {
        bool IsRegistryKeyExist(string keyName);
        IEnumerable<RegistryEntry> GetOlderInstalledVersions(string upgradeCode);
        OSVersionInfo GetOSVersionInfo();
        string GetSharedInstallLocation(IEnumerable<InstallationDetails> normalInstallers);
        List<RegistryEntry> GetUninstallRegistryEntries();
        void UpdateUninstallRegistryEntries();
        string GetSubKeyValueByParsing(string fullRegistryPath);
    }
}
