using System;

namespace Cognex.Explorer.InSight.Internal
{
    /// <summary>
    /// Emulator generation (version) type enumeration.
    /// </summary>
    public enum EmulatorGenerationType
    {
        /// <summary>
        /// Version 4.x emulator.
        /// </summary>
        v4x,

        /// <summary>
        /// Version 5.x emulator.
        /// </summary>
        v5x,

        /// <summary>
        /// Version 6.x emulator.
        /// </summary>
        v6x,

        /// <summary>
        /// Explicit emulator.
        /// </summary>
        Explicit
    }
}
