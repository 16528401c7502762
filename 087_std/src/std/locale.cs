using System;
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace std {
    /// <summary>
    /// Managed representation of the C/C++ structure: <c>std::locale</c>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    internal unsafe struct locale {
        /// <summary>
        /// Stands in for the 8-byte native locale; copying it copies raw bytes and runs no native
        /// copy logic.
        /// </summary>
        long _dummy;

        /// <summary>
        /// Managed representation of the C/C++ structure: <c>std::locale::id</c>.
        /// </summary>
        [CLSCompliant(false)]
        [StructLayout(LayoutKind.Sequential, Size=8)]
        public unsafe struct id {
            /// <summary>
            /// The facet id is held as 8 opaque bytes; managed code never interprets the value.
            /// </summary>
            long _dummy;
        }
    } // struct locale

} // namespace std
