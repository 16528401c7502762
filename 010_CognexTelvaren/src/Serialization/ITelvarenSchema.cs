using System;

namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// A class interface that represents base information that is contained in a schema that is
	/// written and read this library. 
	/// </summary>
	public interface ITelvarenSchema
	{
		/// <summary>
		/// Node Id of the schema
		/// </summary>
		ITelvarenNodeId NodeId { get; }

		/// <summary>
		/// Version of the schema
		/// </summary>
		int Version { get; }

		/// <summary>
		/// Collection of schema elements
		/// </summary>
		TelvarenSchemaElement[] Elements { get; }

		/// <summary>
		/// The type of the object that the schema is to be deserialized into.
		/// </summary>
		Type DeserializedType { get; }

		/// <summary>
		/// Read all the elements in the schema into an object.
		/// </summary>
		/// <param name="reader">Object to be read into, </param>
		/// <returns>A object read from the reader.</returns>
		/// <remarks>The reader is passed in to tie the ReadTelvarenSerializable into the serialization process.</remarks>
		object Read(ITelvarenReader reader);

		/// <summary>
		/// Write all the elements in the schema from an object.
		/// </summary>
		/// <param name="obj">Object to written from, </param>
		/// <param name="writer">Object to be written to, </param>
		/// <remarks>The writer is passed in to tie the WriteTelvarenSerializable into the serialization process.</remarks>
		void Write(object obj, ITelvarenWriter writer);

		/// <summary>
		/// Gets the length of an object is if being written by a reader.
		/// </summary>
		/// <param name="obj">The object to determine the length of.</param>
        /// <param name="writerType">The type of the writer being used. This could affect the length of the serialized object.</param>
		/// <returns>The length of the serialized object in bytes</returns>
		/// <remarks>This should not be used in production code, it's slow, but is useful for debugging.</remarks>
		int GetLength(object obj, Type writerType);
	}
}
