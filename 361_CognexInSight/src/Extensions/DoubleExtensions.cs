using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Extensions {

    /// <summary>Contains extension methods for the Double class.</summary>
    /// <threadsafety static="true" instance="false"/>
    [ComVisible(false)]
    public static class DoubleExtensions {

        /// <overloads>Determines whether the specified double referes to a finite number.</overloads>
        /// <summary>Determines whether the specified double referes to a finite number.</summary>
        public static bool IsFinite(this double value) {
            // NaN and both infinities count as not finite.
            return !Double.IsNaN(value) && !Double.IsInfinity(value);
        }

        /// <summary>Determines whether the specified nullable double referes to a finite number.</summary>
        public static bool IsFinite(this double? value) {
            // A null value counts as not finite.
            return value.HasValue && value.Value.IsFinite();
        }
    }
}
