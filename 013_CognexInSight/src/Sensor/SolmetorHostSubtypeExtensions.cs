namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// Extensions of SolmetorHostSubtype.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class SolmetorHostSubtypeExtensions
    {
        /// <summary>
        /// Identify whether a SolmetorHostSubtype is based on the 7000 series.
        /// </summary>
        /// <param name="subtype">The current SolmetorHostSubtype.</param>
        public static bool IsBasedOn7000Series(this SolmetorHostSubtype subtype)
        {
            // Values not listed, including any subtype added to the enum later, return false, so a
            // new 7000-based variant must be added here to get 7000-series handling.
            switch (subtype)
            {             
                // Rebranded variants share the 7000 hardware and are treated alike.
                case SolmetorHostSubtype.InSight7000Series:
                case SolmetorHostSubtype.InSightEZ700Series:
                case SolmetorHostSubtype.InSightDRAVEVIOSeries:
                case SolmetorHostSubtype.InSightMotoSightSeries:
                case SolmetorHostSubtype.InSight7000G2Series:
                    return true;
                default:
                    return false;
            }
        }
    }
}
