/*
 * Overlays the short and long object header forms on the same bytes, so one 32-bit word read from
 * the stream can be tested as a 16-bit length and type pair or taken as a 32-bit type ID.
 */
namespace Cognex.Telvaren.Serialization
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Explicit)]
    internal struct TelvarenHeaderUnion
    {
        [FieldOffset(0)]
        public TelvarenObjectHeaderUnionShortHeader shortHeader;
        [FieldOffset(0)]
        public TelvarenObjectHeaderUnionLongHeader longHeader;

        public TelvarenHeaderUnion(int word0)
        {
            shortHeader.header.length16 = 0;
            shortHeader.header.typeId16 = 0;
            shortHeader.extendedLengthLow = 0;
            shortHeader.extendedLengthHigh = 0;

            // Stored after both views are zeroed, because the fields share memory; zeroing later
            // would erase word0.
            longHeader.header.typeId32 = word0;
            longHeader.header.length32 = 0;
            longHeader.extendedLengthLow = 0;
            longHeader.extendedLengthHigh = 0;
        }

        /// <summary>
        /// Returns the header as raw 32-bit words in stream order, whichever form was filled.
        /// </summary>
        public uint Word0
        {
            get { return unchecked((uint)longHeader.header.typeId32); }
        }

        public uint Word1
        {
            get { return longHeader.header.length32; }
        }

        public uint Word2
        {
            get { return longHeader.extendedLengthLow; }
        }

        public uint Word3
        {
            get { return longHeader.extendedLengthHigh; }
        }
    }
}
