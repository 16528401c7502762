// Stands in for the code editor's WPF control (QWhale.Editor.Wpf.TextEditor) on a WPF TextBox: the text as a whole and
// as lines, the caret as a (column, line) position, the selection, the lexer that parses the text, and the mapping
// from a point on the control to a text position. Nothing is coloured (SyntaxPaint paints nothing of its own).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QWhale.Syntax.Lexer;
using DrawingPoint = System.Drawing.Point;

namespace QWhale.Editor.TextSource
{
    /// <summary>The text an editor shows; several editors may show one source.</summary>
    public interface ITextSource
    {
        string Text { get; set; }
    }
}

namespace QWhale.Editor.Wpf
{
    using QWhale.Editor.TextSource;

    /// <summary>Keeps the sources whose bookmarks are shared between the editors that show them.</summary>
    public static class BookMarkManager
    {
        private static readonly HashSet<ITextSource> Sources = new HashSet<ITextSource>();

        public static void Register(ITextSource source)
        {
            lock (Sources)
                Sources.Add(source);
        }

        public static void Unregister(ITextSource source)
        {
            lock (Sources)
                Sources.Remove(source);
        }

        public static bool IsRegistered(ITextSource source)
        {
            lock (Sources)
                return Sources.Contains(source);
        }
    }

    /// <summary>Paints an editor's text by the lexer's styles; here it only knows its editor.</summary>
    public class SyntaxPaint
    {
        public SyntaxPaint(TextEditor editor)
        {
            Editor = editor;
        }

        public TextEditor Editor { get; }
    }

    /// <summary>The lines of an editor, and whether they changed since they were saved.</summary>
    public class EditorLines : IEnumerable<string>
    {
        private readonly TextEditor mEditor;

        internal EditorLines(TextEditor editor)
        {
            mEditor = editor;
        }

        public bool Modified { get; internal set; }

        public int Count => mEditor.Strings.Length;

        public string this[int index] => mEditor.Strings[index];

        /// <summary>Marks the text as saved.</summary>
        public void AfterSave()
        {
            Modified = false;
        }

