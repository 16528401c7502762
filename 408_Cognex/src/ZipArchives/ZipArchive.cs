/*
 * Opens the zip once through ZipHelper, with an optional password, at construction. Callers then
 * share that single ZipFile, and GetEncoding always reports UTF-8.
 */
using System.Text;
using Cognex.Designer.Utils.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ZipArchives
{
    /// <summary>
    /// Opens a project archive.
    /// </summary>
    internal class ZipArchive
    {
        private static readonly Encoding _projectFileEncoding = Encoding.UTF8;

        public ZipArchive(string filePath, string password = null)
        {
                _zipFile = OpenZip(filePath, password);
        }

        public Encoding GetEncoding()
        {
            return _projectFileEncoding;
        }

        public ZipFile GetZipFile()
        {
            return _zipFile;
        }

        public static ZipFile OpenZip(string filePath, string password)
        {
            return ZipHelper.GetZip(filePath, password);
        }

        private readonly ZipFile _zipFile;
    }
}
