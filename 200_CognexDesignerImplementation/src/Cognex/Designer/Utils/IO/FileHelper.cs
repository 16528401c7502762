using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Cognex.Designer.Utils.IO
{
    /// <summary>
    /// File and folder operations of the designer that report failures as text instead of throwing.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Creates the folder (and its parents) if missing; null with the reason when that fails.
        /// </summary>
        public static DirectoryInfo SafeCreateFolder(string path, out string errorMessage)
        {
            errorMessage = null;
            try
            {
                return Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Whether a file or a folder of that path exists.
        /// </summary>
        public static bool DoesPathExist(string path)
        {
            return File.Exists(path) || Directory.Exists(path);
        }

        /// <summary>
        /// Waits until the file can be opened for reading and writing (a writer has closed it), at most
        /// <paramref name="timeoutMilliseconds"/>; false when it is still locked then.
        /// </summary>
        public static bool WaitUntilFileUnlocked(this FileInfo file, int timeoutMilliseconds)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
            while (true)
            {
                try
                {
                    using (file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                        return true;
                }
                catch (IOException)
                {
                    if (DateTime.UtcNow >= end)
                        return false;
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Creates the file (and its folder) empty, replacing one that is there; null with the
        /// reason when that fails.
        /// </summary>
        public static FileInfo SafeCreateFile(string path, out string errorMessage)
        {
            errorMessage = null;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                File.Create(path).Dispose();
                return new FileInfo(path);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Reads the whole file without blocking the calling thread.
        /// </summary>
        public static async System.Threading.Tasks.Task<byte[]> ReadAllBytesAsync(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true))
            {
                var bytes = new byte[stream.Length];
                int read = 0;
                while (read < bytes.Length)
                {
                    int n = await stream.ReadAsync(bytes, read, bytes.Length - read).ConfigureAwait(false);
                    if (n == 0)
                        break;
                    read += n;
                }
                return bytes;
            }
        }

        /// <summary>
        /// Writes the bytes to the file opened with the given mode, without blocking the calling thread; except when
        /// appending, the file then holds exactly these bytes.
        /// </summary>
        public static async System.Threading.Tasks.Task WriteDataAsync(string path, byte[] data, FileMode mode)
        {
            using (var stream = new FileStream(path, mode, FileAccess.Write, FileShare.None, 4096, true))
            {
                await stream.WriteAsync(data, 0, data.Length).ConfigureAwait(false);
                if (mode != FileMode.Append)
                    stream.SetLength(stream.Position);
            }
        }

        /// <summary>
        /// Creates a new empty folder under the temp path.
        /// </summary>
        public static DirectoryInfo CreateTempFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        }

        /// <summary>
        /// Deletes a folder made by CreateTempFolder, with what is left in it; the path may name a file in it.
        /// </summary>
        public static void DeleteTempFolder(string path)
        {
            TryForceDelete(Directory.Exists(path) ? path : Path.GetDirectoryName(path), out _);
        }

        /// <summary>
        /// Deletes the file, or the folder with its contents, clearing read-only flags; retries up to
        /// numberOfAttempts times (a short pause between). True when the path is gone afterwards.
        /// </summary>
        public static bool TryForceDelete(string path, out string error, int numberOfAttempts = 3)
        {
            error = null;
            for (int attempt = 1; attempt <= Math.Max(1, numberOfAttempts); attempt++)
            {
                try
                {
                    if (Directory.Exists(path))
                    {
                        foreach (var file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                            File.SetAttributes(file, FileAttributes.Normal);
                        Directory.Delete(path, true);
                    }
                    else if (File.Exists(path))
                    {
                        File.SetAttributes(path, FileAttributes.Normal);
                        File.Delete(path);
                    }
                    error = null;
                    return true;
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    if (attempt < numberOfAttempts)
                        Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// The files of the folder whose names end with the extension (".dll" and "*.dll" both work).
        /// </summary>
        public static FileInfo[] GetFilesByExtension(this DirectoryInfo directory, string extension, SearchOption searchOption)
        {
            if (directory == null || !directory.Exists)
                return new FileInfo[0];
            var suffix = extension.TrimStart('*');
            return directory.GetFiles("*" + suffix, searchOption)
                .Where(f => f.Name.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                .ToArray();
        }

        public static FileInfo[] GetFilesByExtension(string directory, string extension, SearchOption searchOption)
        {
            return GetFilesByExtension(new DirectoryInfo(directory), extension, searchOption);
        }

        /// <summary>
        /// Deletes the folder with its contents and returns only when it is gone; false (with the exception, if one was
        /// thrown) when it is still there. A missing folder counts as deleted.
        /// </summary>
        public static bool DeleteFolderSync(string path, out Exception exception)
        {
            exception = null;
            try
            {
                if (Directory.Exists(path))
                {
                    foreach (var file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                        File.SetAttributes(file, FileAttributes.Normal);
                    Directory.Delete(path, true);
                }
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            return !Directory.Exists(path);
        }

        /// <summary>
        /// Copies the folder with all its files and subfolders into the target (made if missing), replacing files there.
        /// </summary>
        public static void CopyDirectory(string sourceDirectory, string targetDirectory)
        {
            CopyDirectory(sourceDirectory, targetDirectory, true, null);
        }

        /// <summary>
        /// Copies the folder with its subfolders into the target (made if missing); files already there are replaced
        /// when overwrite is set. Files and folders whose name the exclude test accepts are left out.
        /// </summary>
        public static void CopyDirectory(string sourceDirectory, string targetDirectory, bool overwrite, Func<string, bool> exclude = null)
        {
            Directory.CreateDirectory(targetDirectory);
            foreach (var file in Directory.GetFiles(sourceDirectory))
            {
                var name = Path.GetFileName(file);
                if (exclude != null && exclude(name))
                    continue;
                var target = Path.Combine(targetDirectory, name);
                if (overwrite || !File.Exists(target))
                    File.Copy(file, target, overwrite);
            }
            foreach (var directory in Directory.GetDirectories(sourceDirectory))
            {
                var name = Path.GetFileName(directory);
                if (exclude != null && exclude(name))
                    continue;
                CopyDirectory(directory, Path.Combine(targetDirectory, name), overwrite, exclude);
            }
        }

        /// <summary>
        /// The path as a full path.
        /// </summary>
        public static string ToNormalizedPath(this string path)
        {
            return Path.GetFullPath(path);
        }

        /// <summary>
        /// The characters a file name may not hold, the printable ones, each once, separated by spaces (the separator: value not in the sources).
        /// </summary>
        public static string GetPrintableInvalidFileNameDisplayString()
        {
            return string.Join(" ", Path.GetInvalidFileNameChars().Where(c => !char.IsControl(c)).Distinct());
        }

        /// <summary>
        /// The characters a path may not hold, the printable ones, each once, separated by spaces (the separator: value not in the sources).
        /// </summary>
        public static string GetPrintableInvalidPathDisplayString()
        {
            return string.Join(" ", Path.GetInvalidPathChars().Where(c => !char.IsControl(c)).Distinct());
        }

        /// <summary>
        /// True when a file can be made in the folder (one is written and deleted again to find out).
        /// </summary>
        public static bool CanWriteToFolder(string folder)
        {
            var probe = Path.Combine(folder, Path.GetRandomFileName());
            try
            {
                File.WriteAllBytes(probe, new byte[0]);
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The size of the file in bytes.
        /// </summary>
        public static long GetFileSize(string path)
        {
            return new FileInfo(path).Length;
        }

        /// <summary>
        /// The bytes of all files under the folder, its subfolders' included; 0 where the folder does not exist.
        /// </summary>
        public static long GetDirectorySize(string path)
        {
            var directory = new DirectoryInfo(path);
            if (!directory.Exists)
                return 0;
            long size = 0;
            foreach (FileInfo file in directory.EnumerateFiles("*", SearchOption.AllDirectories))
                size += file.Length;
            return size;
        }

        /// <summary>
        /// True when the path can name a folder on this machine: rooted at a drive (not a network
        /// share) and free of characters a path cannot hold; otherwise false with the reason.
        /// </summary>
        public static bool ValidateLocalFolderPath(string path, out string errorMessage)
        {
            errorMessage = null;
            if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                errorMessage = "The folder path is empty or contains the characters " + GetPrintableInvalidPathDisplayString() + ".";
                return false;
            }
            if (!Path.IsPathRooted(path) || new Uri(Path.GetFullPath(path)).IsUnc)
            {
                errorMessage = "The folder path '" + path + "' is not a full path on this machine.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when the name can be used as a file name; otherwise false with the reason.
        /// </summary>
        public static bool ValidateFilename(string name, out string errorMessage)
        {
            return Cognex.Designer.UI.Utils.ValidationHelper.ValidateFilename(name, out errorMessage);
        }

        /// <summary>
        /// As <see cref="ValidateFilename(string, out string)"/>, and the name must not hold any of the further
        /// characters given (part 050's new project name refuses '#').
        /// </summary>
        public static bool ValidateFilename(string name, out string errorMessage, char[] invalidCharacters)
        {
            if (!ValidateFilename(name, out errorMessage))
                return false;
            if (invalidCharacters != null && name.IndexOfAny(invalidCharacters) >= 0)
            {
                errorMessage = "The name must not contain the characters " + string.Join(" ", invalidCharacters) + ".";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whether the file at the path is marked read-only (133's save checks the project's default file before saving
        /// over it). Written from its callers.
        /// </summary>
        public static bool IsReadOnly(string path)
        {
            return File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;
        }

        /// <summary>
        /// Clears the attributes from the folder and the files in it (and, where recursive, in its subfolders), as 133's
        /// project copies need to make installed read-only samples editable. Written from its callers.
        /// </summary>
        public static void ClearAttributes(string path, FileAttributes attributes, bool recursive)
        {
            var folder = new DirectoryInfo(path);
            folder.Attributes &= ~attributes;
            foreach (FileSystemInfo entry in folder.EnumerateFileSystemInfos("*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                entry.Attributes &= ~attributes;
            }
        }

        /// <summary>
        /// The longest file name a path component may have (the limit of the file systems' names; value not in the sources).
        /// </summary>
        public const int MaxFileNameWhenUsingNonNormalizedPaths = 255;

        /// <summary>
        /// Gives a full Windows path of MAX_PATH (260) characters or more the extended-length prefix, so that it can be
        /// opened past that limit (\\?\ for a drive path, \\?\UNC\ for a share). Other paths stay as they are.
        /// </summary>
        public static void ChangeToSupportLongPath(ref string path)
        {
            if (path == null || path.Length < 260 || Path.DirectorySeparatorChar != '\\' || path.StartsWith(@"\\?\"))
                return;
            if (path.StartsWith(@"\\"))
                path = @"\\?\UNC\" + path.Substring(2);
            else if (Path.IsPathRooted(path))
                path = @"\\?\" + path;
        }
    }
}
