/*
 * Flags for system event types. All sets the low 16 bits, so it includes Error through
 * ImageUpdated. NoEvent equals None.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
    [Flags]
    public enum TelvarenSystemEventTypes
    {
        Error = 0x0001,
        Warning = 0x0002,
        Informational = 0x0004,
        None = 0x0,
        All = 0xffff,
        Alert = 0x8,
        ImageUpdated = 0x10,
        NoEvent = None
    }
}
