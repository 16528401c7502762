using System;

namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// extended version of ITelvarenReader, that includes unsigned values.
	/// CLSCompliant set to false because having unsigned types in an API 
	/// will break interoperability on some platforms. 
	/// </summary>
	[CLSCompliant(false)]
    public interface ITelvarenReaderEx : ITelvarenReader
    {
        /// <summary>
        /// These add unsigned and signed-byte reads to the base reader; each read must match the
        /// width written by the corresponding ITelvarenWriterEx call.
        /// </summary>
        sbyte ReadSByte();
        ushort ReadUInt16();
        uint ReadUInt32();
        ulong ReadUInt64();
    }
}
