using System;
using System.IO;

namespace Cognex.Dependency
{
    /// <summary>
    /// Dependency injected class equivalent to System.IO.FileSystemWatcher.
    /// </summary>
    public interface IFileSystemWatcher
    {
        /// <summary>
        ///     Mirrors the System.IO.FileSystemWatcher.Created event.
        /// </summary>
        event EventHandler<FileSystemEventArgs> Created;

        /// <summary>
        ///     Mirrors the System.IO.FileSystemWatcher.EnableRaisingEvents property.
        /// </summary>
        bool EnableRaisingEvents { get; set; }
    }
}
