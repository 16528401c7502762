using System.Text;
using ZipArchives;

namespace ProjectArchiveDiff
{
    /// <summary>
    /// A project archive opened for reading its text files (part 408's <see cref="ZipArchive"/>), with the encoding
    /// that its files are compared in.
    /// </summary>
    internal class TextFileReader : ZipArchive
    {
        public TextFileReader(string filePath, string password)
            : base(filePath, password)
        {
        }

        public Encoding Encoding => this.GetEncoding();
    }
}
