/*
 * Holds one installed application's name, version, product code and upgrade code, keeping each
 * code both as a Guid and as its registry-format string. Setting either form of a code recomputes
 * the other through RegistryHelper, so the two stay in step whichever one a caller sets. Name and
 * Version are plain values with no conversion.
 */
using System;

namespace Cognex.Designer.Plugin
{
    public class InstalledApplication
    {
        private Guid productCode;
        private string registryProductCode;
        private string registryUpgradeCode;
        private Guid upgradeCode;

        private string name;

        private Version version;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Guid ProductCode
        {
            get { return productCode; }
            set
            {
                productCode = value;
                // Keeps the registry string in step with the Guid; the RegistryProductCode setter
                // does the reverse conversion.
                registryProductCode = RegistryHelper.ConvertToRegistryFormat(value);
            }
        }

        public string RegistryProductCode
        {
            get { return registryProductCode; }
            set
            {
                registryProductCode = value;
                productCode = RegistryHelper.ConvertGuidFromRegistryFormat(value);
            }
        }

        public string RegistryUpgradeCode
        {
            get { return registryUpgradeCode; }
            set
            {
                registryUpgradeCode = value;
                upgradeCode = RegistryHelper.ConvertGuidFromRegistryFormat(value);
            }
        }

        public Guid UpgradeCode
        {
            get { return upgradeCode; }
            set
            {
                upgradeCode = value;
                registryUpgradeCode = RegistryHelper.ConvertToRegistryFormat(value);
            }
        }

        public Version Version
        {
            get { return version; }
            set { version = value; }
        }

        public override string ToString()
        {
            // Falls back to the product code when Name is null and appends the version only when
            // one is set, e.g. Name "X" with Version 1.2 gives "X 1.2", and no name or version
            // gives just the Guid text.
            return (Version == null) ?
                Name ?? ProductCode.ToString() :
                (Name ?? ProductCode.ToString()) + " " + Version;
        }
    }
}
