using System.IO;

namespace Cognex.Telvaren.Serialization.Implementation
{
    /// <summary>
    /// Serializes and deserializes a TELVAREN object to a stream using a TELVAREN specific
    /// binary format.
    /// </summary>
    public class TelvarenBinaryFormatter : TelvarenFormatter
    {
        /// <summary>
        /// Serializes a TELVAREN object into the specified stream.
        /// </summary>
        /// <param name="stream">The output stream.</param>
        /// <param name="obj">The object to serialize.</param>
        protected override void SerializeInternal(Stream stream, object obj)
        {
            // The BinaryWriter is not flushed or disposed here, so whatever the writer buffers is
            // left to the stream's owner.
            var writer = new TelvarenBinaryWriter(new BinaryWriter(stream));
            writer.Serialize(obj);
        }

        /// <summary>
        /// Deserializes a TELVAREN object from the specified stream.
        /// </summary>
        /// <param name="stream">The serialized stream.</param>
        /// <returns>
        /// Returns the TELVAREN object which was deserialized from the stream.
        /// </returns>
        protected override object DeserializeInternal(Stream stream)
        {
            var reader = new TelvarenBinaryReader(new BinaryReader(stream));
            return reader.Deserialize();
        }

        internal void WriteUntypedObject(Stream stream, object obj)
        {
            var writer = new TelvarenBinaryWriter(new BinaryWriter(stream));
            writer.WriteUntypedObject(obj);
        }
		
        internal static int GetEncodedLength(string value)
        {
            // Writes into a stream that only counts bytes, to measure the encoded size without
            // keeping the data.
            var strm = new TelvarenCountingStream();

            var writer = new TelvarenBinaryWriter(new BinaryWriter(strm));
            ((ITelvarenWriter)writer).WriteString(value);

            return (int)strm.Length;
        }
    }
}
