/*
 * Shows an enum value as display text looked up by its member name in ItemNames, falling back to
 * the plain member name when there is no entry. ItemAssociation is the string-to-string dictionary
 * that holds these pairs, and conversion back is unsupported.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    [ValueConversion(typeof(Enum), typeof(string))]
    public class EnumToCustomStringConverter : StrongTypedConverterBase<Enum, string>
    {
        public ItemAssociation ItemNames { get; set; }

        protected override string ConvertValue(Enum value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Keys are the member names from ToString(), so an entry keyed "Fast" replaces Fast
            // while unmapped members display as written; ItemNames must be assigned, or
            // ContainsKey throws NullReferenceException.
            if (!ItemNames.ContainsKey(value.ToString()))
            {
                return value.ToString();
            }

            return ItemNames[value.ToString()];
        }

        protected override Enum ConvertValueBack(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Backward conversion is not supported.");
        }
    }

    /// <summary>
    /// Non-generic string dictionary type so the name pairs can be declared without generic type
    /// arguments.
    /// </summary>
    public class ItemAssociation : Dictionary<string, string>
    {
    }
}
