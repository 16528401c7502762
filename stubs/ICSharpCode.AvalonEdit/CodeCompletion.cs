// Stands in for the code completion windows of AvalonEdit (ICSharpCode.AvalonEdit.CodeCompletion): a completion window
// lists ICompletionData under the caret of a text area, filters it by what is typed after StartOffset, and inserts the
// chosen entry (ICompletionData.Complete) over the typed segment; an overload insight window shows the overloads of
// an IOverloadProvider, one at a time.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.CodeCompletion
{
    public interface ICompletionData
    {
        ImageSource Image { get; }

        string Text { get; }

        object Content { get; }

        object Description { get; }

        double Priority { get; }

        void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs);
    }

    public interface IOverloadProvider : INotifyPropertyChanged
    {
        int SelectedIndex { get; set; }

        int Count { get; }

        string CurrentIndexText { get; }

        object CurrentHeader { get; }

        object CurrentContent { get; }
    }

    /// <summary>The base of the windows that float over a text area at its caret and close when it loses focus.</summary>
    public class CompletionWindowBase : Window
    {
        public CompletionWindowBase(TextArea textArea)
        {
            TextArea = textArea ?? throw new ArgumentNullException(nameof(textArea));
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowActivated = false;
            ShowInTaskbar = false;
            SizeToContent = SizeToContent.WidthAndHeight;
            Owner = GetWindow(textArea);
            StartOffset = EndOffset = textArea.Caret.Offset;
            TextArea.Caret.PositionChanged += OnCaretPositionChanged;
            TextArea.LostKeyboardFocus += OnTextAreaLostFocus;
            TextArea.PreviewKeyDown += OnTextAreaPreviewKeyDown;
            Closed += (s, e) => Detach();
            PlaceAtCaret();
        }

        public TextArea TextArea { get; }

        public int StartOffset { get; set; }

        public int EndOffset { get; set; }

        public bool CloseAutomatically { get; set; } = true;

        protected virtual bool CloseOnFocusLost => true;

        protected virtual void OnCaretPositionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>Keys that the window handles while the text area has the focus (Escape closes it).</summary>
        protected virtual void OnTextAreaKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        private void OnTextAreaPreviewKeyDown(object sender, KeyEventArgs e)
        {
            OnTextAreaKeyDown(e);
        }

        private void OnTextAreaLostFocus(object sender, RoutedEventArgs e)
        {
            if (CloseOnFocusLost && !IsKeyboardFocusWithin)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (IsLoaded && !IsActive && !TextArea.IsKeyboardFocusWithin)
                    {
                        Close();
                    }
                }), System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        private void PlaceAtCaret()
        {
            if (!TextArea.IsLoaded || PresentationSource.FromVisual(TextArea) == null)
            {
                return;
            }
            var surface = TextArea.Surface;
            var rect = surface.GetRectFromCharacterIndex(Math.Min(TextArea.Caret.Offset, surface.Text.Length));
            if (rect.IsEmpty)
            {
                return;
            }
            var point = surface.PointToScreen(rect.BottomLeft);
            Left = point.X;
            Top = point.Y;
        }

        private void Detach()
        {
            TextArea.Caret.PositionChanged -= OnCaretPositionChanged;
            TextArea.LostKeyboardFocus -= OnTextAreaLostFocus;
            TextArea.PreviewKeyDown -= OnTextAreaPreviewKeyDown;
        }
    }

    public class CompletionListBox : ListBox
    {
    }

    /// <summary>The list of a completion window: its data, filtered by the typed text, shown in a list box.</summary>
    public class CompletionList : Control
    {
        private readonly ObservableCollection<ICompletionData> _completionData = new ObservableCollection<ICompletionData>();
        private readonly CompletionListBox _listBox = new CompletionListBox();
        private string _currentText;

        public CompletionList()
        {
            _listBox.ItemsSource = _completionData;
            _listBox.DisplayMemberPath = nameof(ICompletionData.Content);
            _listBox.MouseDoubleClick += (s, e) => RequestInsertion(e);
            AddVisualChild(_listBox);
            AddLogicalChild(_listBox);
        }

        public event EventHandler InsertionRequested;

        public event SelectionChangedEventHandler SelectionChanged
        {
            add { _listBox.SelectionChanged += value; }
            remove { _listBox.SelectionChanged -= value; }
        }

        public IList<ICompletionData> CompletionData => _completionData;

        public CompletionListBox ListBox => _listBox;

        public bool IsFiltering { get; set; } = true;

        public ICompletionData SelectedItem
        {
            get { return _listBox.SelectedItem as ICompletionData; }
            set { _listBox.SelectedItem = value; }
        }

        /// <summary>Shows only the entries that contain the text (those that start with it first) and selects the best.</summary>
        public void SelectItem(string text)
        {
            _currentText = text ?? string.Empty;
            if (IsFiltering)
            {
                var view = System.Windows.Data.CollectionViewSource.GetDefaultView(_listBox.ItemsSource);
                view.Filter = o => _currentText.Length == 0 || ((ICompletionData)o).Text.IndexOf(_currentText, StringComparison.OrdinalIgnoreCase) >= 0;
            }
            var best = _completionData
                .Where(d => d.Text.StartsWith(_currentText, StringComparison.OrdinalIgnoreCase))
                .OrderBy(d => d.Text.StartsWith(_currentText, StringComparison.Ordinal) ? 0 : 1)
                .ThenByDescending(d => d.Priority)
                .ThenBy(d => d.Text.Length)
                .FirstOrDefault()
                ?? _completionData.FirstOrDefault(d => d.Text.IndexOf(_currentText, StringComparison.OrdinalIgnoreCase) >= 0);
            _listBox.SelectedItem = best;
            if (best != null)
            {
                _listBox.ScrollIntoView(best);
            }
        }

        public void RequestInsertion(EventArgs e)
        {
            InsertionRequested?.Invoke(this, e);
        }

        public void HandleKey(KeyEventArgs e)
        {
            var index = _listBox.SelectedIndex;
            switch (e.Key)
            {
                case Key.Down:
                    e.Handled = true;
                    _listBox.SelectedIndex = Math.Min(index + 1, _listBox.Items.Count - 1);
                    break;
                case Key.Up:
                    e.Handled = true;
                    _listBox.SelectedIndex = Math.Max(index - 1, 0);
                    break;
                case Key.Tab:
                case Key.Enter:
                    e.Handled = true;
                    RequestInsertion(e);
                    break;
            }
            if (_listBox.SelectedItem != null)
            {
                _listBox.ScrollIntoView(_listBox.SelectedItem);
            }
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            return _listBox;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _listBox.Measure(constraint);
            return _listBox.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _listBox.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }
    }

    public class CompletionWindow : CompletionWindowBase
    {
        private readonly CompletionList _completionList = new CompletionList();

        public CompletionWindow(TextArea textArea)
            : base(textArea)
        {
            Content = _completionList;
            MaxHeight = 300;
            Width = 175;
            SizeToContent = SizeToContent.Height;
            _completionList.InsertionRequested += OnInsertionRequested;
        }

        public CompletionList CompletionList => _completionList;

        public bool CloseWhenCaretAtBeginning { get; set; }

        protected override void OnTextAreaKeyDown(KeyEventArgs e)
        {
            base.OnTextAreaKeyDown(e);
            if (!e.Handled)
            {
                _completionList.HandleKey(e);
            }
        }

        protected override void OnCaretPositionChanged(object sender, EventArgs e)
        {
            var offset = TextArea.Caret.Offset;
            if (offset == StartOffset)
            {
                if (CloseAutomatically && CloseWhenCaretAtBeginning)
                {
                    Close();
                }
                else
                {
                    _completionList.SelectItem(string.Empty);
                }
                return;
            }
            if (offset < StartOffset || offset > StartOffset + 1000 || offset > TextArea.Document.TextLength)
            {
                if (CloseAutomatically)
                {
                    Close();
                }
                return;
            }
            EndOffset = offset;
            _completionList.SelectItem(TextArea.Document.GetText(StartOffset, offset - StartOffset));
        }

        private void OnInsertionRequested(object sender, EventArgs e)
        {
            Close();
            var item = _completionList.SelectedItem;
            if (item != null)
            {
                var end = Math.Max(EndOffset, Math.Min(TextArea.Caret.Offset, TextArea.Document.TextLength));
                item.Complete(TextArea, new TextSegment { StartOffset = StartOffset, EndOffset = end }, e);
            }
        }
    }

    public class InsightWindow : CompletionWindowBase
    {
        public InsightWindow(TextArea textArea)
            : base(textArea)
        {
            CloseAutomatically = true;
        }

        protected override void OnCaretPositionChanged(object sender, EventArgs e)
        {
            var offset = TextArea.Caret.Offset;
            if (CloseAutomatically && (offset < StartOffset || offset > EndOffset && EndOffset > StartOffset))
            {
                Close();
            }
        }
    }

    /// <summary>Shows the current overload of its provider (header and content); Up and Down switch overloads.</summary>
    public class OverloadInsightWindow : InsightWindow
    {
        private readonly ContentControl _header = new ContentControl();
        private readonly ContentControl _content = new ContentControl();
        private readonly TextBlock _index = new TextBlock();
        private IOverloadProvider _provider;

        public OverloadInsightWindow(TextArea textArea)
            : base(textArea)
        {
            var panel = new StackPanel();
            var top = new StackPanel { Orientation = Orientation.Horizontal };
            top.Children.Add(_index);
            top.Children.Add(_header);
            panel.Children.Add(top);
            panel.Children.Add(_content);
            Content = panel;
        }

        public IOverloadProvider Provider
        {
            get { return _provider; }
            set
            {
                if (_provider != null)
                {
                    _provider.PropertyChanged -= OnProviderChanged;
                }
                _provider = value;
                if (_provider != null)
                {
                    _provider.PropertyChanged += OnProviderChanged;
                }
                ShowCurrent();
            }
        }

        protected override void OnTextAreaKeyDown(KeyEventArgs e)
        {
            base.OnTextAreaKeyDown(e);
            if (e.Handled || _provider == null || _provider.Count < 2)
            {
                return;
            }
            if (e.Key == Key.Down)
            {
                e.Handled = true;
                _provider.SelectedIndex = (_provider.SelectedIndex + 1) % _provider.Count;
            }
            else if (e.Key == Key.Up)
            {
                e.Handled = true;
                _provider.SelectedIndex = (_provider.SelectedIndex + _provider.Count - 1) % _provider.Count;
            }
        }

        private void OnProviderChanged(object sender, PropertyChangedEventArgs e)
        {
            ShowCurrent();
        }

        private void ShowCurrent()
        {
            if (_provider == null || _provider.Count == 0)
            {
                _header.Content = _content.Content = null;
                _index.Text = string.Empty;
                return;
            }
            _index.Text = _provider.Count > 1 ? _provider.CurrentIndexText + " " : string.Empty;
            _header.Content = _provider.CurrentHeader;
            _content.Content = _provider.CurrentContent;
        }
    }
}
