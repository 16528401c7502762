// Stands in for the document model of AvalonEdit (ICSharpCode.AvalonEdit.Document): TextDocument holds the text and
// its lines, maps offsets to line/column locations and back, and edits the text (insert, remove, replace), raising
// Changing/Changed; ISegment, TextSegment, DocumentLine and TextLocation describe parts of it.
using System;
using System.Collections.Generic;
using System.Text;

namespace ICSharpCode.AvalonEdit.Document
{
    public interface ISegment
    {
        int Offset { get; }

        int Length { get; }

        int EndOffset { get; }
    }

    public class TextSegment : ISegment
    {
        public int StartOffset { get; set; }

        public int Length { get; set; }

        public int EndOffset
        {
            get { return StartOffset + Length; }
            set { Length = value - StartOffset; }
        }

        int ISegment.Offset => StartOffset;

        public override string ToString()
        {
            return "[TextSegment Offset=" + StartOffset + " Length=" + Length + "]";
        }
    }

    public struct TextLocation : IComparable<TextLocation>, IEquatable<TextLocation>
    {
        public static readonly TextLocation Empty = new TextLocation(0, 0);

        public TextLocation(int line, int column)
        {
            Line = line;
            Column = column;
        }

        public int Line { get; }

        public int Column { get; }

        public bool IsEmpty => Line <= 0 && Column <= 0;

        public int CompareTo(TextLocation other)
        {
            return Line != other.Line ? Line.CompareTo(other.Line) : Column.CompareTo(other.Column);
        }

        public bool Equals(TextLocation other)
        {
            return Line == other.Line && Column == other.Column;
        }

        public override bool Equals(object obj)
        {
            return obj is TextLocation other && Equals(other);
        }

        public override int GetHashCode()
        {
            return unchecked(Line * 397 ^ Column);
        }

        public override string ToString()
        {
            return "(Line " + Line + ", Col " + Column + ")";
        }

        public static bool operator ==(TextLocation a, TextLocation b) => a.Equals(b);

        public static bool operator !=(TextLocation a, TextLocation b) => !a.Equals(b);
    }

    /// <summary>A line of the document as it was when the line was asked for.</summary>
    public sealed class DocumentLine : ISegment
    {
        private readonly TextDocument _document;

        internal DocumentLine(TextDocument document, int lineNumber, int offset, int length, int delimiterLength)
        {
            _document = document;
            LineNumber = lineNumber;
            Offset = offset;
            Length = length;
            DelimiterLength = delimiterLength;
        }

        public int LineNumber { get; }

        public int Offset { get; }

        public int Length { get; }

        public int EndOffset => Offset + Length;

        public int DelimiterLength { get; }

        public int TotalLength => Length + DelimiterLength;

        public DocumentLine NextLine => LineNumber < _document.LineCount ? _document.GetLineByNumber(LineNumber + 1) : null;

        public DocumentLine PreviousLine => LineNumber > 1 ? _document.GetLineByNumber(LineNumber - 1) : null;

        public override string ToString()
        {
            return "[DocumentLine Number=" + LineNumber + " Offset=" + Offset + " Length=" + Length + "]";
        }
    }

    public class DocumentChangeEventArgs : EventArgs
    {
        public DocumentChangeEventArgs(int offset, string removedText, string insertedText)
        {
            Offset = offset;
            RemovedText = removedText ?? string.Empty;
            InsertedText = insertedText ?? string.Empty;
        }

        public int Offset { get; }

        public string RemovedText { get; }

        public string InsertedText { get; }

        public int RemovalLength => RemovedText.Length;

        public int InsertionLength => InsertedText.Length;
    }

    public sealed class TextDocument
    {
        private readonly StringBuilder _text = new StringBuilder();
        private List<int> _lineStarts;

        public TextDocument()
        {
        }

        public TextDocument(string initialText)
        {
            _text.Append(initialText ?? string.Empty);
        }

        public event EventHandler<DocumentChangeEventArgs> Changing;

        public event EventHandler<DocumentChangeEventArgs> Changed;

        public event EventHandler TextChanged;

        public string FileName { get; set; }

