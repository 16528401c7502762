/*
 * An on-screen numeric keypad window that edits a text buffer and returns a checked number. Button
 * input reaches UniformGrid1_KeyDown, which edits a StringBuilder; the display text box is then
 * rewritten from that buffer. Setting InitialValue fills both the display and the buffer, so
 * DecimalPlaces should be set first. On OK, the text is parsed, rounded, checked against Minimum
 * and Maximum when both are set, stored in Value and DialogResult becomes true; a rejected entry
 * turns the border red and leaves the window open.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using CInput = Cognex.Designer.HMI.Internal.Input;

namespace Cognex.Designer.HMI.Internal.Input
{
    /// <summary>
    /// The Number PAD (allow to insert a number)
    /// </summary>
    public partial class KeyPad : Window
    {
        #region Fields

        private const string SignSymbol = "";

        /// <summary>
        /// Read once from the current culture; it labels the point button and is what gets
        /// appended, matching the culture that double.TryParse uses.
        /// </summary>
        private readonly string decimalSeparator;
        /// <summary>
        /// Holds the typed text; TxtCurrentValue mirrors it after every key through
        /// UpdateTxtCurrentValue.
        /// </summary>
        private readonly StringBuilder stringBuilder = new StringBuilder();

        /// <summary>
        /// Set by AttachEvents so its handlers are added only once.
        /// </summary>
        private bool firstRun;
        private double initialValue;
        private int decimalPlaces;
        private double maximalValue;
        private double minimumValue;
        private double value;

        #endregion

        #region Properties

        /// <summary>
        /// Number of decimal places
        /// </summary>
        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        /// <summary>
        /// Default value
        /// </summary>
        public double InitialValue
        {
            get { return initialValue; }
            set
            {
                initialValue = value;
                // With no decimals the int cast truncates toward zero, e.g. -3.7 shows "-3";
                // otherwise Math.Round uses banker's rounding, e.g. 1.25 with one place shows
                // "1.2". The buffer is reset so typing continues from the shown text.
                if (DecimalPlaces <= 0)
                    TxtCurrentValue.Text = ((int)initialValue).ToString();
                else
                    TxtCurrentValue.Text = Math.Round(initialValue, DecimalPlaces).ToString();

                stringBuilder.Clear();
                stringBuilder.Insert(0, TxtCurrentValue.Text);
            }
        }

        /// <summary>
        /// Maximum value
        /// </summary>
        public double Maximum
        {
            get { return maximalValue; }
            set { maximalValue = value; }
        }

        /// <summary>
        /// Minimum value
        /// </summary>
        public double Minimum
        {
            get { return minimumValue; }
            set { minimumValue = value; }
        }

        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Zoom value
        /// </summary>
        public double Zoom
        {
            // Reads ScaleX only; the setter keeps both axes equal.
            get { return Scale.ScaleX; }
            set
            {
                Scale.ScaleX = value;
                Scale.ScaleY = value;
            }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Create 
        /// </summary>
        public KeyPad()
        {
            decimalSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

            InitializeComponent();

            BtnPoint.Content = decimalSeparator;

            // NaN means no limit; the range check and range title apply only when both limits are
            // set.
            maximalValue = double.NaN;
            minimumValue = double.NaN;

            AttachEvents();
        }

        #endregion

        #region Private method

        private void AttachEvents()
        {
            if (firstRun)
                return;

            firstRun = true;
            Loaded += KeyPad_Loaded;
            // Click and TouchUp both lead to the same accept handler.
            BtnOk.Click += BtnOk_TouchUp;
            BtnOk.TouchUp += BtnOk_TouchUp;
        }

        private void KeyPad_Loaded(object sender, RoutedEventArgs e)
        {
            if (DecimalPlaces > 0)
                BtnPoint.Visibility = Visibility.Visible;
            else
                BtnPoint.Visibility = Visibility.Hidden;

            // Shows the allowed range in the title, formatted from a resource string.
            if (!double.IsNaN(Maximum) && !double.IsNaN(Minimum))
                Title = string.Format(Properties.Resources.EnterNumber01, Minimum, Maximum);
        }

        private void BtnOk_TouchUp(object sender, RoutedEventArgs e)
        {
            double currentValue;

            if (double.TryParse(TxtCurrentValue.Text, out currentValue))
            {
                // Rounds away from zero, e.g. with zero places 2.5 becomes 3 and -2.5 becomes -3,
                // unlike the rounding in InitialValue.
                currentValue = Math.Round(currentValue, DecimalPlaces, MidpointRounding.AwayFromZero);

                if (!double.IsNaN(Maximum) && !double.IsNaN(Minimum))
                {
                    // Bounds are inclusive and checked after rounding: with Minimum 0, Maximum 10
                    // and zero places, 10.4 rounds to 10 and is accepted, while 10.5 rounds to 11
                    // and is rejected.
                    if (currentValue >= Minimum && currentValue <= Maximum)
                        Value = currentValue;
                    else
                    {
                        MarkInvalidValue();
                        return;
                    }
                }
                else
                    Value = currentValue;

                // Setting DialogResult closes a window shown with ShowDialog.
                DialogResult = true;
            }
            else
            {
                MarkInvalidValue();
                return;
            }
        }

        private void MarkInvalidValue()
        {
            Border.BorderBrush = new SolidColorBrush(Colors.Red);
        }

        private void UniformGrid1_KeyDown(object sender, RoutedEventArgs e)
        {
            // Mouse events raised by a stylus are skipped; key events act only for Return and
            // Space.
            MouseButtonEventArgs mouseArgs = e as MouseButtonEventArgs;
            if (mouseArgs != null)
            {
                if (mouseArgs.StylusDevice != null)
                    return;
            }
            else
            {
                KeyEventArgs keyArgs = e as KeyEventArgs;
                if (keyArgs != null && keyArgs.Key != Key.Return && keyArgs.Key != Key.Space)
                    return;
            }

            // The cast assumes a Button raised the event; anything else throws before the try
            // block.
            Button button = (Button)e.Source;

            try
            {
                if (button == BtnSign)
                {
                    if (stringBuilder.Length == 0)
                        stringBuilder.Append(SignSymbol);
                    else if (stringBuilder[0].ToString() == SignSymbol)
                        stringBuilder.Remove(0, 1);
                    else
                        stringBuilder.Insert(0, SignSymbol);
                }
                else
                {
                    // Esc closes the window with DialogResult false.
                    if (button == BtnEsc)
                        DialogResult = false;

                    if (button == BtnPoint)
                    {
                        // Only one decimal separator is allowed in the buffer.
                        if (!stringBuilder.ToString().Contains(decimalSeparator))
                            stringBuilder.Append(decimalSeparator);
                    }
                    else if (button != BtnOk)
                    {
                        if (button == BtnBksp)
                        {
                            if (stringBuilder.Length > 0)
                                stringBuilder.Remove(TxtCurrentValue.Text.Length - 1, 1);
                        }
                        else
                            stringBuilder.Append(Convert.ToString(button.Content));
                    }
                }
            }
            finally
            {
                // Runs even when an edit throws, so the display always shows the buffer's current
                // state.
                UpdateTxtCurrentValue();
            }
        }

        private void UpdateTxtCurrentValue()
        {
            TxtCurrentValue.Text = stringBuilder.ToString();
        }

        #endregion
    }
}
