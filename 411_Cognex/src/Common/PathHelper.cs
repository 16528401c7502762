using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Cognex.Extensions;

namespace Cognex.Common
{
    [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible", Justification = "SDD Action Item #O07882.")]
    public static class PathHelper
    {
        [DllImport("shlwapi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Auto)]
        private static extern bool PathCompactPathEx([Out] StringBuilder pszOut, string szPath, int cchMax, int dwFlags);


        /// <summary>
        /// Shortens a path so that its length is equal or shorter than the given length.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="length">The maximum length the path including the ellipsis.</param>
        /// <returns></returns>
        public static string Shorten(string path, int length)
        {
            // cchMax counts the terminating null. For length 20 the buffer holds 21 characters, so
            // the result is at most 20.
            var sb = new StringBuilder(length + 1);
            PathCompactPathEx(sb, path, length + 1, 0);
            return sb.ToString();
        }

        public static string Shorten(FileSystemInfo info, int maxWidth, Font font)
        {
            return Shorten(info.FullName, maxWidth, font);
        }

        /// <summary>
        /// Shortens the specified path based on the width of the largest string it will display in.
        /// </summary>
        /// <param name="path">Specified path to shorten.</param>
        /// <param name="maxWidth">Width maximum for path string.</param>
        /// <param name="font">Font to use for measurement.</param>
        /// <returns>Shortened path</returns>
        public static string Shorten(string path, int maxWidth, Font font)
        {
            // With ModifyString, MeasureText writes the shortened text into the string's own
            // buffer. The copy keeps the caller's string, which may be interned, unchanged.
            string s = string.Copy(path);
            // Height is zero, so only the width bounds the text.
            Size sz = new Size(maxWidth, 0);
            TextFormatFlags flags = (TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis);
            TextRenderer.MeasureText(s, font, sz, flags);
            // The string keeps its original length, with a null after the ellipsized text and
            // leftover characters after that. Only the part before the first null is kept.
            return s.Split('\u0000')[0];
        }

        /// <summary>
        /// Shortens a the specified path for a folder directory so that the beginning and/or the end of the path is kept.
        /// </summary>
        /// <param name="longDirectoryPath">The path to be shortened.</param>
        /// <param name="numBegDirsToKeep">The number of directories at the beginning of the path to keep.</param>
        /// <param name="numEndDirsToKeep">The number of directories at the end of the path to keep.</param>
        /// <returns>Shortened path.</returns>
        public static string Shorten(string longDirectoryPath, int numBegDirsToKeep, int numEndDirsToKeep)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(longDirectoryPath);
            return Shorten(directoryInfo, numBegDirsToKeep, numEndDirsToKeep);
        }

        /// <summary>
        /// Shortens a the specified path for a folder directory so that the beginning and/or the end of the path is kept.
        /// </summary>
        /// <param name="directory">The directory to be shortened.</param>
        /// <param name="numBegDirsToKeep">The number of directories at the beginning of the path to keep.</param>
        /// <param name="numEndDirsToKeep">The number of directories at the end of the path to keep.</param>
        /// <returns>Shortened path.</returns>
        public static string Shorten(DirectoryInfo directory, int numBegDirsToKeep, int numEndDirsToKeep)
        {
            // A root such as C:\ has no parent and is returned whole.
            if (directory.Parent == null)
                return directory.FullName;

            // Names are collected from the leaf up to the directory just below the root; the root
            // name is added after the loop.
            List<string> res = new List<string>();
            do
            {
                res.Insert(0, directory.Name);
                directory = directory.Parent;
            }
            while (directory.Parent != null);
            // The root loses its backslash (C:\ becomes C:) because all parts are rejoined with
            // backslashes.
            res.Insert(0, directory.Root.Name.Replace(@"\", string.Empty));

            StringBuilder shortenedPath = new StringBuilder();

            // Entries kept when shortening: the root plus both kept ranges. For C:\a\b\c\d\e with
            // 1 and 1 there are six entries and 3 are kept, so b, c and d go, giving C:\a\...\e.
            // Shorter paths are only rejoined.
            int numDirsGettingRemoved = (numBegDirsToKeep + numEndDirsToKeep) + 1;
            if (res.Count > numDirsGettingRemoved)
            {
                // Index 0 holds the root, so the kept leading directories occupy indexes 1 through
                // numBegDirsToKeep.
                int insertIdx = numBegDirsToKeep + 1;
                res.RemoveRange(insertIdx, res.Count - numDirsGettingRemoved);
                res.Insert(insertIdx, "...");
            }

            shortenedPath.Append(String.Join(@"\", res.ToArray()));

            return shortenedPath.ToString();
        }

        public static string ToValidFtpFolderPath(string folder, bool removeTrailingSlash)
        {
            // Separators become '/' first. Both separators are exempt from the banned set, so they
            // survive the filter below.
            string result = folder.Replace('\\', '/');

            // Remove any invalid characters from the path.
            if (!ValidateLocalFolderPath(result))
            {
                // Banned characters are dropped rather than reported. This step runs only when at
                // least one is present.
                result = result.Where(c => ValidateLocalFolderPathCharacter(c)).JoinToString(string.Empty);
            }

            // Make sure there is no trailing '/' in the folder path.
            if (removeTrailingSlash && result.Length > 1)
            {
                // The length check leaves a lone "/" intact. All trailing slashes go, so "a/b//"
                // becomes "a/b".
                result = result.TrimEnd('/');

                // If we stripped all the characters send back "/".
                if (result.Length == 0)
                    result = "/";
            }

            return result;
        }

        public static bool ValidateLocalFolderPathCharacter(char c)
        {
            return !sBannedLocalFolderPathChars.Contains(c);
        }

        public static bool ValidateLocalFolderPath(string path)
        {
            return path.IndexOfAny(sBannedLocalFolderPathChars) < 0;
        }

        /// <summary>
        /// Characters invalid in file names, minus both directory separators, plus '@'.
        /// </summary>
        private static readonly char[] sBannedLocalFolderPathChars =
            System.IO.Path.GetInvalidFileNameChars()
                .Where(c => c != System.IO.Path.AltDirectorySeparatorChar && c != System.IO.Path.DirectorySeparatorChar)
                .Concat("@")
                .ToArray();


        /// <summary>
        /// Returns true if all characters in the given path are valid, according to Directory.Exists.
        /// Unlike Path.GetInvalidPathChars(), this works for relative paths as well as absolute paths.
        /// </summary>
        /// <param name="path">Absolute or relative path. May also be a file.</param>
        /// <returns></returns>
        public static bool ValidatePathCharacters(string path)
        {
            // Checks characters only, not whether the path exists or is well formed.
            return path.IndexOfAny(Path.GetInvalidPathChars()) == -1;
        }
        /// <summary>
        /// Local paths can be relative or absolute as long as the absolute path doesn't contain a network UNC.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool ValidateLocalPathCharacters(String path)
        {
            // Relative paths always pass. A rooted path fails only when its full form starts with
            // \\, as a UNC path does. Path.GetFullPath can throw on malformed input.
            return (!Path.IsPathRooted(path) || !Path.GetFullPath(path).StartsWith(@"\\", StringComparison.Ordinal));
        }
        /// <summary>
        /// Returns true if all characters in the given path are valid, according to Directory.Exists.
        /// </summary>
        /// <param name="fileName">Just the filename. Not the path to it.</param>
        /// <returns></returns>
        public static bool ValidateFileNameCharacters(string fileName)
        {
            // The invalid file name set includes both separators, so any value containing a
            // directory part fails.
            return fileName.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
        }

        public static bool ValidatePathAndFilename(String path)
        {
            try
            {
                // Only the file name part is checked. Path.GetFileName throws ArgumentException on
                // invalid path characters, which is reported as false. A null path gives a null
                // name, which is checked as empty and accepted.
                return ValidateFileNameCharacters(Path.GetFileName(path) ?? String.Empty);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }


        public static bool IsAscii(string path)
        {
            // Compares UTF-16 code units against 128. An empty string counts as ASCII.
            return path.All(c => c < 128);
        }
    } // class PathHelper
} // namespace Cognex.Common
