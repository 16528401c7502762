using System;
using System.Windows;
using Xceed.Wpf.Toolkit;

namespace Cognex.Launcher.Controls.Wpf.Controls
{
  /// <summary>
  /// Represents a control where the user can select integers using an up and down button.
  /// It is possible to type in a number in this control.
  /// </summary>
  public class ArbitraryBaseIntegerUpDown : IntegerUpDown
  {
    public static readonly DependencyProperty NumberBaseProperty = DependencyProperty.Register(
      "NumberBase",
      typeof(int),
      typeof(ArbitraryBaseIntegerUpDown),
      new UIPropertyMetadata(10, OnNumberBaseChanged, CoerceNumberBase));

    /// <summary>
    /// Gets or sets the number base to use when parsing/converting to/from strings.
    /// </summary>
    public int NumberBase
    {
      get { return (int)this.GetValue(NumberBaseProperty); }
      set { this.SetValue(NumberBaseProperty, value); }
    }

    private static void OnNumberBaseChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
      ArbitraryBaseIntegerUpDown upDown = (ArbitraryBaseIntegerUpDown)sender;

      // Redraws the text from the current Value in the new base.
      upDown.SyncTextAndValueProperties(false, null);
    }

    /// <summary>
    /// Coercion runs before the change callback. Convert.ToString accepts only bases 2, 8, 10 and
    /// 16, so any other base throws, with the rejected base stored in Data.
    /// </summary>
    private static object CoerceNumberBase(DependencyObject sender, object numberBase)
    {
      int number = (int)numberBase;

      try
      {
        //  Check that this number base is supported by .NET for conversions.
        Convert.ToString(0, number);
      }
      catch (Exception e)
      {
        ArgumentException argument = new ArgumentException(Properties.Resources.NotConvertible, "NumberBase", e);
        argument.Data.Add("BaseNumber", number);
        throw argument;
      }

      return number;
    }

    private bool TryParse(string input, System.Globalization.NumberStyles styles, IFormatProvider provider, out int result)
    {
      result = Convert.ToInt32(input, this.NumberBase);
      return true;
    }

    private int ConvertFromDecimal(decimal value)
    {
      // Truncates toward zero and throws OverflowException outside the int range.
      return decimal.ToInt32(value);
    }

    /// <inheritdoc/>
    protected override string ConvertValueToText()
    {
      int? value = this.Value;

      if (!value.HasValue)
      {
        return string.Empty;
      }

      // Upper-casing shows 255 in base 16 as "FF". For negative values, bases other than 10 give
      // two's complement, so -1 in base 16 becomes "FFFFFFFF".
      return Convert.ToString(value.Value, this.NumberBase).ToUpper();
    }
  }
}
