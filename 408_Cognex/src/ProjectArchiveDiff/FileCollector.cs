using System;
using System.Collections.Generic;
using System.Linq;
using DocumentLoading;
using ICSharpCode.SharpZipLib.Zip;
using Sorting;

namespace ProjectArchiveDiff
{
    /// <summary>
    /// Collects the text files of a project archive by their extensions (part 408's <see cref="ZipDocumentLoader"/>,
    /// which collects them by folder): each file's Path is the extension it was found by, and the files are sorted by
    /// name.
    /// </summary>
    internal class FileCollector : ZipDocumentLoader
    {
        private readonly ZipFile zipFile;

        public FileCollector(TextFileReader reader)
            : base(reader)
        {
            this.zipFile = reader.GetZipFile();
        }

        public List<SourceFile> CollectFiles(List<string> extensions)
        {
            var files = new List<SourceFile>();
            foreach (string extension in extensions)
            {
                foreach (ZipEntry entry in this.zipFile.Cast<ZipEntry>().Where(e => e.IsFile && e.Name.EndsWith(extension, StringComparison.OrdinalIgnoreCase)))
                {
                    files.Add(new SourceFile { Name = entry.Name, Content = this.LoadDocument(entry.Name).Content, Path = extension });
                }
            }
            files.Sort(new DocumentNameComparer());
            return files;
        }
    }
}
