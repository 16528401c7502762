#if NET40
#endif
using System.ComponentModel;

namespace Cognex.InSight.Sensor
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [System.Runtime.InteropServices.ComVisible(false)]
    internal static class SolmetorHostExtensions
    {
        public static bool IsBasedOn7000Series(this SolmetorHostSubtype subtype)
        {
            switch (subtype)
            {
                case SolmetorHostSubtype.InSightDRAVEVIOSeries:
                case SolmetorHostSubtype.InSight7000Series:
                case SolmetorHostSubtype.InSightEZ700Series:
                case SolmetorHostSubtype.InSightMotoSightSeries:
                case SolmetorHostSubtype.InSight7000G2Series:
                    return true;
                default:
                    return false;
            }
        }
    }
}
