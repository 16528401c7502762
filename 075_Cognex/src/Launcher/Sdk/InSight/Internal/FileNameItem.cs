/*
 * Holds one listing entry's name and whether it is a directory, so it can be matched against other
 * entries.
 */
using System;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    internal sealed class FileNameItem
    {
        public FileNameItem(string name, bool isDirectory)
        {
            Name = name;
            IsDirectory = isDirectory;
        }

        public string Name { get; private set; }
        public bool IsDirectory { get; private set; }
        /// <summary>
        /// Names compare without case under the current culture, while the directory flag must
        /// match exactly.
        /// </summary>
        public bool Matches(string name, bool isDirectory) { return String.Equals(name, Name, StringComparison.CurrentCultureIgnoreCase) && isDirectory == IsDirectory; }
    }
}
