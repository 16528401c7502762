/*
 * Attribute that tags code with an emulator generation, given either as a generation type or as an
 * explicit version string.
 */
using System;
using Cognex.Explorer.InSight.Internal;

namespace Cognex.Explorer.InSight
{
    public class EmulatorGenerationAttribute :
        Attribute
    {
        public EmulatorGenerationType Type
        { get; private set; }

        public string ExplicitVersion
        { get; private set; }

        public EmulatorGenerationAttribute(EmulatorGenerationType type)
        {
            Type = type;
        }

        /// <summary>
        /// This overload always sets Type to Explicit, while the type-only constructor leaves
        /// ExplicitVersion null.
        /// </summary>
        public EmulatorGenerationAttribute(string explicitVersion)
        {
            Type = EmulatorGenerationType.Explicit;
            ExplicitVersion = explicitVersion;
        }
    }
}
