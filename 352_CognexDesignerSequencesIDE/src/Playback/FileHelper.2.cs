using System;
using System.IO;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// Helper class for encapsulating path and file name operations
    /// </summary>
    public abstract class FileHelper
    {
        /// <summary>
        /// Convert an absolute path to one relative to the given directory
        /// </summary>
        /// <param name="value">The path to convert</param>
        /// <param name="directory">The directory the path is made relative to</param>
        /// <returns>The new, relative path</returns>
        public static string MakeRelative(string value, string directory)
        {
            // Exact string comparison: the file name is returned only when the directory matches
            // character for character; any other path, including a subdirectory, comes back
            // unchanged.
            if (Path.GetDirectoryName(value) == directory)
            {
                return Path.GetFileName(value);
            }
            return value;
        }

        public static string MakeAbsolute(string value, string directory)
        {
            // Path.Combine returns value itself when it is already rooted, so absolute paths pass
            // through, normalised.
            return Path.GetFullPath(Path.Combine(directory, value));
        }

        public static string CreateNewFileName(string directory, string baseName, string ext)
        {
            int counter = 0;
            const int maxNumberOfFilesInFolder = 100000;

            while (true)
            {
                // Caps the search at 100000 names (counters 0 to 99999) so a full folder throws
                // instead of looping forever.
                if(counter >= maxNumberOfFilesInFolder)
                {
                    throw new InvalidOperationException("Too many files in folder");
                }

                // Counter is padded to five digits, e.g. baseName "img", counter 7, ext ".bmp"
                // gives "img00007.bmp"; ext must include its dot.
                string proposedFileName = Path.Combine(directory, string.Format("{0}{1:00000}{2}", baseName, counter++, ext));

                // Only checks existence; nothing reserves the name before the caller writes the
                // file.
                if (!File.Exists(proposedFileName))
                {
                    return proposedFileName;
                }
            }
        }

    }
}
