/*
 * Collects the three sensor properties that the icon lookup matches on (subtype, model number and
 * light-control type) into one object. It can be built from an InSight or from a host sensor; both
 * factories copy the model number and subtype, and only the host-sensor one reads light control.
 */
using Cognex.InSight.Net;
using Cognex.InSight.Net.Attributes;

#pragma warning disable 1591

namespace Cognex.InSight.Sensor
{
    internal class SolmetorHostSensorParams
    {
        public SolmetorHostSubtype Subtype;

        public string ModelNumber;

        public SolmetorLightControlType LightControl;

        #region New

        public static SolmetorHostSensorParams Parse(SolmetorInSight inSight)
        {
            // Light control is fixed at None here, so an icon rule keyed on another light-control
            // type cannot match a sensor parsed this way.
            return new SolmetorHostSensorParams()
            {
                LightControl = SolmetorLightControlType.None,
                ModelNumber = inSight.Sensor.ModelNumber,
                Subtype = inSight.Sensor.SystemSubtype,
            };
        }

        public static SolmetorHostSensorParams Parse(SolmetorHostSensor sensor)
        {
            // The as cast gives null when the attribute lookup returns null or a different
            // attribute type, and that case falls back to None.
            var lightControl = sensor.Attributes[SolmetorNetworkDeviceAttributeType.InSightLightControl] as Net.Attributes.SolmetorInSightLightControlAttribute;

            return new SolmetorHostSensorParams()
            {
                LightControl = lightControl != null ? lightControl.LightControl : SolmetorLightControlType.None,
                ModelNumber = sensor.ModelNumber,
                Subtype = sensor.Subtype,
            };
        }

        #endregion

    }
}
