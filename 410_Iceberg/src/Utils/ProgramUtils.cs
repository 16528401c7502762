/*
 * Answers questions about installed programs by searching the uninstall entries that
 * IRegistryUtils caches. Entries are matched by case-insensitive substring or exact display name,
 * or by product code. Lookups read the cached list and do not rescan the registry. The
 * parameterless constructor resolves its dependencies from the service locator, and the class is
 * not marked Shared, so each import gets its own instance.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.ServiceLocator;
using Iceberg.Enums;
using Iceberg.Utils.Log;

namespace Iceberg.Utils
{
    [Export(typeof(IProgramUtils))]
    public class ProgramUtils : IProgramUtils
    {
        private readonly IFileLogger _logger;
        private readonly IRegistryUtils _registryUtils;

        public ProgramUtils()
        {
            _logger = Locator.Current.GetInstance<IFileLogger>();
            _registryUtils = Locator.Current.GetInstance<IRegistryUtils>();
        }

        /// <summary>
        /// Lets callers pass the logger and a concrete RegistryUtils directly instead of resolving
        /// them from the locator.
        /// </summary>
        public ProgramUtils(IFileLogger logger, RegistryUtils utils)
        {
            _logger = logger;
            _registryUtils = utils;
        }

        public bool IsInstalled(string applicationName)
        {
            try
            {
                foreach (var item in _registryUtils.GetUninstallRegistryEntries())
                {
                    // This is a substring test, so applicationName "Suite" also matches a display
                    // name such as "My Suite 2". Any exception is logged and the method returns
                    // false.
                    if (item.DisplayName.Contains(applicationName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                return false;
            }

            return false;
        }

        public IEnumerable<RegistryEntry> GetOlderVersionsInstalled(string upgradeCode)
        {
            return _registryUtils.GetOlderInstalledVersions(upgradeCode);
        }

        public RegistryEntry GetRegistryEntryTo(string applicationName)
        {
            try
            {
                // Returns the first matching entry in cached registry order, or null when there is
                // no match or an exception is logged.
                foreach (var registryEntry in _registryUtils.GetUninstallRegistryEntries().Where(
                    registryEntry =>
                        registryEntry.DisplayName.Contains(applicationName, StringComparison.OrdinalIgnoreCase)))
                {
                    return registryEntry;
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                return null;
            }

            return null;
        }

        public Version GetInstalledVersionBasedOn(string[] productCodes)
        {
            if (productCodes == null || _registryUtils.GetUninstallRegistryEntries() == null)
            {
                return null;
            }

            try
            {
                // Codes are tried in array order, and the first code found wins. A null or empty
                // code stops the search with null, even when later codes would match.
                foreach (var productCode in productCodes)
                {
                    if (string.IsNullOrEmpty(productCode))
                    {
                        return null;
                    }

                    foreach (var item in _registryUtils.GetUninstallRegistryEntries())
                    {
                        // Each code is lowercased before a case-sensitive substring test against
                        // the entry's ProductCode.
                        if (item.ProductCode.Contains(productCode.ToLower()))
                        {
                            return item.DisplayVersion;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
                return null;
            }

            return null;
        }

        public bool IsInstalledBasedOn(string[] productCodes)
        {
            // This is also false when the matching entry's DisplayVersion failed to parse, because
            // that leaves it null.
            return GetInstalledVersionBasedOn(productCodes) != null;
        }

        public Version GetMinimumRequiredVersionBasedOn(string fullRegistryPath)
        {
            var result = _registryUtils.GetSubKeyValueByParsing(fullRegistryPath);
            // A missing or malformed value leaves requiredVersion null, so null is returned;
            // "4.7.2" gives 4.7.2.
            Version.TryParse(result, out var requiredVersion);
            return requiredVersion;
        }

        public List<Version> GetVersionsOfTheInstalled(string application, ComparisonRule comparisonRule = ComparisonRule.Contains)
        {
            // Any rule other than Contains uses an exact, case-insensitive display-name
            // comparison. Entries whose version did not parse add null to the list.
            if (comparisonRule != ComparisonRule.Contains) 
            {
                return _registryUtils.GetUninstallRegistryEntries().Where(registryEntry =>
                    registryEntry.DisplayName.Equals(application, StringComparison.OrdinalIgnoreCase))
                    .Select(
                        registryEntry =>
                            registryEntry.DisplayVersion)
                    .ToList();
            }
            
            return _registryUtils.GetUninstallRegistryEntries().Where(registryEntry =>
                registryEntry.DisplayName.Contains(application, StringComparison.OrdinalIgnoreCase))
                .Select(
                    registryEntry =>
                        registryEntry.DisplayVersion)
                .ToList();
        }

        public bool IsVisionSuiteUsedByAnotherAdapter()
        {
            // Checks a fixed key through RegistryUtils, which opens it in the 64-bit view of HKLM.
            return _registryUtils.IsRegistryKeyExist("SOFTWARE\\Cognex\\In-Sight\\In-Sight Vision Suite\\1.0");
        }

        public string[] GetProductCodeOfAllInstalledVersion(string applicationName)
        {
            // Entries with a blank product code are skipped, so the array holds only non-empty
            // codes of the entries whose names match.
            return _registryUtils.GetUninstallRegistryEntries().Where(entry =>
                entry.DisplayName.Contains(applicationName, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrWhiteSpace(entry.ProductCode)).Select(entry => entry.ProductCode).ToArray();
        }

        public RegistryEntry GetRegistryEntryToThe(string productCode)
        {
            // Unlike GetInstalledVersionBasedOn, this needs an exact case-insensitive product-code
            // match, and it returns the first such entry or null.
            return _registryUtils.GetUninstallRegistryEntries()
                .FirstOrDefault(entry => !string.IsNullOrWhiteSpace(entry.ProductCode) && entry.ProductCode.Equals(productCode, StringComparison.OrdinalIgnoreCase));
        }
    }
}
