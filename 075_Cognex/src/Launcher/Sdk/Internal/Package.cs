using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Cognex.Launcher.Sdk.Internal
{
    /// <summary>
    /// What the manifest of a firmware package says: its versions (firmware, base, fail-safe,
    /// app loader, patch), its description, the products it supports and the other manifest
    /// entries (Meta). PackageHelper reads it from the package file.
    /// </summary>
    public class Package
    {
        public Version Version { get; set; }
        public Version BaseVersion { get; set; }
        public string VersionString { get; set; }
        public string Description { get; set; }
        public Dictionary<string, string> Meta { get; set; }
        public List<ProductId> SupportedProducts { get; set; }
        public Version FailSafeVersion { get; set; }
        public Version AppLoadVersion { get; set; }
        public Version PatchVersion { get; set; }

        public Package()
        {
            Version = new Version();
            VersionString = string.Empty;
            Description = string.Empty;
            BaseVersion = new Version();
            FailSafeVersion = new Version();
            AppLoadVersion = new Version();
            PatchVersion = new Version();
            SupportedProducts = new List<ProductId>();
            Meta = new Dictionary<string, string>();
        }

        /// <summary>
        /// Reads a version written dotted ("6.3.1.0") or packed in one 32-bit number (a byte each
        /// for major, minor, build and revision, major highest); false for anything else.
        /// </summary>
        public static bool TryStringToVersion(string verStr, out Version ver)
        {
            ver = new Version(0, 0, 0, 0);
            if (string.IsNullOrEmpty(verStr))
                return false;
            if (verStr.Any(c => c == '.'))
                return Version.TryParse(verStr, out ver);
            uint number;
            if (!uint.TryParse(verStr, out number))
                return false;
            ver = new Version((int)((number >> 24) & 0xff), (int)((number >> 16) & 0xff), (int)(number & 0xff), (int)((number >> 8) & 0xff));
            return true;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Desc:" + Description);
            sb.AppendLine("Meta:");
            foreach (var entry in Meta)
                sb.AppendLine(entry.Key + ": " + entry.Value);
            sb.AppendLine("VerStr:" + VersionString);
            sb.AppendLine($"Ver:{Version}");
            sb.AppendLine($"FailSafeVer:{FailSafeVersion}");
            sb.AppendLine("Supported Types:");
            foreach (ProductId id in SupportedProducts)
                sb.AppendLine($"   {id}");
            return sb.ToString();
        }
    }
}