        public IEnumerator<string> GetEnumerator()
        {
            return ((IEnumerable<string>)mEditor.Strings).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The selection of an editor.</summary>
    public class EditorSelection
    {
        private readonly TextBox mBox;

        internal EditorSelection(TextBox box)
        {
            mBox = box;
        }

        public string SelectedText => mBox.SelectedText ?? string.Empty;

        /// <summary>Whether the text position (column, line) lies in the selection.</summary>
        public bool IsPosInSelection(DrawingPoint position)
        {
            if (mBox.SelectionLength == 0 || position.Y < 0 || position.Y >= mBox.LineCount)
                return false;
            int index = mBox.GetCharacterIndexFromLineIndex(position.Y) + position.X;
            return index >= mBox.SelectionStart && index < mBox.SelectionStart + mBox.SelectionLength;
        }

        public bool CanCopy() => mBox.SelectionLength > 0;

        public bool CanCut() => mBox.SelectionLength > 0 && !mBox.IsReadOnly;

        public bool CanPaste() => !mBox.IsReadOnly && Clipboard.ContainsText();

        public void Copy() => mBox.Copy();

        public void Cut() => mBox.Cut();

        public void Paste() => mBox.Paste();

        /// <summary>Puts "//" before each line the selection (or the caret) touches.</summary>
        public void CommentSelection()
        {
            EditLines(line => "//" + line);
        }

        /// <summary>Takes a leading "//" (after the indent) off each line the selection touches.</summary>
        public void UncommentSelection()
        {
            EditLines(line =>
            {
                int at = line.Length - line.TrimStart().Length;
                return string.CompareOrdinal(line, at, "//", 0, 2) == 0 ? line.Remove(at, 2) : line;
            });
        }

        private void EditLines(Func<string, string> edit)
        {
            string[] lines = mBox.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            int first = mBox.GetLineIndexFromCharacterIndex(mBox.SelectionStart);
            int last = mBox.GetLineIndexFromCharacterIndex(mBox.SelectionStart + Math.Max(0, mBox.SelectionLength - 1));
            if (first < 0)
                first = last = 0;
            for (int i = first; i <= last && i < lines.Length; i++)
                lines[i] = edit(lines[i]);
            mBox.Text = string.Join(Environment.NewLine, lines);
            int start = mBox.GetCharacterIndexFromLineIndex(first);
            int endLine = Math.Min(last, mBox.LineCount - 1);
            mBox.Select(start, mBox.GetCharacterIndexFromLineIndex(endLine) + mBox.GetLineLength(endLine) - start);
        }
    }

    /// <summary>The code editor control, on a WPF TextBox.</summary>
    public class TextEditor : ContentControl
    {
        private readonly TextBox mBox = new TextBox();
        private readonly EditorTextSource mSource;

        public TextEditor()
        {
            mBox.AcceptsReturn = true;
            mBox.AcceptsTab = true;
            mBox.TextWrapping = TextWrapping.NoWrap;
            mBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            mBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            mBox.FontFamily = new System.Windows.Media.FontFamily("Consolas");
            Content = mBox;
            mSource = new EditorTextSource(this);
            BookMarkManager.Register(mSource);
            Lines = new EditorLines(this);
            Selection = new EditorSelection(mBox);
            mBox.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
            mBox.TextChanged += (s, e) =>
            {
                Lines.Modified = true;
                if (Lexer is QWhale.Syntax.Parsers.JavaScriptParser parser)
                {
                    parser.Lines = Strings;
                    parser.ReparseText();
                }
            };
        }

        public event EventHandler SelectionChanged;

        public ITextSource Source => mSource;

        public EditorLines Lines { get; }

        public EditorSelection Selection { get; }

        /// <summary>The lexer that parses the text (a parser is given the lines anew on each change).</summary>
        public ILexer Lexer { get; set; }

        public string Text
        {
            get { return mBox.Text; }
            set { mBox.Text = value ?? string.Empty; }
        }

        public string[] Strings
        {
            get { return mBox.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None); }
            set { mBox.Text = string.Join(Environment.NewLine, value ?? new string[0]); }
        }

        /// <summary>The caret as (column, line).</summary>
        public DrawingPoint Position
        {
            get
            {
                int line = Math.Max(0, mBox.GetLineIndexFromCharacterIndex(mBox.CaretIndex));
                return new DrawingPoint(mBox.CaretIndex - Math.Max(0, mBox.GetCharacterIndexFromLineIndex(line)), line);
            }
            set
            {
                string[] lines = Strings;
                int line = Math.Max(0, Math.Min(value.Y, lines.Length - 1));
                int column = Math.Max(0, Math.Min(value.X, lines[line].Length));
                int start = mBox.GetCharacterIndexFromLineIndex(line);
                mBox.CaretIndex = (start < 0 ? 0 : start) + column;
                UpdateCaret();
            }
        }

        /// <summary>Scrolls the text position into view.</summary>
        public void MakeVisible(DrawingPoint position)
        {
            if (position.Y >= 0 && position.Y < mBox.LineCount)
                mBox.ScrollToLine(position.Y);
        }

        /// <summary>The text position (column, line) under a point of the control.</summary>
        public DrawingPoint ScreenToText(double x, double y)
        {
            return ScreenToText(new Point(x, y));
        }

        public DrawingPoint ScreenToText(Point point)
        {
            Point inBox = TranslatePoint(point, mBox);
            int index = mBox.GetCharacterIndexFromPoint(inBox, true);
            if (index < 0)
                return new DrawingPoint(0, 0);
            int line = mBox.GetLineIndexFromCharacterIndex(index);
            return new DrawingPoint(index - mBox.GetCharacterIndexFromLineIndex(line), line);
        }

        /// <summary>While text is dragged over the editor the caret follows the mouse.</summary>
        public virtual void MoveCaretOnDrag(DragEventArgs e)
        {
            Position = ScreenToText(e.GetPosition(this));
        }

        /// <summary>Brings the caret into view.</summary>
        public virtual void UpdateCaret()
        {
            int line = mBox.GetLineIndexFromCharacterIndex(mBox.CaretIndex);
            if (line >= 0)
                mBox.ScrollToLine(line);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            MoveCaretOnDrag(e);
            base.OnDragOver(e);
        }

        private sealed class EditorTextSource : ITextSource
        {
            private readonly TextEditor mEditor;

            public EditorTextSource(TextEditor editor)
            {
                mEditor = editor;
            }

            public string Text
            {
                get { return mEditor.Text; }
                set { mEditor.Text = value; }
            }
        }
    }
}
