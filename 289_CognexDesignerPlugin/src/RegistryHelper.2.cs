using System;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace Cognex.Designer.Plugin
{
internal static class RegistryHelper
{
        /// <summary>
        /// This converts a string in the special format used by registry keys to a Guid.
        /// 
        /// Code found on stackoverflow:
        /// http://stackoverflow.com/questions/34534978/convert-product-code-to-registry-installer-folder-representation
        /// </summary>
        /// <param name="guid">Guid in registry format.</param>
        /// <returns></returns>
        public static Guid ConvertGuidFromRegistryFormat(string guid)
        {
            if (guid == null || guid.Length != 32)
                throw new FormatException("Guid is not in a valid registry format");
            int[] pattern = { 8, 4, 4, 2, 2, 2, 2, 2, 2, 2, 2 };
            guid = Join(guid, pattern);

            return Guid.Parse(guid);
        }

        /// <summary>
        /// This converts a Guid to a string format used by registry keys.
        /// 
        /// Code found on stackoverflow:
        /// http://stackoverflow.com/questions/34534978/convert-product-code-to-registry-installer-folder-representation
        /// </summary>
        /// <param name="guid">Standard Guid.</param>
        /// <returns></returns>
        public static string ConvertToRegistryFormat(Guid guid)
        {
            int[] pattern = { 8, 4, 4, 2, 2, 2, 2, 2, 2, 2, 2 };
            return Join(guid, pattern);
        }


        /// <summary>
        /// Converts a version integer from the registry to a version object.
        /// 
        /// Source: http://stackoverflow.com/a/27608581
        /// </summary>
        /// <param name="regVersionInt"></param>
        /// <returns></returns>
        public static Version ConvertVersionFromRegistryFormat(Int32 regVersionInt)
        {
            unchecked
            {
                UInt32 regVersion = (UInt32)regVersionInt;
                UInt32 majorVersion = regVersion >> 24;
                UInt32 minorVersion = regVersion << 8 >> 24;
                UInt32 buildNumber = regVersion << 16 >> 16;

                Version version = new Version((int)majorVersion, (int)minorVersion, (int)buildNumber);

                return version;
            }
        }


        /// <summary>
        /// Converts a product code (Guid) to an Upgrade Code (Guid) using the provided
        /// string.
        /// 
        /// Throws if the params can't be converted to Guids.
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public static Guid? GetUpgradeCodeFromProductCode(string productCode)
        {
            if (productCode == null)
                throw new ArgumentNullException("productCode");

            Guid productCodeGuid;
            if (!Guid.TryParse(productCode, out productCodeGuid))
                throw new ArgumentException("The provided productCode is '" + productCode + "', but a valid Guid is expected.", "productCode");

            return GetUpgradeCodeFromProductCode(productCodeGuid);
        }

        /// <summary>
        /// Converts a product code (Guid) to an Upgrade Code (Guid).
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public static Guid? GetUpgradeCodeFromProductCode(Guid productCode)
        {
            string productCodeRegFormat = RegistryHelper.ConvertToRegistryFormat(productCode);

            using (var upgradeKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Installer\UpgradeCodes"))
            {
            if (upgradeKey == null)
            {
                // Upgrade codes key was not found: Return null.
                return null;
            }

            // Go through each subfolder of the Upgrade Codes
            foreach (var subFolderName in upgradeKey.GetSubKeyNames())
            {
                using (var subFolder = upgradeKey.OpenSubKey(subFolderName))
                if (subFolder != null)
                {
                    // Check if the subFolder contains an entry with our product code included.
                    if (subFolder.GetValueNames().Any(s => s.IndexOf(productCodeRegFormat, StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        // Property names are the Product Codes and are separated by '\'.
                        // E.g. 38E9B34F199D7BA4DA4FB9DC378D6C9D\12452AFF53B25994D9C1AE88788DF8CE$
                        // Also, the Upgrade Code is in the registry format!

                        var upgradeCodeRegFormat = subFolder.Name.Split('\\').LastOrDefault();

                        return RegistryHelper.ConvertGuidFromRegistryFormat(upgradeCodeRegFormat);
                    }
                } // if
            } // foreach folders

            return null;
            }
        }


        static string Join(object input, params int[] pattern)
        {
            var returnValue = input.ToString().Replace("-", "");
            var builder = new StringBuilder();

            int index = 0;
            foreach (var i in pattern)
            {
                builder.Append(returnValue.Substring(index, i).Reverse().ToArray());
                index += i;
            }

            return builder.ToString();
        }
}
}
