/*
 * Reads template data out of a ZIP archive. The loader only remembers a path and an optional
 * password, and each LoadExternalData call opens the archive afresh in a new container. The
 * container owns that open archive until it is disposed. It exposes the archive's entries as
 * name-and-stream wrappers that read through that archive.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Ionic.Zip;

using Cognex.Designer.Utils;

namespace Cognex.Designer.IDE.Internal.Templating
{

    /// <summary>
    /// A loader of external template data that handles <a href="http://en.wikipedia.org/wiki/Zip_(file_format)">ZIP</a> files.
    /// </summary>
    internal class ZipFileExternalTemplateDataLoader : IExternalTemplateDataLoader
    {
        #region Overrides of ExternalTemplateDataLoader

        public ZipFileExternalTemplateDataLoader(string fullPath, string password = null)
        {
            _fullPath = fullPath;
            _password = password;
        }

        public IExternalTemplateDataContainer LoadExternalData()
        {
            return new ZipContainer(_fullPath, _password);
        }

        #endregion

        private readonly string _fullPath;

        private readonly string _password;

        private class ZipContainer : IExternalTemplateDataContainer
        {
            private readonly ZipFile _zf;

            public ZipContainer(string fullPath, string password)
            {
                _zf = new ZipFile(fullPath);
                // Applied after opening so it covers the entries read later. Null leaves entries
                // unprotected.
                _zf.Password = password;
            }

            public void Dispose()
            {
                _zf.Dispose();
            }

            public IEnumerable<IExternalTemplateDataEntry> GetEntries()
            {
                // The wrappers are created lazily while enumerating and read through _zf, so
                // consume them before disposing the container.
                return _zf.SelectEntries("*.*").Select(zf => new ZipEntry(zf));
            }
        }

        private class ZipEntry : IExternalTemplateDataEntry
        {
            private readonly Ionic.Zip.ZipEntry _zf;

            public ZipEntry(Ionic.Zip.ZipEntry zipEntry)
            {
                _zf = zipEntry;
            }

            /// <summary>
            /// Drops the first two characters of the stored path, so "t/a.txt" becomes "a.txt". A
            /// name shorter than two characters makes Substring throw.
            /// </summary>
            public string Name => _zf.FileName.Substring("/".Length + 1);

            public Stream OpenStream()
            {
                // The caller owns the returned stream.
                return _zf.OpenReader();
            }
        }
    }
}
