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
        Highlight = 8,
        HighlightBounds = 16,
        TempHighlight = 32,
    }

    [Flags]
    public enum UndoOptions
    {
        None = 0,
        AllowUndo = 1,
        TrackSelections = 2,
    }

    [Flags]
    public enum IndentOptions
    {
        None = 0,
        AutoIndent = 1,
        BlockIndent = 2,
    }

    /// <summary>The text behind an editor, with its undo and redo history (the text before each change).</summary>
    public class SyntaxTextSource
    {
        private readonly QWhale.Editor.SyntaxEdit mEdit;
        private readonly Stack<string> mUndo = new Stack<string>();
        private readonly Stack<string> mRedo = new Stack<string>();
        private string mLastText = "";
        private bool mRestoring;

        internal SyntaxTextSource(QWhale.Editor.SyntaxEdit edit)
        {
            mEdit = edit;
        }

        public UndoOptions UndoOptions { get; set; } = UndoOptions.AllowUndo;

        /// <summary>Whether the text changed since it was loaded or ResetModified was called.</summary>
        public bool Modified { get; set; }

        /// <summary>Called by the editor after its text changed: the text before goes on the undo stack.</summary>
        internal void TextChanged(string text)
        {
            if (text == mLastText)
                return;
            if (!mRestoring)
            {
                mUndo.Push(mLastText);
                mRedo.Clear();
            }
            mLastText = text;
            Modified = true;
        }

        public bool CanUndo() { return mUndo.Count > 0; }

        public bool CanRedo() { return mRedo.Count > 0; }

        public void Undo()
        {
            if (CanUndo())
                Restore(mUndo.Pop(), mRedo);
        }

        public void Redo()
        {
            if (CanRedo())
                Restore(mRedo.Pop(), mUndo);
        }

        private void Restore(string text, Stack<string> other)
        {
            other.Push(mLastText);
            mRestoring = true;
            try { mEdit.SetTextKeepingHistory(text); }
            finally { mRestoring = false; }
        }

        public void ResetModified() { Modified = false; }

        public void ClearUndo() { mUndo.Clear(); }

        public void ClearRedo() { mRedo.Clear(); }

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

    [Flags]
    public enum GutterOptions
    {
        None = 0,
        PaintLineNumbers = 1,
        PaintBookMarks = 2,
        PaintLineModificators = 4,
    }

    public class Gutter
    {
        public bool Visible { get; set; } = true;

        public GutterOptions Options { get; set; }
    }

    /// <summary>The lines of an editor's text, with the tab settings that the editor takes over.</summary>
    public class SyntaxStrings : List<string>
    {
        private readonly SyntaxEdit mEdit;

        internal SyntaxStrings(SyntaxEdit edit, IEnumerable<string> lines) : base(lines)
        {
            mEdit = edit;
        }

        public int[] TabStops
        {
            get { return mEdit.TabStops; }
            set { mEdit.TabStops = value; }
        }

        public bool UseSpaces
        {
            get { return mEdit.UseSpaces; }
            set { mEdit.UseSpaces = value; }
        }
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

        public string SelectedText
        {
            get { return mBox.SelectedText; }
            set { mBox.SelectedText = value ?? ""; }
        }

        public void SelectAll() { mBox.SelectAll(); }

        /// <summary>Unselects the text (the text stays).</summary>
        public void Clear() { mBox.SelectionLength = 0; }

        public bool CanCopy() { return mBox.SelectionLength > 0; }

        public bool CanCut() { return mBox.SelectionLength > 0 && !mBox.ReadOnly; }

        public bool CanPaste() { return !mBox.ReadOnly && Clipboard.ContainsText(); }

        public void Copy() { mBox.Copy(); }

        public void Cut() { mBox.Cut(); }

        public void Paste() { mBox.Paste(); }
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
            mBox.TextChanged += Box_TextChanged;
            mBox.KeyUp += (s, e) => OnSelectionChanged();
            mBox.MouseUp += (s, e) => OnSelectionChanged();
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
        public bool AutoCorrection { get; set; }
        public IndentOptions IndentOptions { get; set; }
        public bool SearchGlobal { get; set; }
        public bool UseDefaultMenu { get; set; } = true;

        public bool AcceptReturns
        {
            get { return mBox.AcceptsReturn; }
            set { mBox.AcceptsReturn = value; }
        }

        public bool AcceptTabs
        {
            get { return mBox.AcceptsTab; }
            set { mBox.AcceptsTab = value; }
        }

        /// <summary>Whether the editor (its text box) has the focus.</summary>
        public new bool Focused
        {
            get { return ContainsFocus; }
        }

        /// <summary>Raised when the text or the caret or selection may have changed.</summary>
        public event EventHandler SelectionChanged;

        protected virtual void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Box_TextChanged(object sender, EventArgs e)
        {
            Source.TextChanged(mBox.Text);
            OnTextChanged(e);
            OnSelectionChanged();
        }

        /// <summary>Sets the text without clearing the read-only lines (undo and redo).</summary>
        internal void SetTextKeepingHistory(string text)
        {
            mBox.Text = text;
        }

        /// <summary>Asks for a text and selects its next occurrence after the caret (from the start if none follows).</summary>
        public void DisplaySearchDialog(IWin32Window owner)
        {
            string find = Prompt(owner, "Find", "Find what:", mBox.SelectedText);
            if (!string.IsNullOrEmpty(find))
                FindNext(find);
        }

        /// <summary>Asks for a text and its replacement, and replaces every occurrence.</summary>
        public void DisplayReplaceDialog(IWin32Window owner)
        {
            string find = Prompt(owner, "Replace", "Find what:", mBox.SelectedText);
            if (string.IsNullOrEmpty(find))
                return;
            string replace = Prompt(owner, "Replace", "Replace with:", "");
            if (replace != null && !mBox.ReadOnly)
                mBox.Text = mBox.Text.Replace(find, replace);
        }

        /// <summary>Asks for a line number (from 1) and puts the caret at the start of that line.</summary>
        public void DisplayGotoLineDialog(IWin32Window owner)
        {
            int line;
            string text = Prompt(owner, "Go To Line", "Line number:", "");
            if (int.TryParse(text, out line) && line >= 1 && line <= mBox.Lines.Length)
            {
                mBox.SelectionStart = mBox.GetFirstCharIndexFromLine(line - 1);
                mBox.SelectionLength = 0;
                mBox.ScrollToCaret();
            }
        }

        private bool FindNext(string find)
        {
            int start = mBox.SelectionStart + mBox.SelectionLength;
            int index = mBox.Text.IndexOf(find, Math.Min(start, mBox.TextLength), StringComparison.CurrentCultureIgnoreCase);
            if (index < 0)
                index = mBox.Text.IndexOf(find, StringComparison.CurrentCultureIgnoreCase);
            if (index < 0)
                return false;
            mBox.Select(index, find.Length);
            mBox.ScrollToCaret();
            return true;
        }

        private static string Prompt(IWin32Window owner, string caption, string label, string value)
        {
            using (var form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ClientSize = new System.Drawing.Size(300, 90) })
            {
                var text = new TextBox { Left = 10, Top = 30, Width = 280, Text = value ?? "" };
                var ok = new Button { Text = "OK", Left = 130, Top = 60, DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", Left = 215, Top = 60, DialogResult = DialogResult.Cancel };
                form.Controls.Add(new Label { Left = 10, Top = 8, Width = 280, Text = label });
                form.Controls.AddRange(new Control[] { text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(owner) == DialogResult.OK ? text.Text : null;
            }
        }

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
        public SyntaxStrings Lines
        {
            get { return new SyntaxStrings(this, mBox.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)); }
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
