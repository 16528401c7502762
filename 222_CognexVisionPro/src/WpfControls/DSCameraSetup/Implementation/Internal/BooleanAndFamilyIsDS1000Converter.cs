/*
 * Multi-binding converter that passes a boolean through only when the second bound value is the
 * DS_1000 camera family, and yields false for every other family. Conversion back always throws,
 * so the multi-binding must be one-way.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    using System;
    using System.Windows.Data;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    internal class BooleanAndFamilyIsDS1000Converter : IMultiValueConverter
    {
        /// <summary>
        /// Convert a family and a boolean
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // values[0] must be a bool and values[1] a CogProfileCameraFamilyConstants; the direct
            // casts throw InvalidCastException if the binding supplies anything else, such as a
            // placeholder before a source has a value.
            bool boolValue = (bool)values[0];

            CogProfileCameraFamilyConstants cogCameraFamilyConstant = (CogProfileCameraFamilyConstants)values[1];

            // Acts as a logical AND: e.g. (true, DS_1000) gives true, while (true, any other
            // family) and (false, DS_1000) give false.
            if (cogCameraFamilyConstant == CogProfileCameraFamilyConstants.DS_1000)
            {
                return boolValue;
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("BooleanAndFamilyIsDS1000Converter is a OneWay converter.");
        }
    }
}
