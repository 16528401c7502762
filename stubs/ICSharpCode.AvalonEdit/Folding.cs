// Stands in for the folding model of AvalonEdit (ICSharpCode.AvalonEdit.Folding) as far as the parts name it: a
// folding that a strategy proposes, from a start to an end offset of the document.
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Folding
{
    public class NewFolding : ISegment
    {
        public NewFolding()
        {
        }

        public NewFolding(int start, int end)
        {
            StartOffset = start;
            EndOffset = end;
        }

        public int StartOffset { get; set; }

        public int EndOffset { get; set; }

        public string Name { get; set; }

        public bool DefaultClosed { get; set; }

        int ISegment.Offset => StartOffset;

        int ISegment.Length => EndOffset - StartOffset;
    }
}
