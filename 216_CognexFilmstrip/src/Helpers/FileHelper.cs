using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cognex.Filmstrip.Helpers
{
    public static class FileHelper
    {
        /// <summary>
        /// Group 1 is the prefix and group 2 the counter; "img_0007" gives "img" and "_0007".
        /// </summary>
        private static readonly Regex _counterFilter = new Regex(@"(.*)(_\d{4,5})$"); // e.g. Identifies "_0123" or "_01234" at the end of a string.

        /// <summary>
        /// Returns the relative path of a file if its directory is the same directory as the specified paths.
        /// </summary>
        /// <param name="value">Target file to make relative.</param>
        /// <param name="directory">Directory whose path is deduced from.</param>
        public static string MakeRelative(string value, string directory)
        {
            // Exact string comparison, so a trailing separator or different casing in directory
            // leaves value unchanged.
            return Path.GetDirectoryName(value) == directory ? Path.GetFileName(value) : value;
        }

        /// <summary>
        /// Returns the absolute path.
        /// </summary>
        /// <param name="value">Target file whose path will be made absolute.</param>
        /// <param name="directory">Directory whose path is deduced from.</param>
        /// <returns></returns>
        public static string MakeAbsolute(string value, string directory)
        {
            // When value is already absolute, Combine returns it unchanged.
            return Path.GetFullPath(Path.Combine(directory, value));
        }

        /// <summary>
        /// Everything before the first underscore: "016_00003" gives "016". A name without one is
        /// returned whole.
        /// </summary>
        public static string GetFrameNameFromFilename(string fileName)
        {
            var pos = fileName.IndexOf('_');
            return pos >= 0 ? fileName.Substring(0, pos) : fileName;
        }

        public static string GetUniqueFileName(string directory, string fileName, string ext)
        {
            // Null when the directory does not exist.
            if (!Directory.Exists(directory))
                return null;

            // If the candidate file exists, append it with a counter string
            string candidatePath = Path.Combine(directory, fileName + ext);
            if (!File.Exists(candidatePath))
                return candidatePath;

            // find the correct prefix for the filename
            string prefix = GetFileNameWithoutCounter(fileName);

            // get all files in the directory that match the pattern ${prefix}_\d{5}.ext
            string[] existingFiles = Directory.GetFiles(directory, prefix + "*" + ext, SearchOption.TopDirectoryOnly);

            // Select the basename(path without extension) and match the $prefix_\d{5} pattern while including the counter portion as a group.
            string newFileName = CreateNextFileNameCore(existingFiles, prefix);

            // return a pathname for prefix_\{5}{1}.ext (e.g. "C:\\test\\i_65536.jpg" or "C:\\test\\016_65536.jpg")

            // NOTE: changing this format may break third-party extracting tools . . .
            return Path.Combine(directory, newFileName + ext);
        }

        // We're making two assumptions with this method:
        // candidateFiles doesn't include ".*$" for extensions
        // all candidateFiles are in the same directory
        internal static string CreateNextFileNameCore(string[] candidateFiles, string basePart)
        {
            // The wildcard search can return names such as "img2_0001", so only exact prefix
            // matches count. With no counted files the maximum is 0.
            int maxCount = candidateFiles
                .Select(f => _counterFilter.Match(Path.GetFileNameWithoutExtension(f)))
                .Where(m => m.Success && m.Groups[1].Success && m.Groups[1].Value == basePart)
                .Select(m => int.Parse(m.Groups[2].Value.TrimStart('_')))
                .DefaultIfEmpty(0)
                .Max();

            // Always five digits: a highest counter of 41 gives "img_00042". Counters past 99999
            // produce more digits.
            return $"{basePart}_{maxCount + 1,5:00000}";
        }

        // This method makes the assumption you already checked it against a portion of existing names, so it
        // should be safe to assume it has ".*$_\d{5}" at the end
        internal static string GetFileNameWithoutCounter(string fileName)
        {
            // A name without a 4- or 5-digit counter suffix is returned unchanged.
            Match m = _counterFilter.Match(fileName);
            return (m.Success && m.Groups[1].Success) ? m.Groups[1].Value : fileName;
        }

        public static bool IsValidUnixWindowsFileName(string fn)
        {
            // Rejects the platform's invalid file name characters plus '%'.
            var invFn = Path.GetInvalidFileNameChars().Union(new[] { '%' }).ToArray();
            return fn.IndexOfAny(invFn) < 0;
        }
    }
}
