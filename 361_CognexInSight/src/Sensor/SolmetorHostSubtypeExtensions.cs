/*
 * Provides an extension method that reports whether a SolmetorHostSubtype value is one of the five
 * subtypes listed in its switch, and false for any other value.
 */
namespace Cognex.InSight.Sensor
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class SolmetorHostSubtypeExtensions
    {
        public static bool IsBasedOn7000Series(this SolmetorHostSubtype subtype)
        {
            switch (subtype)
            {
                case SolmetorHostSubtype.InSight7000Series:
                case SolmetorHostSubtype.InSightEZ700Series:
                case SolmetorHostSubtype.InSightDRAVEVIOSeries:
                case SolmetorHostSubtype.InSightMotoSightSeries:
                case SolmetorHostSubtype.InSight7000G2Series:
                    return true;
                // Every subtype not listed above, including an integer cast to SolmetorHostSubtype
                // that matches no named member, falls through here and yields false.
                default:
                    return false;
            }
        }
    }
}
