using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Cognex.Platform
{
    /// <summary>
    /// The platform's backup and restore of its data folder (written from the state manager's calls).
    /// The backup configuration file is a JSON array of the paths, relative to the data folder, of the
    /// files and folders that a backup holds (format chosen, no source). A backup is a zip archive of
    /// those paths, written as <see cref="Definitions.BackupZipFile"/> in the backup folder.
    /// </summary>
    public static class PlatformCommonOperations
    {
        /// <summary>Removes the backup folder with the archive and the working copy in it.</summary>
        public static void ClearBackup(string backupPath)
        {
            if (Directory.Exists(backupPath))
            {
                Directory.Delete(backupPath, true);
            }
        }

        /// <summary>
        /// Copies the paths the configuration lists (those that exist) from the data folder into a
        /// working folder under backupPath and zips it; returns the archive's path.
        /// </summary>
        public static Task<string> CreateBackup(string configFile, string backupPath, string dataFolder)
        {
            return Task.Run(() =>
            {
                var paths = JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(configFile)) ?? new List<string>();
                string working = Path.Combine(backupPath, Definitions.BackupWorkingFolder);
                string archive = Path.Combine(backupPath, Definitions.BackupZipFile);
                if (Directory.Exists(working))
                {
                    Directory.Delete(working, true);
                }
                Directory.CreateDirectory(working);
                foreach (string relative in paths)
                {
                    string source = Path.Combine(dataFolder, relative);
                    string target = Path.Combine(working, relative);
                    if (File.Exists(source))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        File.Copy(source, target, true);
                    }
                    else if (Directory.Exists(source))
                    {
                        foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                        {
                            string copy = Path.Combine(target, file.Substring(source.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                            Directory.CreateDirectory(Path.GetDirectoryName(copy));
                            File.Copy(file, copy, true);
                        }
                    }
                }
                if (File.Exists(archive))
                {
                    File.Delete(archive);
                }
                ZipFile.CreateFromDirectory(working, archive);
                Directory.Delete(working, true);
                return archive;
            });
        }

        /// <summary>
        /// Writes the backup's files over the data folder. Returns null when all were restored, else
        /// the failure: an IOException when the file is no backup (not an archive).
        /// </summary>
        public static Task<Exception> Restore(string backupFile, string dataFolder, Action<string> report)
        {
            return Task.Run<Exception>(() =>
            {
                try
                {
                    string root = Path.GetFullPath(dataFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    using (ZipArchive zip = ZipFile.OpenRead(backupFile))
                    {
                        foreach (ZipArchiveEntry entry in zip.Entries)
                        {
                            string target = Path.GetFullPath(Path.Combine(root, entry.FullName));
                            if (entry.FullName.EndsWith("/"))
                            {
                                Directory.CreateDirectory(target);
                                continue;
                            }
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            entry.ExtractToFile(target, true);
                            report?.Invoke("Restored " + entry.FullName);
                        }
                    }
                    return null;
                }
                catch (InvalidDataException e)
                {
                    return new IOException("The file is not a backup", e);
                }
                catch (Exception e)
                {
                    return e;
                }
            });
        }
    }
}
