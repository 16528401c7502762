using System;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Indicates that the associated block has fixed configuration of the pins.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class FixedPinConfigurationAttribute : Attribute
    {
    }
}
