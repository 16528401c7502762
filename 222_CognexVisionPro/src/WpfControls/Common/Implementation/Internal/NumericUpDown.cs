// The up/down number box of the camera setup pages (CogIndicatorNumericUpDown's XAML names it): a text box for a
// decimal Value kept within Minimum..Maximum, shown with DecimalPlaces digits and the chosen decimal separator, with
// buttons (and the arrow keys) that step it by Step. No part held it: written from that page's bindings.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    internal class NumericUpDown : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(decimal), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnDisplayChanged, CoerceValue));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(decimal), typeof(NumericUpDown),
            new PropertyMetadata(decimal.MinValue, OnRangeChanged));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(decimal), typeof(NumericUpDown),
            new PropertyMetadata(decimal.MaxValue, OnRangeChanged));
        public static readonly DependencyProperty DecimalPlacesProperty = DependencyProperty.Register("DecimalPlaces", typeof(int), typeof(NumericUpDown),
            new PropertyMetadata(0, OnDisplayChanged));
        public static readonly DependencyProperty StepProperty = DependencyProperty.Register("Step", typeof(decimal), typeof(NumericUpDown),
            new PropertyMetadata(1m));
        public static readonly DependencyProperty DecimalSeparatorTypeProperty = DependencyProperty.Register("DecimalSeparatorType", typeof(DecimalSeparatorType), typeof(NumericUpDown),
            new PropertyMetadata(DecimalSeparatorType.System_Defined, OnDisplayChanged));

        private readonly TextBox mText = new TextBox();

        public NumericUpDown()
        {
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            Grid.SetRowSpan(mText, 2);
            mText.VerticalContentAlignment = VerticalAlignment.Center;
            mText.LostFocus += delegate { Commit(); };
            mText.PreviewKeyDown += Text_PreviewKeyDown;
            grid.Children.Add(mText);
            RepeatButton up = new RepeatButton { Content = "\u25B4", FontSize = 8, Padding = new Thickness(2, 0, 2, 0) };
            RepeatButton down = new RepeatButton { Content = "\u25BE", FontSize = 8, Padding = new Thickness(2, 0, 2, 0) };
            up.Click += delegate { StepBy(1); };
            down.Click += delegate { StepBy(-1); };
            Grid.SetColumn(up, 1);
            Grid.SetColumn(down, 1);
            Grid.SetRow(down, 1);
            grid.Children.Add(up);
            grid.Children.Add(down);
            Content = grid;
            ShowValue();
        }

        public decimal Value
        {
            get { return (decimal)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public decimal Minimum
        {
            get { return (decimal)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public decimal Maximum
        {
            get { return (decimal)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public int DecimalPlaces
        {
            get { return (int)GetValue(DecimalPlacesProperty); }
            set { SetValue(DecimalPlacesProperty, value); }
        }

        public decimal Step
        {
            get { return (decimal)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }

        public DecimalSeparatorType DecimalSeparatorType
        {
            get { return (DecimalSeparatorType)GetValue(DecimalSeparatorTypeProperty); }
            set { SetValue(DecimalSeparatorTypeProperty, value); }
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            NumericUpDown box = (NumericUpDown)d;
            decimal v = (decimal)value;
            if (box.Minimum <= box.Maximum)
                v = Math.Max(box.Minimum, Math.Min(box.Maximum, v));
            return v;
        }

        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }

        private static void OnDisplayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericUpDown)d).ShowValue();
        }

        private NumberFormatInfo Format()
        {
            NumberFormatInfo format = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            if (DecimalSeparatorType == DecimalSeparatorType.Point) format.NumberDecimalSeparator = ".";
            else if (DecimalSeparatorType == DecimalSeparatorType.Comma) format.NumberDecimalSeparator = ",";
            format.NumberGroupSeparator = "";
            return format;
        }

        private void ShowValue()
        {
            mText.Text = Math.Round(Value, Math.Max(0, Math.Min(28, DecimalPlaces))).ToString("F" + Math.Max(0, DecimalPlaces), Format());
        }

        /// <summary>Takes the typed number (back to the shown value when it is not one).</summary>
        private void Commit()
        {
            decimal typed;
            if (decimal.TryParse(mText.Text, NumberStyles.Number, Format(), out typed))
                Value = typed;
            ShowValue();
        }

        private void StepBy(int direction)
        {
            Commit();
            Value = Value + direction * Step;
        }

        private void Text_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Up) StepBy(1);
            else if (e.Key == Key.Down) StepBy(-1);
            else if (e.Key == Key.Enter) Commit();
            else return;
            e.Handled = true;
        }
    }
}
