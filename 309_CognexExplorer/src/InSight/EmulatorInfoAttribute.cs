/*
 * Two enums name emulator kinds and colour support, which EmulatorInfoAttribute pairs on one
 * target; EmulatorGenerationType names the sources of an emulator version.
 */
using System;

namespace Cognex.Explorer.InSight
{
    public enum EmulatorType
    {
        Standard,
        EZ,
        InSight,
        Advantage,
        VisionController,
        Yaskawa
    }

    public enum EmulatorColorSupport
    {
        Grayscale,
        Color
    }

    public class EmulatorInfoAttribute : Attribute
    {
        public EmulatorType Type { get; set; }
        public EmulatorColorSupport Support { get; set; }

        public EmulatorInfoAttribute(EmulatorType type, EmulatorColorSupport support)
        {
            Type = type;
            Support = support;
        }
    }

    /// <summary>
    /// v4x and v5x read a configured version with a built-in fallback, while Explicit uses the
    /// version written on the attribute itself.
    /// </summary>
    public enum EmulatorGenerationType
    {
        v4x,
        v5x,
        Explicit
    }
}
