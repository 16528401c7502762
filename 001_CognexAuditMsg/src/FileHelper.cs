using System.IO;

namespace Cognex.AuditMsg
{
    internal static class FileHelper
    {
        /// <summary>
        /// Creates the file, and its folder, when it does not exist yet; an existing file is left as it is.
        /// </summary>
        public static void Create(FileInfo file)
        {
            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }
            if (!File.Exists(file.FullName))
            {
                File.Create(file.FullName).Close();
            }
        }
    }
}
