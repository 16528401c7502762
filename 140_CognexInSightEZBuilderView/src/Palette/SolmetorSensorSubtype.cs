// Written for this project: the tool-type tree leaves out its tool managers for the 570 sensors, comparing
// the sensor's subtype with SolmetorSensorSubtype.FiveSeventy, a subtype that the host subtype enum does not
// name. The value is chosen without a source: the next free number of the sensor family.
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Palette
{
    /// <summary>
    /// Sensor subtypes that the tool-type tree tells apart and <see cref="SolmetorHostSubtype"/> does not name.
    /// </summary>
    internal static class SolmetorSensorSubtype
    {
        /// <summary>The 570 sensors.</summary>
        public const SolmetorHostSubtype FiveSeventy = (SolmetorHostSubtype)0x11C;
    }
}
