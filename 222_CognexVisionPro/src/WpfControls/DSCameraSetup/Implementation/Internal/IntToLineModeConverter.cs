/*
 * Turns an integer into a CogLineModeConstants member, first through the string table in
 * EnumAssociation and otherwise by direct numeric cast. EnumAssociation is the string dictionary
 * that maps integer text to member names, and conversion back is unsupported.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.ImageProcessing;
    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    public class IntToLineModeConverter : StrongTypedConverterBase<int, CogLineModeConstants>
    {
        public EnumAssociation EnumAssociation { get; set; }

        protected override CogLineModeConstants ConvertValue(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Keys are integer text in invariant culture, e.g. 2 looks up "2"; the mapped value
            // must be a member name of CogLineModeConstants or Enum.Parse throws. EnumAssociation
            // must be assigned, or ContainsKey throws NullReferenceException.
            if (this.EnumAssociation.ContainsKey(value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
            {
                return (CogLineModeConstants)Enum.Parse(typeof(CogLineModeConstants), this.EnumAssociation[value.ToString(System.Globalization.CultureInfo.InvariantCulture)]);
            }

            // Enum.ToObject accepts any integer, so an unmapped number that matches no defined
            // member still yields an enum value holding that number.
            return (CogLineModeConstants)Enum.ToObject(typeof(CogLineModeConstants), value);
        }

        protected override int ConvertValueBack(CogLineModeConstants value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Backward conversion is not supported.");
        }
    }

    /// <summary>
    /// Non-generic string dictionary type so the number-to-name pairs can be declared without
    /// generic type arguments.
    /// </summary>
    public class EnumAssociation : Dictionary<string, string>
    {
    }
}
