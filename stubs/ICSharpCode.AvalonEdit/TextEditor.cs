// Stands in for TextEditor of AvalonEdit (ICSharpCode.AvalonEdit): the editor control around a TextArea, with its
// document, text, selection, caret, scrolling, read-only state and syntax highlighting definition.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]
[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit.Editing")]
[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit.Highlighting")]
[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit.CodeCompletion")]

namespace ICSharpCode.AvalonEdit
{
    [ContentProperty("Text")]
    public class TextEditor : Control
    {
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
            nameof(Document), typeof(TextDocument), typeof(TextEditor), new FrameworkPropertyMetadata(null, OnDocumentChanged));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsReadOnly), typeof(bool), typeof(TextEditor), new FrameworkPropertyMetadata(false, OnIsReadOnlyChanged));

        public static readonly DependencyProperty SyntaxHighlightingProperty = DependencyProperty.Register(
            nameof(SyntaxHighlighting), typeof(IHighlightingDefinition), typeof(TextEditor), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ShowLineNumbersProperty = DependencyProperty.Register(
            nameof(ShowLineNumbers), typeof(bool), typeof(TextEditor), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty WordWrapProperty = DependencyProperty.Register(
            nameof(WordWrap), typeof(bool), typeof(TextEditor), new FrameworkPropertyMetadata(false, OnWordWrapChanged));

        private readonly TextArea _textArea;

        public TextEditor()
            : this(new TextArea())
        {
        }

        protected TextEditor(TextArea textArea)
        {
            _textArea = textArea ?? throw new ArgumentNullException(nameof(textArea));
            AddVisualChild(_textArea);
            AddLogicalChild(_textArea);
            Document = new TextDocument();
        }

        public event EventHandler TextChanged;

        public event EventHandler DocumentChanged;

        public TextArea TextArea => _textArea;

        public TextDocument Document
        {
            get { return (TextDocument)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        public string Text
        {
            get { return Document == null ? string.Empty : Document.Text; }
            set
            {
                var document = Document;
                if (document == null)
                {
                    Document = document = new TextDocument();
                }
                document.Text = value ?? string.Empty;
                CaretOffset = 0;
            }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public IHighlightingDefinition SyntaxHighlighting
        {
            get { return (IHighlightingDefinition)GetValue(SyntaxHighlightingProperty); }
            set { SetValue(SyntaxHighlightingProperty, value); }
        }

        public bool ShowLineNumbers
        {
            get { return (bool)GetValue(ShowLineNumbersProperty); }
            set { SetValue(ShowLineNumbersProperty, value); }
        }

        public bool WordWrap
        {
            get { return (bool)GetValue(WordWrapProperty); }
            set { SetValue(WordWrapProperty, value); }
        }

        public int CaretOffset
        {
            get { return _textArea.Caret.Offset; }
            set { _textArea.Caret.Offset = value; }
        }

        public int SelectionStart
        {
            get { return _textArea.Surface.SelectionStart; }
            set { Select(value, SelectionLength); }
        }

        public int SelectionLength
        {
            get { return _textArea.Surface.SelectionLength; }
            set { Select(SelectionStart, value); }
        }

        public string SelectedText
        {
            get { return _textArea.Surface.SelectedText; }
            set
            {
                var start = SelectionStart;
                Document.Replace(start, SelectionLength, value ?? string.Empty);
                Select(start, (value ?? string.Empty).Length);
            }
        }

        public int LineCount => Document == null ? 0 : Document.LineCount;

        public void Select(int start, int length)
        {
            var textLength = Document == null ? 0 : Document.TextLength;
            if (start < 0 || start > textLength)
            {
                throw new ArgumentOutOfRangeException(nameof(start), start, "Value must be between 0 and " + textLength);
            }
            if (length < 0 || start + length > textLength)
            {
                throw new ArgumentOutOfRangeException(nameof(length), length, "Value must be between 0 and " + (textLength - start));
            }
            _textArea.Surface.Select(start, length);
        }

        public void SelectAll()
        {
            _textArea.Surface.SelectAll();
        }

        public void Clear()
        {
            Text = string.Empty;
        }

        public void AppendText(string textData)
        {
            Document.Insert(Document.TextLength, textData);
        }

        public void ScrollToLine(int line)
        {
            ScrollTo(line, -1);
        }

        /// <summary>Scrolls so that the line (1-based) is in view.</summary>
        public void ScrollTo(int line, int column)
        {
            if (line >= 1 && line <= _textArea.Surface.LineCount)
            {
                _textArea.Surface.ScrollToLine(line - 1);
            }
        }

        public void ScrollToHome()
        {
            _textArea.Surface.ScrollToHome();
        }

        public void ScrollToEnd()
        {
            _textArea.Surface.ScrollToEnd();
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            return _textArea;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _textArea.Measure(constraint);
            return _textArea.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _textArea.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        private int _changeDepth;
        private bool _changedInGroup;

        /// <summary>Groups the changes up to the matching EndChange: TextChanged is raised once, at the end.</summary>
        public void BeginChange()
        {
            _changeDepth++;
        }

        public void EndChange()
        {
            if (_changeDepth == 0)
            {
                throw new InvalidOperationException("EndChange without BeginChange");
            }
            if (--_changeDepth == 0 && _changedInGroup)
            {
                _changedInGroup = false;
                OnTextChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnTextChanged(EventArgs e)
        {
            if (_changeDepth > 0)
            {
                _changedInGroup = true;
                return;
            }
            TextChanged?.Invoke(this, e);
        }

        private void OnDocumentTextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var editor = (TextEditor)d;
            if (e.OldValue is TextDocument oldDocument)
            {
                oldDocument.TextChanged -= editor.OnDocumentTextChanged;
            }
            if (e.NewValue is TextDocument newDocument)
            {
                newDocument.TextChanged += editor.OnDocumentTextChanged;
            }
            editor._textArea.Document = (TextDocument)e.NewValue;
            editor.DocumentChanged?.Invoke(editor, EventArgs.Empty);
            editor.OnTextChanged(EventArgs.Empty);
        }

        private static void OnIsReadOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TextEditor)d)._textArea.IsReadOnly = (bool)e.NewValue;
        }

        private static void OnWordWrapChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TextEditor)d)._textArea.Surface.TextWrapping = (bool)e.NewValue ? TextWrapping.Wrap : TextWrapping.NoWrap;
        }
    }
}
