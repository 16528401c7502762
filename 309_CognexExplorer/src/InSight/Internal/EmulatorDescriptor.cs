using System;

namespace Cognex.Explorer.InSight.Internal
{
    /// <summary>
    /// Emulator descriptor variants.
    /// </summary>
    [Flags]
    public enum EmulatorDescriptor
    {
        /// <summary>
        /// None style.
        /// </summary>
        None = 0,

        /// <summary>
        /// LLM 2.7 style.
        /// </summary>
        LLM = 0x1
    }
}
