using System;

namespace Cognex.Telvaren.Serialization
{
    // Equivalent to TELVAREN_OBJECT_HEADER_UNION(16)
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=2)]
    internal struct TelvarenObjectHeaderUnionShortHeader
    {
        /// <summary>
        /// Pack=2 lets the extended length follow the 16-bit header directly, matching the short
        /// layout.
        /// </summary>
        public TelvarenObjectHeader16 header;
        /// <summary>
        /// Low and high halves of a 64-bit extended length, low word first.
        /// </summary>
        public UInt32 extendedLengthLow; // equivalent to extendedLengthPadding64[0] in TELVAREN_OBJECT_HEADER_UNION(16)
        public UInt32 extendedLengthHigh; // equivalent to extendedLengthPadding64[1] in TELVAREN_OBJECT_HEADER_UNION(16)
    }
}
