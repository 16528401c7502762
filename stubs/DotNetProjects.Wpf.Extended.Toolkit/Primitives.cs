// Stands in for the base classes of the Extended WPF Toolkit's input controls (Xceed.Wpf.Toolkit.Primitives):
// InputBase (a control with a text), UpDownBase<T> (a value with minimum and maximum that the text shows and that
// spins up and down), Selector (an items control whose items are checked into SelectedItems) and the event
// arguments of their events.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit.Primitives")]
[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit.Panels")]
[assembly: XmlnsPrefix("http://schemas.xceed.com/wpf/xaml/toolkit", "xctk")]

namespace Xceed.Wpf.Toolkit.Primitives
{
    public abstract class InputBase : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(string), typeof(InputBase),
            new FrameworkPropertyMetadata(default(string), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextChanged));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsReadOnly), typeof(bool), typeof(InputBase), new UIPropertyMetadata(false));

        public static readonly DependencyProperty CultureInfoProperty = DependencyProperty.Register(
            nameof(CultureInfo), typeof(CultureInfo), typeof(InputBase), new UIPropertyMetadata(CultureInfo.CurrentCulture));

        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register(
            nameof(TextAlignment), typeof(TextAlignment), typeof(InputBase), new UIPropertyMetadata(TextAlignment.Left));

        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(
            nameof(Watermark), typeof(object), typeof(InputBase), new UIPropertyMetadata(null));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public CultureInfo CultureInfo
        {
            get { return (CultureInfo)GetValue(CultureInfoProperty); }
            set { SetValue(CultureInfoProperty, value); }
        }

        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        public object Watermark
        {
            get { return GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }

        protected virtual void OnTextChanged(string oldValue, string newValue)
        {
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((InputBase)d).OnTextChanged((string)e.OldValue, (string)e.NewValue);
        }
    }

    public abstract class UpDownBase<T> : InputBase
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(T), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, OnCoerceValue, false, System.Windows.Data.UpdateSourceTrigger.PropertyChanged));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            nameof(Minimum), typeof(T), typeof(UpDownBase<T>), new UIPropertyMetadata(default(T), OnMinMaxChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            nameof(Maximum), typeof(T), typeof(UpDownBase<T>), new UIPropertyMetadata(default(T), OnMinMaxChanged));

        public static readonly DependencyProperty DefaultValueProperty = DependencyProperty.Register(
            nameof(DefaultValue), typeof(T), typeof(UpDownBase<T>), new UIPropertyMetadata(default(T)));

        public static readonly DependencyProperty ClipValueToMinMaxProperty = DependencyProperty.Register(
            nameof(ClipValueToMinMax), typeof(bool), typeof(UpDownBase<T>), new UIPropertyMetadata(false));

        public static readonly DependencyProperty UpdateValueOnEnterKeyProperty = DependencyProperty.Register(
            nameof(UpdateValueOnEnterKey), typeof(bool), typeof(UpDownBase<T>), new UIPropertyMetadata(false));

        public static readonly DependencyProperty AllowSpinProperty = DependencyProperty.Register(
            nameof(AllowSpin), typeof(bool), typeof(UpDownBase<T>), new UIPropertyMetadata(true));

        public static readonly DependencyProperty ShowButtonSpinnerProperty = DependencyProperty.Register(
            nameof(ShowButtonSpinner), typeof(bool), typeof(UpDownBase<T>), new UIPropertyMetadata(true));

        public static readonly DependencyProperty DisplayDefaultValueOnEmptyTextProperty = DependencyProperty.Register(
            nameof(DisplayDefaultValueOnEmptyText), typeof(bool), typeof(UpDownBase<T>), new UIPropertyMetadata(false));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(ValueChanged), RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(UpDownBase<T>));

        private bool _isSyncingTextAndValueProperties;
        private bool _isTextChangedFromUI;

        protected UpDownBase()
        {
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public T Value
        {
            get { return (T)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public T Minimum
        {
            get { return (T)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public T Maximum
        {
            get { return (T)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public T DefaultValue
        {
            get { return (T)GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }

        public bool ClipValueToMinMax
        {
            get { return (bool)GetValue(ClipValueToMinMaxProperty); }
            set { SetValue(ClipValueToMinMaxProperty, value); }
        }

        public bool UpdateValueOnEnterKey
        {
            get { return (bool)GetValue(UpdateValueOnEnterKeyProperty); }
            set { SetValue(UpdateValueOnEnterKeyProperty, value); }
        }

        public bool AllowSpin
        {
            get { return (bool)GetValue(AllowSpinProperty); }
            set { SetValue(AllowSpinProperty, value); }
        }

        public bool ShowButtonSpinner
        {
            get { return (bool)GetValue(ShowButtonSpinnerProperty); }
            set { SetValue(ShowButtonSpinnerProperty, value); }
        }

        public bool DisplayDefaultValueOnEmptyText
        {
            get { return (bool)GetValue(DisplayDefaultValueOnEmptyTextProperty); }
            set { SetValue(DisplayDefaultValueOnEmptyTextProperty, value); }
        }

        /// <summary>Steps the value up (the up button, the Up key).</summary>
        /// <summary>The text box of the control's template (its part PART_TextBox), once the template is applied.</summary>
        protected TextBox TextBox { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            TextBox = GetTemplateChild("PART_TextBox") as TextBox;
        }

        /// <summary>Takes the typed text in as the value; false where the text is no value.</summary>
        public bool CommitInput()
        {
            return SyncTextAndValueProperties(true, Text);
        }

        protected abstract void OnIncrement();

        /// <summary>Steps the value down (the down button, the Down key).</summary>
        protected abstract void OnDecrement();

        protected abstract T ConvertTextToValue(string text);

        protected abstract string ConvertValueToText();

        protected virtual T CoerceValue(T value)
        {
            return value;
        }

        protected virtual void OnMinimumMaximumChanged()
        {
            SetValue(ValueProperty, CoerceValue(Value));
        }

        protected virtual void OnValueChanged(T oldValue, T newValue)
        {
            if (!_isTextChangedFromUI)
            {
                SyncTextAndValueProperties(false, Text);
            }
            RaiseEvent(new RoutedPropertyChangedEventArgs<object>(oldValue, newValue) { RoutedEvent = ValueChangedEvent });
        }

        protected override void OnTextChanged(string oldValue, string newValue)
        {
            base.OnTextChanged(oldValue, newValue);
            if (!UpdateValueOnEnterKey)
            {
                _isTextChangedFromUI = true;
                try
                {
                    SyncTextAndValueProperties(true, newValue);
                }
                finally
                {
                    _isTextChangedFromUI = false;
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || IsReadOnly)
            {
                return;
            }
            if (e.Key == Key.Up && AllowSpin)
            {
                OnIncrement();
                e.Handled = true;
            }
            else if (e.Key == Key.Down && AllowSpin)
            {
                OnDecrement();
                e.Handled = true;
            }
            else if (e.Key == Key.Enter)
            {
                SyncTextAndValueProperties(true, Text);
            }
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            SyncTextAndValueProperties(true, Text);
        }

        /// <summary>
        /// Brings Text and Value together: from the text to the value (updateValueFromText), else the text is made
        /// from the value. A text that doesn't parse leaves the value as it is.
        /// </summary>
        protected bool SyncTextAndValueProperties(bool updateValueFromText, string text)
        {
            if (_isSyncingTextAndValueProperties)
            {
                return true;
            }
            _isSyncingTextAndValueProperties = true;
            try
            {
                if (updateValueFromText)
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        SetCurrentValue(ValueProperty, DefaultValue);
                    }
                    else
                    {
                        T value;
                        try
                        {
                            value = ConvertTextToValue(text);
                        }
                        catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
                        {
                            return false;
                        }
                        SetCurrentValue(ValueProperty, value);
                    }
                }
                var newText = ConvertValueToText();
                if (!updateValueFromText || !_isTextChangedFromUI)
                {
                    if (!Equals(Text, newText))
                    {
                        SetCurrentValue(TextProperty, newText);
                    }
                }
                return true;
            }
            finally
            {
                _isSyncingTextAndValueProperties = false;
            }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UpDownBase<T>)d).OnValueChanged((T)e.OldValue, (T)e.NewValue);
        }

        private static object OnCoerceValue(DependencyObject d, object baseValue)
        {
            return ((UpDownBase<T>)d).CoerceValue((T)baseValue);
        }

        private static void OnMinMaxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UpDownBase<T>)d).OnMinimumMaximumChanged();
        }
    }

    public class ItemSelectionChangedEventArgs : RoutedEventArgs
    {
        public ItemSelectionChangedEventArgs(RoutedEvent routedEvent, object source, object item, bool isSelected)
            : base(routedEvent, source)
        {
            Item = item;
            IsSelected = isSelected;
        }

        public object Item { get; private set; }

        public bool IsSelected { get; private set; }
    }

    public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);

    /// <summary>An items control whose items are checked into SelectedItems (each change raises ItemSelectionChanged).</summary>
    public class Selector : ItemsControl
    {
        public static readonly RoutedEvent ItemSelectionChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(ItemSelectionChanged), RoutingStrategy.Bubble, typeof(ItemSelectionChangedEventHandler), typeof(Selector));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            nameof(SelectedItem), typeof(object), typeof(Selector), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private readonly ObservableCollection<object> _selectedItems = new ObservableCollection<object>();

        public event ItemSelectionChangedEventHandler ItemSelectionChanged
        {
            add { AddHandler(ItemSelectionChangedEvent, value); }
            remove { RemoveHandler(ItemSelectionChangedEvent, value); }
        }

        public IList SelectedItems => _selectedItems;

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>Checks or unchecks an item (what clicking its check box does).</summary>
        public void SetItemSelected(object item, bool isSelected)
        {
            if (isSelected == _selectedItems.Contains(item))
            {
                return;
            }
            if (isSelected)
            {
                _selectedItems.Add(item);
            }
            else
            {
                _selectedItems.Remove(item);
            }
            SelectedItem = item;
            RaiseEvent(new ItemSelectionChangedEventArgs(ItemSelectionChangedEvent, this, item, isSelected));
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new CheckBox();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is CheckBox;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var box = (CheckBox)element;
            box.IsChecked = _selectedItems.Contains(item);
            box.Checked += (s, e) => SetItemSelected(item, true);
            box.Unchecked += (s, e) => SetItemSelected(item, false);
        }
    }
}

namespace Xceed.Wpf.Toolkit.Panels
{
    /// <summary>The toolkit's base of its own panels: measures and arranges nothing beyond what Panel does.</summary>
    public abstract class PanelBase : Panel
    {
    }
}
