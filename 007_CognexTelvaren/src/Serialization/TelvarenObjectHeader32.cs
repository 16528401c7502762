using System;

namespace Cognex.Telvaren.Serialization
{
    // Equivalent to TELVAREN_OBJECT_HEADER_UNION(32)
    internal struct TelvarenObjectHeader32
    {
        /// <summary>
        /// The sub-object flag shares the sign bit, so a flagged id reads as negative through this
        /// int field.
        /// </summary>
        public int typeId32;    // highest bit of typeId32 is the sub-object flag
        public UInt32 length32; // highest bit of length32 must be 0!
        public const UInt32 SubObjectFlag = 0x80000000; // flag in typeId32 member to indicate that an object header is a sub-object header
        /// <summary>
        /// Lengths above this value are reserved as markers, such as the two extended-length codes
        /// below.
        /// </summary>
        public const UInt32 MaxLengthValue = 0x7FFFFFFC; // 2147483644
        /// <summary>
        /// Marker value stating that the real length is held in the extended length fields after
        /// the header.
        /// </summary>
        public const UInt32 ExtendedLength32 = 0x7FFFFFFF; // no more than 2^31 entries in a container
        public const UInt32 ExtendedLength64 = 0x7FFFFFFE; // no more than 2^31 entries in a buffer (Image buffer is used in Remote Image Acq)
    }

    /// <summary>
    /// Pack=4 keeps the extended length words right after the 32-bit header with no extra padding.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    internal struct TelvarenObjectHeaderUnionLongHeader
    {
        public TelvarenObjectHeader32 header;
        /// <summary>
        /// Low and high halves of a 64-bit length, read only when the header length is an extended
        /// marker.
        /// </summary>
        public UInt32 extendedLengthLow;    // equivalent to extendedLengthPadding64[0] in TELVAREN_OBJECT_HEADER_UNION(32)
        public UInt32 extendedLengthHigh;   // equivalent to extendedLengthPadding64[1] in TELVAREN_OBJECT_HEADER_UNION(32)
    }
}
