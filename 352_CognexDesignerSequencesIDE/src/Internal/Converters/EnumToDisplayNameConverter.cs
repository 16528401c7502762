/*
 * Turns an enum value into display text for WPF bindings, one way only. Convert passes a non-null
 * value to GetDisplayName, which uses reflection to find the enum member's field and returns the
 * DisplayName of its first DisplayNameAttribute. It falls back to the value's ToString text when
 * there is no such field or attribute, and ConvertBack always throws.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Converters
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    using Cognex.Designer.Core;
    using SequenceResources = Cognex.Designer.Sequences.IDE.Properties.Resources;

    using NLog;

    [System.Windows.Data.ValueConversion(typeof(Enum), typeof(string))]
    public class EnumToDisplayNameConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        // Convert
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(
            object value, 
            Type targetType, 
            object parameter, 
            CultureInfo culture)
        {
            // A null value gives an empty string, and any other value must be an Enum or the cast
            // below throws InvalidCastException.
            if (value == null)
            {
                return String.Empty;
            }
            return this.GetDisplayName((Enum)value);
        }

        // ConvertBack
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(
            object value, 
            Type targetType, 
            object parameter, 
            CultureInfo culture)
        {
            throw new NotSupportedException(SequenceResources.EnumTypeNotSupported);
        }

        #endregion

        // GetDisplayName
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetDisplayName(Enum value)
        {
            FieldInfo fi;
            DisplayNameAttribute[] attributes;

            // ToString gives a field name only for one defined member, so a combined flags value
            // such as "Read, Write" or an undefined value such as 7 matches no field and its text
            // is returned.
            fi = value.GetType().GetField(value.ToString());
            if (fi == null)
                return value.ToString();
            attributes = (DisplayNameAttribute[])fi.GetCustomAttributes(typeof(DisplayNameAttribute), false);

            if (attributes.Length > 0)
            {
                return attributes[0].DisplayName;
            }
            else 
                return value.ToString();
        }
    }
}
