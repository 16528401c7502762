using System;

namespace Cognex.Telvaren.Serialization
{
    /// <summary>
	/// extended version of ITelvarenWriter, that includes unsigned values.
 	/// CLSCompliant set to false because having unsigned types in an API 
	/// will break interoperability on some platforms. 
	/// </summary>
	[CLSCompliant(false)]
    public interface ITelvarenWriterEx : ITelvarenWriter
    {
        /// <summary>
        /// Each write here must be read back with the ITelvarenReaderEx method of the same type to
        /// keep the stream aligned.
        /// </summary>
        void WriteSByte(sbyte value);
        void WriteUInt16(ushort value);
        void WriteUInt32(uint value);
        void WriteUInt64(ulong value);
    }
}
