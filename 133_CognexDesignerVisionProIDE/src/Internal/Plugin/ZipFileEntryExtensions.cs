using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Cognex.Designer.Utils.IO.SharpZip
{
    /// <summary>
    /// Replacing an entry of an open archive by name (the plugin settings editor rewrites the project's plugin settings
    /// with them); each call is one update of the archive, committed before it returns.
    /// </summary>
    public static class ZipFileEntryExtensions
    {
        /// <summary>
        /// Removes the named entry; an archive without it is left as it is.
        /// </summary>
        public static void DeleteEntry(this ZipFile zipFile, string entryName)
        {
            if (zipFile.GetEntry(entryName) == null)
                return;
            zipFile.BeginUpdate();
            zipFile.Delete(entryName);
            zipFile.CommitUpdate();
        }

        /// <summary>
        /// Adds an entry holding the stream's data from its current position on.
        /// </summary>
        public static void AddEntry(this ZipFile zipFile, string entryName, Stream data)
        {
            zipFile.BeginUpdate();
            zipFile.Add(new StreamSource(data), entryName);
            zipFile.CommitUpdate();
        }

        private sealed class StreamSource : IStaticDataSource
        {
            private readonly Stream data;

            public StreamSource(Stream data)
            {
                this.data = data;
            }

            public Stream GetSource() => this.data;
        }
    }
}
