using System;

using Cognex.Telvaren.Net;

namespace Cognex.Telvaren.Net.Implementation.Internal
{
    /// <summary>
    /// Enum for log levels.
    /// </summary>
    public enum DiagnosticLogLevel
    {
        /// <summary>
        /// The lowest possible level, typically only used by the library itself.
        /// </summary>
        Trace = 0,

        /// <summary>
        /// Granular debugging diagnatics, typically used by the library itself.
        /// </summary>
        Debug = 1,

        /// <summary>
        /// Information about the program state, well suited for production use with developer trace messages turned off.
        /// </summary>
        Info = 2,

        /// <summary>
        /// Noncritical problems or other noteworthy events.
        /// </summary>
        Warning = 3,

        /// <summary>
        /// Critical errors that require immediate attention.
        /// </summary>
        Error = 4,

        /// <summary>
        /// Critical errors which typically lead to program termination.
        /// </summary>
        Fatal = 5
    }
}
