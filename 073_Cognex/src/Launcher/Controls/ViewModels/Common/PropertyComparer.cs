using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.ViewModels.Common {
    /// <summary>
    ///     Comparer specific to a dynamic property of an object.
    /// </summary>
    /// <typeparam name="T">Type of the objects to compare.</typeparam>
    public class PropertyComparer<T>: IEqualityComparer<T> {
        /// <summary>
        ///     Reflection property info to compare by.
        /// </summary>
        PropertyInfo prop;

        public PropertyComparer(string propertyName) {
            prop = typeof(T).GetProperty(propertyName);
        }

        /// <summary>
        ///     Determines whether two instances are conceptually equal based on the specified property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(T x, T y) {
            // Both values are read before either is compared, so a null x or y reaches GetValue as
            // it stands.
            object xValue = prop.GetValue(x, null), yValue = prop.GetValue(y, null);

            if (xValue == null) {
                // Two null values count as equal, and null against non-null counts as unequal.
                return yValue == null;
            }

            return xValue.Equals(yValue);
        }

        /// <summary>
        ///     Gets a hash code based on the string version of the property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetHashCode(T obj) {
            object value = prop.GetValue(obj, null);

            if (value == null) {
                // Null values all hash to 0, in line with Equals treating them as equal.
                return 0;
            }

            // Hashing the property value itself keeps equal values in the same bucket, as a
            // dictionary or Distinct needs.
            return value.GetHashCode();
        }
    }
}
