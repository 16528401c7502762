using System.Collections.Generic;
using Iceberg.Utils.Log;
using Iceberg.Utils.Wrappers;

namespace Iceberg.Utils
{
    /// <summary>Opens the registry keys the installer reads (what <see cref="WindowRegistryManager"/> opens).</summary>
    public interface IRegistryManager
    {
        IEnumerable<IRegistryKey> GetUninstallRegistryKeys(IFileLogger logger);

        IRegistryKey GetUpgradeRegistryKey();

        IRegistryKey GetOSRegistryKey();

        IRegistryKey OpenRegistryKey(string key);
    }
}
