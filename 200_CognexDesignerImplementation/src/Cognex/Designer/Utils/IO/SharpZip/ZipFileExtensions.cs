using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Cognex.Designer.Utils.IO.SharpZip
{
    /// <summary>
    /// Reading the entries of an open archive by name.
    /// </summary>
    public static class ZipFileExtensions
    {
        /// <summary>
        /// The named entry's (decrypted, inflated) stream, or null when the archive has no such entry.
        /// </summary>
        public static Stream GetEntryAsStream(this ZipFile zipFile, string entryName)
        {
            var entry = zipFile.GetEntry(entryName);
            return entry == null ? null : zipFile.GetInputStream(entry);
        }

        /// <summary>
        /// Writes every entry of the archive (decrypted with the archive's password) below the folder, keeping the
        /// entries' relative paths.
        /// </summary>
        public static void ExtractToFolder(this ZipFile zipFile, string folder)
        {
            foreach (ZipEntry entry in zipFile)
            {
                var target = Path.Combine(folder, entry.Name.Replace('/', Path.DirectorySeparatorChar));
                if (entry.IsDirectory)
                {
                    Directory.CreateDirectory(target);
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (var input = zipFile.GetInputStream(entry))
                using (var output = File.Create(target))
                    input.CopyTo(output);
            }
        }
    }
}
