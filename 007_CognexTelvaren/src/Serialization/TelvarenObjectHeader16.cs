namespace Cognex.Telvaren.Serialization
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// A 4-byte header with the length first and the type second; the decoder's zero-type and
    /// zero-length tests depend on this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct TelvarenObjectHeader16
    {
        public const ushort SubObjectFlag = 0x8000;
        /// <summary>
        /// Lengths up to this value are stored inline; 0x7FFD through 0x7FFF are reserved codes,
        /// and bit 15 flags sub-objects.
        /// </summary>
        public const ushort MaxLengthValue = 0x7FFC;
        public const ushort ExtendedLength32 = 0x7FFF;
        public const ushort ExtendedLength64 = 0x7FFE;

        public ushort length16;
        /// <exclude/>
        public short typeId16;

        /// <summary>Initializes a new instance of the <see cref="TelvarenObjectHeader16"> </see>
        /// structure.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <param name="typeId">The type id.</param>
        public TelvarenObjectHeader16(ushort length, short typeId)
        {
            this.length16 = length;
            this.typeId16 = typeId;
        }
    }
}
