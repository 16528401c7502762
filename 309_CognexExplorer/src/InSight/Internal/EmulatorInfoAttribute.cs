using System;
using Cognex.InSight.Sensor;

namespace Cognex.Explorer.InSight.Internal
{
    /// <summary>
    /// Tags an emulator mode with its emulator type, the host subtype the emulated sensor reports,
    /// whether it images in colour or grayscale, and whether the mode is offered in the lists.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EmulatorInfoAttribute : Attribute
    {
        public EmulatorInfoAttribute(EmulatorType type, SolmetorHostSubtype subtype, EmulatorColorSupport support, EmulatorVisibility visibility)
        {
            Type = type;
            Subtype = subtype;
            Support = support;
            Visibility = visibility;
        }

        public EmulatorType Type { get; }

        public SolmetorHostSubtype Subtype { get; }

        public EmulatorColorSupport Support { get; }

        public EmulatorVisibility Visibility { get; }
    }
}
