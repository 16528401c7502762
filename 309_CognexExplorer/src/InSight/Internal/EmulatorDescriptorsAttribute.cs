using System;

namespace Cognex.Explorer.InSight.Internal
{
    /// <summary>
    /// Marks an emulator mode with the descriptors (flags) listed after its display name.
    /// </summary>
    public class EmulatorDescriptorsAttribute : Attribute
    {
        public EmulatorDescriptorsAttribute(EmulatorDescriptor value)
        {
            Value = value;
        }

        public EmulatorDescriptor Value { get; }
    }
}
