/*
 * Implements IRegistryManager over the Windows registry and wraps opened keys in
 * RegistryKeyWrapper. The uninstall lookup lazily yields the uninstall key from each hive and view
 * that can be opened. The other methods open one fixed or given path under HKLM.
 */
using Iceberg.Utils.Log;
using Iceberg.Utils.Wrappers;
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace Iceberg.Utils
{
    public class WindowRegistryManager : IRegistryManager
    {
        private const string UninstallRegistryPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string UpgradeRegistryPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UpgradeCodes";
        private const string OSRegistryPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        /// <summary>
        /// Yields up to four keys in this order: HKLM 32-bit, HKLM 64-bit, HKCU 32-bit, HKCU
        /// 64-bit. A base key or sub key that throws is logged as an error and skipped, and a
        /// missing sub key is logged as info and skipped.
        /// </summary>
        public IEnumerable<IRegistryKey> GetUninstallRegistryKeys(IFileLogger logger)
        {
            var registryPath = UninstallRegistryPath;
            var registryViews = new[] { RegistryView.Registry32, RegistryView.Registry64 };
            var registryHives = new[] { RegistryHive.LocalMachine, RegistryHive.CurrentUser };

            foreach (var registryHive in registryHives)
            {
                foreach (var registryView in registryViews)
                {
                    RegistryKeyWrapper baseRegistryKey;
                    RegistryKey baseKey;
                    try
                    {
                        // Opened through the remote API against this machine's own name, with the
                        // view chosen by the inner loop.
                        baseKey = RegistryKey.OpenRemoteBaseKey(registryHive, Environment.MachineName, registryView);
                        baseRegistryKey = new RegistryKeyWrapper(baseKey);
                    }
                    catch (Exception e)
                    {
                        logger.Error($"GetUninstallRegistryKeys - RegistryKey @{registryHive}\\{registryView} could not be created\nException:{e}");
                        continue;
                    }

                    // The base key stays open while its sub key is being consumed and is disposed
                    // once the caller advances or ends the enumeration.
                    using (baseKey)
                    {
                        IRegistryKey subKey;

                        try
                        {
                            subKey = baseRegistryKey.OpenSubKey(registryPath);
                        }
                        catch (Exception e)
                        {
                            logger.Error($"GetUninstallRegistryKeys - Exception opening Subkey @{registryHive}\\{registryPath}\n{e}");
                            continue;
                        }

                        if (subKey == null)
                        {
                            logger.Info($"GetUninstallRegistryKeys - Subkey is null at @{registryHive}\\{registryPath}");
                            continue;
                        }

                        yield return subKey;
                    }
                }
            }
        }

        public IRegistryKey GetUpgradeRegistryKey()
        {
            var registryPath = UpgradeRegistryPath;
            // Always uses the 64-bit view of HKLM, whatever the bitness of the process.
            var baseRegistryKey = new RegistryKeyWrapper(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64));
            return baseRegistryKey.OpenSubKey(registryPath);
        }

        public IRegistryKey GetOSRegistryKey()
        {
            var registryPath = OSRegistryPath;
            // Unlike OpenRegistryKey, a missing path is still wrapped, so the wrapper receives a
            // null key.
            return new RegistryKeyWrapper(Registry.LocalMachine.OpenSubKey(registryPath));
        }

        public IRegistryKey OpenRegistryKey(string key)
        {
            // Opens read-only in the process's default registry view, and returns null rather than
            // a wrapper when the key does not exist.
            var subKey = Registry.LocalMachine.OpenSubKey(key);
            if (subKey == null)
            {
                return null;
            }

            return new RegistryKeyWrapper(subKey);
        }
    }
}
