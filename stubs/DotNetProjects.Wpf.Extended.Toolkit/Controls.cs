// Stands in for the date/time, colour, collection and check-list controls of the Extended WPF Toolkit
// (Xceed.Wpf.Toolkit): DateTimeUpDown/DateTimePicker (a date and time shown in a chosen format, stepped by a day),
// ColorPicker and ColorCanvas (a selected colour), PrimitiveTypeCollectionControl (a list of plain values edited as text, one a line)
// and CheckListBox (a list of check boxes).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Xceed.Wpf.Toolkit.Primitives;

namespace Xceed.Wpf.Toolkit
{
    public enum DateTimeFormat
    {
        Custom,
        FullDateTime,
        LongDate,
        LongTime,
        MonthDay,
        RFC1123,
        ShortDate,
        ShortTime,
        SortableDateTime,
        UniversalSortableDateTime,
        YearMonth,
    }

    public class DateTimeUpDown : UpDownBase<DateTime?>
    {
        public static readonly DependencyProperty FormatProperty = DependencyProperty.Register(
            nameof(Format), typeof(DateTimeFormat), typeof(DateTimeUpDown), new UIPropertyMetadata(DateTimeFormat.FullDateTime, OnFormatChanged));

        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(
            nameof(FormatString), typeof(string), typeof(DateTimeUpDown), new UIPropertyMetadata(default(string), OnFormatChanged));

