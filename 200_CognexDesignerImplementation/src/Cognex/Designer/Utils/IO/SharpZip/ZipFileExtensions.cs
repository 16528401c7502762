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
    }
}
