using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>Creates a RotateTransform that affects but does not snap rotation in plane.</summary>
    public class RigidRotationAtAngleConverter : IMultiValueConverter
    {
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

            var transform = ((Transform)values[1]);
            // Math.Cos and Math.Sin take radians, so values[0] gives a unit direction at that
            // angle in radians.
            var rotated = new System.Windows.Vector(System.Math.Cos(degRotation), System.Math.Sin(degRotation));
            var transformed = transform.Value.Transform(rotated);
            // Only the mapped direction's angle is kept, so scale is dropped. An angle of 0
            // through ScaleTransform(-1, 1) maps to (-1, 0), and Atan2 gives π, which becomes
            // 180°.
            return new RotateTransform(System.Math.Atan2(transformed.Y, transformed.X) * _mRadToDeg);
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
