/*
 * Path helpers that store file references relative to a directory and pick an unused numbered file
 * name inside it.
 */
namespace Cognex.Designer.Sequences.IDE.Playback
{
    using System;
    using System.IO;
    using Cognex.Designer.Sequences.IDE;

    public abstract class FileHelper
    {
        /// <summary>
        /// The directory is stripped only when the file sits directly in it, compared as exact
        /// strings. For example, dir\a.bmp with directory dir gives a.bmp, but a directory with a
        /// trailing separator leaves the path unchanged.
        /// </summary>
        public static string MakeRelative(string value, string directory)
        {
            if (Path.GetDirectoryName(value) == directory)
            {
                return Path.GetFileName(value);
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Path.Combine keeps a rooted value as it is, and GetFullPath then normalizes the result.
        /// </summary>
        public static string MakeAbsolute(string value, string directory)
        {
            return Path.GetFullPath(Path.Combine(directory, value));
        }

        /// <summary>
        /// Tries counters 0 through 99999 in order and returns the first formatted name with no
        /// existing file, without creating that file.
        /// </summary>
        public static string CreateNewFileName(string directory, string baseName, string ext)
        {
            const int MaxIter = 100000;
            for (int i = 0; i < MaxIter; i++)
            {
                string fileName = Path.Combine(directory, string.Format(Strings.DecoratedFilenameFormat, baseName, i, ext));
                if (!File.Exists(fileName))
                {
                    return fileName;
                }
            }

            throw new InvalidOperationException(Strings.ExceededMaxNameAttempt);
        }
    }
}
