/*
 * Base for icon rules: each rule pairs an icon with a test on the sensor parameters that selects
 * it.
 */
#pragma warning disable 1591

namespace Cognex.InSight.Sensor
{
    internal abstract class SolmetorSensorIconInfo
    {
        public SolmetorSensorIconInfo(SolmetorSensorIconType icon)
        {
            Icon = icon;
        }

        public SolmetorSensorIconType Icon { get; private set; }

        public abstract bool IsMatch(SolmetorHostSensorParams sensor);
    }
}
