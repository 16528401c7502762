/*
 * Reads text entries from one opened zip archive into Document objects. LoadDocument fetches a
 * single entry by its exact name. LoadDocuments gathers every entry under the given path prefixes
 * and sorts the result by name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Designer.Utils.IO;
using Documents;
using ICSharpCode.SharpZipLib.Zip;
using Sorting;
using ZipArchives;

namespace DocumentLoading
{
    internal class ZipDocumentLoader
    {
        public ZipDocumentLoader(ZipArchive archive)
        {
            _zipFile = archive.GetZipFile();
        }

        /// <summary>
        /// Returns null when the entry is absent. Otherwise it buffers the whole entry in memory
        /// and reads it as text.
        /// </summary>
        public Document LoadDocument(string entryName)
        {
                ZipEntry zipEntry = _zipFile.GetEntry(entryName);

                if (zipEntry == null)
                {
                    return null;
                }

                using (var ms = new System.IO.MemoryStream())
                {
                    using (var entryStream = _zipFile.GetInputStream(zipEntry))
                    {
                        entryStream.CopyTo(ms);
                    }

                    using (System.IO.StreamReader sr = new System.IO.StreamReader(ms))
                    {
                        // The rewind is needed because CopyTo leaves the stream at its end, and
                        // ReadToEnd would then read nothing.
                        ms.Seek(0, System.IO.SeekOrigin.Begin);
                        var file = new Document { Name = entryName };
                        file.Content = sr.ReadToEnd();
                        return file;
                    }
                }
        }

        public List<Document> LoadDocuments(List<string> applicationsRelativePaths)
        {
                var files = new List<Document>();

                foreach (var applicationPath in applicationsRelativePaths)
                {
                    // The prefix test ignores case, so an entry under two listed prefixes is
                    // loaded twice, once with each prefix as its Path.
                    foreach (var entry in _zipFile.Cast<ZipEntry>().Where(z => z.Name.StartsWith(applicationPath, System.StringComparison.OrdinalIgnoreCase)))
                    {
                        Document file = LoadDocument(entry.Name);
                        file.Path = applicationPath;
                        files.Add(file);
                    }
                }

                files.Sort(new DocumentNameComparer());

                return files;
        }

        private readonly ICSharpCode.SharpZipLib.Zip.ZipFile _zipFile;
    }
}
