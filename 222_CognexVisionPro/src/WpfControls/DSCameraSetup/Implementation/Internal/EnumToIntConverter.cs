/*
 * Converts between an enum value and an int, either through the enum's own numeric values or, when
 * ValueMap is set, through a table of number strings to member names. IntegerAssociation holds
 * that table with the numbers as keys and the member names as values. DefaultValue only matters on
 * the way back from an int that the map lacks.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Shell;
    using System.ComponentModel;

    using Cognex.VisionPro.ImageProcessing;
    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    [ValueConversion(typeof(Enum), typeof(int))]
    public class EnumToIntConverter : StrongTypedConverterBase<Enum, int>
    {
        /// <summary>
        /// Keys must be integer text (e.g. "3") and values enum member names; it is searched by
        /// value when converting forward and by key when converting back.
        /// </summary>
        public IntegerAssociation ValueMap { get; set; }

        /// <summary>
        /// value to be returned when the corresponding <see cref="int"/> value is not found in the map.
        /// Ignore it if <see cref="ValueMap"/> is <see langword="null" />
        /// </summary>
        public string DefaultValue { get; set; }

        protected override int ConvertValue(Enum value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (ValueMap == null)
            {
                // Parsing the member name back gives a boxed enum, which the cast then unboxes to
                // int; e.g. a member defined as 2 converts to 2.
                var enumValue = Enum.Parse(value.GetType(), value.ToString());

                return (int)enumValue;
            }

            // First throws InvalidOperationException when no entry names this member, and
            // int.Parse throws FormatException if the matching key is not integer text; e.g. {"5":
            // "Fast"} turns Fast into 5.
            int returnValue = int.Parse(ValueMap.First(x => x.Value == value.ToString()).Key);

            return returnValue;
        }

        protected override Enum ConvertValueBack(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (ValueMap == null)
            {
                return (Enum)Enum.ToObject(targetType, value);
            }

            // Keys are looked up with invariant-culture digits, e.g. 5 becomes "5", and the mapped
            // name is parsed into a member of targetType.
            if (ValueMap.ContainsKey(value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
            {
                return (Enum)Enum.Parse(targetType, ValueMap[value.ToString(System.Globalization.CultureInfo.InvariantCulture)]);
            }

            // An int missing from the map falls back to DefaultValue, which must name a member of
            // targetType, or Enum.Parse throws.
            return (Enum)Enum.Parse(targetType, DefaultValue);
        }
    }

    public class IntegerAssociation : Dictionary<string, string>
    {
    }
}
