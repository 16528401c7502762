using System.IO;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// a static class to encapsulate the mechanism to fix a user directory as supplied by the end user
    /// </summary>
    public static class FixUserDirectoryPath
    {
        /// <summary>
        /// Check that the supplied directory path exists.
        /// If it does, replace the directory path with its full path
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <returns>true if and only if the named directory exists </returns>
        public static bool Exists(ref string directoryPath)
        {
            // Directory.Exists returns false for a null, empty or invalid path, so such input
            // reaches no DirectoryInfo call and is left untouched.
            if (System.IO.Directory.Exists(directoryPath))
            {
                System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(directoryPath);
                // The ref argument is overwritten only on success; on false the caller keeps its
                // own string.
                directoryPath = info.FullName;
                return true;
            }

            return false;
        }



        /// <summary>
        /// Return the full path of the directory path if the directory exists
        /// NOTE: If the directoryPath not already existing this will return the input directoryPath UNCHANGED!!!
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <returns>the full directory path, or the input if the directory does not exist</returns>
        public static string Fix(string directoryPath)
        {
            string result = directoryPath;
            // A relative path such as "data" resolves against the current working directory, so
            // the returned full path depends on where the process is running.
            if (System.IO.Directory.Exists(directoryPath))
            {
                System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(directoryPath);
                result = info.FullName;
            }

            return result;
        }
    }
}
