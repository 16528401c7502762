using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cognex.Designer.Utils.Project
{
    /// <summary>
    /// A designer project on disk: a folder holding the project file named after it (folder Demo, file Demo.cdp),
    /// and the backups taken of that file. No part held this class; written from its callers (parts 133, 189, 279, 289, 422).
    /// </summary>
    public static class ProjectUtilities
    {
        /// <summary>The project file's extension (as part 279's remote copy gives it).</summary>
        public const string ProjectExtension = ".cdp";

        /// <summary>The suffix of a backup: FILE.yyyyMMddHHmmssfff.bak beside the file (value not in the sources).</summary>
        private const string BackupExtension = ".bak";

        /// <summary>The project file of a project folder: the folder's name with the project extension, inside it.</summary>
        public static string GetDefaultProjectCdp(string projectPath)
        {
            return Path.Combine(projectPath, Path.GetFileName(projectPath) + ProjectExtension);
        }

        /// <summary>Whether the folder holds its project file, or a backup of it.</summary>
        public static bool ContainsProjectFile(string path)
        {
            if (!Directory.Exists(path))
                return false;
            string cdpPath = GetDefaultProjectCdp(path);
            return File.Exists(cdpPath) || GetLatestBackupFile(cdpPath) != null;
        }

        /// <summary>The project's name: the name of its folder.</summary>
        public static string GetProjectName(string projectPath)
        {
            return Path.GetFileName(projectPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
        }

        /// <summary>
        /// The project folders directly under the folder: those holding their project file, and (where
        /// includeBackups is set) those holding only a backup of it (the flag's meaning is not in the sources).
        /// None where the folder is not there.
        /// </summary>
        public static DirectoryInfo[] GetProjectDirectories(string rootPath, bool includeBackups)
        {
            if (!Directory.Exists(rootPath))
                return new DirectoryInfo[0];
            return new DirectoryInfo(rootPath).GetDirectories()
                .Where(d => includeBackups ? ContainsProjectFile(d.FullName) : File.Exists(GetDefaultProjectCdp(d.FullName)))
                .ToArray();
        }

        /// <summary>
        /// The project folders under the folder (those holding their project file), listed by the project pages of
        /// part 050; with includeSubDir, folders that are no project are searched on down for projects. None where
        /// the folder is not there.
        /// </summary>
        public static IEnumerable<DirectoryInfo> GetProjects(string rootPath, bool includeSubDir)
        {
            if (!Directory.Exists(rootPath))
                yield break;
            foreach (var directory in new DirectoryInfo(rootPath).GetDirectories())
            {
                if (File.Exists(GetDefaultProjectCdp(directory.FullName)))
                    yield return directory;
                else if (includeSubDir)
                    foreach (var project in GetProjects(directory.FullName, true))
                        yield return project;
            }
        }

        /// <summary>Copies the file to a new backup beside it.</summary>
        public static void BackupFile(string filePath)
        {
            File.Copy(filePath, filePath + "." + DateTime.Now.ToString("yyyyMMddHHmmssfff") + BackupExtension);
        }

        /// <summary>The newest backup of the file, or null where there is none.</summary>
        public static string GetLatestBackupFile(string filePath)
        {
            string directory = Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
                return null;
            return Directory.GetFiles(directory, Path.GetFileName(filePath) + ".*" + BackupExtension)
                .OrderByDescending(File.GetLastWriteTimeUtc)
                .FirstOrDefault();
        }
    }
}
