/*
 * Holds the details read for one installed product's registry entry; the product code is always
 * read back in lower case.
 */
using System;

namespace Iceberg.Utils
{
    public class RegistryEntry
    {
        private string _productCode;
        public string KeyName { get; set; }
        public string DisplayName { get; set; }
        public string VersionInName { get; set; }
        public Version DisplayVersion { get; set; }

        public string ProductCode
        {
            // Throws when read before a value is set, because ToLower runs on the stored null.
            get => _productCode.ToLower();
            set => _productCode = value;
        }
    }
}
