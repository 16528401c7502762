using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    /// <summary>
    /// Converts an IsCornerCtrlCorner to a CornerRadius
    /// </summary>
    [ValueConversion(typeof(IsCornerCtrlCorner), typeof(CornerRadius))]
    public class IsCornerCtrlCornerToRadiusConverter : IValueConverter
    {
        /// <summary>
        /// Converts an IsCornerCtrlCorner to a CornerRadius
        /// </summary>
        /// <param name="value">An IsCornerCtrlCorner</param>
        /// <param name="targetType">Unused</param>
        /// <param name="parameter">Radii for the corners that would be enanbled on the given IsCornerCtrlCorner</param>
        /// <param name="culture">Unused</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only an IsCornerCtrlCorner is accepted. Null or any other type throws rather than
            // yielding a fallback radius.
            if (value == null)
            {
                throw new ArgumentNullException();
            }
            if (!(value is IsCornerCtrlCorner))
            {
                throw new ArgumentException();
            }

            // The parameter must be a string, either a plain decimal such as "1283" or hex with a
            // 0x or 0X prefix such as "0x0503".
            string parameterString = (string)parameter;
            IsCornerCtrlCorner corners = (IsCornerCtrlCorner)value;

            int parameterInt;
            if (!Int32.TryParse(parameterString, out parameterInt))
            {
                // Support Hex
                if ('0' == parameterString[0] && ('x' == parameterString[1] || 'X' == parameterString[1]))
                {
                    // The prefix is cut off because NumberStyles.HexNumber does not accept "0x". A
                    // null provider means the current culture.
                    if (!Int32.TryParse(parameterString.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out parameterInt))
                    {
                        throw new ArgumentException();
                    }
                }
                else
                {
                    throw new ArgumentException();
                }
            }
            // The bits above the low byte give trueRadius and the low byte gives falseRadius,
            // which caps falseRadius at 255. For 0x0503 (1283), trueRadius is 5 and falseRadius is
            // 3.
            int trueRadius = parameterInt >> 8;
            int falseRadius = parameterInt & 0x00ff;

            // Corners whose flag is true get falseRadius and the others get trueRadius. The
            // arguments follow the CornerRadius order TopLeft, TopRight, BottomRight, BottomLeft.
            return new CornerRadius( corners.TopLeft ? falseRadius : trueRadius,
                                        corners.TopRight ? falseRadius : trueRadius,
                                        corners.BottomRight ? falseRadius : trueRadius,
                                        corners.BottomLeft ? falseRadius : trueRadius );
        }

        /// <summary>
        /// Unimplemented converter back. No implementation.
        /// </summary>
        /// <param name="value">Unused</param>
        /// <param name="targetType">Unused</param>
        /// <param name="parameter">Unused</param>
        /// <param name="culture">Unused</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion runs one way only, so bindings that use this converter must not write
            // back.
            throw new NotSupportedException("Not Implemented.");
        }
    }

    /// <summary>
    /// Converts an IsCornerCtrlCorner from a string in some CultureInfo, and to a string
    /// </summary>
    public class IsCornerCtrlCornerConverter : TypeConverter
    {
        /// <summary>
        /// Determines whether this instance can convert from.
        /// </summary>
        /// <param name="typeDescriptorContext">The type descriptor context.</param>
        /// <param name="sourceType">Source type.</param>
        /// <returns>True if the conversion can occur</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext typeDescriptorContext, Type sourceType)
        {
            // Type.GetType("System.String") is typeof(string), so strings are the only accepted
            // source.
            return sourceType == Type.GetType("System.String");
        }

        /// <summary>
        /// Determines whether this instance can convert to.
        /// </summary>
        /// <param name="typeDescriptorContext">TypeDescriptorContext object.</param>
        /// <param name="destinationType">Destination type.</param>
        /// <returns>True if the conversion can occur</returns>
        public override bool CanConvertTo(ITypeDescriptorContext typeDescriptorContext, Type destinationType)
        {
            return destinationType == Type.GetType("System.String");
        }

        /// <summary>
        /// Converts from.
        /// </summary>
        /// <param name="typeDescriptorContext">TypeDescriptorContext object.</param>
        /// <param name="cultureInfo">The culture info.</param>
        /// <param name="source">Source object.</param>
        /// <exception cref="ArgumentNullException">source is null</exception>
        /// <exception cref="ArgumentException">source isn't a valid string representation</exception>
        /// <returns>The converted IsCornerCtrlCorner</returns>
        public override Object ConvertFrom(ITypeDescriptorContext typeDescriptorContext, CultureInfo cultureInfo, Object source)
        {
            if (source == null)
            {
                throw new ArgumentNullException();
            }

            // Exactly four comma-separated parts are required. An empty string splits into one
            // part and throws, and the culture argument is ignored.
            string[] sourceInCommas = ((string)source).Split(',');
            if (sourceInCommas.Count() != 4)
            {
                throw new ArgumentException();
            }

            bool[] values = new bool[4];
            for (int i = 0; i < sourceInCommas.Count(); i++)
            {
                // Boolean.TryParse is case-insensitive and trims whitespace, so "True,
                // false,TRUE,False" parses.
                if (!Boolean.TryParse(sourceInCommas[i], out values[i]))
                {
                    throw new ArgumentException();
                }
            }

            // Parts 0 to 3 go to the constructor in order, while ConvertTo writes them as TopLeft,
            // TopRight, BottomRight, BottomLeft.
            return new IsCornerCtrlCorner(values[0], values[1], values[2], values[3]);
        }

        /// <summary>
        /// Converts to.
        /// </summary>
        /// <param name="typeDescriptorContext">TypeDescriptorContext object.</param>
        /// <param name="cultureInfo">The culture info.</param>
        /// <param name="value">Value.</param>
        /// <param name="destinationType">Destination type.</param>
        /// <returns>The comma separated string representation</returns>
        public override Object ConvertTo(ITypeDescriptorContext typeDescriptorContext, CultureInfo cultureInfo, Object value, Type destinationType)
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }
            if (!(value is IsCornerCtrlCorner))
            {
                throw new ArgumentException();
            }

            IsCornerCtrlCorner corners = (IsCornerCtrlCorner)value;

            // bool.ToString yields "True" or "False", which ConvertFrom reads back, so the text
            // round-trips.
            return corners.TopLeft.ToString() + "," + corners.TopRight.ToString() + "," + corners.BottomRight.ToString() + "," + corners.BottomLeft.ToString();
        }
    }
}