        public string Text
        {
            get { return _text.ToString(); }
            set { Replace(0, _text.Length, value ?? string.Empty); }
        }

        public int TextLength => _text.Length;

        public int LineCount => LineStarts.Count;

        public IList<DocumentLine> Lines
        {
            get
            {
                var lines = new List<DocumentLine>();
                for (var i = 1; i <= LineCount; i++)
                {
                    lines.Add(GetLineByNumber(i));
                }
                return lines;
            }
        }

        private List<int> LineStarts
        {
            get
            {
                if (_lineStarts == null)
                {
                    _lineStarts = new List<int> { 0 };
                    for (var i = 0; i < _text.Length; i++)
                    {
                        var c = _text[i];
                        if (c == '\r' && i + 1 < _text.Length && _text[i + 1] == '\n')
                        {
                            i++;
                            _lineStarts.Add(i + 1);
                        }
                        else if (c == '\n' || c == '\r')
                        {
                            _lineStarts.Add(i + 1);
                        }
                    }
                }
                return _lineStarts;
            }
        }

        public DocumentLine GetLineByNumber(int number)
        {
            var starts = LineStarts;
            if (number < 1 || number > starts.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(number), number, "Value must be between 1 and " + starts.Count);
            }
            var start = starts[number - 1];
            var next = number < starts.Count ? starts[number] : _text.Length;
            var delimiter = 0;
            if (number < starts.Count)
            {
                delimiter = next - start >= 2 && _text[next - 2] == '\r' && _text[next - 1] == '\n' ? 2 : 1;
            }
            return new DocumentLine(this, number, start, next - start - delimiter, delimiter);
        }

        public DocumentLine GetLineByOffset(int offset)
        {
            CheckOffset(offset);
            var starts = LineStarts;
            var index = starts.BinarySearch(offset);
            if (index < 0)
            {
                index = ~index - 1;
            }
            return GetLineByNumber(index + 1);
        }

        public TextLocation GetLocation(int offset)
        {
            var line = GetLineByOffset(offset);
            return new TextLocation(line.LineNumber, offset - line.Offset + 1);
        }

        public int GetOffset(int line, int column)
        {
            var documentLine = GetLineByNumber(line);
            if (column <= 0)
            {
                return documentLine.Offset;
            }
            return column > documentLine.Length ? documentLine.EndOffset : documentLine.Offset + column - 1;
        }

        public int GetOffset(TextLocation location)
        {
            return GetOffset(location.Line, location.Column);
        }

        public char GetCharAt(int offset)
        {
            if (offset < 0 || offset >= _text.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(offset), offset, "Value must be between 0 and " + (_text.Length - 1));
            }
            return _text[offset];
        }

        public string GetText(int offset, int length)
        {
            CheckSegment(offset, length);
            return _text.ToString(offset, length);
        }

        public string GetText(ISegment segment)
        {
            return GetText(segment.Offset, segment.Length);
        }

        public void Insert(int offset, string text)
        {
            Replace(offset, 0, text);
        }

        public void Remove(int offset, int length)
        {
            Replace(offset, length, string.Empty);
        }

        public void Remove(ISegment segment)
        {
            Replace(segment.Offset, segment.Length, string.Empty);
        }

        public void Replace(ISegment segment, string text)
        {
            Replace(segment.Offset, segment.Length, text);
        }

        public void Replace(int offset, int length, string text)
        {
            CheckSegment(offset, length);
            text = text ?? string.Empty;
            var args = new DocumentChangeEventArgs(offset, _text.ToString(offset, length), text);
            Changing?.Invoke(this, args);
            _text.Remove(offset, length);
            _text.Insert(offset, text);
            _lineStarts = null;
            Changed?.Invoke(this, args);
            TextChanged?.Invoke(this, EventArgs.Empty);
        }

        private void CheckOffset(int offset)
        {
            if (offset < 0 || offset > _text.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(offset), offset, "Value must be between 0 and " + _text.Length);
            }
        }

        private void CheckSegment(int offset, int length)
        {
            CheckOffset(offset);
            if (length < 0 || offset + length > _text.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Value must be between 0 and " + (_text.Length - offset));
            }
        }
    }
}
