using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Plugin
{
    public class InstalledApplication
    {
        /// <summary>
        /// Gets or sets the product name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the product code.
        /// </summary>
        /// <value>
        /// The product code.
        /// </value>
        /// <remarks>
        /// Setting the product code will automatically set the registry product code.
        /// </remarks>
        public Guid ProductCode
        {
            set
            {
                _ProductCode = value;
                _RegistryProductCode = RegistryHelper.ConvertToRegistryFormat(value);
            }
            get { return _ProductCode; }
        }

        /// <summary>
        /// Gets or sets the registry product code.
        /// </summary>
        /// <value>
        /// The registry product code.
        /// </value>
        public string RegistryProductCode
        {
            get { return _RegistryProductCode; }

            set
            {
                // The string is stored before conversion, so if the conversion throws, the string
                // and the Guid stay out of step.
                _RegistryProductCode = value;
                _ProductCode = RegistryHelper.ConvertGuidFromRegistryFormat(value);
            }
        }

        /// <summary>
        /// Gets or sets the registry upgrade code.
        /// </summary>
        /// <value>
        /// The registry upgrade code.
        /// </value>
        public string RegistryUpgradeCode
        {
            get { return _RegistryUpgradeCode; }
            set
            {
                _RegistryUpgradeCode = value;
                _UpgradeCode = RegistryHelper.ConvertGuidFromRegistryFormat(value);
            }
        }

        /// <summary>
        /// Gets or sets the upgrade code.
        /// </summary>
        /// <value>
        /// The upgrade code.
        /// </value>
        /// <remarks>
        /// Setting the upgrade code will automatically set the registry upgrade code.
        /// </remarks>
        public Guid UpgradeCode
        {
            get { return _UpgradeCode; }
            set
            {
                _UpgradeCode = value;
                _RegistryUpgradeCode = RegistryHelper.ConvertToRegistryFormat(value);
            }
        }

        /// <summary>
        /// Gets or sets the version of the product.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public Version Version { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Falls back to the product code when no name was read; a missing Version drops the
            // version suffix.
            if (Version == null)
                return (Name != null) ? Name : ProductCode.ToString();
            else
            {
                return ((Name != null) ? Name : ProductCode.ToString()) + " " + Version.ToString();
            }
        }

        private Guid _ProductCode;
        private Guid _UpgradeCode;
        private string _RegistryProductCode;
        private string _RegistryUpgradeCode;
    }

    /// <summary>
    /// Manages registry info for installed applications.
    /// </summary>
    public abstract class InstalledApplicationManager
    {
        /// <summary>
        /// Both paths are relative to HKEY_CLASSES_ROOT.
        /// </summary>
        public const string ProductCodesClassesRegistryKey = @"Installer\Products";
        public const string UpgradeCodesClassesRegistryKey = @"Installer\UpgradeCodes";
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(InstalledApplicationManager));
        private static List<InstalledApplication> installedApplications;

        /// <summary>
        ///  Gets the list of installed applications.
        /// </summary>
        /// <returns>Returns a list of installed applications.</returns>
        public static List<InstalledApplication> GetList()
        {
            // The list is built on first use and then shared; callers get the same mutable
            // instance each time until RefreshList replaces it.
            if (installedApplications == null)
            {
                RefreshList();
            }

            return installedApplications;
        }

        /// <summary>
        /// Forces a refresh of the data.
        /// </summary>
        public static List<InstalledApplication> RefreshList()
        {
            // The cache is replaced before the registry is read, so a concurrent GetList can see a
            // partly filled list, and any failure below leaves whatever was added so far.
            installedApplications = new List<InstalledApplication>();
            Stopwatch stopwatch = Stopwatch.StartNew();

            try
            {
                // Get all InstalledApplication nodes from the registry.
                using (Microsoft.Win32.RegistryKey classesKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(UpgradeCodesClassesRegistryKey))
                {
                    if (classesKey == null)
                    {
                        Logger.Error("Failed to get installed application manager reg key in read mode.");
                        // The caller gets the empty list here, and the cache keeps it, so GetList
                        // keeps returning that empty list until RefreshList is called again.
                        return installedApplications;
                    }

                    string[] pCodeList = classesKey.GetSubKeyNames();
                    foreach (string upgradeCode in pCodeList)
                    {
                        if (upgradeCode != null)
                        {
                            using (Microsoft.Win32.RegistryKey subKey = classesKey.OpenSubKey(upgradeCode))
                            {
                                if (subKey == null)
                                {
                                    continue;
                                }

                                List<string> productCodesList = subKey.GetValueNames().ToList<string>();
                                foreach (string productCode in productCodesList)
                                {
                                    if (productCode != null)
                                    {
                                        try
                                        {
                                            // RegistryUpgradeCode is set first, so if the product
                                            // code fails to convert, the exception skips the Add
                                            // and only this value is logged and dropped.
                                            InstalledApplication installedProduct = new InstalledApplication { RegistryUpgradeCode = upgradeCode, RegistryProductCode = productCode };
                                            installedApplications.Add(installedProduct);
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.TraceException("UpgradeCode: " + upgradeCode + ", ProductCode: " + productCode, ex);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Get the Product names from the registry.
                // The following registry keys are assumed to exist for each product code
                // Name - Product name
                // Version - Product version number encoded in 32bit/1 byte nominal version.major.minor.build format
                //
                using (Microsoft.Win32.RegistryKey classesKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(ProductCodesClassesRegistryKey))
                {
                    if (classesKey == null)
                    {
                        Logger.Error("Failed to get installed application product code reg key in read mode.");
                    }
                    else
                    {
                        // One entry exists per upgrade code and product code pair, so a product
                        // listed under several upgrade codes gets its name and version read once
                        // for each entry.
                        foreach (InstalledApplication product in installedApplications)
                        {
                            try
                            {
                                // A product code that is in UpgradeCodes but has no key under
                                // Products keeps a null Name and Version.
                                using (Microsoft.Win32.RegistryKey subKey = classesKey.OpenSubKey(product.RegistryProductCode))
                                {
                                    if (subKey == null)
                                    {
                                        continue;
                                    }

                                    // Get product name.
                                    object name = subKey.GetValue("ProductName");
                                    if (name != null)
                                    {
                                        product.Name = name.ToString();
                                    }

                                    // Get product version.                            
                                    object version = subKey.GetValue("Version");
                                    if (version != null)
                                    {
                                        // The cast assumes the value is stored as a DWORD; any
                                        // other registry type throws, and the catch below logs it
                                        // and skips only this product.
                                        product.Version = RegistryHelper.ConvertVersionFromRegistryFormat((int)version);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.TraceException("ProductCode: " + product.RegistryProductCode, ex);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Logger.ErrorException("Cannot find a supported manager key in the registry.", err);
            }

            stopwatch.Stop();
            return installedApplications;
        }
    }
}
