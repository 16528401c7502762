/*
 * Builds and caches a list of installed applications by reading the Windows registry in three
 * passes. The first pass creates one entry per product code listed under each upgrade code in the
 * classes root. The second pass fills in name and version for those entries from their product
 * keys. The third pass adds entries from the 32-bit uninstall key whose display name contains
 * "Cognex". GetList returns the cached static list, building it on first use, and RefreshList
 * replaces it. A failing registry entry is logged and skipped, so a partial list can be returned
 * and cached.
 */
using Cognex.Diagnostics.Logging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Cognex.Designer.Plugin
{
    /// <summary>
    /// Manages tracking and retrieving installed applications.
    /// </summary>
    public abstract class InstalledApplicationManager
    {
        /// <summary>
        /// Registry key that contains product code information.
        /// </summary>
        public const string ProductCodesClassesRegistryKey = @"Installer\Products";
        /// <summary>
        /// Registry key that contains upgrade code information.
        /// </summary>
        public const string UpgradeCodesClassesRegistryKey = @"Installer\UpgradeCodes";
        /// <summary>
        /// Registry key that contains information about installed applications.
        /// </summary>
        public const string UninstallLocalMachineRegistryKey = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";

        static readonly ILogger logger = LogManager.GetLogger(typeof(InstalledApplicationManager));
        /// <summary>
        /// Cache shared by GetList and RefreshList; null until the first refresh, and never null
        /// afterwards because RefreshList assigns it before doing anything else.
        /// </summary>
        static List<InstalledApplication> list;
        
        /// <summary>
        /// Get the list of installed applications.
        /// </summary>
        public static List<InstalledApplication> GetList()
        {
            // Only the first call pays for the registry scan; later calls return the same list
            // instance, including an empty or partial one left by a failed scan.
            if (list == null)
                RefreshList();
            return list;
        }

        /// <summary>
        /// Reload the list of installed applications.
        /// </summary>
        public static List<InstalledApplication> RefreshList()
        {
            // Assigned to the field up front so every return path, including the early return and
            // the outer catch, hands back and caches this same list with whatever was added to it.
            list = new List<InstalledApplication>();
            var stopwatch = Stopwatch.StartNew();
            try
            {
                //find all installed applications from upgrade codes
                using (RegistryKey productsKey = Registry.ClassesRoot.OpenSubKey(UpgradeCodesClassesRegistryKey))
                {
                    if (productsKey == null)
                    {
                        logger.Error($"Failed to open registry key: '{UpgradeCodesClassesRegistryKey}'");
                        // The caller gets the empty list here, and the field keeps it, so later
                        // GetList calls return it without retrying.
                        return list;
                    }

                    // Each subkey name under UpgradeCodes is one upgrade code in registry form.
                    foreach (string registryUpgradeCode in productsKey.GetSubKeyNames())
                    {
                        if (registryUpgradeCode == null)
                            continue;
                        using (RegistryKey upgradeCodeKey = productsKey.OpenSubKey(registryUpgradeCode))
                        {
                            if (upgradeCodeKey == null)
                                continue;
                            // Each value name under an upgrade code key is taken as a product
                            // code, giving one entry per upgrade/product pair.
                            foreach (string registryProductCode in upgradeCodeKey.GetValueNames())
                            {
                                if (registryProductCode == null)
                                    continue;
                                try
                                {
                                    // The property setters convert both registry strings to Guids,
                                    // so any exception from those conversions lands in the catch
                                    // below and drops only this pair.
                                    list.Add(new InstalledApplication
                                    {
                                        RegistryUpgradeCode = registryUpgradeCode,
                                        RegistryProductCode = registryProductCode
                                    });
                                }
                                catch (Exception e)
                                {
                                    logger.TraceException("Failed getting installed application with upgrade code '" + registryUpgradeCode + "' and product code '" + registryProductCode + "'", e);
                                }
                            }
                        }
                    }
                }

                //add display name and version to every product
                using (RegistryKey productsKey = Registry.ClassesRoot.OpenSubKey(InstalledApplicationManager.ProductCodesClassesRegistryKey))
                {
                    if (productsKey == null)
                        logger.Error($"Failed to open registry key: '{InstalledApplicationManager.ProductCodesClassesRegistryKey}'");
                    else
                    {
                        // At this point the list holds only the first pass's entries, so only they
                        // get names and versions here; an entry with no matching product key keeps
                        // Name and Version null.
                        foreach (var product in list)
                        {
                            try
                            {
                                // The registry-format product code is the subkey name under
                                // Installer\Products, which is why the entry keeps that string
                                // form.
                                using (RegistryKey productKey = productsKey.OpenSubKey(product.RegistryProductCode))
                                {
                                    if (productKey == null)
                                        continue;

                                    var name = productKey.GetValue(@"ProductName");
                                    if (name != null)
                                        product.Name = name.ToString();

                                    // The Version value is cast to int before decoding, so a value
                                    // stored as another type throws here; the catch logs it and
                                    // the name set just above is kept.
                                    var version = productKey.GetValue(@"Version");
                                    if (version != null)
                                        product.Version = RegistryHelper.ConvertVersionFromRegistryFormat((int)version);
                                }
                            }
                            catch (Exception e)
                            {
                                logger.TraceException("Failed getting installed application with product code: '" + product.RegistryProductCode + "'", e);
                            }
                        }
                    }
                }

                //add versions from all other installed applications
                using (RegistryKey uninstallKey = Registry.LocalMachine.OpenSubKey(InstalledApplicationManager.UninstallLocalMachineRegistryKey))
                {
                    if (uninstallKey == null)
                        logger.Error($"Failed to open registry key: '{InstalledApplicationManager.UninstallLocalMachineRegistryKey}'");
                    else
                    {
                        // Subkey names under the uninstall key are not all GUIDs; such names are
                        // filtered out below, after the name check.
                        foreach (var registryProductCode in uninstallKey.GetSubKeyNames())
                        {
                            if (registryProductCode == null)
                                continue;

                            try
                            {
                                using (RegistryKey productKey = uninstallKey.OpenSubKey(registryProductCode))
                                {
                                    if (productKey == null)
                                        continue;

                                    var name = productKey.GetValue(@"DisplayName")?.ToString();
                                    // Keeps only entries whose display name contains "Cognex",
                                    // ignoring case; a missing DisplayName also skips the entry.
                                    if (name == null || name.IndexOf("Cognex", StringComparison.OrdinalIgnoreCase) < 0)
                                        continue;

                                    // Key names that are not GUIDs are skipped; Guid.TryParse
                                    // accepts both braced and unbraced forms, so the usual braced
                                    // product-code key names parse.
                                    if (!Guid.TryParse(registryProductCode, out var guid))
                                        continue;

                                    // Setting ProductCode also derives RegistryProductCode; these
                                    // entries get no upgrade code.
                                    var installedApp = new InstalledApplication
                                    {
                                        ProductCode = guid,
                                        Name = name
                                    };

                                    var version = productKey.GetValue(@"DisplayVersion");
                                    // DisplayVersion is free text, so only strings
                                    // Version.TryParse accepts set Version: "2.1.0" is kept, while
                                    // "5" or "2.1 beta" leaves it null.
                                    if (version != null && Version.TryParse(version.ToString(), out var parsedVersion))
                                        installedApp.Version = parsedVersion;

                                    list.Add(installedApp);
                                }
                            }
                            catch (Exception e)
                            {
                                logger.TraceException("Failed getting installed application with registry product code '" + registryProductCode + "'", e);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the per-entry handlers, such as an exception while
                // opening or enumerating a key; the list built so far is still returned and stays
                // cached.
                logger.ErrorException("Cognex.Designer.Fastener.InstalledApplicationManager.RefreshList failed", e);
            }

            stopwatch.Stop();

            return list;
        }
    }
}
