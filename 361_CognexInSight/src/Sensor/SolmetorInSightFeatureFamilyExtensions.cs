/*
 * Groups feature families into nested sets: LowEnd covers Is2000_110 and Is2000_120, the middle
 * check adds Is2000_130, and the 100-series check further adds Is2000_130PlusBlob.
 */
namespace Cognex.InSight.Sensor
{
    static class SolmetorInSightFeatureFamilyExtensions
    {
        /// <summary>
        /// Each check builds on the narrower one, so changing LowEnd widens both of the others.
        /// </summary>
        public static bool IsIs2000_100Series(this SolmetorInSightFeatureFamily family)
        {
            return family.IsIs2000_110or120or130() || family == SolmetorInSightFeatureFamily.Is2000_130PlusBlob;
        }

        public static bool IsIs2000_110or120or130(this SolmetorInSightFeatureFamily family)
        {
            return family.IsIs2000_100SeriesLowEnd() || family == SolmetorInSightFeatureFamily.Is2000_130;
        }

        public static bool IsIs2000_100SeriesLowEnd(this SolmetorInSightFeatureFamily family)
        {
            return family == SolmetorInSightFeatureFamily.Is2000_110 || family == SolmetorInSightFeatureFamily.Is2000_120;
        }
    }
}
