using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>Transforms a Transform to include a RotateTransform that affects only skew,
    /// e.g., not rotation in plane.</summary>
    public class RotationSkewAtAngleConverter : IMultiValueConverter
    {
        /// <summary>
        /// 180/π, about 57.2958. Multiplying radians by it gives degrees.
        /// </summary>
        private const double _mRadToDeg = 180 / System.Math.PI;

        /// <summary>Converts a value.</summary>
        /// <param name="values">The values produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only float or double is accepted here. Integer angles throw InvalidCastException.
            if (!values[0].Unbox(out double degRotation))
            {
                throw new InvalidCastException();
            }

            // Prepend the rotation angle to the provided transform.
            var matrix = ((Transform)values[1]).Value;
            // RotatePrepend takes degrees, so values[0] is read as radians and converted. π/2
            // becomes 90°, applied before the bound transform.
            matrix.RotatePrepend(degRotation * _mRadToDeg);

            // Remove any scaling in rotation angle calculation (e.g., flip transform) by normalizing
            // the matrix.
            double rScaleX = System.Math.Sqrt(matrix.M11 * matrix.M11 + matrix.M12 * matrix.M12);
            double rScaleY = System.Math.Sqrt(matrix.M21 * matrix.M21 + matrix.M22 * matrix.M22);
            // Matrix.Scale appends the scale, so the offsets are scaled by the same factors. A
            // zero-length row gives an infinite factor.
            matrix.Scale(1.0 / rScaleX, 1.0 / rScaleY);

            return new MatrixTransform(matrix);
        }

        /// <summary>Converts a value.</summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetTypes">The types to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
