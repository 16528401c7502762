/*
 * Reads the Windows registry through IRegistryManager to build an in-memory list of uninstall
 * entries and a map from upgrade codes to product codes, then answers lookups from those caches.
 * The uninstall list is static, so each instance's constructor replaces the list shared by all
 * instances, and UpdateUninstallRegistryEntries rebuilds it. The upgrade map is built once per
 * instance, and OS info is read on first use. Upgrade-registry names store GUIDs with their
 * characters reversed in groups, so they are unscrambled before being compared with normalized
 * product codes. Failures on individual keys are logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Iceberg.InstallSource;
using Iceberg.Utils.Log;
using Iceberg.Utils.Wrappers;
using Microsoft.Win32;

namespace Iceberg.Utils
{
    [Export(typeof(IRegistryUtils))]
    public class RegistryUtils : IRegistryUtils
    {
        private readonly IFileLogger _logger;
        private OSVersionInfo _osVersionInfo;
        /// <summary>
        /// Static, so it is shared across instances; constructing another RegistryUtils replaces it
        /// for everyone.
        /// </summary>
        private static List<RegistryEntry> _uninstallRegistryEntries;
        /// <summary>
        /// Maps unscrambled upgrade codes to unscrambled product codes, in the uppercase,
        /// brace-free and dash-free form that NormalizeGuid produces. Value names are read at build
        /// time but unscrambled only when a sequence is enumerated.
        /// </summary>
        private Dictionary<string, IEnumerable<string>> _upgradeCodesDictionary;
        private readonly IRegistryManager _registryManager;

        public RegistryUtils(IFileLogger logger, IRegistryManager registryManager)
        {
            _logger = logger;
            _registryManager = registryManager;
            // The logger and registry manager must be assigned before these calls, because both
            // collectors use them.
            _uninstallRegistryEntries = CollectUninstallRegistryEntries();
            _upgradeCodesDictionary = GetUpgradeCodes();
        }

        [ImportingConstructor]
        public RegistryUtils(IFileLogger logger) : this(logger, new WindowRegistryManager())
        {
        }
        
        public bool IsRegistryKeyExist(string keyName)
        {
            try
            {
                // This opens the 64-bit view of HKLM directly rather than going through
                // _registryManager. A missing key gives false, and so does an exception once it
                // has been logged.
                using (var localRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    using (var registryKey = localRegistryKey.OpenSubKey(keyName))
                    {
                        return registryKey != null;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error($"{nameof(IsRegistryKeyExist)}: Unable to open key: {keyName}\n{e}");
            }

            return false;
        }

        public IEnumerable<RegistryEntry> GetOlderInstalledVersions(string upgradeCode)
        {
            var productCodes = new List<RegistryEntry>();
            // An unknown upgrade code gives an empty list. Each product code listed under it adds
            // every cached entry whose normalized ProductCode matches exactly; entries with an
            // empty ProductCode normalize to "" and never match.
            if (_upgradeCodesDictionary.TryGetValue(NormalizeGuid(upgradeCode), out var installations))
            {
                foreach (var productCode in installations)
                {
                    productCodes.AddRange(_uninstallRegistryEntries.Where(entry => NormalizeGuid(entry.ProductCode).Equals(productCode, StringComparison.Ordinal)));
                }
            }

            return productCodes;
        }

        public OSVersionInfo GetOSVersionInfo()
        {
            // The result is cached after the first call even when reading failed, so later calls
            // do not retry.
            if (_osVersionInfo != null)
            {
                return _osVersionInfo;
            }

            _osVersionInfo = new OSVersionInfo();

            try
            {
                using (var currentVersionKey = _registryManager.GetOSRegistryKey())
                {
                if (currentVersionKey == null)
                {
                    // A missing key leaves the defaults in place: names stay "Unknown" and numbers
                    // stay 0.
                    return _osVersionInfo;
                }

                _osVersionInfo.ProductName = Convert.ToString(currentVersionKey?.GetValue("ProductName"));
                // Convert.ToInt32 turns a missing value into 0. A non-numeric string throws into
                // the catch, which keeps the fields already set.
                _osVersionInfo.CurrentBuildNumber = Convert.ToInt32(currentVersionKey?.GetValue("CurrentBuildNumber"));
                _osVersionInfo.ReleaseId = Convert.ToInt32(currentVersionKey?.GetValue("ReleaseId"));
                _osVersionInfo.EditionId = Convert.ToString(currentVersionKey?.GetValue("EditionID"));
                }
            }
            catch (Exception e)
            {
                _logger.Error($"{nameof(GetOSVersionInfo)}: Unable to collect OS version information." +
                              $"\nProductName: {_osVersionInfo.ProductName}\n" +
                              $"CurrentBuildNumber: {_osVersionInfo.CurrentBuildNumber}\n" +
                              $"ReleaseId: {_osVersionInfo.ReleaseId}\n" +
                              $"EditionId: {_osVersionInfo.EditionId}\n" +
                              $"Exception is {e}");
            }

            return _osVersionInfo;
        }

        public string GetSharedInstallLocation(IEnumerable<InstallationDetails> normalInstallers)
        {
            // Installers without a registry key are skipped. The first installer, in the given
            // order, whose "Location" value names an existing directory wins. A non-string value
            // makes the cast throw, which is logged before moving on to the next installer.
            var installationDetailsWithKey = normalInstallers.Where(i => !string.IsNullOrEmpty(i.RegistryKey));

            foreach (var installer in installationDetailsWithKey)
            {
                var registryKeyPath = installer.RegistryKey;

                try
                {
                    object location;
                    using (var registryKey = _registryManager.OpenRegistryKey(registryKeyPath))
                    {
                        location = registryKey?.GetValue("Location", null);
                    }
                    if (location == null)
                    {
                        continue;
                    }

                    var locationString = (string) location;

                    if (Directory.Exists(locationString))
                    {
                        return locationString;
                    }
                }
                catch (Exception e)
                {
                    _logger.Error($"{nameof(GetSharedInstallLocation)}: Cannot open {registryKeyPath} Location.\n{e}");
                }
            }

            return null;
        }

        /// <summary>
        /// Get the Uninstall registry keys
        /// </summary>
        /// <returns>List containing unistall entries</returns>
        public List<RegistryEntry> GetUninstallRegistryEntries()
        {
            // Returns the cached list object itself, not a copy.
            return _uninstallRegistryEntries;
        }
        
        public void UpdateUninstallRegistryEntries()
        {
            // Clear empties the old list that earlier callers may still hold. They then see an
            // empty list, while the fresh entries go into a new list.
            _uninstallRegistryEntries.Clear();
            _uninstallRegistryEntries = CollectUninstallRegistryEntries();
        }

        public string GetSubKeyValueByParsing(string fullRegistryPath)
        {
            // Splits at the last backslash: "SOFTWARE\A\B\Release" gives key "SOFTWARE\A\B" and
            // value name "Release". A path without a backslash throws ArgumentOutOfRangeException
            // before the try, and a non-string value yields null.
            var i = fullRegistryPath.LastIndexOf('\\');
            var keyPath = fullRegistryPath.Substring(0, i);
            var valueName = fullRegistryPath.Substring(i + 1);

            try
            {
                using (var myKey = _registryManager.OpenRegistryKey(keyPath))
                {
                    if (myKey != null)
                    {
                        return myKey.GetValue(valueName) as string;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error($"{nameof(GetSubKeyValueByParsing)}: Error opening key {keyPath}\\{valueName}.\n{e}");
            }

            return null;
        }

        private List<RegistryEntry> CollectUninstallRegistryEntries()
        {
            var registryEntries = new List<RegistryEntry>();
            var registryKeys = _registryManager.GetUninstallRegistryKeys(_logger);
            // A null key collection gives an empty list rather than null.
            if (registryKeys == null)
            {
                return registryEntries;
            }

            foreach (var uninstallKey in registryKeys)
            {
                if (uninstallKey == null)
                {
                    _logger.Info($"{nameof(CollectUninstallRegistryEntries)} - Uninstall registry keys contains a null key");
                    continue;
                }

                // If reading the subkey names fails, the key contributes no entries but is still
                // closed below.
                var subkeys = new string[0];
                try
                {
                    subkeys = uninstallKey.GetSubKeyNames();
                }
                catch (Exception e)
                {
                    _logger.Error($"{ nameof(CollectUninstallRegistryEntries) } - Exception occurred while getting subkeyNames from {uninstallKey.Name}\n{e}");
                }

                foreach (var subkey in subkeys)
                {
                    try
                    {
                        using (var currentSubKey = uninstallKey.OpenSubKey(subkey))
                        {
                            if (currentSubKey == null)
                            {
                                continue;
                            }

                            var displayName = String.Empty;
                            // Version.TryParse overwrites this initial value and sets it to null
                            // on failure, so DisplayVersion is null whenever the value is missing
                            // or cannot be parsed.
                            var version = new Version("0.0.0");
                            displayName = (string)currentSubKey?.GetValue("DisplayName") ?? string.Empty;
                            Version.TryParse((string) currentSubKey?.GetValue("DisplayVersion"), out version);
                            registryEntries.Add(new RegistryEntry()
                            {
                                KeyName = currentSubKey.Name,
                                DisplayName = displayName,
                                DisplayVersion = version,
                                ProductCode = ParseProductCodeFromKey(currentSubKey.Name),
                                VersionInName = ParseVersionFromDisplayName(displayName),
                            });
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error($"{nameof(CollectUninstallRegistryEntries)} - Exception thrown while parsing Subkey:{subkey}\n{e}");
                    }
                }

                // Each uninstall key is closed after all of its subkeys have been read.
                uninstallKey.Close();
            }

            return registryEntries;
        }

        private Dictionary<string, IEnumerable<string>> GetUpgradeCodes()
        {
            Dictionary<string, IEnumerable<string>> installations = new Dictionary<string, IEnumerable<string>>();
            using (var upgradeRegistryKey = _registryManager.GetUpgradeRegistryKey())
            {
                if (upgradeRegistryKey == null)
                {
                    return installations;
                }

                string[] keys = new string[0];
                try
                {
                    keys = upgradeRegistryKey.GetSubKeyNames();
                }
                catch (Exception e)
                {
                    _logger.Error($"{nameof(GetUpgradeCodes)} - Exception occurred while getting subkeyNames from {upgradeRegistryKey.Name}\n{e}");
                }

                foreach (var key in keys)
                {
                    try
                    {
                        using (var subKey = upgradeRegistryKey.OpenSubKey(key))
                        {
                            if (subKey == null)
                            {
                                continue;
                            }

                            // Only the last path segment of the subkey's full name is the
                            // scrambled upgrade code.
                            var upgradeCode = ParseFromUpgradeRegistry(subKey.Name.Split('\\').Last());
                            var valuesList = subKey.GetValueNames().Select(ParseFromUpgradeRegistry);
                            // A duplicate upgrade code makes Add throw; the catch logs it and
                            // keeps the first mapping.
                            installations.Add(upgradeCode, valuesList);
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error($"{nameof(GetUpgradeCodes)} - Exception thrown while parsing Subkey:{key}\n{e}");
                    }
                }
            }

            return installations;

        }

        private string ParseProductCodeFromKey(string key)
        {
            // Takes the first GUID-shaped run of word characters in the key name, without braces;
            // when nothing matches, Value is an empty string.
            var match = new Regex(@"\w{8}-\w{4}-\w{4}-\w{4}-\w{12}").Match(key).Value;
            return match ?? string.Empty;
        }

        private string NormalizeGuid(string guid)
        {
            // "{ab12cd34-...}" becomes "AB12CD34..." with braces and dashes removed and letters
            // uppercased; a null guid throws.
            return Regex.Replace(guid, "[{}-]", string.Empty).ToUpper();
        }

        private string ParseFromUpgradeRegistry(string key)
        {
            // The group sizes add up to 32, the number of hex characters in a GUID without
            // separators.
            var guidPatternReverse = new[] { 8, 4, 4, 2, 2, 2, 2, 2, 2, 2, 2 };
            var parsedGuid = Reverse(key, guidPatternReverse);
            return parsedGuid;
        }

        private static string Reverse(string value, params int[] pattern)
        {
            var builder = new StringBuilder();
            var startIndex = 0;
            foreach (var count in pattern)
            {
                // Each group of count characters is reversed in place. For example, a leading
                // "76543210" becomes "01234567" and a later pair "BA" becomes "AB". An input
                // shorter than the pattern makes Substring throw.
                builder.Append(value.Substring(startIndex, count).Reverse().ToArray());
                startIndex += count;
            }

            return builder.ToString();
        }

        private string ParseVersionFromDisplayName(string displayName)
        {
            // "App 2.5.1 Setup" gives "2.5.1" and "Tool 10.2" gives "10.2"; a name without digits
            // separated by a dot gives an empty string.
            return new Regex(@"\d+\.\d+\.?\d*").Match(displayName).Value ?? string.Empty;
        }
    }
}
