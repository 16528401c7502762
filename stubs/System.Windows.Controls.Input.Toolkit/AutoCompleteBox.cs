// Stands in for AutoCompleteBox of the WPF Toolkit's input controls: a text box whose drop-down lists the items of
// ItemsSource that match the typed text (by FilterMode, or by the caller's ItemFilter/TextFilter); choosing one sets
// SelectedItem and the text. Its default template is built in code: a TextBox "Text" and a Popup "Popup" holding a
// ListBox "Selector".
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace System.Windows.Controls
{
    public enum AutoCompleteFilterMode
    {
        None,
        StartsWith,
        StartsWithCaseSensitive,
        StartsWithOrdinal,
        StartsWithOrdinalCaseSensitive,
        Contains,
        ContainsCaseSensitive,
        ContainsOrdinal,
        ContainsOrdinalCaseSensitive,
        Equals,
        EqualsCaseSensitive,
        EqualsOrdinal,
        EqualsOrdinalCaseSensitive,
        Custom,
        WordStartsWith,
    }

    public delegate bool AutoCompleteFilterPredicate<T>(string search, T item);

    public class PopulatingEventArgs : RoutedEventArgs
    {
        public PopulatingEventArgs(string parameter)
        {
            Parameter = parameter;
        }

        public string Parameter { get; private set; }

        public bool Cancel { get; set; }
    }

    public delegate void PopulatingEventHandler(object sender, PopulatingEventArgs e);

    [TemplatePart(Name = "Text", Type = typeof(TextBox))]
    [TemplatePart(Name = "Popup", Type = typeof(Popup))]
    [TemplatePart(Name = "Selector", Type = typeof(Selector))]
    public class AutoCompleteBox : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(string), typeof(AutoCompleteBox),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextChanged));

        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(
            nameof(SearchText), typeof(string), typeof(AutoCompleteBox), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IEnumerable), typeof(AutoCompleteBox), new PropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            nameof(SelectedItem), typeof(object), typeof(AutoCompleteBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        public static readonly DependencyProperty FilterModeProperty = DependencyProperty.Register(
            nameof(FilterMode), typeof(AutoCompleteFilterMode), typeof(AutoCompleteBox), new PropertyMetadata(AutoCompleteFilterMode.StartsWith));

        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register(
            nameof(IsDropDownOpen), typeof(bool), typeof(AutoCompleteBox), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty MinimumPrefixLengthProperty = DependencyProperty.Register(
            nameof(MinimumPrefixLength), typeof(int), typeof(AutoCompleteBox), new PropertyMetadata(1));

        public static readonly DependencyProperty IsTextCompletionEnabledProperty = DependencyProperty.Register(
            nameof(IsTextCompletionEnabled), typeof(bool), typeof(AutoCompleteBox), new PropertyMetadata(false));

        public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(AutoCompleteBox), new PropertyMetadata(null));

        public static readonly DependencyProperty MaxDropDownHeightProperty = DependencyProperty.Register(
            nameof(MaxDropDownHeight), typeof(double), typeof(AutoCompleteBox), new PropertyMetadata(double.PositiveInfinity));

        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(SelectionChanged), RoutingStrategy.Bubble, typeof(SelectionChangedEventHandler), typeof(AutoCompleteBox));

        public static readonly RoutedEvent TextChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(TextChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AutoCompleteBox));

        private readonly ObservableCollection<object> _view = new ObservableCollection<object>();
        private TextBox _textBox;
        private Selector _selector;
        private bool _settingText;

        static AutoCompleteBox()
        {
            TemplateProperty.OverrideMetadata(typeof(AutoCompleteBox), new FrameworkPropertyMetadata(CreateDefaultTemplate()));
        }

        public event SelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        public event RoutedEventHandler TextChanged
        {
            add { AddHandler(TextChangedEvent, value); }
            remove { RemoveHandler(TextChangedEvent, value); }
        }

        public event PopulatingEventHandler Populating;

        public event RoutedEventHandler DropDownOpened;

        public event RoutedEventHandler DropDownClosed;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            private set { SetValue(SearchTextProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public AutoCompleteFilterMode FilterMode
        {
            get { return (AutoCompleteFilterMode)GetValue(FilterModeProperty); }
            set { SetValue(FilterModeProperty, value); }
        }

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        public int MinimumPrefixLength
        {
            get { return (int)GetValue(MinimumPrefixLengthProperty); }
            set { SetValue(MinimumPrefixLengthProperty, value); }
        }

        public bool IsTextCompletionEnabled
        {
            get { return (bool)GetValue(IsTextCompletionEnabledProperty); }
            set { SetValue(IsTextCompletionEnabledProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public double MaxDropDownHeight
        {
            get { return (double)GetValue(MaxDropDownHeightProperty); }
            set { SetValue(MaxDropDownHeightProperty, value); }
        }

        /// <summary>Used when FilterMode is Custom: whether an item matches the search text.</summary>
        public AutoCompleteFilterPredicate<object> ItemFilter { get; set; }

        /// <summary>Used when FilterMode is Custom and there is no ItemFilter: whether an item's text matches.</summary>
        public AutoCompleteFilterPredicate<string> TextFilter { get; set; }

        /// <summary>The items that the drop-down shows now.</summary>
        public IEnumerable View => _view;

        protected TextBox TextBox => _textBox;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (_textBox != null)
            {
                _textBox.TextChanged -= OnTextBoxTextChanged;
            }
            if (_selector != null)
            {
                _selector.SelectionChanged -= OnSelectorSelectionChanged;
                _selector.MouseUp -= OnSelectorMouseUp;
            }
            _textBox = GetTemplateChild("Text") as TextBox;
            _selector = GetTemplateChild("Selector") as Selector;
            if (_textBox != null)
            {
                _textBox.Text = Text;
                _textBox.TextChanged += OnTextBoxTextChanged;
            }
            if (_selector != null)
            {
                _selector.ItemsSource = _view;
                _selector.SelectionChanged += OnSelectorSelectionChanged;
                _selector.MouseUp += OnSelectorMouseUp;
            }
        }

        /// <summary>Fills the drop-down with the items that match the current text.</summary>
        public void PopulateComplete()
        {
            RefreshView();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || _selector == null)
            {
                return;
            }
            switch (e.Key)
            {
                case Key.Down:
                    if (_selector.SelectedIndex < _view.Count - 1)
                    {
                        _selector.SelectedIndex++;
                    }
                    e.Handled = true;
                    break;
                case Key.Up:
                    if (_selector.SelectedIndex > 0)
                    {
                        _selector.SelectedIndex--;
                    }
                    e.Handled = true;
                    break;
                case Key.Enter:
                    Commit(_selector.SelectedItem);
                    e.Handled = true;
                    break;
                case Key.Escape:
                    IsDropDownOpen = false;
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>Whether an item matches the search text under the current FilterMode.</summary>
        protected virtual bool Matches(string search, object item)
        {
            var text = FormatValue(item);
            switch (FilterMode)
            {
                case AutoCompleteFilterMode.None:
                    return true;
                case AutoCompleteFilterMode.StartsWith:
                    return text.StartsWith(search, true, CultureInfo.CurrentCulture);
                case AutoCompleteFilterMode.StartsWithCaseSensitive:
                    return text.StartsWith(search, false, CultureInfo.CurrentCulture);
                case AutoCompleteFilterMode.StartsWithOrdinal:
                    return text.StartsWith(search, StringComparison.OrdinalIgnoreCase);
                case AutoCompleteFilterMode.StartsWithOrdinalCaseSensitive:
                    return text.StartsWith(search, StringComparison.Ordinal);
                case AutoCompleteFilterMode.Contains:
                    return CultureInfo.CurrentCulture.CompareInfo.IndexOf(text, search, CompareOptions.IgnoreCase) >= 0;
                case AutoCompleteFilterMode.ContainsCaseSensitive:
                    return CultureInfo.CurrentCulture.CompareInfo.IndexOf(text, search, CompareOptions.None) >= 0;
                case AutoCompleteFilterMode.ContainsOrdinal:
                    return text.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
                case AutoCompleteFilterMode.ContainsOrdinalCaseSensitive:
                    return text.IndexOf(search, StringComparison.Ordinal) >= 0;
                case AutoCompleteFilterMode.Equals:
                    return string.Compare(text, search, true, CultureInfo.CurrentCulture) == 0;
                case AutoCompleteFilterMode.EqualsCaseSensitive:
                    return string.Compare(text, search, false, CultureInfo.CurrentCulture) == 0;
                case AutoCompleteFilterMode.EqualsOrdinal:
                    return string.Equals(text, search, StringComparison.OrdinalIgnoreCase);
                case AutoCompleteFilterMode.EqualsOrdinalCaseSensitive:
                    return string.Equals(text, search, StringComparison.Ordinal);
                case AutoCompleteFilterMode.WordStartsWith:
                    // The search text matches at the start of the text or of any word in it (a
                    // word starts after a character that is no letter or digit), ignoring case.
                    for (int i = 0; i < text.Length; i++)
                    {
                        if ((i == 0 || !char.IsLetterOrDigit(text[i - 1]))
                            && string.Compare(text, i, search, 0, search.Length, true, CultureInfo.CurrentCulture) == 0
                            && i + search.Length <= text.Length)
                        {
                            return true;
                        }
                    }
                    return search.Length == 0;
                default:
                    if (ItemFilter != null)
                    {
                        return ItemFilter(search, item);
                    }
                    return TextFilter == null || TextFilter(search, text);
            }
        }

        protected virtual string FormatValue(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }

        private void RefreshView()
        {
            var search = Text ?? string.Empty;
            _view.Clear();
            if (ItemsSource != null)
            {
                foreach (var item in ItemsSource.Cast<object>().Where(i => Matches(search, i)))
                {
                    _view.Add(item);
                }
            }
        }

        private void OnTextBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!_settingText)
            {
                Text = _textBox.Text;
            }
        }

        private void OnTextChangedCore(string text)
        {
            if (_textBox != null && _textBox.Text != text)
            {
                _settingText = true;
                _textBox.Text = text;
                _settingText = false;
            }
            RaiseEvent(new RoutedEventArgs(TextChangedEvent, this));
            if (_settingText)
            {
                return;
            }
            SearchText = text;
            if ((text ?? string.Empty).Length < MinimumPrefixLength)
            {
                _view.Clear();
                SetDropDown(false);
                return;
            }
            var populating = new PopulatingEventArgs(text);
            Populating?.Invoke(this, populating);
            if (populating.Cancel)
            {
                return;
            }
            RefreshView();
            SetDropDown(_view.Count > 0 && IsKeyboardFocusWithin);
            var match = _view.FirstOrDefault(i => string.Equals(FormatValue(i), text, StringComparison.Ordinal));
            if (match != null || SelectedItem != null && FormatValue(SelectedItem) != text)
            {
                SetSelected(match);
            }
        }

        private void SetDropDown(bool open)
        {
            if (IsDropDownOpen == open)
            {
                return;
            }
            IsDropDownOpen = open;
            (open ? DropDownOpened : DropDownClosed)?.Invoke(this, new RoutedEventArgs());
        }

        private void Commit(object item)
        {
            if (item == null)
            {
                return;
            }
            SetSelected(item);
            _settingText = true;
            Text = FormatValue(item);
            _settingText = false;
            SetDropDown(false);
            _textBox?.Focus();
            if (_textBox != null)
            {
                _textBox.CaretIndex = _textBox.Text.Length;
            }
        }

        private void SetSelected(object item)
        {
            if (!Equals(SelectedItem, item))
            {
                SelectedItem = item;
            }
        }

        private void OnSelectorSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
        }

        private void OnSelectorMouseUp(object sender, MouseButtonEventArgs e)
        {
            Commit(_selector.SelectedItem);
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AutoCompleteBox)d).OnTextChangedCore((string)e.NewValue);
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AutoCompleteBox)d).RefreshView();
        }

        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (AutoCompleteBox)d;
            var removed = e.OldValue == null ? new object[0] : new[] { e.OldValue };
            var added = e.NewValue == null ? new object[0] : new[] { e.NewValue };
            box.RaiseEvent(new SelectionChangedEventArgs(SelectionChangedEvent, removed, added));
            if (e.NewValue != null && !box._settingText)
            {
                box._settingText = true;
                box.Text = box.FormatValue(e.NewValue);
                box._settingText = false;
            }
        }

        private static ControlTemplate CreateDefaultTemplate()
        {
            var grid = new FrameworkElementFactory(typeof(Grid));
            var text = new FrameworkElementFactory(typeof(TextBox), "Text");
            grid.AppendChild(text);
            var popup = new FrameworkElementFactory(typeof(Popup), "Popup");
            popup.SetBinding(Popup.IsOpenProperty, new Binding(nameof(IsDropDownOpen)) { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            popup.SetValue(Popup.StaysOpenProperty, false);
            var list = new FrameworkElementFactory(typeof(ListBox), "Selector");
            list.SetBinding(ItemsControl.ItemTemplateProperty, new Binding(nameof(ItemTemplate)) { RelativeSource = RelativeSource.TemplatedParent });
            list.SetBinding(FrameworkElement.MaxHeightProperty, new Binding(nameof(MaxDropDownHeight)) { RelativeSource = RelativeSource.TemplatedParent });
            popup.AppendChild(list);
            grid.AppendChild(popup);
            return new ControlTemplate(typeof(AutoCompleteBox)) { VisualTree = grid };
        }
    }
}
