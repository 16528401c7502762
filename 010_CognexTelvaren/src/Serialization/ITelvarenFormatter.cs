using System;
using System.IO;

namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// The interface that all TELVAREN formatters must support.
	/// </summary>
	public interface ITelvarenFormatter
	{
		/// <summary>
		/// Serializes the specified <see cref="System.Object"/>.
		/// </summary>
		/// <param name="stream"><see cref="System.IO.Stream"/> where the serialized data is written.</param>
		/// <param name="obj"><see cref="System.Object"/> to serialize.</param>
		void Serialize(Stream stream, Object obj);

		/// <summary>
		/// Deserializes the specified <see cref="System.IO.Stream"/>.
		/// </summary>
		/// <param name="stream"><see cref="System.IO.Stream"/> of serialized data being deserialized.</param>
		/// <returns>The deserialized <see cref="System.Object"/>.</returns>
		Object Deserialize(Stream stream);
	}
}
