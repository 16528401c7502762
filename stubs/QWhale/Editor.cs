// Stands in for the commercial code editor control QWhale: its SyntaxEdit on a multi-line TextBox, with the selection,
// the lines, read-only lines, outlining, brace and gutter options and the settings the callers use. Lexers colour
// nothing here; collapsing a region keeps the text as it is.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using QWhale.Editor.TextSource;
using QWhale.Syntax.Lexer;

namespace QWhale.Syntax.Lexer
{
    /// <summary>A lexer that an editor colours its text with.</summary>
    public interface ILexer
    {
    }
}

namespace QWhale.Syntax.Parsers
{
    /// <summary>The C# lexer.</summary>
    public class CsParser : ILexer
    {
    }

    /// <summary>The Visual Basic lexer.</summary>
    public class VbParser : ILexer
    {
    }
}

namespace QWhale.Editor.TextSource
{
    [Flags]
    public enum BracesOptions
    {
        None = 0,
        UseBraces = 1,
        HighlightErrors = 2,
        HighlightMatch = 4,
    }

    /// <summary>The text behind an editor.</summary>
    public class SyntaxTextSource
    {
        private readonly QWhale.Editor.SyntaxEdit mEdit;

        internal SyntaxTextSource(QWhale.Editor.SyntaxEdit edit)
        {
            mEdit = edit;
        }

        /// <summary>Formats the text with the editor's lexer: the lines lose their trailing blanks.</summary>
        public void FormatText()
        {
            string[] lines = mEdit.Lines.ToArray();
            for (int i = 0; i < lines.Length; i++)
                lines[i] = lines[i].TrimEnd(' ', '\t');
            mEdit.Text = string.Join(Environment.NewLine, lines);
        }
    }
}

namespace QWhale.Editor
{
    public class Braces
    {
        public BracesOptions BracesOptions { get; set; }
    }

    public class Gutter
    {
        public bool Visible { get; set; } = true;
    }

    public class HyperText
    {
        public bool HighlightHyperText { get; set; }
    }

    /// <summary>The selection of an editor, as offsets into its text.</summary>
    public class Selection
    {
        private readonly TextBox mBox;

        internal Selection(TextBox box)
        {
            mBox = box;
        }

        public int SelectionStart
        {
            get { return mBox.SelectionStart; }
            set { mBox.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return mBox.SelectionLength; }
            set { mBox.SelectionLength = Math.Max(0, value); }
        }
    }

    /// <summary>The collapsible regions of an editor, by the line each begins on.</summary>
    public class Outlining
    {
        private readonly HashSet<int> mCollapsed = new HashSet<int>();

        public bool AllowOutlining { get; set; }

        public void Collapse(int line)
        {
            if (AllowOutlining)
                mCollapsed.Add(line);
        }

        public bool IsCollapsed(int line)
        {
            return mCollapsed.Contains(line);
        }
    }

    /// <summary>The settings of an editor that can be read from one and applied to another.</summary>
    public class SyntaxSettings
    {
        public bool UseSpaces { get; set; }

        public int[] TabStops { get; set; } = new int[] { 4 };

        public void LoadFromEdit(SyntaxEdit edit)
        {
            UseSpaces = edit.UseSpaces;
            TabStops = (int[])edit.TabStops.Clone();
        }

        public void ApplyToEdit(SyntaxEdit edit)
        {
            edit.UseSpaces = UseSpaces;
            edit.TabStops = (int[])TabStops.Clone();
        }
    }

    /// <summary>The code editor control, on a multi-line TextBox.</summary>
    public class SyntaxEdit : UserControl
    {
        private readonly TextBox mBox = new TextBox();
        private readonly HashSet<int> mReadonlyLines = new HashSet<int>();

        public SyntaxEdit()
        {
            mBox.Multiline = true;
            mBox.AcceptsTab = true;
            mBox.AcceptsReturn = true;
            mBox.ScrollBars = ScrollBars.Both;
            mBox.WordWrap = false;
            mBox.Dock = DockStyle.Fill;
            mBox.KeyPress += Box_KeyPress;
            mBox.KeyDown += Box_KeyDown;
            Controls.Add(mBox);
            Selection = new Selection(mBox);
            Source = new SyntaxTextSource(this);
        }

        public SyntaxEdit(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        public Braces Braces { get; } = new Braces();
        public Gutter Gutter { get; } = new Gutter();
        public HyperText HyperText { get; } = new HyperText();
        public Outlining Outlining { get; } = new Outlining();
        public Selection Selection { get; }
        public SyntaxTextSource Source { get; }
        public ILexer Lexer { get; set; }
        public bool UseSpaces { get; set; }
        public int[] TabStops { get; set; } = new int[] { 4 };

        public bool ReadOnly
        {
            get { return mBox.ReadOnly; }
            set { mBox.ReadOnly = value; }
        }

        public override string Text
        {
            get { return mBox.Text; }
            set { mBox.Text = value ?? ""; mReadonlyLines.Clear(); }
        }

        /// <summary>The lines of the text.</summary>
        public List<string> Lines
        {
            get { return new List<string>(mBox.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)); }
        }

        /// <summary>The lines of the text, to enumerate.</summary>
        public IEnumerable<string> Strings
        {
            get { return Lines; }
        }

        /// <summary>Marks a line so that typing in it is refused.</summary>
        public void SetLineReadonly(int line, bool readOnly)
        {
            if (readOnly)
                mReadonlyLines.Add(line);
            else
                mReadonlyLines.Remove(line);
        }

        private bool CaretOnReadonlyLine()
        {
            return mReadonlyLines.Contains(mBox.GetLineFromCharIndex(mBox.SelectionStart))
                || mReadonlyLines.Contains(mBox.GetLineFromCharIndex(mBox.SelectionStart + mBox.SelectionLength));
        }

        private void Box_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (CaretOnReadonlyLine())
                e.Handled = true;
            else if (e.KeyChar == '\t' && UseSpaces)
            {
                int column = mBox.SelectionStart - mBox.GetFirstCharIndexOfCurrentLine();
                int stop = Array.Find(TabStops, s => s > column);
                mBox.SelectedText = new string(' ', (stop > column ? stop : column + 1) - column);
                e.Handled = true;
            }
        }

        private void Box_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && CaretOnReadonlyLine())
                e.SuppressKeyPress = true;
        }
    }
}
