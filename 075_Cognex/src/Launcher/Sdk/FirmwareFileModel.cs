/*
 * Describes one firmware file, with its version details, metadata and the product types it
 * supports, and identifies it by path. Equals and GetHashCode compare the path case-insensitively,
 * so the same file found twice under different casing counts once. ToString builds a multi-line
 * text of every field for display or logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Cognex.Launcher.Sdk
{
    public class FirmwareFileModel
    {
        public string Path { get; set; }
        public string Name { get; set; }
        public string VersionString { get; set; }
        public string Description { get; set; }
        public Dictionary<string, string> Meta { get; set; }
        public Version Version { get; set; }
        public Version PatchVersion { get; set; }
        public Version ApploaderVersion { get; set; }
        public Version FailSafeVersion { get; set; }
        public List<uint> SupportedTypes { get; set; }
        public bool IsPackageFile { get; set; }
        /// <summary>
        /// Derived only from PatchVersion, so setting PatchVersion is what marks a file as a patch;
        /// no separate flag has to be kept in step.
        /// </summary>
        public bool IsPatchUpdate { get { return PatchVersion != null; } }

        public FirmwareFileModel()
        {
        }

        /// <summary>
        /// Meta is shared by reference. Throws
        /// if SupportedTypes is null.
        /// </summary>
        public FirmwareFileModel(FirmwareFileModel toCopy)
        {
            Path = toCopy.Path;
            Name = toCopy.Name;
            Version = toCopy.Version;
            SupportedTypes = new List<uint>(toCopy.SupportedTypes);
            VersionString = toCopy.VersionString;
            PatchVersion = toCopy.PatchVersion;
            ApploaderVersion = toCopy.ApploaderVersion;
            FailSafeVersion = toCopy.FailSafeVersion;
            IsPackageFile = toCopy.IsPackageFile;
            Description = toCopy.Description;
            Meta = toCopy.Meta;
        }

        /// <summary>
        /// Needs Meta and SupportedTypes to be set, since both are enumerated; the default
        /// constructor leaves both null.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Name:" + Name);
            sb.AppendLine("Path:" + Path);
            sb.AppendLine("Desc:" + Description);
            sb.AppendLine("Meta:");
            // Each Meta pair becomes one line, so the pair ("Build", "x") gives "Build: x".
            Meta.Select(x => x.Key + ": " + x.Value).ToList().ForEach(s => sb.AppendLine(s));
            sb.AppendLine("VerStr:" + VersionString);
            sb.AppendLine("Ver:" + Version);
            sb.AppendLine("PatchVer:" + PatchVersion);
            sb.AppendLine("FailSafeVer:" + FailSafeVersion);
            sb.AppendLine("ApploaderVer:" + ApploaderVersion);
            sb.AppendLine("IsPackageFile:" + IsPackageFile);
            sb.AppendLine("Supported Types:");
            // Each supported type is printed through ProductId's text form, indented by three
            // spaces.
            foreach (uint type in SupportedTypes)
                sb.AppendLine("   " + new ProductId(type));
            return sb.ToString();
        }
        public override bool Equals(object obj)
        {
            var m = obj as FirmwareFileModel;
            // Both paths must be non-null, so a model with no Path equals no other model;
            // otherwise "D:\fw\a.bin" and "d:\FW\A.BIN" are equal.
            return (m != null) &&
                    (m.Path != null) &&
                    (Path != null) &&
                    (Path.ToUpperInvariant() == m.Path.ToUpperInvariant());
        }
        public override int GetHashCode()
        {
            // Hashes the path case-insensitively, matching Equals.
            return (Path?.ToUpperInvariant().GetHashCode() ?? 0);
        }
    }
}
