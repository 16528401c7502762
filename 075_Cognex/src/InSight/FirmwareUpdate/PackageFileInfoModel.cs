/*
 * Holds what is known about one firmware package file, with a copy constructor that carries most
 * of its values into a new instance.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.FirmwareUpdate
{
    public class PackageFileInfoModel
    {
        public bool Valid { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public string VersionString { get; set; }
        public string Description { get; set; }
        public Version Version { get; set; }
        public Version BaseVersion { get; set; }
        public bool IsFailSafe { get; set; }
        public bool IsAppLoader { get; set; }
        public List<uint> SupportedUpdateTypes { get; set; }

        public PackageFileInfoModel()
        {
        }

        public PackageFileInfoModel(PackageFileInfoModel toCopy)
        {
            Path = toCopy.Path;
            Name = toCopy.Name;
            Version = toCopy.Version;
            BaseVersion = toCopy.BaseVersion;
            // A new list is built so the copy's update types can change without touching the
            // source, and the List constructor throws if the source list is null. Valid,
            // IsFailSafe and IsAppLoader are not copied and stay false.
            SupportedUpdateTypes = new List<uint>(toCopy.SupportedUpdateTypes);
            VersionString = toCopy.VersionString;
            Description = toCopy.Description;
        }
    }
}
