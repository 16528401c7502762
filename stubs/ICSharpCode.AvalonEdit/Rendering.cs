// Stands in for the rendering side of AvalonEdit (ICSharpCode.AvalonEdit.Rendering) as far as the parts reach it:
// the text view of a text area and the context that a highlighting brush is asked in.
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.Rendering
{
    public sealed class TextView
    {
        private readonly TextArea _textArea;

        internal TextView(TextArea textArea)
        {
            _textArea = textArea;
        }

        public TextDocument Document => _textArea.Document;
    }

    public interface ITextRunConstructionContext
    {
        TextDocument Document { get; }

        TextView TextView { get; }
    }
}