        public DateTimeFormat Format
        {
            get { return (DateTimeFormat)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        public string FormatString
        {
            get { return (string)GetValue(FormatStringProperty); }
            set { SetValue(FormatStringProperty, value); }
        }

        /// <summary>The .NET format string of the current Format.</summary>
        protected string GetFormatString()
        {
            var info = (CultureInfo ?? CultureInfo.CurrentCulture).DateTimeFormat;
            switch (Format)
            {
                case DateTimeFormat.Custom: return FormatString;
                case DateTimeFormat.FullDateTime: return info.FullDateTimePattern;
                case DateTimeFormat.LongDate: return info.LongDatePattern;
                case DateTimeFormat.LongTime: return info.LongTimePattern;
                case DateTimeFormat.MonthDay: return info.MonthDayPattern;
                case DateTimeFormat.RFC1123: return info.RFC1123Pattern;
                case DateTimeFormat.ShortDate: return info.ShortDatePattern;
                case DateTimeFormat.ShortTime: return info.ShortTimePattern;
                case DateTimeFormat.SortableDateTime: return info.SortableDateTimePattern;
                case DateTimeFormat.UniversalSortableDateTime: return info.UniversalSortableDateTimePattern;
                default: return info.YearMonthPattern;
            }
        }

        protected override void OnIncrement()
        {
            if (!IsReadOnly)
            {
                Value = CoerceValue((Value ?? DateTime.Now).AddDays(1));
            }
        }

        protected override void OnDecrement()
        {
            if (!IsReadOnly)
            {
                Value = CoerceValue((Value ?? DateTime.Now).AddDays(-1));
            }
        }

        protected override DateTime? CoerceValue(DateTime? value)
        {
            if (value.HasValue && ClipValueToMinMax)
            {
                if (Minimum.HasValue && value < Minimum)
                {
                    return Minimum;
                }
                if (Maximum.HasValue && value > Maximum)
                {
                    return Maximum;
                }
            }
            return value;
        }

        protected override DateTime? ConvertTextToValue(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            var culture = CultureInfo ?? CultureInfo.CurrentCulture;
            var format = GetFormatString();
            if (!string.IsNullOrEmpty(format) && DateTime.TryParseExact(text, format, culture, DateTimeStyles.None, out var exact))
            {
                return exact;
            }
            return DateTime.Parse(text, culture);
        }

        protected override string ConvertValueToText()
        {
            return Value.HasValue ? Value.Value.ToString(GetFormatString(), CultureInfo ?? CultureInfo.CurrentCulture) : string.Empty;
        }

        private static void OnFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DateTimeUpDown)d).SyncTextAndValueProperties(false, null);
        }
    }

    public class DateTimePicker : DateTimeUpDown
    {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            nameof(IsOpen), typeof(bool), typeof(DateTimePicker), new UIPropertyMetadata(false));

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }
    }

    public class ColorPicker : Control
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            nameof(SelectedColor), typeof(Color?), typeof(ColorPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));

        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(SelectedColorChanged), RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color?>), typeof(ColorPicker));

        public event RoutedPropertyChangedEventHandler<Color?> SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public static readonly DependencyProperty DisplayColorAndNameProperty = DependencyProperty.Register(
            nameof(DisplayColorAndName), typeof(bool), typeof(ColorPicker), new UIPropertyMetadata(false));

        /// <summary>Whether the picker shows the colour's name beside its swatch.</summary>
        public bool DisplayColorAndName
        {
            get { return (bool)GetValue(DisplayColorAndNameProperty); }
            set { SetValue(DisplayColorAndNameProperty, value); }
        }

        /// <summary>The selected colour as the #AARRGGBB text the picker shows.</summary>
        public string SelectedColorText => SelectedColor.HasValue ? SelectedColor.Value.ToString() : string.Empty;

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ColorPicker)d).RaiseEvent(new RoutedPropertyChangedEventArgs<Color?>((Color?)e.OldValue, (Color?)e.NewValue, SelectedColorChangedEvent));
        }
    }

    /// <summary>A colour canvas: the colour the user picked on it (null before any).</summary>
    public class ColorCanvas : Control
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            nameof(SelectedColor), typeof(Color?), typeof(ColorCanvas),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }
    }

    public class PrimitiveTypeCollectionControl : ContentControl
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            nameof(ItemsSource), typeof(IList), typeof(PrimitiveTypeCollectionControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnItemsSourceChanged));

        public static readonly DependencyProperty ItemsSourceTypeProperty = DependencyProperty.Register(
            nameof(ItemsSourceType), typeof(Type), typeof(PrimitiveTypeCollectionControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ItemTypeProperty = DependencyProperty.Register(
            nameof(ItemType), typeof(Type), typeof(PrimitiveTypeCollectionControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(string), typeof(PrimitiveTypeCollectionControl), new UIPropertyMetadata(string.Empty, OnTextChanged));

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            nameof(IsOpen), typeof(bool), typeof(PrimitiveTypeCollectionControl), new UIPropertyMetadata(false));

        private bool _syncing;

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public Type ItemsSourceType
        {
            get { return (Type)GetValue(ItemsSourceTypeProperty); }
            set { SetValue(ItemsSourceTypeProperty, value); }
        }

        public Type ItemType
        {
            get { return (Type)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }

        /// <summary>The items as text, one a line.</summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (PrimitiveTypeCollectionControl)d;
            if (c._syncing)
            {
                return;
            }
            c._syncing = true;
            c.Text = e.NewValue == null ? string.Empty : string.Join(Environment.NewLine, ((IList)e.NewValue).Cast<object>().Select(o => Convert.ToString(o, CultureInfo.CurrentCulture)));
            c._syncing = false;
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = (PrimitiveTypeCollectionControl)d;
            if (c._syncing)
            {
                return;
            }
            c._syncing = true;
            try
            {
                var itemType = c.ItemType ?? typeof(string);
                var listType = c.ItemsSourceType;
                IList list;
                if (listType != null && listType.IsArray)
                {
                    list = new ArrayList();
                }
                else if (listType != null && !listType.IsInterface && !listType.IsAbstract)
                {
                    list = (IList)Activator.CreateInstance(listType);
                }
                else
                {
                    list = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(itemType));
                }
                var lines = ((string)e.NewValue ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var line in lines)
                {
                    list.Add(itemType == typeof(string) ? line : Convert.ChangeType(line, itemType, CultureInfo.CurrentCulture));
                }
                if (listType != null && listType.IsArray)
                {
                    var array = Array.CreateInstance(listType.GetElementType(), list.Count);
                    list.CopyTo(array, 0);
                    list = array;
                }
                c.ItemsSource = list;
            }
            finally
            {
                c._syncing = false;
            }
        }
    }

    public class CheckListBox : Selector
    {
    }
}
