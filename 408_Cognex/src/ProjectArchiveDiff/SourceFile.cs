using Documents;

namespace ProjectArchiveDiff
{
    /// <summary>
    /// A text file of a project archive as the project diff's second builder reads it (part 408's <see cref="Document"/>).
    /// </summary>
    internal class SourceFile : Document
    {
        public string GetFileContent()
        {
            return this.Content;
        }
    }
}
