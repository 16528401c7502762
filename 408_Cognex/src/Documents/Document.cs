/*
 * Holds one archive entry's text, entry name and matched prefix.
 */
namespace Documents
{
    internal class Document
    {
        public string Content { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
    }
}
