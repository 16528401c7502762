// Stands in for the editing surface of AvalonEdit (ICSharpCode.AvalonEdit.Editing): TextArea shows a TextDocument and
// takes the user's typing (raising TextEntering before and TextEntered after each input), with its Caret and
// Selection. The surface here is a plain WPF TextBox, kept in step with the document both ways.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;

namespace ICSharpCode.AvalonEdit.Editing
{
    public sealed class Caret
    {
        private readonly TextArea _textArea;

        internal Caret(TextArea textArea)
        {
            _textArea = textArea;
        }

        public event EventHandler PositionChanged;

        public int Offset
        {
            get { return _textArea.Surface.CaretIndex; }
            set
            {
                _textArea.Surface.CaretIndex = Math.Max(0, Math.Min(value, _textArea.Surface.Text.Length));
            }
        }

        public TextLocation Location
        {
            get { return _textArea.Document == null ? new TextLocation(1, 1) : _textArea.Document.GetLocation(Offset); }
            set { Offset = _textArea.Document.GetOffset(value); }
        }

        public int Line
        {
            get { return Location.Line; }
            set { Location = new TextLocation(value, Column); }
        }

        public int Column
        {
            get { return Location.Column; }
            set { Location = new TextLocation(Line, value); }
        }

        public void BringCaretToView()
        {
            var line = Line - 1;
            if (line >= 0 && line < _textArea.Surface.LineCount)
            {
                _textArea.Surface.ScrollToLine(line);
            }
        }

        internal void RaisePositionChanged()
        {
            PositionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The selected part of the text area's document (one segment; empty when nothing is selected).</summary>
    public sealed class Selection
    {
        private readonly TextArea _textArea;

        internal Selection(TextArea textArea)
        {
            _textArea = textArea;
        }

        public bool IsEmpty => _textArea.Surface.SelectionLength == 0;

        public int Length => _textArea.Surface.SelectionLength;

        public ISegment SurroundingSegment => IsEmpty
            ? null
            : new TextSegment { StartOffset = _textArea.Surface.SelectionStart, Length = _textArea.Surface.SelectionLength };

        public bool IsMultiline
        {
            get
            {
                if (IsEmpty || _textArea.Document == null)
                {
                    return false;
                }
                var start = _textArea.Surface.SelectionStart;
                return _textArea.Document.GetLineByOffset(start).LineNumber != _textArea.Document.GetLineByOffset(start + Length).LineNumber;
            }
        }

        public string GetText()
        {
            return _textArea.Surface.SelectedText;
        }
    }

    public class TextArea : Control
    {
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
            nameof(Document), typeof(TextDocument), typeof(TextArea), new FrameworkPropertyMetadata(null, OnDocumentChanged));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsReadOnly), typeof(bool), typeof(TextArea), new FrameworkPropertyMetadata(false, OnIsReadOnlyChanged));

        private readonly TextBox _surface;
        private bool _updatingSurface;
        private bool _updatingDocument;

        public TextArea()
        {
            _surface = new TextBox
            {
                AcceptsReturn = true,
                AcceptsTab = true,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                FontFamily = new FontFamily("Consolas, Courier New, monospace"),
            };
            AddVisualChild(_surface);
            AddLogicalChild(_surface);
            Caret = new Caret(this);
            Selection = new Selection(this);
            TextView = new TextView(this);
            _surface.PreviewTextInput += OnSurfacePreviewTextInput;
            _surface.TextChanged += OnSurfaceTextChanged;
            _surface.SelectionChanged += (s, e) => Caret.RaisePositionChanged();
            Document = new TextDocument();
        }

        public event TextCompositionEventHandler TextEntering;

        public event TextCompositionEventHandler TextEntered;

        public event EventHandler DocumentChanged;

        public TextDocument Document
        {
            get { return (TextDocument)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public Caret Caret { get; }

        public Selection Selection { get; }

        public TextView TextView { get; }

        internal TextBox Surface => _surface;

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            return _surface;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _surface.Measure(constraint);
            return _surface.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _surface.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        /// <summary>Enters text as if the user typed it at the caret (replacing the selection).</summary>
        public void PerformTextInput(string text)
        {
            var composition = new TextComposition(InputManager.Current, this, text);
            var e = new TextCompositionEventArgs(InputManager.Current.PrimaryKeyboardDevice, composition) { RoutedEvent = TextInputEvent };
            OnTextEntering(e);
            if (e.Handled)
            {
                return;
            }
            Document.Replace(_surface.SelectionStart, _surface.SelectionLength, text);
            Caret.Offset = _surface.SelectionStart + text.Length;
            OnTextEntered(e);
        }

        protected virtual void OnTextEntering(TextCompositionEventArgs e)
        {
            TextEntering?.Invoke(this, e);
        }

        protected virtual void OnTextEntered(TextCompositionEventArgs e)
        {
            TextEntered?.Invoke(this, e);
        }

        private void OnSurfacePreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            OnTextEntering(e);
            if (!e.Handled)
            {
                Dispatcher.BeginInvoke(new Action(() => OnTextEntered(e)), System.Windows.Threading.DispatcherPriority.Input);
            }
        }

        private void OnSurfaceTextChanged(object sender, TextChangedEventArgs e)
        {
            if (_updatingSurface || Document == null)
            {
                return;
            }
            _updatingDocument = true;
            try
            {
                var newText = _surface.Text;
                foreach (var change in e.Changes)
                {
                    Document.Replace(change.Offset, change.RemovedLength, newText.Substring(change.Offset, change.AddedLength));
                }
                if (Document.Text != newText)
                {
                    Document.Text = newText;
                }
            }
            finally
            {
                _updatingDocument = false;
            }
        }

        private void OnDocumentTextChanged(object sender, DocumentChangeEventArgs e)
        {
            if (_updatingDocument)
            {
                return;
            }
            _updatingSurface = true;
            try
            {
                var caret = _surface.CaretIndex;
                _surface.Text = Document.Text;
                if (caret >= e.Offset + e.RemovalLength)
                {
                    caret += e.InsertionLength - e.RemovalLength;
                }
                else if (caret > e.Offset)
                {
                    caret = e.Offset;
                }
                _surface.CaretIndex = Math.Max(0, Math.Min(caret, _surface.Text.Length));
            }
            finally
            {
                _updatingSurface = false;
            }
        }

        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var area = (TextArea)d;
            if (e.OldValue is TextDocument oldDocument)
            {
                oldDocument.Changed -= area.OnDocumentTextChanged;
            }
            area._updatingSurface = true;
            if (e.NewValue is TextDocument newDocument)
            {
                newDocument.Changed += area.OnDocumentTextChanged;
                area._surface.Text = newDocument.Text;
            }
            else
            {
                area._surface.Text = string.Empty;
            }
            area._updatingSurface = false;
            area.DocumentChanged?.Invoke(area, EventArgs.Empty);
        }

        private static void OnIsReadOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TextArea)d)._surface.IsReadOnly = (bool)e.NewValue;
        }
    }
}
