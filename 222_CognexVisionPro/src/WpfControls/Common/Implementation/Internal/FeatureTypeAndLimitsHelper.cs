/*
 * Turns a look-up table entry into an int or a double min/max property after checking that the
 * entry's declared type matches. The entry's minimum is passed as both the first and second
 * constructor argument, and its maximum as the third.
 */
using System;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    /// <summary>
    /// Look-up table helpers for feature type and limits.
    /// </summary>
    public static class FeatureTypeAndLimitsHelper
    {
        public static MinMaxIntProperty ConsumeIntFromLookupTable(FeatureTypeAndLimits limitDefs)
        {
            // The type match is exact, so an entry declared as long or short is rejected even
            // though Convert could handle it.
            if (!limitDefs.featureType.Equals(typeof(int)))
            {
                throw new InvalidCastException("Incorrect usage of internal method ConsumeFromLookupTable, table entry provided was not an int.");
            }

            // Convert throws if either limit cannot be converted to int, for example a value
            // outside the int range.
            int featureMin = Convert.ToInt32(limitDefs.featureMin);
            int featureMax = Convert.ToInt32(limitDefs.featureMax);
            return new MinMaxIntProperty(featureMin, featureMin, featureMax);
        }

        public static MinMaxDoubleProperty ConsumeDoubleFromLookupTable(FeatureTypeAndLimits limitDefs)
        {
            if (!limitDefs.featureType.Equals(typeof(double)))
            {
                throw new InvalidCastException("Incorrect usage of internal method ConsumeFromLookupTable, table entry provided was not an double.");
            }

            double featureMin = Convert.ToDouble(limitDefs.featureMin);
            double featureMax = Convert.ToDouble(limitDefs.featureMax);
            return new MinMaxDoubleProperty(featureMin, featureMin, featureMax);
        }
    }
}
