/*
 * Provides the two concrete icon rules. One tests the model number against a case-insensitive
 * regular expression, and the other checks the sensor's light-control type for equality. The icon
 * table builds both kinds and calls IsMatch on them in order.
 */
using Cognex.InSight.Net;
using Cognex.InSight.Net.Attributes;
using System.Text.RegularExpressions;

#pragma warning disable 1591

namespace Cognex.InSight.Sensor
{
    internal class SolmetorSensorRegexInfo : SolmetorSensorIconInfo
    {
        public SolmetorSensorRegexInfo(string pattern, SolmetorSensorIconType icon)
            : base(icon)
        {
            Pattern = pattern;
        }

        public string Pattern { get; private set; }

        public override bool IsMatch(SolmetorHostSensorParams sensor)
        {
            // Regex.IsMatch throws ArgumentNullException on a null model number; without a leading
            // ^, a pattern could match anywhere in the model number.
            return Regex.IsMatch(sensor.ModelNumber, Pattern, RegexOptions.IgnoreCase);
        }
    }

    internal class SolmetorSensorLightControlInfo : SolmetorSensorIconInfo
    {
        public SolmetorSensorLightControlInfo(SolmetorLightControlType lightControl, SolmetorSensorIconType icon)
            : base(icon)
        {
            LightControl = lightControl;
        }

        public SolmetorLightControlType LightControl { get; private set; }

        public override bool IsMatch(SolmetorHostSensorParams sensor)
        {
            return sensor.LightControl == LightControl;
        }
    }
}
