using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace Cognex.VisionView.Platform
{
    public static class CCRUtils
    {
		/// <summary>
		/// Compresses all files below a directory into a password protected archive.
		/// </summary>
		/// <param name="srcDir">The directory to compress.</param>
		/// <param name="targetFilePath">The path of the archive to create.</param>
		/// <param name="password">The password used to encrypt the archive.</param>
		public static void CompressArchive(string srcDir, string targetFilePath, string password)
        {
            var buffer = new byte[4096];

            using (var outStream = new ZipOutputStream(File.Create(targetFilePath)))
            {
                outStream.SetLevel(9);  // 0 store to 9 compressed
                outStream.Password = password;

                var list = new List<string>();
                FindAllFiles(srcDir, list);

                foreach (string fileName in list)
                {
                    // The entry name is the full path with srcDir removed and leading backslashes
                    // trimmed, so srcDir must match the form GetFullPath returns; "C:\data" and
                    // "C:\data\sub\a.txt" give "sub\a.txt".
                    string localName = Path.GetFullPath(fileName).Replace(srcDir, "").TrimStart('\\');
                    Trace.WriteLine("Archiving " + localName);

                    // Every entry is stamped with the current local time, not the source file's
                    // time.
                    var entry = new ZipEntry(localName) { DateTime = DateTime.UtcNow.ToLocalTime() };
                    outStream.PutNextEntry(entry);

                    using (var fileStream = File.OpenRead(fileName))
                    {
                        while (true)
                        {
                            int n = fileStream.Read(buffer, 0, buffer.Length);

                            if (n <= 0)
                            {
                                break;
                            }

                            outStream.Write(buffer, 0, n);
                        }
                    }
                }
            }
        }

        private static bool IsInsideDirectory(string path, string baseDir)
        {
            // An empty or null base directory is taken as the current directory.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            // The separator added above keeps a sibling like "C:\outX" from matching base
            // "C:\out"; the case-insensitive match follows Windows paths.
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private static void FindAllFiles(string root, List<string> list)
        {
            // Files of a directory are added before recursing into its subdirectories, so archive
            // order is depth-first.
            list.AddRange(Directory.GetFiles(root, "*"));

            foreach (string dir in Directory.GetDirectories(root, "*"))
            {
                FindAllFiles(dir, list);
            }
        }

        /// <summary>
        /// Decompresses a password protected archive.
        /// </summary>
        /// <param name="fileName">The filename of the archive.</param>
        /// <param name="targetDir">The target directory.</param>
        /// <param name="password">The password.</param>
        public static void DecompressArchive(string fileName, string targetDir, string password)
        {
            DecompressArchive(fileName, targetDir, password, null);
        }

        /// <summary>
        /// Decompresses a password protected archive with filtering of the files to be extracted.
        /// </summary>
        /// <param name="fileName">The filename of the archive.</param>
        /// <param name="targetDir">The target directory.</param>
        /// <param name="password">The password.</param>
        /// <param name="filter">Extracts ony the files that contain the given string.</param>
        public static void DecompressArchive(string fileName, string targetDir, string password, string filter)
        {
            Exception outerException = null;
            ZipFile zipFile = null;

            try
            {
                FileStream fileStream = File.OpenRead(fileName);
                zipFile = new ZipFile(fileStream);

                // Without a password the archive is read as unencrypted.
                if (!string.IsNullOrEmpty(password))
                {
                    zipFile.Password = password;        // AES encrypted entries are handled automatically
                }

                foreach (ZipEntry zipEntry in zipFile)
                {
                    if (zipEntry.IsFile)
                    {
                        // The filter is a case-sensitive substring test on the full entry name,
                        // path included; null or empty extracts every file entry.
                        if (string.IsNullOrEmpty(filter) || zipEntry.Name.Contains(filter))
                        {
                            string entryFileName = zipEntry.Name;
                            var buffer = new byte[4096];     // 4K is optimum
                            Stream zipStream = zipFile.GetInputStream(zipEntry);

                            string fullPathAndFilename = Path.Combine(targetDir, entryFileName);
                            // Entries whose combined path leaves targetDir, such as names holding
                            // "..\" or a rooted path, are skipped rather than written.
                            if (!IsInsideDirectory(fullPathAndFilename, targetDir))
                            {
                                Trace.WriteLine("Skipping entry outside target directory: " + entryFileName);
                                continue;
                            }

                            string directoryName = Path.GetDirectoryName(fullPathAndFilename);
                            if (directoryName.Length > 0)
                            {
                                Directory.CreateDirectory(directoryName);
                            }

                            // An existing file is deleted first, so extraction always overwrites.
                            if (File.Exists(fullPathAndFilename))
                            {
                                File.Delete(fullPathAndFilename);
                            }

                            using (var streamWriter = File.Create(fullPathAndFilename))
                            {
                                StreamUtils.Copy(zipStream, streamWriter, buffer);
                            }
                            File.SetLastWriteTime(fullPathAndFilename, zipEntry.DateTime);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                outerException = ex;
            }
            finally
            {
                // Setting IsStreamOwner before Close makes the ZipFile close the FileStream opened
                // above, so the archive file is released even after a failure.
                if (zipFile != null)
                {
                    // https://github.com/icsharpcode/SharpZipLib/issues/112
                    // Force the *.zip to be closed so it is not locked
                    zipFile.IsStreamOwner = true;
                    zipFile.Close();
                }
            }

            // Rethrow Exception now.
            if (outerException != null)
            {
                // The exception is held and rethrown only after the archive is closed; rethrowing
                // this way resets its stack trace.
                throw outerException;
            }
        }
    }
}
