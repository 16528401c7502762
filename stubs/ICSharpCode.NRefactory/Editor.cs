// Stands in for NRefactory's editor documents (namespace ICSharpCode.NRefactory.Editor): ITextSource (a text to read), IDocument and
// StringBuilderDocument, a text kept in a StringBuilder with offsets and 1-based line/column locations, and the
// ReadOnlyDocument over a fixed text.
using System;
using System.Text;

namespace ICSharpCode.NRefactory.Editor
{
    public interface ITextSource
    {
        string Text { get; }
    }

    public interface IDocument : ITextSource
    {
        string Text { get; set; }

        int TextLength { get; }

        int LineCount { get; }

        int GetOffset(int line, int column);

        int GetOffset(TextLocation location);

        TextLocation GetLocation(int offset);

        string GetText(int offset, int length);

        char GetCharAt(int offset);

        void Insert(int offset, string text);

        void Remove(int offset, int length);

        void Replace(int offset, int length, string newText);
    }

    public class StringBuilderDocument : IDocument
    {
        private readonly StringBuilder b;

        public StringBuilderDocument()
        {
            this.b = new StringBuilder();
        }

        public StringBuilderDocument(string text)
        {
            this.b = new StringBuilder(text ?? throw new ArgumentNullException(nameof(text)));
        }

        public string Text
        {
            get => this.b.ToString();
            set => this.Replace(0, this.b.Length, value);
        }

        public int TextLength => this.b.Length;

        public char GetCharAt(int offset) => this.b[offset];

        public int LineCount
        {
            get
            {
                var count = 1;
                for (var i = 0; i < this.b.Length; i++)
                {
                    if (this.IsLineEnd(i, out var delimiter))
                    {
                        count++;
                        i += delimiter - 1;
                    }
                }

                return count;
            }
        }

        public int GetOffset(int line, int column)
        {
            if (line < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(line));
            }

            var offset = 0;
            for (var current = 1; current < line; current++)
            {
                while (true)
                {
                    if (offset >= this.b.Length)
                    {
                        throw new ArgumentOutOfRangeException(nameof(line));
                    }

                    if (this.IsLineEnd(offset, out var delimiter))
                    {
                        offset += delimiter;
                        break;
                    }

                    offset++;
                }
            }

            // a column past the line's end stands at the line's end
            var lineEnd = offset;
            while (lineEnd < this.b.Length && !this.IsLineEnd(lineEnd, out _))
            {
                lineEnd++;
            }

            return Math.Min(offset + Math.Max(column, 1) - 1, lineEnd);
        }

        public int GetOffset(TextLocation location) => this.GetOffset(location.Line, location.Column);

        public TextLocation GetLocation(int offset)
        {
            if (offset < 0 || offset > this.b.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(offset));
            }

            int line = 1, lineStart = 0;
            for (var i = 0; i < offset; i++)
            {
                if (this.IsLineEnd(i, out var delimiter) && i + delimiter <= offset)
                {
                    line++;
                    i += delimiter - 1;
                    lineStart = i + 1;
                }
            }

            return new TextLocation(line, offset - lineStart + 1);
        }

        public string GetText(int offset, int length) => this.b.ToString(offset, length);

        public void Insert(int offset, string text) => this.Replace(offset, 0, text);

        public void Remove(int offset, int length) => this.Replace(offset, length, string.Empty);

        public void Replace(int offset, int length, string newText)
        {
            if (offset < 0 || length < 0 || offset + length > this.b.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(offset));
            }

            this.b.Remove(offset, length);
            this.b.Insert(offset, newText ?? string.Empty);
        }

        public override string ToString() => this.b.ToString();

        private bool IsLineEnd(int offset, out int delimiterLength)
        {
            var c = this.b[offset];
            if (c == '\r')
            {
                delimiterLength = offset + 1 < this.b.Length && this.b[offset + 1] == '\n' ? 2 : 1;
                return true;
            }

            delimiterLength = 1;
            return c == '\n';
        }
    }

    /// <summary>A document whose text does not change: the edits are refused.</summary>
    public sealed class ReadOnlyDocument : StringBuilderDocument, IDocument
    {
        public ReadOnlyDocument(string text)
            : base(text)
        {
        }

        string IDocument.Text
        {
            get => this.Text;
            set => throw new NotSupportedException("The document is read-only.");
        }

        void IDocument.Insert(int offset, string text) => throw new NotSupportedException("The document is read-only.");

        void IDocument.Remove(int offset, int length) => throw new NotSupportedException("The document is read-only.");

        void IDocument.Replace(int offset, int length, string newText) => throw new NotSupportedException("The document is read-only.");
    }
}
