using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors;

/// <summary>
/// Two-way converter from hex string to byte[] and vice versa.
/// </summary>
[ValueConversion(typeof(byte[]), typeof(string))]
public class ByteArrayToHexStringConverter : IValueConverter
{
    private int _length = -1;

    /// <summary>
    /// The maximum length of byte array to convert to string. A negative value converts the whole array.
    /// If zero length is specified, ArgumentOutOfRangeException is thrown.
    /// </summary>
    public int Length
    {
        get => _length;
        set
        {
            if (value == 0)
            {
                throw new ArgumentOutOfRangeException("Length", "The length cannot be zero.");
            }

            _length = value;
        }
    }

    /// <summary>
    /// Convert a byte array to a string.
    /// </summary>
    /// <param name="value">Value to convert.</param>
    /// <param name="targetType">Target type.</param>
    /// <param name="parameter">Conversion parameter.</param>
    /// <param name="culture">Culture to use during conversion.</param>
    /// <returns>A string representation of a byte array.</returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var array = value as byte[];
        if (array == null)
        {
            return "null";
        }

        if (array.Length == 0)
        {
            return "empty";
        }

        return Length > 0 ? BitConverter.ToString(array, 0, Math.Min(array.Length, Length)) : BitConverter.ToString(array);
    }

    /// <summary>
    /// Converts a string to a byte array.
    /// </summary>
    /// <param name="value">Value to convert.</param>
    /// <param name="targetType">Target type.</param>
    /// <param name="parameter">Conversion parameter.</param>
    /// <param name="culture">Culture to use during conversion.</param>
    /// <returns>A byte array.</returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not string text || text == "null")
        {
            return null;
        }

        string[] bytesString;
        if (text.Contains("-"))
        {
            bytesString = text.Split('-');
        }
        else if (text.Contains(","))
        {
            bytesString = text.Split(',');
        }
        else
        {
            if (text == string.Empty || text == "empty")
            {
                return Array.Empty<byte>();
            }

            bytesString = text.Split();
        }

        return bytesString.Select(b => byte.Parse(b.Trim(), NumberStyles.HexNumber)).ToArray();
    }
}
