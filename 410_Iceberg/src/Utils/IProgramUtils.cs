using System;
using System.Collections.Generic;

namespace Iceberg.Utils
{
    /// <summary>How an application's name is matched against the uninstall entries' display names.</summary>
    public enum ComparisonRule
    {
        Contains,
        Equal
    }

    /// <summary>What the installer asks about installed programs (see ProgramUtils).</summary>
    public interface IProgramUtils
    {
        bool IsInstalled(string applicationName);
        IEnumerable<RegistryEntry> GetOlderVersionsInstalled(string upgradeCode);
        RegistryEntry GetRegistryEntryTo(string applicationName);
        Version GetInstalledVersionBasedOn(string[] productCodes);
        bool IsInstalledBasedOn(string[] productCodes);
        Version GetMinimumRequiredVersionBasedOn(string fullRegistryPath);
        List<Version> GetVersionsOfTheInstalled(string application, ComparisonRule comparisonRule = ComparisonRule.Contains);
        bool IsVisionSuiteUsedByAnotherAdapter();
        string[] GetProductCodeOfAllInstalledVersion(string applicationName);
        RegistryEntry GetRegistryEntryToThe(string productCode);
    }

    public static class ProgramUtilsExtensions
    {
        /// <summary>Whether the product with this one product code is installed.</summary>
        public static bool IsInstalledBasedOn(this IProgramUtils programUtils, string productCode) =>
            programUtils.IsInstalledBasedOn(new[] { productCode });
    }
}
