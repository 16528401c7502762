// Stands in for NRefactory's TextLocation: a 1-based line and column in a document.
using System;

namespace ICSharpCode.NRefactory
{
    [Serializable]
    public struct TextLocation : IComparable<TextLocation>, IEquatable<TextLocation>
    {
        public static readonly TextLocation Empty = new TextLocation(0, 0);

        public const int MinLine = 1;

        public const int MinColumn = 1;

        private readonly int line;

        private readonly int column;

        public TextLocation(int line, int column)
        {
            this.line = line;
            this.column = column;
        }

        public int Line => this.line;

        public int Column => this.column;

        public bool IsEmpty => this.column < MinLine && this.line < MinColumn;

        public override string ToString() => string.Format("(Line {1}, Col {0})", this.column, this.line);

        public override int GetHashCode() => unchecked(191 * this.column.GetHashCode() ^ this.line.GetHashCode());

        public override bool Equals(object obj) => obj is TextLocation other && this.Equals(other);

        public bool Equals(TextLocation other) => this.line == other.line && this.column == other.column;

        public int CompareTo(TextLocation other)
        {
            if (this.line != other.line)
            {
                return this.line.CompareTo(other.line);
            }

            return this.column.CompareTo(other.column);
        }

        public static bool operator ==(TextLocation left, TextLocation right) => left.Equals(right);

        public static bool operator !=(TextLocation left, TextLocation right) => !left.Equals(right);

        public static bool operator <(TextLocation left, TextLocation right) => left.CompareTo(right) < 0;

        public static bool operator >(TextLocation left, TextLocation right) => left.CompareTo(right) > 0;

        public static bool operator <=(TextLocation left, TextLocation right) => left.CompareTo(right) <= 0;

        public static bool operator >=(TextLocation left, TextLocation right) => left.CompareTo(right) >= 0;
    }
}
