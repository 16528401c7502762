/*
 * Groups EasyBuilderFamily values into nested sets. The low-end check matches Is2000_110 and
 * Is2000_120, the middle check adds Is2000_130, and the series check adds Is2000_130PlusBlob, with
 * each check calling the narrower one.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public static class EasyBuilderFamilyExtensions
    {
        public static bool IsIs2000_100Series(this EasyBuilderFamily family)
        {
            return family.IsIs2000_110or120or130()
                || family == EasyBuilderFamily.Is2000_130PlusBlob;
        }

        public static bool IsIs2000_110or120or130(this EasyBuilderFamily family)
        {
            return family.IsIs2000_100SeriesLowEnd()
                || family == EasyBuilderFamily.Is2000_130;
        }

        public static bool IsIs2000_100SeriesLowEnd(this EasyBuilderFamily family)
        {
            return family == EasyBuilderFamily.Is2000_110 || family == EasyBuilderFamily.Is2000_120;
        }
    }
}
