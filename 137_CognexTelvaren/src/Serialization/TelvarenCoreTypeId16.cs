namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// The 16-bit form of the wire codes of <see cref="TelvarenCoreTypeId"/> that trace values carry:
    /// the low 16 bits of a scalar code (0x2000xxxx), with the 0x4000 bit set for the array codes
    /// (0x6000xxxx).
    /// </summary>
    public enum TelvarenCoreTypeId16 : ushort
    {
        Null = 0x0001,
        Int32 = 0x0007,
        UInt32 = 0x0008,
        Single = 0x0010,
        IPv4Endpoint = 0x0051,
        String8 = 0x0061,
        Int32Array = 0x4007
    }
}
