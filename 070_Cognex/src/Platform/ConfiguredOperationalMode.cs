/*
 * Holds an operational mode as configured: a name, a camera count and a resolution flag, added to
 * the base class's PlatformMode and emulation settings. Clone copies it member by member.
 * CreateOperationalMode reduces it to a plain OperationalMode. ToString renders it as indented
 * JSON through Json.NET.
 */
using Newtonsoft.Json;

namespace Cognex.Platform
{
    public class ConfiguredOperationalMode : OperationalModeBase
    {
        private string name;
        private int numberOfCameras;
        private bool isResolutionConfigurable;

        public string Name { get => name; set => name = value; }

        public int NumberOfCameras { get => numberOfCameras; set => numberOfCameras = value; }

        public bool IsResolutionConfigurable { get => isResolutionConfigurable; set => isResolutionConfigurable = value; }

        public ConfiguredOperationalMode Clone()
        {
            ConfiguredOperationalMode clone = new ConfiguredOperationalMode();
            clone.Name = Name;
            clone.PlatformMode = PlatformMode;
            clone.NumberOfCameras = NumberOfCameras;
            clone.IsResolutionConfigurable = IsResolutionConfigurable;
            // The clone gets a new list of its own instead of this instance's reference, and only
            // then is UpdateEmulationSettings handed the source.
            clone.EmulationSettings = new System.Collections.Generic.List<CamEmulation>();
            clone.UpdateEmulationSettings(this);
            return clone;
        }

        public OperationalMode CreateOperationalMode()
        {
            OperationalMode opMode = new OperationalMode();
            // Name, NumberOfCameras and IsResolutionConfigurable are left behind; only
            // PlatformMode and the emulation settings carry over.
            opMode.PlatformMode = PlatformMode;
            opMode.UpdateEmulationSettings(this);
            return opMode;
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
