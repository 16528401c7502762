using System;
using System.IO;

namespace Cognex.Telvaren.Serialization.Implementation
{
	/// <summary>
	/// Serializes and deserializes TELVAREN objects.
	/// </summary>
	public abstract class TelvarenFormatter : ITelvarenFormatter
    {
		/// <summary>
		/// Serializes a TELVAREN object into the specified stream.
		/// </summary>
		/// <param name="stream">The output stream.</param>
		/// <param name="obj">The object to serialize.</param>
		protected abstract void SerializeInternal(Stream stream, object obj);

		/// <summary>
		/// Deserializes a TELVAREN object from the specified stream.
		/// </summary>
		/// <param name="stream">The serialized stream.</param>
		/// <returns>The deserialized TELVAREN object.</returns>
		protected abstract object DeserializeInternal(Stream stream);

		/// <summary>
		/// Serializes a TELVAREN object into the specified stream.
		/// </summary>
		/// <param name="stream">
		/// Stream that will contain the serialized object.
		/// </param>
		/// <param name="obj">Object that will be serialized.</param>
		/// <exception cref="ArgumentNullException">
		/// The stream value is null.
		/// </exception>
		public void Serialize(Stream stream, object obj)
        {
            // Only the stream is checked. A null obj is passed on to the concrete formatter.
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            SerializeInternal(stream, obj);
        }

		/// <summary>
		/// Deserializes the data on the provided stream and reconstitutes the
		/// graph of TELVAREN objects
		/// </summary>
		/// <param name="stream">
		/// Stream that is positioned to serialization information.
		/// </param>
		/// <returns>
		/// Top object of the deserialized graph.
		/// </returns>
		/// <exception cref="ArgumentNullException">
		/// The stream value is null.
		/// </exception>
		public object Deserialize(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            return DeserializeInternal(stream);
        }
    }
}
